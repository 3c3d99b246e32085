/*
 * Holds a time delay and an opening window, both checked by their setters on every assignment,
 * including the ones the constructor makes, so out-of-range values throw instead of being stored.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace GatorLib
{
    public partial class TimeDelay
    {
        private byte _delay;
        private byte _openingWindow;

        public const byte MAX_DELAY = 99;
        public const byte MAX_OPENING_WINDOW = 15;

        public byte Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                if (value > MAX_DELAY)
                {
                    throw new ArgumentOutOfRangeException("Time delays must be in the range from 0 to " + MAX_DELAY);
                }
                else
                {
                    _delay = value;
                }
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
                // Zero is rejected too, so 1 to 15 is accepted and 0 or 16 throws, while Delay
                // does accept 0.
                if ((value > MAX_OPENING_WINDOW) || (value <= 0))
                {
                    throw new ArgumentOutOfRangeException("Opening window must be in the range from 1 to " + MAX_OPENING_WINDOW);
                }
                else
                {
                    _openingWindow = value;
                }
            }
        }

        public TimeDelay (byte delay, byte openingWindow)
        {
            // Going through the setters means a bad argument aborts construction, so no instance
            // is left with the default opening window of 0, which the setter would reject.
            Delay = delay;
            OpeningWindow = openingWindow;
        }
    }
}
