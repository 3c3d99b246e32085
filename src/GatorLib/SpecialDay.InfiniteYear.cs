/*
 * Adds the private day byte and the constant 255, named as the marker for an infinite year, to
 * SpecialDay.
 */
using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class SpecialDay
    {
        #region Private Fields

        private byte _day;

        #endregion
        #region Static members

        public const byte SPECIAL_DAY_INFINITE_YEAR = 255;
        #endregion
    }
}
