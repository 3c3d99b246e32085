/*
 * Checks and stores a keypad lock's input and output arrays and an active flag, then returns
 * single outputs by index; the constructor's length checks ensure every index getOutput accepts
 * exists.
 */
using System;
using System.Linq;

namespace GatorLib
{
    /// <summary>
    /// Reads and sets the I/O configuration for a keypad lock.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class KeypadLockIOConfig
    {
        private const int NUM_INPUTS = 2;
        private const int NUM_OUTPUTS = 3;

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
            // Arrays longer than the required counts pass these checks; only shorter ones throw.
            if (inputs.Length < NUM_INPUTS)
            {
                throw new ArgumentException("Length of inputs array must be " + NUM_INPUTS.ToString());
            }
            if (outputs.Length < NUM_OUTPUTS)
            {
                throw new ArgumentException("Length of outputs array must be " + NUM_OUTPUTS.ToString());
            }

            // The caller's arrays are kept by reference, so later changes to them show through
            // this object.
            _inputs               = inputs;
            _outputs              = outputs;
            this.Active           = active;
        }

        public IO getOutput(byte output)
        {
            // Indices 0 to 2 pass: 3 throws, while 2 returns _outputs[2].
            if (output >= NUM_OUTPUTS)
            {
                throw new ArgumentOutOfRangeException("Output number must be in range from 0 to " + (NUM_OUTPUTS - 1).ToString());
            }
            return _outputs[output];
        }

        IO[] _inputs;
    }
}
