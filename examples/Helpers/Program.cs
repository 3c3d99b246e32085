// Example of the helper library: prints a label through b-PAC, logs to a TextBoxLogger and measures
// a current with the Fluke 8808A:
//   LD_PRELOAD=./libptyioctl.so mono Helpers.exe LABEL_TEMPLATE METER_PORT LOG_FILE
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonHelpersNET;
using GarteLor.CommonHelpersSTD;
using GarteLor.CommonHelpersSTD.CurrentMeterImplementations;

namespace Helpers
{
    static class Program
    {
        /// <summary>
        /// Exits with 2 on a wrong argument count, 0 only when both the print and the measurement
        /// succeed, and 1 otherwise.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: Helpers.exe LABEL_TEMPLATE METER_PORT LOG_FILE");
                return 2;
            }

            // The text box is never shown; it gathers the log so the log can be written to the
            // console at the end.
            TextBox logBox = new TextBox { Multiline = true };
            LogInterface log = new TextBoxLogger(logBox, args[2]);

            PrinterInterface printer = new BrotherBPAC(args[0]);
            // Both keys must name objects in the template; a missing one makes print return false.
            bool printed = printer.print("Label printer", new Dictionary<string, string> { { "Serial", "G3000-0042" }, { "Date", DateTime.Today.ToString("yyyy-MM-dd") } });
            log.append("Label printed: " + printed + Environment.NewLine);

            CurrentMeterInterface meter = new FLUKE8808ACurrentMeter(args[1]);
            // Throws if the meter does not confirm DC current mode, which ends the program before
            // any measurement.
            meter.initialize();
            // On failure current is left at 0 and measured is false.
            bool measured = meter.measureCurrent(0, out double current);
            meter.close();
            log.append("Current measured: " + measured + ", " + current + " A" + Environment.NewLine);

            Console.Write(logBox.Text);
            return printed && measured ? 0 : 1;
        }
    }
}
