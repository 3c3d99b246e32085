using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// One lock input or output line: a function code, its polarity, and whether it is an input.
    /// </summary>
    [ComVisible(true)]
    public class IO
    {
        public enum IO_INPUT_FUNCTION : byte
        {
            BATTERY_ALERT = 0x0,
            TIMED_RESTRICTION_OVERRIDE = 0x1,
            EXTERNAL_BLOCKING_OPEN = 0x2,
            EXTERNAL_BLOCKING_MENU = 0x3,
            /// <summary>
            /// Code 0x4 is not defined for inputs.
            /// </summary>
            BOLTWORK_CONTACT = 0x5,
            DOOR_CONTACT = 0x6,
            INVALID = 0xFF
        }

        public enum IO_OUTPUT_FUNCTION : byte
        {
            BATTERY_FAULT = 0x0,
            SILENT_ALARM = 0x1,
            SECURED = 0x2,
            OPEN = 0x3,
            PRE_LOCKED = 0x4,
            TIME_DELAY_RUNNING = 0x5,
            CHANNEL_B_OPENING = 0x6,
            INVALID = 0xFF
        }
        /// <summary>
        /// Raw code, read as an input or output function depending on _isInput.
        /// </summary>
        private byte _function;
        private bool _isInput;

        public bool ActiveHigh { get; set; }

        public string FunctionString
        {
            get
            {
                if (_isInput)
                {
                    return ((IO_INPUT_FUNCTION)_function).ToString();
                }
                return ((IO_OUTPUT_FUNCTION)_function).ToString();
            }
            set
            {
                if (_isInput)
                {
                    // Accepts only the enum's member names or numeric text. Any other text throws
                    // ArgumentException.
                    _function = (byte)Enum.Parse(typeof(IO_INPUT_FUNCTION), value);
                }
                else
                {
                    _function = (byte)Enum.Parse(typeof(IO_OUTPUT_FUNCTION), value);
                }
            }
        }
        public IO(byte function, bool activeHigh, bool isInput)
        {
            _function = function;
            _isInput = isInput;
            ActiveHigh = activeHigh;
        }

        public IO(bool isInput)
        {
            // Sets code 0 even for outputs, where 0 is BATTERY_FAULT.
            _function = (byte)IO_INPUT_FUNCTION.BATTERY_ALERT;
            ActiveHigh = false;
            _isInput = isInput;
        }

        /// <summary>
        /// Answers by whether the code is a defined input code, not by _isInput. Codes 0 to 3 and 5
        /// to 6 count as both input and output.
        /// </summary>
        public bool isInput()
        {
            if (Enum.IsDefined(typeof(IO_INPUT_FUNCTION), _function))
            {
                return true;
            }
            return false;
        }

        public bool isOutput()
        {
            if (Enum.IsDefined(typeof(IO_OUTPUT_FUNCTION), _function))
            {
                return true;
            }
            return false;
        }

        public IO_INPUT_FUNCTION getInputFunctionEnum()
        {
            if (!isInput())
            {
                return IO_INPUT_FUNCTION.INVALID;
            }
            return (IO_INPUT_FUNCTION)_function;
        }

        public IO_OUTPUT_FUNCTION getOutputFunctionEnum()
        {
            if (!isOutput())
            {
                return IO_OUTPUT_FUNCTION.INVALID;
            }
            return (IO_OUTPUT_FUNCTION)_function;
        }

        public void setOutputFunction(IO_OUTPUT_FUNCTION function)
        {
            // Parses the name according to _isInput. An output name such as PRE_LOCKED on an input
            // line throws ArgumentException.
            FunctionString = function.ToString();
        }

        public void setInputFunction(IO_INPUT_FUNCTION function)
        {
            FunctionString = function.ToString();
        }
    }
}
