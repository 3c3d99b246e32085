// Stand-in for the keypad (a device) on the other end of the serial line. It runs one session with
// the PC through the bus driver's stand-in (libcawibus5.so), as the keypad does for the lock it
// serves:
//   mono Keypad.exe PORT download LOCK FILE.glc   sends the lock's configuration pages from a .glc
//                                                  file to the PC (store memory page)
//   mono Keypad.exe PORT upload LOCK FILE          requests the PC's 256 configuration pages and
//                                                  writes them to FILE
// LOCK is the lock index, 0-14 on channel A and 15-29 on channel B. The exit code is 0 when every
// answer came as expected.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Keypad
{
    static class Program
    {
        const byte KEYPAD_ADDRESS = 0x01;
        const byte PC_ADDRESS = 0x80;
        const byte LOCK_BASE_ADDRESS = 0x20;
        const ulong TIMEOUT_MS = 5000;

        [DllImport("libcawibus5.so", CharSet = CharSet.Unicode)]
        static extern void hardware_init(string port, byte address);

        [DllImport("libcawibus5.so")]
        static extern byte hardware_cawibus_send(byte channel, byte dst, byte[] data, byte length);

        [DllImport("libcawibus5.so")]
        static extern byte hardware_cawibus_receive(byte[] buffer, ulong timeout);

        [DllImport("libcawibus5.so")]
        static extern void hardware_close_com();

        /// <summary>Sends [command, length, parameters] and returns the PC's answer payload.</summary>
        static byte[] exchange(byte command, params byte[] parameters)
        {
            byte[] payload = new byte[parameters.Length + 2];
            payload[0] = command;
            payload[1] = (byte)parameters.Length;
            parameters.CopyTo(payload, 2);
            hardware_cawibus_send(0, PC_ADDRESS, payload, (byte)payload.Length);

            byte[] buffer = new byte[255];
            int count = hardware_cawibus_receive(buffer, TIMEOUT_MS);
            if (count < 4)
                throw new IOException("No answer to command 0x" + command.ToString("X2"));

            byte[] answer = new byte[count - 3];
            Array.Copy(buffer, 3, answer, 0, answer.Length);
            return answer;
        }

        static void expect(byte[] answer, byte code)
        {
            if (answer[0] != code)
                throw new IOException("Answer 0x" + answer[0].ToString("X2") + " where 0x" + code.ToString("X2") + " was expected");
        }

        /// <summary>The lock's pages as the lock keeps them: the .glc file's lock section, then its keypad section.</summary>
        static byte[] lockPages(byte[] glc)
        {
            int lockCount = glc[0] | glc[1] << 8, lockStart = glc[2] | glc[3] << 8;
            int keypadCount = glc[4] | glc[5] << 8, keypadStart = glc[6] | glc[7] << 8;
            byte[] pages = new byte[(lockCount + keypadCount) * 32];
            Array.Copy(glc, lockStart * 32, pages, 0, lockCount * 32);
            Array.Copy(glc, keypadStart * 32, pages, lockCount * 32, keypadCount * 32);
            return pages;
        }

        static int Main(string[] args)
        {
            if (args.Length != 4 || (args[1] != "download" && args[1] != "upload"))
            {
                Console.Error.WriteLine("usage: Keypad.exe PORT download|upload LOCK FILE");
                return 2;
            }

            int lockIndex = int.Parse(args[2]);
            hardware_init(args[0], KEYPAD_ADDRESS);
            try
            {
                expect(exchange(0xAA), 0xAB);
                expect(exchange(0xAD, 2, 0, (byte)(LOCK_BASE_ADDRESS + lockIndex % 15), (byte)(lockIndex / 15)), 0xAE);

                if (args[1] == "download")
                {
                    byte[] pages = lockPages(File.ReadAllBytes(args[3]));
                    for (int page = 0; page < pages.Length / 32; page++)
                    {
                        byte[] parameters = new byte[34];
                        parameters[0] = (byte)page;
                        parameters[1] = (byte)(page >> 8);
                        Array.Copy(pages, page * 32, parameters, 2, 32);
                        expect(exchange(0x02, parameters), 0x20);
                    }
                }
                else
                {
                    byte[] image = new byte[256 * 32];
                    for (int page = 0; page < 256; page++)
                    {
                        byte[] answer = exchange(0x01, (byte)page, (byte)(page >> 8));
                        expect(answer, 0x10);
                        Array.Copy(answer, 2, image, page * 32, 32);
                    }
                    File.WriteAllBytes(args[3], image);
                }

                expect(exchange(0xAC, 1), 0xAC);
                Console.WriteLine(args[1] + " session for lock " + lockIndex + " done");
                return 0;
            }
            catch (IOException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            finally
            {
                hardware_close_com();
            }
        }
    }
}
