using System;
using System.Runtime.InteropServices;
using GarteLor;
using GarteLor.CommonHelpersSTD;

namespace GatorLib
{
    /// <summary>
    /// A class representing a profile's lifetime
    /// </summary>
    [ComVisible(true)]
    public class ProfileLifeTime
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
        private Localization _localizer;

        /// <summary>
        /// Year value that YearString shows and accepts as the localized "infinite" text.
        /// </summary>
        public const byte YEAR_VALUE_INFINITE = 127;

        public Byte Day { get { return _day; } set { _day = value; } }

        public Byte Month { get { return _month; } set { _month = value; } }

        public byte Year { get { return _year; } set { _year = value; } }

        public Byte Hour { get { return _hour; } set { _hour = value; } }

        public Byte Minute { get { return _minute; } set { _minute = value; } }

        /// <summary>
        /// The hours in string form
        /// </summary>
        public String HourString
        {
            get => Hour.ToString("0");

            set => Hour = byte.Parse(value);
        }

        /// <summary>
        /// The minutes in string form
        /// </summary>
        public String MinuteString
        {
            get => Minute.ToString();

            set => Minute = byte.Parse(value);
        }

        /// <summary>
        /// The day in string form
        /// </summary>
        public String DayString
        {
            get => Day.ToString();

            set => Day = byte.Parse(value);
        }

        /// <summary>
        /// The month in string form
        /// </summary>
        public String MonthString
        {
            get => Month.ToString();

            set => Month = byte.Parse(value);
        }

        /// <summary>
        /// The year in string form
        /// </summary>
        public String YearString
        {
            // Needs a localizer, so a lifetime built with a null localizer throws here when the
            // year is 127.
            get => Year == YEAR_VALUE_INFINITE ? _localizer.Translate("_userExpirationInfinite") : Year.ToString();

            // The localized "infinite" text is checked before parsing. Any other text that is not
            // a byte throws from byte.Parse.
            set => Year = ((Byte)(value == _localizer.Translate("_userExpirationInfinite") ? YEAR_VALUE_INFINITE : byte.Parse(value)));
        }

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

        /// <summary>
        /// Every field is set to 0xFF. This differs from the all-zero lifetime used by the Profile
        /// defaults.
        /// </summary>
        public ProfileLifeTime(Localization localizer)
        {
            Month = 0xFF;
            Year = 0xFF;
            Day = 0xFF;
            Hour = 0xFF;
            Minute = 0xFF;
            _localizer = localizer;
        }
}
}
