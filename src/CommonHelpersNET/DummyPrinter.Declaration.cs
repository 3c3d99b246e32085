using System.Collections.Generic;
using GarteLor.CommonHelpersSTD;
using System.Windows.Forms;


namespace CommonHelpersNET
{
    public partial class DummyPrinter : PrinterInterface
    {
    }
}
