/*
 * Prepares the meter's serial port: applies the class baud rate, opens the port, sets CR LF line
 * endings, then switches to DC current mode, throwing if that fails.
 */
using System;
using System.IO.Ports;
using System.Globalization;
using System.Runtime.InteropServices;

namespace GarteLor.CommonHelpersSTD.CurrentMeterImplementations
{
    public partial class FLUKE8808ACurrentMeter : CurrentMeterInterface
    {


        SerialPort _port;

        public void initialize()
        {
            this._port.BaudRate = FLUKE8808ACurrentMeter.BAUDRATE;

            this._port.Open();

            this._port.NewLine = "\r\n";

            if (!this.setCurrentDCMode())
            {
                throw new Exception("Konnte ADC-Modus nicht setzen!");
            }
        }
    }
}
