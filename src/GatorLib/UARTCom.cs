/*
 * Talks to a native hardware driver over a serial port through P/Invoke. The constructor
 * initialises the driver with the port and this PC's bus address. send and receive copy bytes
 * between managed arrays and unmanaged memory around the driver calls. close shuts the driver
 * connection and marks this object closed, so its finalizer does not close it again.
 */
using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [ComVisible(true)]
    public partial class UARTCom
    {

        // COMMANDS USED in first byte to identify command
        public enum COMMANDS : byte
        {
            C_UART_CMD_NONE = 0,
            C_UART_CMD_REQUEST_MEMORY_PAGE = 1,
            C_UART_CMD_STORE_MEMORY_PAGE = 2,
            C_UART_CMD_MEMORY_PAGE = 16,
            C_UART_CMD_STORE_MEMORY_PAGE_OK = 32,
            C_UART_CMD_CHECK_ACTIVE = 0xAA,
            C_UART_CMD_CHECK_ACTIVE_OK = 0xAB,
            C_UART_CMD_END_CON = 0xAC,
            C_UART_CMD_SEND_STATUS = 0xAD,
            C_UART_CMD_STATUS_ACK = 0xAE
        };

        public const byte PC_ADDRESS = 0x80;

        public COMMANDS lastCommand = COMMANDS.C_UART_CMD_NONE;
        public byte LastCawibusChannel { get; set; } = 0xFF;

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "hardware_init")]
        public static extern void hardware_init(string comPort, byte cwbAddr);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "hardware_cawibus_send")]
        private static extern byte hardware_cawibus_send(byte channel, byte dst, IntPtr data, byte length);

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "hardware_cawibus_receive")]
        private static extern byte hardware_cawibus_receive(IntPtr out_buffer, ulong timeout);

        public UARTCom(string comPort)
        {
            // The prefix check ignores case, so com3 becomes \\.\com3, the Windows device path
            // form, with its original case kept; other names pass unchanged.
            if (comPort.ToUpper().StartsWith("COM"))
                comPort = "\\\\.\\" + comPort;

            hardware_init(comPort, PC_ADDRESS);
            lastCommand = COMMANDS.C_UART_CMD_NONE;
        }

        private bool closed;

        /// <summary>
        /// The finalizer closes the driver's connection only if this object has not closed it
        /// already, so that it cannot close the connection of a later instance.
        /// </summary>
        ~UARTCom()
        {
            if (!closed)
                close();
            lastCommand = COMMANDS.C_UART_CMD_NONE;
        }

        public bool send(byte addr, byte[] data, byte noOfBytes)
        {
            // noOfBytes must not exceed data.Length, or Marshal.Copy throws. The driver always
            // receives channel 0, and its byte result is discarded, so the method returns true in
            // every case.
            IntPtr buffer = Marshal.AllocHGlobal(noOfBytes);
            Marshal.Copy(data, 0, buffer, noOfBytes);

            hardware_cawibus_send(0, addr, buffer, noOfBytes);

            Marshal.FreeHGlobal(buffer);

            return true;
        }

        public byte receive(out byte[] buffer, ulong timeout)
        {
            buffer = null;

            // 255 bytes is the largest count the driver's byte return can report, so the buffer
            // fits any reply. The returned array is trimmed to the number of bytes received.
            IntPtr ptr = Marshal.AllocHGlobal(255);

            byte bytesReceived = hardware_cawibus_receive(ptr, timeout);
            buffer = new byte[bytesReceived];

            Marshal.Copy(ptr, buffer, 0, bytesReceived);

            Marshal.FreeHGlobal(ptr);

            return bytesReceived;
        }

        public void close()
        {
            hardware_cawibus_close();
            // Setting this flag stops the finalizer from calling close a second time.
            closed = true;
        }
    }
}
