using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// Weekly program with one active flag and one start and end time per day, days indexed 0 to 6.
    /// </summary>
    [ComVisible(true)]
    public class TimeProgram
    {
        /// <summary>
        /// Encodes times as hour times 1000 plus minute so an ordinary comparison orders them, e.g.
        /// 08:30 is 8030 and 17:05 is 17005; the largest value 23059 fits a ushort.
        /// </summary>
        private bool timesValid(byte startHour, byte startMinute, byte endHour, byte endMinute)
        {
            ushort startTime = (ushort)((startHour * 1000) + startMinute);
            ushort endTime = (ushort)(endHour * 1000);
            endTime += endMinute;

            // Equal start and end times count as valid, so a zero-length window is allowed.
            if (startTime > endTime)
                return false;
            else
                return true;
        }


        public string StartString0
        {
            get
            {
                return (StartHour0.ToString("00") + ":" + StartMinute0.ToString("00"));
            }
            set
            {
                // Expects "HH:MM"; a string without a colon makes temp[1] throw, and a non-number
                // or a value above 255 makes byte.Parse throw.
                string[] temp = value.Split(':');
                // Hour and minute are written directly to the properties, skipping the 0 to 23 and
                // 0 to 59 checks of the set methods.
                this.StartHour0 = byte.Parse(temp[0]);
                this.StartMinute0 = byte.Parse(temp[1]);
                // The check runs after the values are stored, so a rejected start time stays in
                // place when the exception is thrown.
                if (!timesValid(StartHour0, StartMinute0, EndHour0, EndMinute0))
                    throw new Exception("Invalid Times");
            }
        }
        /// <summary>
        /// Same parsing and ordering check as StartString0, for day 1.
        /// </summary>
        public string StartString1
        {
            get
            {
                return (StartHour1.ToString("00") + ":" + StartMinute1.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.StartHour1 = byte.Parse(temp[0]);
                this.StartMinute1 = byte.Parse(temp[1]);
                if (!timesValid(StartHour1, StartMinute1, EndHour1, EndMinute1))
                    throw new Exception("Invalid Times");

            }
        }
        public string StartString2
        {
            get
            {
                return (StartHour2.ToString("00") + ":" + StartMinute2.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.StartHour2 = byte.Parse(temp[0]);
                this.StartMinute2 = byte.Parse(temp[1]);
                if (!timesValid(StartHour2, StartMinute2, EndHour2, EndMinute2))
                    throw new Exception("Invalid Times");

            }
        }
        public string StartString3
        {
            get
            {
                return (StartHour3.ToString("00") + ":" + StartMinute3.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.StartHour3 = byte.Parse(temp[0]);
                this.StartMinute3 = byte.Parse(temp[1]);
                if (!timesValid(StartHour3, StartMinute3, EndHour3, EndMinute3))
                    throw new Exception("Invalid Times");

            }
        }
        public string StartString4
        {
            get
            {
                return (StartHour4.ToString("00") + ":" + StartMinute4.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.StartHour4 = byte.Parse(temp[0]);
                this.StartMinute4 = byte.Parse(temp[1]);
                if (!timesValid(StartHour4, StartMinute4, EndHour4, EndMinute4))
                    throw new Exception("Invalid Times");

            }
        }
        public string StartString5
        {
            get
            {
                return (StartHour5.ToString("00") + ":" + StartMinute5.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.StartHour5 = byte.Parse(temp[0]);
                this.StartMinute5 = byte.Parse(temp[1]);
                if (!timesValid(StartHour5, StartMinute5, EndHour5, EndMinute5))
                    throw new Exception("Invalid Times");

            }
        }
        public string StartString6
        {
            get
            {
                return (StartHour6.ToString("00") + ":" + StartMinute6.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.StartHour6 = byte.Parse(temp[0]);
                this.StartMinute6 = byte.Parse(temp[1]);
                if (!timesValid(StartHour6, StartMinute6, EndHour6, EndMinute6))
                    throw new Exception("Invalid Times");

            }
        }

        /// <summary>
        /// Setting an end before the matching start throws, but only after the new end has been
        /// stored.
        /// </summary>
        public string EndString0
        {
            get
            {
                return (EndHour0.ToString("00") + ":" + EndMinute0.ToString("00"));
            }
            set
            {
                // Same "HH:MM" format as the start strings, with the same lack of range checks on
                // hour and minute.
                string[] temp = value.Split(':');
                this.EndHour0 = byte.Parse(temp[0]);
                this.EndMinute0 = byte.Parse(temp[1]);
                if (!timesValid(StartHour0, StartMinute0, EndHour0, EndMinute0))
                    throw new Exception("Invalid Times");
            }
        }
        public string EndString1
        {
            get
            {
                return (EndHour1.ToString("00") + ":" + EndMinute1.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.EndHour1 = byte.Parse(temp[0]);
                this.EndMinute1 = byte.Parse(temp[1]);
                if (!timesValid(StartHour1, StartMinute1, EndHour1, EndMinute1))
                    throw new Exception("Invalid Times");
            }
        }
        public string EndString2
        {
            get
            {
                return (EndHour2.ToString("00") + ":" + EndMinute2.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.EndHour2 = byte.Parse(temp[0]);
                this.EndMinute2 = byte.Parse(temp[1]);
                if (!timesValid(StartHour2, StartMinute2, EndHour2, EndMinute2))
                    throw new Exception("Invalid Times");
            }
        }
        public string EndString3
        {
            get
            {
                return (EndHour3.ToString("00") + ":" + EndMinute3.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.EndHour3 = byte.Parse(temp[0]);
                this.EndMinute3 = byte.Parse(temp[1]);
                if (!timesValid(StartHour3, StartMinute3, EndHour3, EndMinute3))
                    throw new Exception("Invalid Times");
            }
        }
        public string EndString4
        {
            get
            {
                return (EndHour4.ToString("00") + ":" + EndMinute4.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.EndHour4 = byte.Parse(temp[0]);
                this.EndMinute4 = byte.Parse(temp[1]);
                if (!timesValid(StartHour4, StartMinute4, EndHour4, EndMinute4))
                    throw new Exception("Invalid Times");
            }
        }
        public string EndString5
        {
            get
            {
                return (EndHour5.ToString("00") + ":" + EndMinute5.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.EndHour5 = byte.Parse(temp[0]);
                this.EndMinute5 = byte.Parse(temp[1]);
                if (!timesValid(StartHour5, StartMinute5, EndHour5, EndMinute5))
                    throw new Exception("Invalid Times");
            }
        }
        public string EndString6
        {
            get
            {
                return (EndHour6.ToString("00") + ":" + EndMinute6.ToString("00"));
            }
            set
            {
                string[] temp = value.Split(':');
                this.EndHour6 = byte.Parse(temp[0]);
                this.EndMinute6 = byte.Parse(temp[1]);
                if (!timesValid(StartHour6, StartMinute6, EndHour6, EndMinute6))
                    throw new Exception("Invalid Times");
            }
        }
        public bool DayActive0 { get; set; }
        public bool DayActive1 { get; set; }
        public bool DayActive2 { get; set; }
        public bool DayActive3 { get; set; }
        public bool DayActive4 { get; set; }
        public bool DayActive5 { get; set; }
        public bool DayActive6 { get; set; }
        public byte StartHour0 { get; set; }
        public byte StartHour1 { get; set; }
        public byte StartHour2 { get; set; }
        public byte StartHour3 { get; set; }
        public byte StartHour4 { get; set; }
        public byte StartHour5 { get; set; }
        public byte StartHour6 { get; set; }
        public byte EndHour0 { get; set; }
        public byte EndHour1 { get; set; }
        public byte EndHour2 { get; set; }
        public byte EndHour3 { get; set; }
        public byte EndHour4 { get; set; }
        public byte EndHour5 { get; set; }
        public byte EndHour6 { get; set; }
        public byte StartMinute0 { get; set; }
        public byte StartMinute1 { get; set; }
        public byte StartMinute2 { get; set; }
        public byte StartMinute3 { get; set; }
        public byte StartMinute4 { get; set; }
        public byte StartMinute5 { get; set; }
        public byte StartMinute6 { get; set; }
        public byte EndMinute0 { get; set; }
        public byte EndMinute1 { get; set; }
        public byte EndMinute2 { get; set; }
        public byte EndMinute3 { get; set; }
        public byte EndMinute4 { get; set; }
        public byte EndMinute5 { get; set; }
        public byte EndMinute6 { get; set; }

        /// <summary>
        /// Arrays longer than 7 are accepted and only their first 7 entries are used; times are
        /// range checked but start is not checked against end.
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

            // Checks use less-than, so the message's "length 7" means at least 7.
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
        /// All days inactive with every start and end at 00:00.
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

        public byte getStartHour(byte day)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");

            // Looks up the numbered property by name, so renaming StartHour0 to StartHour6 makes
            // GetProperty return null and this call throw.
            return (byte)(typeof(TimeProgram).GetProperty("StartHour" + (day).ToString("0")).GetValue(this));
        }

        public byte getStartMinute(byte day)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");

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

            typeof(TimeProgram).GetProperty("DayActive" + (day).ToString("0")).SetValue(this, active);
        }

        /// <summary>
        /// Only the hour range is enforced here; start after end is not rejected, unlike the string
        /// setters.
        /// </summary>
        public void setStartHour(byte day, byte hour)
        {
            if (day >= 7)
                throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");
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
            if (minute >= 60)
                throw new ArgumentOutOfRangeException("Minutes must range from 0 to 59");

            typeof(TimeProgram).GetProperty("StartMinute" + (day).ToString("0")).SetValue(this, minute);
        }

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
