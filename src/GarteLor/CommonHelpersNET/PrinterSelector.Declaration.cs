using System.Collections.Generic;
using System.Windows.Forms;

namespace GarteLor.CommonHelpersNET
{
    public partial class PrinterSelector:CommonSelector<string>
    {
    }
}
