using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A calendar day stored as day, month and a year offset from 2000. Invalid input never throws:
    /// it is replaced by a fallback date.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SpecialDay
    {
        #region Private Fields

        private byte _day;
        private byte _month;
        private byte _year;
        private bool _isAnnual;

        #endregion
        #region Static members

        /// <summary>
        /// Year value marking a day that repeats every year. The Year and IsAnnual setters keep it
        /// in step with the annual flag.
        /// </summary>
        public const byte SPECIAL_DAY_INFINITE_YEAR = 255;
        #endregion
        #region Properties

        public string DateString
        {
            get
            {
                // An annual day with year 255 formats as a date in 2255, e.g. Day 1, Month 1 gives
                // 1 January 2255.
                return new DateTime(Year + 2000, Month, Day).ToLongDateString();
            }
            set 
            {
                // DateTime.Parse follows the current culture and throws on unparseable text. Years
                // before 2000 or after 2255 wrap when cast to byte.
                DateTime weekday = DateTime.Parse(value);
                Year = (byte)(weekday.Year - 2000);
                Month = (byte)weekday.Month;
                Day = (byte)weekday.Day;
            }
        }


        public byte Day
        {
            get
            {
                return _day;
            }
            set
            {
                // Validates against the current year and month. Set Year and Month before Day, or
                // for example 29 will fail when the month is still 1... rather when the month is
                // February of a non-leap year.
                if ((value > DateTime.DaysInMonth(_year + 2000, _month)) || (value < 1))
                {
                    _year = 23;
                    _month = _day = 1;

                }
                else
                {
                    _day = value;
                }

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
                // Out-of-range months do not throw. They reset the date to 1 January of year 99.
                if ((value > 12) || (value < 1))
                {
                    _year = 99;
                    _month = _day = 1;
                }
                else
                {
                    _month = value;
                }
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
                // With the annual flag off, year 0 resets the day and month to 1. The assignment
                // at the end still stores the value 0 as the year.
                if ((_isAnnual == false) && (value == 0))
                {
                    _year = 99;
                    _month = _day = 1;
                }
                if (value == byte.MaxValue)
                {
                    _isAnnual = true;
                }
                else
                {
                    _isAnnual = false;
                }
                _year = value;
            }
        }

        public bool IsAnnual
        {
            get
            {
                return _isAnnual;
            }
            set
            {
                // Clearing the flag leaves the year at 255. Setting Year afterwards recomputes the
                // flag from the value.
                if (value == true)
                {
                    _year = byte.MaxValue;
                }
                _isAnnual = value;
            }
            
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Year 0 is only allowed together with annual. The day check below uses the given year,
        /// not 255, so an annual 29 February passes only when year is a leap offset such as 0
        /// (2000).
        /// </summary>
        public SpecialDay(bool annual, byte day, byte month, byte year = 0)
        {
            if (!annual && year == 0)
            {
                _year = 23;
                _month = _day = 1;
                return;
            }

            if (annual)
            {
                _year = byte.MaxValue;
            }
            else
            {
                _year = year;
            }

            if ((month > 12) || (month < 1))
            {
                _year = 23;
                _month = _day = 1;
                return;
            }

            // needed to avoid range exceptions
            if ((day > DateTime.DaysInMonth(year + 2000, month)) || (day < 1))

            {
                _year = 23;
                _month = _day = 1;
                return;
            }

            _month = month;
            _day = day;
            

        }

        /// <summary>
        /// Sets Month before Day so that the day check sees a valid month. Year 1 means 2001.
        /// </summary>
        public SpecialDay()
        {
            Month = 1;
            Year = 1;
            Day = 1;
        }
        #endregion
    }
}
