// Stand-in for the Fluke 8808A current meter (a device) on the other end of a socat
// pseudo-terminal. It answers "ADC" with the prompt "=>" and each "MEAS?" with the next of the
// values it is given, as "<value> ADC" and "=>"; a value of "?" or "!" is answered with that error
// prompt ("?>" command error, "!>" execution error) instead. Lines end with CR LF.
//   mono Meter.exe PTY VALUE [VALUE...]
// The program that opens the other end with SerialPort runs with LD_PRELOAD=libptyioctl.so
// (built beside this program), so that Mono can open the pseudo-terminal.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Meter
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Meter.exe PTY VALUE [VALUE...]");
                return 2;
            }

            int next = 1;
            // Separate streams for the two directions: one FileStream that reads and writes a
            // pseudo-terminal sends the bytes it has read back out.
            using (FileStream input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (FileStream output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                StringBuilder line = new StringBuilder();
                int b;
                while ((b = input.ReadByte()) >= 0)
                {
                    if (b != '\n')
                    {
                        if (b != '\r')
                            line.Append((char)b);
                        continue;
                    }

                    string answer;
                    if (line.ToString() == "ADC")
                        answer = "=>\r\n";
                    else if (line.ToString() == "MEAS?")
                    {
                        string value = args[next];
                        next = next + 1 < args.Length ? next + 1 : 1;
                        answer = value == "?" || value == "!" ? value + ">\r\n"
                            : double.Parse(value, CultureInfo.InvariantCulture).ToString("+0.0000E+0;-0.0000E+0", CultureInfo.InvariantCulture) + " ADC\r\n=>\r\n";
                    }
                    else
                        answer = "?>\r\n";
                    line.Clear();

                    byte[] bytes = Encoding.ASCII.GetBytes(answer);
                    output.Write(bytes, 0, bytes.Length);
                    output.Flush();
                }
            }
            return 0;
        }
    }
}
