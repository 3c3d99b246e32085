namespace GatorLib
{
    using System;
    using System.Runtime.InteropServices;

    using GarteLor.CommonHelpersSTD;

    [ComVisibleAttribute(true)]
    public class UserExpirationDate
    {
        #region Constants
        /// <summary>
        /// value for year meaning memory is infinite
        /// </summary>
        public const byte EXPIRATION_INFINITE = 0xFF;
        #endregion Constants

        #region Variables
        /// <summary>
        /// storage for date
        /// </summary>
        private byte _day;

        /// <summary>
        /// storage for month
        /// </summary>
        private byte _month;

        /// <summary>
        /// storage for year, if year is infinite month and day are static 1.1.
        /// </summary>
        private byte _year;

        /// <summary>
        /// storage for hour
        /// </summary>
        private byte _hour;

        /// <summary>
        /// storage for minute
        /// </summary>
        private byte _minute;

        /// <summary>
        /// pointer to localizer class for translating string identifier
        /// </summary>
        private Localization _localizer;
        #endregion Variables

        #region Properties
        /// <summary>
        /// getter/setter methods for expiration date as string, uses predefined
        /// format dd.mm.yy hh:mm
        /// </summary>
        public string ExpirationDateString
        {
            get 
            {
                // Year 0xFF means no expiry. The text comes from the localizer, and the setter
                // compares against the same translation.
                if (_year == EXPIRATION_INFINITE)
                {
                    return _localizer.Translate("_userExpirationInfinite");
                }
                else
                {
                    // Form dd.mm.yy hh:mm. Example: day 5, month 3, year 24, 9:07 gives "05.03.24
                    // 09:07".
                    return _day.ToString("00") + "." + _month.ToString("00") + "." + _year.ToString("00") + 
                        " " + _hour.ToString("00") + ":" + _minute.ToString("00");
                }
            }

            set
            {
                // An infinite date resets every other field to 1 so it always has one fixed
                // representation.
                if (value == _localizer.Translate("_userExpirationInfinite"))
                {
                    _year = EXPIRATION_INFINITE;
                    _month = 1;
                    _day = 1;
                    _hour = 1;
                    _minute = 1;
                }
                else
                {
                    // Writes the fields directly, without the range checks of the properties. The
                    // input needs a space, two dots and a colon, or indexing throws. Non-numeric
                    // or over-255 parts throw while parsing.
                    string[] dateTime = value.Split(' ');
                    string[] date = dateTime[0].Split('.');
                    string[] time = dateTime[1].Split(':');

                    _year = byte.Parse(date[2]);
                    _month = byte.Parse(date[1]);
                    _day = byte.Parse(date[0]);

                    _hour = byte.Parse(time[0]);
                    _minute = byte.Parse(time[1]);
                }
            }
        }

        /// <summary>
        /// getter/setter methods for day of expiration (01...31). If month and
        /// year are valid (month is 1...12 and year no infinite) the day is checked against
        /// maximally valid day of month.
        /// </summary>
        public byte Day
        {
            get 
            {
                return _day;
            }

            set
            {
                // The year is read as 2000 + Year, so Year 24 with Month 2 allows day 29. The
                // check reads Month, so Month must be set before Day.
                if (Year != EXPIRATION_INFINITE)
                {
                    if ((value < 1) || (DateTime.DaysInMonth (2000 + Year, Month) < value))
                    {
                        throw new ArgumentOutOfRangeException("Day");
                    }
                }
                _day = value;
            }
        }

        /// <summary>
        /// getter/setter methods for month of expiration (01...12) - if year is not infinite value range is checked.
        /// </summary>
        public byte Month
        {
            get 
            {
                return _month;
            }

            set
            {
                // With an infinite year any month value is stored unchecked.
                if (Year != EXPIRATION_INFINITE)
                {
                    if ((value < 1) || (value > 12))
                    {
                        throw new ArgumentOutOfRangeException("Month");
                    }
                }
                _month = value;
            }
        }

        /// <summary>
        /// getter/setter methods of year. 0xFF indicates infinite otherwise 00...99 are valid.
        /// </summary>
        public byte Year
        {
            get 
            {
                return _year;
            }

            set
            {
                // Not range checked, and a new year does not revalidate a stored day or month.
                _year = value;
             }
        }

        /// <summary>
        /// getter/setter methods for hour, range is checked (0...23)
        /// </summary>
        public byte Hour
        {
            get 
            {
                return _hour;
            }

            set
            {
                if (value > 23)
                {
                    throw new ArgumentOutOfRangeException("Hour");
                }
                _hour = value;
            }
        }

        /// <summary>
        /// getter/setter methods for minute, range is checked (0...59)
        /// </summary>
        public byte Minute
        {
            get 
            {
                return _minute;
            }
            set
            {
                if (value > 59)
                {
                    throw new ArgumentOutOfRangeException("Minute");
                }
                _minute = value;
            }
        }
        #endregion Properties

        /// <summary>
        /// Constructor with initialization variables, sets localizer and the given expiration date
        /// </summary>
        /// <param name="day">day of expiration</param>
        /// <param name="month">month of expiration</param>
        /// <param name="year">year of expiration</param>
        /// <param name="hour">hour of expiration</param>
        /// <param name="minute">minute of expiration</param>
        /// <param name="localizer">localizer used for translating string identifiers</param>
        public UserExpirationDate(byte day,
                                     byte month,
                                     byte year,
                                     byte hour,
                                     byte minute,
                                     Localization localizer)
        {
            _localizer = localizer;
            // Order matters: Day is checked against Month and Year, so both are set first. Month
            // is checked while Year is still 0, which counts as a finite year.
            Month = month;
            Year = year;
            Day = day;
            Hour = hour;
            Minute = minute;
        }

        /// <summary>
        /// Constructor without initialization variables, sets day month year to 1.1.01, hour and minute to 0
        /// </summary>
        public UserExpirationDate(Localization localizer)
        {
            _localizer = localizer;
            // Same order as the other constructor. 1.1.01 passes every check.
            Month = 1;
            Year = 1;
            Day = 1;
            Hour = 0;
            Minute = 0;
        }
    }
}
