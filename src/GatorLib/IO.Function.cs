/*
 * Lists the input functions an IO point can take and keeps its current function as a raw byte.
 */
using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [ComVisible(true)]
    public partial class IO
    {
        public enum IO_INPUT_FUNCTION : byte
        {
            BATTERY_ALERT = 0x0,
            TIMED_RESTRICTION_OVERRIDE = 0x1,
            EXTERNAL_BLOCKING_OPEN = 0x2,
            EXTERNAL_BLOCKING_MENU = 0x3,
            BOLTWORK_CONTACT = 0x5,
            DOOR_CONTACT = 0x6,
            INVALID = 0xFF
        }
        private byte _function;

        public IO(bool isInput)
        {
            // Every new IO starts as BATTERY_ALERT with ActiveHigh false, whatever isInput says.
            _function = (byte)IO_INPUT_FUNCTION.BATTERY_ALERT;
            ActiveHigh = false;
            _isInput = isInput;
        }

        public bool isInput()
        {
            // The answer comes from _function, not from _isInput. It is true for any value defined
            // in IO_INPUT_FUNCTION, INVALID (0xFF) included, and false for undefined values such
            // as 0x4.
            if (Enum.IsDefined(typeof(IO_INPUT_FUNCTION), _function))
            {
                return true;
            }
            return false;
        }

        public void setOutputFunction(IO_OUTPUT_FUNCTION function)
        {
            // Passes the enum member's name, not its number, to FunctionString.
            FunctionString = function.ToString();
        }
    }
}
