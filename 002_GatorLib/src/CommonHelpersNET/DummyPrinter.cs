using System.Collections.Generic;
using GarteLor.CommonHelpersSTD;
using System.Windows.Forms;


namespace CommonHelpersNET
{
    public class DummyPrinter : PrinterInterface
    {
        public bool print(string printerName, Dictionary<string, string> valuePairs)
        {
            return true;
        }
    }
}
