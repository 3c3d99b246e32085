using System;
using System.Runtime.InteropServices;
using GarteLor;
using GarteLor.CommonHelpersSTD;

namespace GatorLib
{
    /// <summary>
    /// A class representing a profile's lifetime
    /// </summary>
    public partial class ProfileLifeTime
     {
        /// <summary>
        /// Stored as raw bytes with no range check. The year is an offset, and YEAR_VALUE_INFINITE
        /// marks a lifetime with no expiry.
        /// </summary>
        private byte _day;

        private byte _month;

        private byte _year;

        private byte _hour;

        private byte _minute;

        /// <summary>
        /// Creates a new Profile Lifetime object
        /// </summary>
        /// <param name="day">The days</param>
        /// <param name="month">The months</param>
        /// <param name="year">The years</param>
        /// <param name="hour">The hours</param>
        /// <param name="minute">The minutes</param>
        /// <param name="localizer">The localizer used for translated texts</param>
        public ProfileLifeTime(byte day, byte month, byte year, byte hour, byte minute, Localization localizer)
        {
            Month = month;
            Year = year;
            Day = day;
            Hour = hour;
            Minute = minute;
            _localizer = localizer;
        }
}
}
