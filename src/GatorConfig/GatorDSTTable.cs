using System;
using System.Linq;

namespace GatorConfig
{
    /// <summary>
    /// A class to represent a DST table. It includes year, start/end day/month and hour definition
    /// </summary>
    public class GatorDSTTable
    {
        /// <summary>
        /// Kept equal to GatorConfig.C_GATOR_DST_YEARS so both tables hold the same number of
        /// years.
        /// </summary>
        public const int C_GATOR_DST_YEARS = 35;

        /// <summary>
        /// An array to facilitate DST definition through 35 years.
        /// </summary>
        public GatorDSTYear[] years;

        /// <summary>
        /// Determines if the DST Table refers to country located in the north (from March to September) or to south
        /// </summary>
        public bool northernHemisphere;
        /// <summary>
        /// Determines if the DST procedure is enabled
        /// </summary>
        public bool active;

        private int _baseYear;
        /// <summary>
        /// Base year for the 35 possible DSTs in the table.
        /// </summary>
        public int baseYear
        {
            get { return _baseYear; }
            set {
                 if (value < 2000 || value > 2099)
                    throw new ArgumentOutOfRangeException("baseYear", "Valid base year values range from 2000-2099");
                _baseYear = value;
            }
        }

        /// <summary>
        /// Default constructor for GatorDSTTable. It sets the default properties and populates years with the default year definition:
        /// First day = 1, first month = 1, first hour = 1, second day = 1, second month = 2, second hour = 1
        /// </summary>
        public GatorDSTTable()
        {
            years = new GatorDSTYear[C_GATOR_DST_YEARS];
            baseYear = 2000;
            active = false;
            northernHemisphere = false;

            // The years run from 2000 to 2034, one per slot, and each uses the default
            // January-to-February period.
            for (int i = 0; i < C_GATOR_DST_YEARS; i++)
                years[i] = new GatorDSTYear(2000 + i, 1, 1, 1, 2, 1, 1);
        }


        /// <summary>
        /// A structure to represent one year of a DST Table.
        /// </summary>
        public class GatorDSTYear
        {
            private int _year;
            private byte _day1, _day2, _month1, _month2, _hour1, _hour2;
            /// <summary>
            /// The year of this DST period
            /// </summary>
            public int year
            {
                get
                {
                    return _year;
                }
                private set
                {
                    if (value < 2000 || value > 2099)
                        throw new ArgumentOutOfRangeException("year", "Valid years range from 2000-2099");

                    _year = value;
                }
            }
            /// <summary>
            /// The day which the first DST determination applies
            /// </summary>
            public byte day1
            {
                get { return _day1; }
                private set {
                    if (DateTime.DaysInMonth(_year, _month1) < value || value < 1)
                        throw new ArgumentOutOfRangeException("day1", "Invalid day/month/year combination");
                    _day1 = value;
                }
            }
            /// <summary>
            /// The day which the second DST determination applies
            /// </summary>
            public byte day2
            {
                get { return _day2; }
                private set {
                    if (DateTime.DaysInMonth(_year, _month2) < value || value < 1)
                        throw new ArgumentOutOfRangeException("day2", "Invalid day/month/year combination");
                    _day2 = value;
                }
            }
            /// <summary>
            /// The hour which the first DST determination applies
            /// </summary>
            public byte hour1
            {
                get { return _hour1; }
                private set {
                    if (value < 0 || value > 23)
                        throw new ArgumentOutOfRangeException("hour1", "Valid range from 0-23");
                    _hour1 = value;
                }
            }
            /// <summary>
            /// The hour which the second DST determination applies
            /// </summary>
            public byte hour2
            {
                get { return _hour2; }
                private set {
                    if (value < 0 || value > 23)
                        throw new ArgumentOutOfRangeException("hour2", "Valid range from 0-23");
                    _hour2 = value;
                }
            }
            /// <summary>
            /// The month which the first DST determination applies
            /// </summary>
            public byte month1
            {
                get { return _month1; }
                private set {
                    if (value < 1 || value > 12)
                        throw new ArgumentOutOfRangeException("month1", "Invalid month value");
                    _month1 = value;
                }
            }
            /// <summary>
            /// The month which the second DST determination applies
            /// </summary>
            public byte month2
            {
                get { return _month2; }
                private set {
                    // month2 must be strictly after month1, so a period cannot wrap past the end
                    // of the year.
                    if (value < 1 || value > 12)
                        throw new ArgumentOutOfRangeException("month2", "Invalid month value");
                    if (value <= month1)
                        throw new ArgumentOutOfRangeException("month2", "Month2 must be greater than month1");
                    _month2 = value;
                }
            }

            /// <summary>
            /// Constructor for GatorDSTYear structure. It includes verification to avoid invlid day/month/hour values.
            /// </summary>
            /// <param name="year">The year of this DST period</param>
            /// <param name="day1">The day of the month that the first DST determination applies</param>
            /// <param name="day2">The day of the month that the second DST determination applies</param>
            /// <param name="month1">The month that the first DST determination applies</param>
            /// <param name="month2">The month that the second DST determination applies</param>
            /// <param name="hour1">The hour that the first DST determination applies</param>
            /// <param name="hour2">The hour that the second DST determination applies</param>
            public GatorDSTYear(int year, int day1, int day2, int month1, int month2, int hour1, int hour2)
            {
                this.year = year;
                this.month1 = (byte)month1;
                this.month2 = (byte)month2;
                this.day1 = (byte)day1;
                this.day2 = (byte)day2;
                this.hour1 = (byte)hour1;
                this.hour2 = (byte)hour2;
            }
        }
    }
}
