using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A wrapper around the native bus driver. The constructor opens the port with the PC bus
    /// address, and the finalizer closes it again.
    /// </summary>
    [ComVisible(true)]
    public class UARTCom
    {
        // COMMANDS USED in first byte to identify command
        public enum COMMANDS : byte
        {
            C_UART_CMD_NONE = 0x00,
            C_UART_CMD_REQUEST_MEMORY_PAGE = 0x01,
            C_UART_CMD_STORE_MEMORY_PAGE = 0x02,
            C_UART_CMD_MEMORY_PAGE = 0x10,
            C_UART_CMD_STORE_MEMORY_PAGE_OK = 0x20,
            C_UART_CMD_CHECK_ACTIVE = 0xAA,
            C_UART_CMD_CHECK_ACTIVE_OK = 0xAB,
            C_UART_CMD_END_CON = 0xAC,
            C_UART_CMD_SEND_STATUS = 0xAD,
            C_UART_CMD_STATUS_ACK = 0xAE
        }

        // STATUS used in second byte when command C_UART_CMD_SEND_STATUS is send
        public enum STATUS : byte
        {
            C_UART_STATUS_NEED_DUALCODE = 0x01,
            C_UART_STATUS_SEND_TARGET_LOCK = 0x02
        }

        public const byte PC_ADDRESS = 128;
        /// <summary>
        /// The bus address used for the PC side of the link.
        /// </summary>
        public const byte LOCK_BASE_ADDRESS = 32;

        private const string dllName = "Cawibus5_Win32.dll";

        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void hardware_init(string comPort, byte cwbAddr);
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern byte hardware_cawibus_send(byte channel, byte dst, IntPtr data, byte length);
        [DllImport(dllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern byte hardware_cawibus_receive(IntPtr out_buffer, UInt64 timeout);
        
        /// <summary>
        /// The managed name differs from the exported entry point, which is hardware_close_com.
        /// </summary>
        [DllImport(dllName, EntryPoint = "hardware_close_com", CallingConvention = CallingConvention.Cdecl)]
        private static extern void hardware_cawibus_close();

        public byte LastTargetLock { get; set; } = 0xFF;
        public byte LastCawibusChannel { get; set; } = 0xFF;

        public COMMANDS lastCommand;

        public UARTCom(string comPort)
        {
            // Prefixes COM names with the device namespace, so "COM12" becomes "\\.\COM12". This
            // form also opens ports numbered above 9. Other names are passed to the driver
            // unchanged, and a null comPort throws.
            if (comPort.ToUpper().StartsWith("COM"))
                comPort = "\\\\.\\" + comPort;
            hardware_init(comPort, UARTCom.PC_ADDRESS);
            lastCommand = COMMANDS.C_UART_CMD_NONE;
        }

        /// <summary>
        /// close is reached again at finalization even if the caller already closed the port.
        /// </summary>
        ~UARTCom()
        {
            close();
            lastCommand = COMMANDS.C_UART_CMD_NONE;
        }

        /// <summary>
        /// Copies the first noOfBytes of data into unmanaged memory for the driver, always on bus
        /// channel 0. The driver's return byte is ignored, so this method always reports true. The
        /// data array needs at least noOfBytes entries or the copy throws.
        /// </summary>
        public bool send(byte addr, byte[] data, byte noOfBytes)
        {
            var data_ptr = Marshal.AllocHGlobal(noOfBytes);
            Marshal.Copy(data, 0, data_ptr, noOfBytes);
            hardware_cawibus_send(0,addr, data_ptr, noOfBytes);
            Marshal.FreeHGlobal(data_ptr);

            return true;
        }

        /// <summary>
        /// The driver writes into a 255-byte unmanaged buffer. The returned count decides the
        /// managed array's length, so a count of 0 gives an empty array.
        /// </summary>
        public byte receive(out byte[] buffer, UInt64 timeout)
        {
            var data_ptr = Marshal.AllocHGlobal(255);
            buffer = null;
            var numBytesRecieved = hardware_cawibus_receive(data_ptr, timeout);
            buffer = new byte[numBytesRecieved];
            Marshal.Copy(data_ptr, buffer, 0, numBytesRecieved);
            Marshal.FreeHGlobal(data_ptr);
            return numBytesRecieved;
        }

        public void close()
        {
            hardware_cawibus_close();
        }
    }
}
