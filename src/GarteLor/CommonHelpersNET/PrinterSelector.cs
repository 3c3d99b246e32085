/*
 * Lists the printers installed on the machine in the selector's combo box, and returns whatever
 * names the box currently holds as a list of strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace GarteLor.CommonHelpersNET
{
    public partial class PrinterSelector : CommonSelector<String>
    {
        public PrinterSelector(string caption) : base(caption) {}

        public override List<string> getList()
        {
            List<string> list = new List<string>();
            foreach (string printer in comboBox1.Items)
            {
                list.Add(printer);
            }
            return list;
        }

        protected override void load()
        {
            // Clearing first keeps repeated loads from listing the same printer twice.
            comboBox1.Items.Clear();

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                comboBox1.Items.Add(printer);
            }
        }
    }
}
