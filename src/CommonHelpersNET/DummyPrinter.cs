/*
 * Implements the printer interface without printing anything: print ignores its arguments and
 * always returns true.
 */
using System;
using System.Collections.Generic;

namespace CommonHelpersNET
{
    public partial class DummyPrinter : GarteLor.CommonHelpersSTD.PrinterInterface
    {
        public bool print(String printerName, Dictionary<string, string> valuePairs)
        {
            return true;
        }
    }
}
