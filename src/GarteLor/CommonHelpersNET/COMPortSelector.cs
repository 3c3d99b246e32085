using System.IO.Ports;

namespace GarteLor.CommonHelpersNET
{
    /// <summary>
    /// Lets the user pick one of the serial ports the machine has.
    /// </summary>
    public class COMPortSelector : CommonSelector<string>
    {
        public COMPortSelector(string caption) : base(caption) { }

        protected override void load()
        {
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(SerialPort.GetPortNames());
        }
    }
}
