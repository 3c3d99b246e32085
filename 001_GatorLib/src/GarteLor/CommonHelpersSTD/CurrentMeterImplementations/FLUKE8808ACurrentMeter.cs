using System;
using System.IO.Ports;
using System.Globalization;
using System.Runtime.InteropServices;

namespace GarteLor.CommonHelpersSTD.CurrentMeterImplementations
{
    [ComVisible(true)]
    public class FLUKE8808ACurrentMeter : CurrentMeterInterface
    {
        private const int BAUDRATE = 9600;
        private const int READ_TIMEOUT = 2000;
        private const string COMMAND_OK_STRING = "=>";


        SerialPort _port;


        public FLUKE8808ACurrentMeter(string comPort)
        {
            if (comPort == null)
            { 
                throw new ArgumentNullException("comPort");
            }

            this._port = new System.IO.Ports.SerialPort(comPort);
        }

        public void close()
        {
            if (this._port != null)
            {
                this._port.Close();
                this._port = null;
            }
        }

        /// <summary>
        /// Both buffers are emptied so a stale reply is not read as the answer to this command.
        /// </summary>
        public void sendCommand(string stringLine)
        {
            this._port.DiscardInBuffer();
            this._port.DiscardOutBuffer();
            this._port.WriteLine(stringLine);
        }

        /// <summary>
        /// The meter answers a command with the prompt "=&gt;"; any other line or a timeout counts
        /// as failure.
        /// </summary>
        public bool setCurrentDCMode()
        {
            string result;

            this._port.DiscardInBuffer();

            this.sendCommand("ADC");

            this._port.ReadTimeout = FLUKE8808ACurrentMeter.READ_TIMEOUT;

            try
            {
                result = this._port.ReadLine();
            }
            catch (TimeoutException)
            {
                return false;
            }

            if (result != FLUKE8808ACurrentMeter.COMMAND_OK_STRING)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The baud rate has to be set before Open; the line ending is set before the first
        /// ReadLine expects "\r\n".
        /// </summary>
        public void initialize()
        {
            this._port.BaudRate = FLUKE8808ACurrentMeter.BAUDRATE;

            this._port.Open();

            this._port.NewLine = "\r\n";

            if (!this.setCurrentDCMode())
            {
                // Thrown rather than returned so a meter that cannot enter DC current mode stops
                // setup.
                throw new Exception("Konnte ADC-Modus nicht setzen!");
            }
        }

        /// <summary>
        /// The channel argument is not used. Expects a value line such as "1.234E-3 ADC" followed
        /// by the "=&gt;" prompt; result stays 0 whenever false is returned.
        /// </summary>
        public bool measureCurrent(int channel, out double result)
        {
            string readLineResult;
            string separatorLineResult;

            result = 0;


            this._port.DiscardInBuffer();

            this.sendCommand("MEAS?");

            try
            {
                this._port.ReadTimeout = FLUKE8808ACurrentMeter.READ_TIMEOUT;
                readLineResult = this._port.ReadLine();

                this._port.ReadTimeout = FLUKE8808ACurrentMeter.READ_TIMEOUT;
                separatorLineResult = this._port.ReadLine();
            }
            catch (TimeoutException)
            {
                return false;
            }

            // A missing prompt means the value line may be incomplete, so it is rejected.
            if (separatorLineResult != FLUKE8808ACurrentMeter.COMMAND_OK_STRING)
            {
                return false;
            }

            string[] splittedresult = readLineResult.Split(' ');

            // Exactly one space is required between number and unit; any other shape is rejected.
            if (splittedresult.Length != 2)
            {
                return false;
            }

            splittedresult[0] = splittedresult[0].ToLower();

            // A fresh NumberFormatInfo is culture-invariant, so "." is always the decimal point
            // whatever the Windows locale.
            if ( !Double.TryParse(splittedresult[0], NumberStyles.Float, new NumberFormatInfo(), out result) )
            {
               return false;
            }

            return true;
        }
    }
}
