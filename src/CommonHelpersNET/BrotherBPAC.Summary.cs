using System;
using System.Collections.Generic;
using System.Linq;
using GarteLor.CommonHelpersSTD;
using System.Windows.Forms;


namespace CommonHelpersNET
{
    /// <summary>
    /// Prints labels from a template file via the b-PAC COM automation.
    /// </summary>
    public partial class BrotherBPAC : PrinterInterface
    {
    }
}
