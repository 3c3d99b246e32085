using System.Collections.Generic;
using System.Windows.Forms;

namespace GarteLor.CommonHelpersNET
{
    public class PrinterSelector:CommonSelector<string>
    {
        public PrinterSelector(string caption):base(caption) { }

        public override List <string> getList()
        {
            List <string> list = new List <string>();
            foreach (string item in comboBox1.Items)
            {
                list.Add(item);
            }
            return list;
        }


        protected override void load()
        {
            comboBox1.Items.Clear();
            foreach (string name in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                comboBox1.Items.Add(name);
            }
        }
    }
}
