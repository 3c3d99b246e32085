/*
 * Fills a label template through the bpac Document API and prints it. The template file given to
 * the constructor is opened and the named printer is selected. Each dictionary value is then
 * written into the template object whose name is its key, and a single print job is run. Any
 * exception is caught and reported as false, and the document is closed whether printing succeeds
 * or fails.
 */
using System;
using System.Collections.Generic;
using bpac;


namespace CommonHelpersNET
{
    public partial class BrotherBPAC : GarteLor.CommonHelpersSTD.PrinterInterface
    {
        private String _templateFile;

        public BrotherBPAC(string templateFile)
        {
            _templateFile = templateFile;
        }

        public bool print(String printerName, Dictionary<string, string> valuePairs)
        {
            Document doc = new Document();

            try
            {
                doc.Open(_templateFile);
                doc.SetPrinter(printerName, true);

                foreach (String key in valuePairs.Keys)
                {
                    doc.GetObject(key).Text = valuePairs[key];
                }

                doc.StartPrint("", PrintOptionConstants.bpoDefault);
                doc.PrintOut(1, PrintOptionConstants.bpoDefault);
                doc.EndPrint();

                doc.Close();
            }
            catch (Exception e)
            {
                doc.Close();
                doc = null;

                return false;
            }

            return true;
        }
    }
}
