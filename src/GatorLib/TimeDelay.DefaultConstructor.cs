/*
 * Default construction sets no delay and an opening window of 1.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [ComVisible(true)]
    public partial class TimeDelay
    {

        public TimeDelay()
        {
            Delay = 0;
            OpeningWindow = 1;
        }
    }
}
