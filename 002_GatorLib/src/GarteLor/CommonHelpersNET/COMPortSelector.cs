using System.Collections.Generic;
using System.IO.Ports;

namespace GarteLor.CommonHelpersNET
{
    /// <summary>
    /// Lets the user pick one of the serial ports the machine has.
    /// </summary>
    public class COMPortSelector : CommonSelector<string>
    {
        public COMPortSelector(string caption) : base(caption) { }

        public override List<string> getList()
        {
            List<string> list = new List<string>();
            foreach (string port in comboBox1.Items)
                list.Add(port);
            return list;
        }

        protected override void load()
        {
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(SerialPort.GetPortNames());
        }
    }
}
