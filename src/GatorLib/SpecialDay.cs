using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing a special day, usually in one or more time programs. This is most commonly a day, but doesn't have to be, where a lock will be
    /// automatically locked regardless of the time of day.
    /// </summary>
    public partial class SpecialDay
    {

        private byte _month;

        private byte _year;

        private bool _isAnnual;


        /// <summary>
        /// Converts the month, year, and day into a date string using the local culture
        /// info settings, which is generally fine, but might interfer if you need to serialize
        /// or parse these data where they might be generated from one culture and used in another
        /// </summary>
        public string DateString
        {
            // Year is stored as an offset from 2000, e.g. 24 becomes 2024. For an annual day, 0xFF
            // gives the year 2255.
            get => new System.DateTime(Year + 2000, Month, Day).ToLongDateString();

            set
            {
                // DateTime.Parse uses the current culture, and a year outside 2000 to 2255 does
                // not fit the byte offset.
                var date = System.DateTime.Parse(value);

                // Setting Year before Month and Day matters because the Day setter checks against
                // DaysInMonth for the year and month already stored.
                Year = (Byte)(date.Year - 2000);

                Month = ((Byte)(date.Month));

                Day = (Byte)(date.Day);
            }
        }

        /// <summary>
        /// The day
        /// </summary>
        public byte Day
        {
            get => _day;

            set
            {
                // An invalid day resets the whole date to 1 January, year offset 23, instead of
                // throwing. If the month is still 0, DaysInMonth throws.
                if (value > System.DateTime.DaysInMonth(_year + 2000, _month) || value < 1)
                {
                    _year = 23;

                    _month = 1;

                    _day = 1;

                    return;
                }

                _day = value;
            }
        }

        /// <summary>
        /// The month
        /// </summary>
        public byte Month
        {
            get => _month;

            set
            {
                // An invalid month resets the date to 1 January with year offset 99, not 23 as the
                // Day setter does.
                if (value > 12 || value < 1)
                {
                    _year = 99;

                    _month = 1;

                    _day = 1;

                    return;
                }

                _month = value;
            }
        }

        /// <summary>
        /// The year
        /// </summary>
        public byte Year
        {
            get { return _year; }

            set
            {
                // A zero year on a dated day falls back to the 1 January, offset 99 date.
                if (!_isAnnual && value == 0)
                {
                    _year = 99;

                    _month = 1;

                    _day = 1;

                    return;
                }

                // Writing any year sets or clears the annual flag, so setting a concrete year
                // turns an annual day back into a dated one.
                if (value == SPECIAL_DAY_INFINITE_YEAR)
                    _isAnnual = true;
                else
                    _isAnnual = false;
                _year = value;
            }
        }

        /// <summary>
        /// Whether this is an annual special day where it only happens on a certain day in each year.
        /// This is sometimes called a permanent special day.
        /// </summary>
        public bool IsAnnual
        {
            get { return _isAnnual; }

            set
            {
                // Clearing the flag leaves _year at 0xFF, so the Year property still reports the
                // annual marker.
                if (value)
                {
                    _year = SPECIAL_DAY_INFINITE_YEAR;
                }
                _isAnnual = value;
            }
        }

        /// <summary>
        /// Creates a new special day
        /// </summary>
        /// <param name="annual">Whether this is an annual special day where it only happens on a certain day in each year.
        /// This is sometimes called a permanent special day.</param>
        /// <param name="day">The day</param>
        /// <param name="month">The month</param>
        /// <param name="year">The year</param>
        public SpecialDay(bool annual, byte day, byte month, byte year = 0)
        {
            //check for an invalid combination of the arguments
            if (!annual && year == 0)
            {
                _year = 23;

                _month = 1;

                _day = 1;

                return;
            }
            if (annual)
                _year = SPECIAL_DAY_INFINITE_YEAR;
            else
                _year = year;
            //check for an invalid date
            if (month > 12 || month < 1)
            {
                _year = 23;

                _month = 1;

                _day = 1;

                return;
            }

            // The check uses the stored _year, so an annual day (2255, not a leap year) rejects 29
            // February, as DateString could not show it.
            if (day > System.DateTime.DaysInMonth(_year + 2000, month) || day < 1)
            {
                _year = 23;

                _month = 1;

                _day = 1;

                return;
            }
            _isAnnual = _year == SPECIAL_DAY_INFINITE_YEAR;
            _month = month;

            _day = day;
        }

        /// <summary>
        /// Empty constructor for XmlSerializer
        /// </summary>
        public SpecialDay()
        {
            // Month is set first so the Day setter can check against a valid month when it
            // computes the number of days.
            Month = 1;
            Year = 1;
            Day = 1;
        }
    }
}
