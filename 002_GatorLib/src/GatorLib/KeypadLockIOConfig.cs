using System;
using System.Linq;

namespace GatorLib
{
    /// <summary>
    /// Reads and sets the I/O configuration for a keypad lock.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class KeypadLockIOConfig
    {
        private const int NUM_INPUTS = 2;
        private const int NUM_OUTPUTS = 3;

        public bool Active { get; set; }

        /// <summary>
        /// Throws ArgumentNullException for a null array, and ArgumentException when inputs has
        /// fewer than 2 entries or outputs fewer than 3.
        /// </summary>
        public KeypadLockIOConfig(IO[] inputs, IO[] outputs, bool active)
        {
            if (inputs == null)
            {
                throw new ArgumentNullException("inputs");
            }
            if (outputs == null)
            {
                throw new ArgumentNullException("outputs");
            }
            // Only a minimum length is enforced, so longer arrays are accepted. Every accessor
            // bounds the index by NUM_INPUTS or NUM_OUTPUTS, so elements past those counts are
            // never reached.
            if (inputs.Length < NUM_INPUTS)
            {
                throw new ArgumentException("Length of inputs array must be " + NUM_INPUTS.ToString());
            }
            if (outputs.Length < NUM_OUTPUTS)
            {
                throw new ArgumentException("Length of outputs array must be " + NUM_OUTPUTS.ToString());
            }

            // The arrays are kept by reference, not copied, so later changes the caller makes to
            // them or their elements show through this object. Their elements are not checked for
            // null here.
            _inputs               = inputs;
            _outputs              = outputs;
            this.Active           = active;
        }

        public KeypadLockIOConfig()
        {
            // The default configuration builds every input with true and every output with false,
            // and starts with Active off.
            _inputs = new IO[NUM_INPUTS];
            for (int i = 0; i < _inputs.Length; i++)
            {
                _inputs[i] = new IO(true); 
            }
            _outputs = new IO[NUM_OUTPUTS];
            for (int i = 0; i < _outputs.Length; i++)
            {
                _outputs[i] = new IO(false);
            }
            this.Active = false;
        }

        public void setInputFunction(byte input, IO.IO_INPUT_FUNCTION function)
        {
            // The port number is a byte and can never be negative, so only the upper bound needs
            // checking. With two inputs, 0 and 1 pass and 2 throws.
            if (input >= NUM_INPUTS)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + (NUM_INPUTS - 1).ToString()); 
            }
            _inputs[input].setInputFunction(function);
        }

        public void setOutputFunction(byte output, IO.IO_OUTPUT_FUNCTION function)
        {
            if (output >= NUM_OUTPUTS)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + (NUM_OUTPUTS - 1).ToString());
            }
            _outputs[output].setOutputFunction(function);
        }

        public IO.IO_INPUT_FUNCTION getInputFunction(byte input)
        {
            if (input >= NUM_INPUTS)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + (NUM_INPUTS - 1).ToString());
            }
            return _inputs[input].getInputFunctionEnum();
        }

        public IO.IO_OUTPUT_FUNCTION getOutputFunction(byte output)
        {
            if (output >= NUM_OUTPUTS)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + (NUM_OUTPUTS - 1).ToString());
            }
            return _outputs[output].getOutputFunctionEnum();
        }

        public bool getInputActiveHigh(byte input)
        {
            if (input >= NUM_INPUTS)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + (NUM_INPUTS - 1).ToString());
            }
            return _inputs[input].ActiveHigh;
        }

        public bool getOutputActiveLevel(byte output)
        {
            if(output >= NUM_OUTPUTS)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + (NUM_OUTPUTS - 1).ToString());
            }
            return _outputs[output].ActiveHigh;
        }

        public void setInputActiveLevel(byte input, bool activeHigh)
        {
            if (input >= NUM_INPUTS)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + (NUM_INPUTS - 1).ToString());
            }
            _inputs[input].ActiveHigh = activeHigh;
        }

        public void setOutputActiveLevel(byte output, bool activeHigh)
        {
            if (output >= NUM_OUTPUTS)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + (NUM_OUTPUTS - 1).ToString());
            }
            _outputs[output].ActiveHigh = activeHigh;
        }

        public IO getInput(byte input)
        {
            if (input >= NUM_INPUTS)
            {
                throw new ArgumentOutOfRangeException("Input number must be in range from 0 to " + (NUM_INPUTS - 1).ToString());
            }
            // This returns the stored IO instance itself, so changing it alters this configuration
            // directly.
            return _inputs[input];
        }

        public IO getOutput(byte output)
        {
            if (output >= NUM_OUTPUTS)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + (NUM_OUTPUTS - 1).ToString());
            }
            // Like getInput, this returns the live instance rather than a snapshot.
            return _outputs[output];
        }

        IO[] _inputs;
        IO[] _outputs;
    }
}
