using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A wrapper around the native bus driver. The constructor opens the port with the PC bus
    /// address, and the finalizer closes it again unless close() has.
    /// </summary>
    public partial class UARTCom
    {

        // STATUS used in second byte when command C_UART_CMD_SEND_STATUS is send
        public enum STATUS : byte
        {
            C_UART_STATUS_NEED_DUALCODE = 0x01,
            C_UART_STATUS_SEND_TARGET_LOCK = 0x02
        }
        /// <summary>
        /// The bus address used for the PC side of the link.
        /// </summary>
        public const byte LOCK_BASE_ADDRESS = 32;

        private const string dllName = "Cawibus5_Win32.dll";
        
        /// <summary>
        /// The managed name differs from the exported entry point, which is hardware_close_com.
        /// </summary>
        [DllImport(dllName, EntryPoint = "hardware_close_com", CallingConvention = CallingConvention.Cdecl)]
        private static extern void hardware_cawibus_close();

        public byte LastTargetLock { get; set; } = 0xFF;
    }
}
