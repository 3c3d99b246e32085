using System.Collections.Generic;

namespace GarteLor.CommonHelpersSTD
{
    /// <summary>
    /// A label printer: fills the named fields of a label with the given values and prints it.
    /// </summary>
    public interface PrinterInterface
    {
        bool print(string printerName, Dictionary<string, string> valuePairs);
    }
}
