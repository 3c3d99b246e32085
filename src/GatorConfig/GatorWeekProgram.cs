using System;

namespace GatorConfig
{
    /// <summary>
    /// Seven days, index 0-6, each always holding a WeekProgramDay object.
    /// </summary>
    public class GatorWeekProgram
    {
        /// <summary>
        /// Default constructor for GatorWeekProgram class
        /// </summary>
        public GatorWeekProgram()
        {
            days = new WeekProgramDay[7];
            // All-zero days have equal start and end times, which the WeekProgramDay constructor
            // accepts because it only rejects start after end.
            for (int i = 0; i < 7; i++)
                days[i] = new WeekProgramDay(false,0,0,0,0);
        }

        /// <summary>
        /// This function returns all the information corresponding to the specified day of this week program
        /// </summary>
        /// <param name="day">Day (0-6) which all information will be retrieved</param>
        /// <returns>Returns a structure containing all the information</returns>
        public WeekProgramDay getDay(int day)
        {
            if (day < 7 && day >= 0)
                return days[day];
            else
                return null;
        }

        /// <summary>
        /// Representation of one day inside a week program
        /// </summary>
        public class WeekProgramDay
        {
            private int _startHour, _startMinute, _endHour, _endMinute;

            /// <summary>
            /// Indicates if this day is currently active
            /// </summary>
            public bool dayActive
            {
                get; set;
            }
            /// <summary>
            /// Start minute for this day (0-59)
            /// </summary>
            public int startMinute
            {
                get { return _startMinute; }
                private set {
                    if (value > 59 || value < 0)
                        throw new ArgumentOutOfRangeException();
                    _startMinute = value;
                }
            }
            /// <summary>
            /// Start hour for this day (0-23), 0xFF if it is inactive
            /// </summary>
            public int startHour
            {
                get { return _startHour; }
                private set
                {
                    if (value > 23 || value < 0)
                    {
                        _startHour = 0xFF; //This indicates inactive day
                        return;
                    }
                    _startHour = value;
                }
            }
            /// <summary>
            /// End minute for this day (0-59)
            /// </summary>
            public int endMinute
            {
                get { return _endMinute; }
                private set {
                    if (value > 59 || value < 0)
                        throw new ArgumentOutOfRangeException();
                    _endMinute = value;
                }
            }
            /// <summary>
            /// End hour for this day (0-23)
            /// </summary>
            public int endHour
            {
                get { return _endHour; }
                private set {
                    if (value > 23 || value < 0)
                        throw new ArgumentOutOfRangeException();
                    _endHour = value;
                }
            }

            /// <summary>
            /// Constructor for day in a week program structure. It verifies that Start time is always lower than end time
            /// </summary>
            /// <param name="active">Is active?</param>
            /// <param name="startHour">The hour which the day period can be used for opening</param>
            /// <param name="startMinute">The minute which the day period can be used for opening</param>
            /// <param name="endHour">The hour which the day period can no longer be used for opening</param>
            /// <param name="endMinute">The minute which the day period can no longer be used for opening</param>
            public WeekProgramDay(bool active, int startHour, int startMinute, int endHour, int endMinute)
            {
                // Building the DateTimes throws ArgumentOutOfRangeException first for an hour
                // outside 0-23 or a minute outside 0-59. For example, 08:30 to 17:00 passes, while
                // 17:00 to 08:30 throws because times cannot cross midnight.
                DateTime time1 = new DateTime(2000, 1, 1, startHour, startMinute, 0);
                DateTime time2 = new DateTime(2000, 1, 1, endHour, endMinute, 0);
                if (DateTime.Compare(time1,time2) > 0)
                    throw new ArgumentException("End time must be later than start time");

                this.startMinute = startMinute;
                this.startHour = startHour;
                this.endHour = endHour;
                this.endMinute = endMinute;
                dayActive = active;
            }
        }

        /// <summary>
        /// This function configures a day in this week program
        /// </summary>
        /// <param name="index">Day index [0-6]</param>
        /// <param name="dayActive">Is enabled?</param>
        /// <param name="startHour">Start hour for this day</param>
        /// <param name="startMinute">Start minute for this day</param>
        /// <param name="endHour">End hour for this day</param>
        /// <param name="endMinute">End minute for this day</param>
        public void setWeekProgramDay(int index, bool dayActive, int startHour, int startMinute, int endHour, int endMinute)
        {
            // Unlike the WeekProgramDay constructor, this also rejects equal start and end times,
            // so 08:00 to 08:00 throws here.
            DateTime time1 = new DateTime(2000, 1, 1, startHour, startMinute, 0);
            DateTime time2 = new DateTime(2000, 1, 1, endHour, endMinute, 0);
            if (DateTime.Compare(time1,time2) >= 0)
                throw new ArgumentException("End time must be later than start time");

            // The index is checked after the times, so bad times are reported before a bad index.
            if (index < 0 || index >= 7)
                throw new ArgumentOutOfRangeException();

            days[index] = new WeekProgramDay(dayActive, startHour, startMinute, endHour, endMinute);
        }

        /// <summary>
        /// This function configures a day in the week program using a WeekProgramDay structure
        /// </summary>
        /// <param name="index">Day index [0-6]</param>
        /// <param name="day">WeekProgramDay structure</param>
        public void setWeekProgramDay(int index, WeekProgramDay day)
        {
            if (index < 0 || index >= 7)
                throw new ArgumentOutOfRangeException();

            days[index] = day;
        }

        private WeekProgramDay[] days;
    }
}
