using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// Time delay with an opening window; both values are range checked on every assignment,
    /// including in the constructors.
    /// </summary>
    [ComVisible(true)]
    public class TimeDelay
    {
        public const byte MAX_DELAY = 99;
        public const byte MAX_OPENING_WINDOW = 15;
        private byte _delay, _openingWindow;

        public byte Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                if (value > MAX_DELAY)
                    throw new ArgumentOutOfRangeException("Time delays must be in the range from 0 to " + (byte)MAX_DELAY);
                else
                    _delay = value;
            }
        }

        public byte OpeningWindow
        {
            get
            {
                return _openingWindow;
            }
            set
            {
                // The window may not be 0, so the valid range is 1 to 15 and the default
                // constructor uses 1.
                if ((value > MAX_OPENING_WINDOW) || (value <= 0))
                    throw new ArgumentOutOfRangeException("Opening window must be in the range from 1 to " + (byte)MAX_OPENING_WINDOW);
                else
                    _openingWindow = value;
            }
        }

        public TimeDelay(byte delay, byte openingWindow)
        {
            Delay = delay;
            OpeningWindow = openingWindow;
        }

        /// <summary>
        /// A zero delay with the minimum window of 1.
        /// </summary>
        public TimeDelay()
        {
            Delay = 0;
            OpeningWindow = 1;
        }
    }
}
