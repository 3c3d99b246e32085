using System;
using System.IO.Ports;
using System.Globalization;
using System.Runtime.InteropServices;


namespace GarteLor.CommonHelpersSTD.CurrentMeterImplementations
{
    [ComVisible(true)]
    public partial class FLUKE8808ACurrentMeter : CurrentMeterInterface
    {
        const int BAUDRATE = 9600;
        const int READ_TIMEOUT = 2000; // in ms
        const string COMMAND_OK_STRING = "=>";


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="comPort">Name of the COM port e.g. COM5</param>
        public FLUKE8808ACurrentMeter(string comPort) {

            if (comPort == null) 
                throw new ArgumentNullException("comPort");

            _port = new SerialPort(comPort);
        }


        /// <summary>
        /// Closes the port
        /// </summary>
        public void close() {

            if (_port != null)
            {
                _port.Close();
                _port = null;
            }
        }


        /// <summary>
        /// For internal use. Sends a command over the serial port.
        /// </summary>
        /// <param name="stringLine">String of the commmand, without "\r\n"</param>
        public void sendCommand(string stringLine) {

            // clear buffers
            _port.DiscardInBuffer(); _port.DiscardOutBuffer();
            // send command
            _port.WriteLine(stringLine); // WriteLine appends "\r\n"
        }


        /// <summary>
        /// Sets the mode of the multimeter to current measurement.
        /// </summary>
        /// <returns>true, if successful.</returns>
        public bool setCurrentDCMode()
        {
            // clear buffers
            _port.DiscardInBuffer();
            
            // send command
            sendCommand("ADC");
            
            // wait for first confirmation "=>"
            _port.ReadTimeout = READ_TIMEOUT;
            string line;
            try
            {
                line = _port.ReadLine();
            }
            catch (TimeoutException)
            {
                return false;
            }

            // no contact
            if (line != COMMAND_OK_STRING)
                return false;


            return true;
        }


        /// <summary>
        /// Measures the current with the multimeter
        /// </summary>
        /// <param name="channel">ignored at the moment</param>
        /// <param name="result">Reference to a double, the result is written in</param>
        /// <returns>true, if successfull</returns>
        public bool measureCurrent(int channel, out double result) {

            result = 0;

            // clear buffers
            _port.DiscardInBuffer();

            // send command
            sendCommand("MEAS?");


            // receive answer
            // read measure result
            string line;
            string confirmation;
            _port.ReadTimeout = READ_TIMEOUT;
            try
            {
                line = _port.ReadLine();

                // read confirmation "=>"
                _port.ReadTimeout = READ_TIMEOUT;
                confirmation = _port.ReadLine();
            }
            catch (TimeoutException)
            {
                return false;
            }

            // confirmation not received
            if (confirmation != COMMAND_OK_STRING)
                return false;


            // 5 digits homemade float, mixed N and C representation
            string[] lineSplitted = line.Split(' ');
            // line has more than measured value
            if (lineSplitted .Length != 2)
                return false;
            // lowercase float
            lineSplitted[0] = lineSplitted[0].ToLower();
            // output
            if (!double.TryParse(lineSplitted[0], NumberStyles.Float, new NumberFormatInfo(), out result))
                return false;

            // everything went fine
            return true;
        }
    }
}
