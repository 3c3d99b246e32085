/*
 * Stores a weekly schedule, with one active flag and one start and end time per day, in separate
 * properties per day such as StartHour0 to StartHour6. The indexed get and set methods check that
 * the day is 0 to 6 and that the hour or minute is in range. They then build the property name
 * from the day number and read or write it through reflection. The string properties give an HH:MM
 * form for day 0, and for day 1's start, and their setters also check start against end with
 * timesValid, which the indexed setters do not. Both constructors fill all seven days through the
 * indexed setters.
 */
using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [ComVisible(true)]
    public partial class TimeProgram
    {


        /// <summary>
        /// The setter parses "HH:MM" and stores both parts only once timesValid accepts them, so a
        /// time out of order or out of range throws and leaves the stored time as it was.
        /// </summary>
        public string StartString0
        {
            get
            {
                return (StartHour0.ToString("00") + ":" + StartMinute0.ToString("00"));
            }
            set
            {
                // Splits on the colon: 7:05 and 07:5 both parse to hour 7, minute 5 and read back
                // as 07:05. Text without a colon throws IndexOutOfRangeException on temp[1], and
                // numbers over 255 make byte.Parse throw OverflowException.
                string[] temp = value.Split(':');
                byte hour = byte.Parse(temp[0]), minute = byte.Parse(temp[1]);
                // The check runs before the values are stored, so a rejected start time leaves the
                // old one in place.
                if (!timesValid(hour, minute, EndHour0, EndMinute0))
                    throw new Exception("Invalid Times");
                this.StartHour0 = hour;
                this.StartMinute0 = minute;
            }
        }
        public string StartString1
        {
            get
            {
                return (StartHour1.ToString("00") + ":" + StartMinute1.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                byte hour = byte.Parse(temp[0]), minute = byte.Parse(temp[1]);
                // Checks against day 1's end time, the same way StartString0 checks against day
                // 0's.
                if (!timesValid(hour, minute, EndHour1, EndMinute1))
                    throw new Exception("Invalid Times");
                this.StartHour1 = hour;
                this.StartMinute1 = minute;

            }
        }

        /// <summary>
        /// Setting an end before the matching start throws, and the old end stays stored.
        /// </summary>
        public string EndString0
        {
            get
            {
                return (EndHour0.ToString("00") + ":" + EndMinute0.ToString("00"));
            }
            set
            {
                // Same "HH:MM" format and checks as the start strings.
                string[] temp = value.Split(':');
                byte hour = byte.Parse(temp[0]), minute = byte.Parse(temp[1]);
                // The new end is checked against the stored day 0 start.
                if (!timesValid(StartHour0, StartMinute0, hour, minute))
                    throw new Exception("Invalid Times");
                this.EndHour0 = hour;
                this.EndMinute0 = minute;
            }
        }

        /// <summary>
        /// Only the first seven entries of each array are used. Longer arrays pass and their extra
        /// entries are ignored, while shorter ones throw ArgumentException.
        /// </summary>
        public TimeProgram(bool[] daysActive, byte[] startHour, byte[] endHour, byte[] startMinute, byte[] endMinute)
        {
            if (daysActive == null)
                throw new ArgumentNullException(nameof(daysActive));
            if (startHour == null)
                throw new ArgumentNullException(nameof(startHour));
            if (endHour == null)
                throw new ArgumentNullException(nameof(endHour));
            if (startMinute == null)
                throw new ArgumentNullException(nameof(startMinute));
            if (endMinute == null)
                throw new ArgumentNullException(nameof(endMinute));

            if (daysActive.Length < 7)
                throw new ArgumentException("Days active array must be of length 7");
            if (startHour.Length < 7)
                throw new ArgumentException("Start hour array must be of length 7");
            if (endHour.Length < 7)
                throw new ArgumentException("End hour array must be of length 7");
            if (endMinute.Length < 7)
                throw new ArgumentException("End minute array must be of length 7");
            if (startMinute.Length < 7)
                throw new ArgumentException("Start minute array must be of length 7");

            // Values go through the indexed setters, so an hour of 24 or more or a minute of 60 or
            // more throws partway through. Start and end are not compared with each other here.
            for (byte i = 0; i < 7; i++)
                setDayActive(i, daysActive[i]);

            for (byte i = 0; i < 7; i++)
                setStartHour(i, startHour[i]);

            for (byte i = 0; i < 7; i++)
                setEndHour(i, endHour[i]);

            for (byte i = 0; i < 7; i++)
                setStartMinute(i, startMinute[i]);

            for (byte i = 0; i < 7; i++)
                setEndMinute(i, endMinute[i]);
        }

        /// <summary>
        /// Every day starts inactive, with start and end at 00:00.
        /// </summary>
        public TimeProgram()
        {
            for (byte i = 0; i < 7; i++)
                setDayActive(i, false);

            for (byte i = 0; i < 7; i++)
                setStartHour(i, 0);

            for (byte i = 0; i < 7; i++)
                setEndHour(i, 0);

            for (byte i = 0; i < 7; i++)
                setStartMinute(i, 0);

            for (byte i = 0; i < 7; i++)
                setEndMinute(i, 0);
        }

        public byte getStartMinute(byte day)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");

            // The day becomes a one-digit suffix, so day 3 reads StartMinute3; the guard above
            // keeps the suffix between 0 and 6.
            return (byte)(typeof(TimeProgram).GetProperty("StartMinute" + (day).ToString("0")).GetValue(this));
        }

        public byte getEndHour(byte day)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");

            return (byte)(typeof(TimeProgram).GetProperty("EndHour" + (day).ToString("0")).GetValue(this));
        }

        public byte getEndMinute(byte day)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");

            return (byte)(typeof(TimeProgram).GetProperty("EndMinute" + (day).ToString("0")).GetValue(this));
        }

        public bool getDayActive(byte day)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");

            return (bool)(typeof(TimeProgram).GetProperty("DayActive" + (day).ToString("0")).GetValue(this));
        }

        public void setDayActive(byte day, bool active)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");

            // The property name is DayActive plus the day digit, so day 0 writes DayActive0.
            typeof(TimeProgram).GetProperty("DayActive" + (day).ToString("0")).SetValue(this, active);
        }

        public void setStartHour(byte day, byte hour)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");
            // Hours run from 0 to 23; 24 and above throw before reflection runs, so the property
            // is left unchanged.
            if (hour >= 24)
                throw new ArgumentOutOfRangeException("Hours must range from 0 to 23");

            typeof(TimeProgram).GetProperty("StartHour" + (day).ToString("0")).SetValue(this, hour);
        }

        public void setEndHour(byte day, byte hour)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");
            if (hour >= 24)
                throw new ArgumentOutOfRangeException("Hours must range from 0 to 23");

            typeof(TimeProgram).GetProperty("EndHour" + (day).ToString("0")).SetValue(this, hour);
        }

        public void setStartMinute(byte day, byte minute)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");
            // Minutes run from 0 to 59; 60 and above throw.
            if (minute >= 60)
                throw new ArgumentOutOfRangeException("Minutes must range from 0 to 59");

            typeof(TimeProgram).GetProperty("StartMinute" + (day).ToString("0")).SetValue(this, minute);
        }

        /// <summary>
        /// End times set here are stored without being compared to the day's start.
        /// </summary>
        public void setEndMinute(byte day, byte minute)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");
            if (minute >= 60)
                throw new ArgumentOutOfRangeException("Minutes must range from 0 to 59");

            typeof(TimeProgram).GetProperty("EndMinute" + (day).ToString("0")).SetValue(this, minute);
        }
    }
}
