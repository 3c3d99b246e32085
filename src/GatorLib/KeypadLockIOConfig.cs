/*
 * Keeps one keypad lock's I/O setup as two input lines and three output lines, each an IO object
 * holding a function code and an active level. Every accessor checks the line index against these
 * fixed counts before it touches the line. Functions are set by name, so the IO object's
 * input/output flag decides which enum the name is parsed against.
 */
namespace GatorLib
{
    using System;
    using System.Runtime.InteropServices;

    public partial class KeypadLockIOConfig
    {
        /// <summary>
        /// Assigned only in the constructors. The IO objects inside stay mutable through the
        /// setters and getInput/getOutput.
        /// </summary>
        private readonly IO[] _outputs;

        public KeypadLockIOConfig()
        {
            // Lines start as function code 0 and active low: BATTERY_ALERT for inputs and
            // BATTERY_FAULT for outputs.
            this._inputs = new IO[2];
            for (int i = 0; i < this._inputs.Length; i++)
            {
                this._inputs[i] = new IO(true);
            }
            // The literal sizes 2 and 3 match NUM_INPUTS and NUM_OUTPUTS, which the index checks
            // below also assume.
            this._outputs = new IO[3];
            for (int j = 0; j < this._outputs.Length; j++)
            {
                this._outputs[j] = new IO(false);
            }
            this.Active = false;
        }

        public void setInputFunction(byte input, IO.IO_INPUT_FUNCTION function)
        {
            // Input indexes are 0 to 1; the input line's own isInput flag decides which enum the
            // name is parsed against.
            if (input >= 2)
            {
                // The index is an unsigned byte, so only the upper bound needs checking.
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + 1);
            }
            this._inputs[input].setInputFunction(function);
        }

        public void setOutputFunction(byte output, IO.IO_OUTPUT_FUNCTION function)
        {
            if (output >= 3)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + 2);
            }
            // The name goes through Enum.Parse, which also takes numeric text. A cast undefined
            // code such as 7 is therefore stored as it is, and getOutputFunction then reports
            // INVALID for it.
            this._outputs[output].setOutputFunction(function);
        }

        public IO.IO_INPUT_FUNCTION getInputFunction(byte input)
        {
            if (input >= 2)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + 1);
            }
            // Returns INVALID for any code the input enum lacks, for example 4.
            return this._inputs[input].getInputFunctionEnum();
        }

        public IO.IO_OUTPUT_FUNCTION getOutputFunction(byte output)
        {
            if (output >= 3)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + 2);
            }
            return this._outputs[output].getOutputFunctionEnum();
        }

        public bool getInputActiveHigh(byte input)
        {
            if (input >= 2)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + 1);
            }
            return this._inputs[input].ActiveHigh;
        }

        /// <summary>
        /// The result is the ActiveHigh flag: true means active high.
        /// </summary>
        public bool getOutputActiveLevel(byte output)
        {
            if (output >= 3)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + 2);
            }
            return this._outputs[output].ActiveHigh;
        }

        public void setInputActiveLevel(byte input, bool activeHigh)
        {
            if (input >= 2)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + 1);
            }
            this._inputs[input].ActiveHigh = activeHigh;
        }

        public void setOutputActiveLevel(byte output, bool activeHigh)
        {
            if (output >= 3)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + 2);
            }
            // Only the level bit changes. The function code of the line is kept.
            this._outputs[output].ActiveHigh = activeHigh;
        }

        /// <summary>
        /// Returns the live IO object; changes made through it go straight into this configuration.
        /// </summary>
        public IO getInput(byte input)
        {
            if (input >= 2)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + 1);
            }
            return this._inputs[input];
        }

        /// <summary>
        /// Written as the first byte of this lock's 6-byte record in keypad pages 0 to 2, and read
        /// back from bit 0 of that byte.
        /// </summary>
        public bool Active { get; set; }
    }
}
