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
    public class BrotherBPAC : PrinterInterface
    {
        private string _templateFile;

        public BrotherBPAC(string templateFile)
        {
            _templateFile = templateFile;
        }

        public bool print(string printerName, Dictionary<string, string> valuePairs)
        {
            bpac.DocumentClass doc = new bpac.DocumentClass();
            try
            {
                // open template
                doc.Open(_templateFile);
                // select printer
                doc.SetPrinter(printerName, true);
                // exchange some texts from the template file
                foreach (string textMarker in valuePairs.Keys)
                {
                    doc.GetObject(textMarker).Text = valuePairs[textMarker];
                }
                // do the print
                doc.StartPrint("", bpac.PrintOptionConstants.bpoDefault);
                doc.PrintOut(1, bpac.PrintOptionConstants.bpoDefault);
                doc.EndPrint();
                // close template
                doc.Close();
            }
            catch (Exception)
            {
                // close template
                doc.Close();
                doc = null;
                return false;
            }

            return true;
        }
    }
}
