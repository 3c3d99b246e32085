/*
 * Describes one I/O line: a stored function code byte, a direction flag and active-high polarity.
 * The same byte is read as an input or an output function depending on direction, and
 * FunctionString converts it to and from enum member names.
 */
namespace GatorLib
{
    using System;
    using System.Runtime.InteropServices;

    public partial class IO
    {
        private bool _isInput;

        public IO(byte function, bool activeHigh, bool isInput)
        {
            this._function = function;
            this._isInput = isInput;
            this.ActiveHigh = activeHigh;
        }

        public IO_INPUT_FUNCTION getInputFunctionEnum()
        {
            if (!this.isInput())
            {
                return IO_INPUT_FUNCTION.INVALID;
            }
            return (IO_INPUT_FUNCTION) this._function;
        }

        public IO_OUTPUT_FUNCTION getOutputFunctionEnum()
        {
            if (!this.isOutput())
            {
                return IO_OUTPUT_FUNCTION.INVALID;
            }
            return (IO_OUTPUT_FUNCTION) this._function;
        }

        /// <summary>
        /// Decides by whether the code is a defined output value, not by the direction flag; e.g.
        /// code 3 counts as output (OPEN) even on an input line.
        /// </summary>
        public bool isOutput()
        {
            if (Enum.IsDefined(typeof(IO_OUTPUT_FUNCTION), this._function))
            {
                return true;
            }
            return false;
        }

        public void setInputFunction(IO_INPUT_FUNCTION function)
        {
            // Goes through the FunctionString setter, so the name is parsed against whichever enum
            // _isInput selects.
            this.FunctionString = function.ToString();
        }

        public bool ActiveHigh { get; set; }

        public string FunctionString
        {
            get
            {
                if (this._isInput)
                {
                    return ((IO_INPUT_FUNCTION) this._function).ToString();
                }
                return ((IO_OUTPUT_FUNCTION) this._function).ToString();
            }
            set
            {
                if (this._isInput)
                {
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // not in the enum; a numeric string is also accepted.
                    this._function = (byte) Enum.Parse(typeof(IO_INPUT_FUNCTION), value);
                }
                else
                {
                    this._function = (byte) Enum.Parse(typeof(IO_OUTPUT_FUNCTION), value);
                }
            }
        }

        public enum IO_OUTPUT_FUNCTION : byte
        {
            BATTERY_FAULT = 0,
            CHANNEL_B_OPENING = 6,
            INVALID = 0xff,
            OPEN = 3,
            PRE_LOCKED = 4,
            SECURED = 2,
            SILENT_ALARM = 1,
            TIME_DELAY_RUNNING = 5
        }
    }
}
