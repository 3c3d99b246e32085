/*
 * Holds an expiry point as separate byte fields for day, month, year, hour and minute, and also
 * exposes each one as text for string-based callers. The year value 127 is a marker for no expiry,
 * and YearString turns it into and out of localized text through the Localization instance given
 * to the constructor. A new instance starts with 255 in every field.
 */
using System;
using GarteLor.CommonHelpersSTD;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class ProfileLifeTime
    {
        #region Private members
        /// <summary>
        /// Used only by YearString, in both directions, so it must be non-null before that property
        /// is read or written.
        /// </summary>
        private Localization _localizer;
        #endregion
        #region Static members
        /// <summary>
        /// This is distinct from the constructor's 255, so a freshly built instance does not count
        /// as infinite.
        /// </summary>
        public const byte YEAR_VALUE_INFINITE = 127;
        #endregion

        #region Properties
        public byte Day
        {
            get
            {
                return _day;
            }
            set
            {
                _day = value;
            }
        }

        public byte Month
        {
            get 
            {
                return _month;
            }
            set 
            {
                _month = value;
            }
        }

        public byte Year
        {
            get
            {
                return _year;
            }
            set
            {
                _year = value;
            }
        }

        public byte Hour
        {
            get
            {
                return _hour;
            }
            set
            {
                _hour = value;
            }
        }

        public byte Minute
        {
            get
            {
                return _minute;
            }
            set
            {
                _minute = value;
            }
        }

        public string HourString
        {
            get
            {
                return Hour.ToString("0");
            }
            set 
            {
                // Byte.Parse throws on non-numeric text or values above 255; the setters for
                // minute, day and month behave the same way.
                Hour = Byte.Parse(value);
            }
        }

        /// <summary>
        /// The minutes in string form
        /// </summary>
        public string MinuteString
        {
            get
            {
                return Minute.ToString();
            }
            set
            {
                Minute = Byte.Parse(value);
            }
        }

        /// <summary>
        /// The day in string form
        /// </summary>
        public string DayString
        {
            get
            {
                return Day.ToString();
            }
            set
            {
                Day = Byte.Parse(value);
            }
        }

        /// <summary>
        /// The month in string form
        /// </summary>
        public string MonthString
        {
            get
            {
                return Month.ToString();
            }
            set
            {
                Month = Byte.Parse(value);
            }
        }

        public string YearString
        {
            get
            {
                if (Year == YEAR_VALUE_INFINITE)
                {
                    // With Year at 127, the getter returns the translated
                    // "_userExpirationInfinite" text rather than "127", so the setter must
                    // recognise that same text.
                    return _localizer.Translate("_userExpirationInfinite");
                }
                else
                {
                    return Year.ToString();
                }
            }
            set
            {
                // This is an exact, case-sensitive comparison with the current translation. Text
                // translated under another language falls through to Byte.Parse and fails.
                if (value == _localizer.Translate("_userExpirationInfinite"))
                {
                    Year = YEAR_VALUE_INFINITE;
                }
                else
                {
                    // The text "127" also lands here and gives the infinite marker, because it
                    // parses to the same byte.
                    Year = Byte.Parse(value);
                }
            }
        }
        #endregion

        #region Constructors

        public ProfileLifeTime(Localization localizer)
        {
            // All fields start at 255, above any valid day, month, hour or minute, and different
            // from the infinite-year value.
            Month = 255;
            Year = 255;
            Day = 255;
            Hour = 255;
            Minute = 255;
            _localizer = localizer;
        }
        #endregion
    }
}
