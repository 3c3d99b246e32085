/*
 * Holds a weekly schedule as seven groups of start hour, start minute, end hour and end minute
 * bytes, plus seven active flags. The byte properties read and write their backing fields with no
 * checks. The "HH:mm" string properties parse text, check it with timesValid against the other end
 * of the same day, and only then store it. getStartHour reads a start hour by building the
 * property name at run time. A new object holds 00:00 to 00:00 for every day, so a day's end must
 * be set before its start can move later.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A weekly opening schedule with one start/end time and one active flag per day. Index 0 is
    /// Monday and index 6 is Sunday. The get/set methods reach the numbered properties by building
    /// their names, so renaming any of those properties breaks them at run time.
    /// </summary>
    public partial class TimeProgram
    {
        #region VARIABLES AND CONSTANTS

        /// <summary>
        /// Encodes each time as hour * 1000 + minute, so 08:30 becomes 8030 and 17:05 becomes
        /// 17005. This preserves order for minutes below 1000, and the largest value, 23059, still
        /// fits in a ushort. A start equal to the end counts as valid; an hour above 23 or a minute
        /// above 59 does not.
        /// </summary>
        private bool timesValid(byte startHour, byte startMinute, byte endHour, byte endMinute)
        {
            // The range test runs before the encoding, so the comparison below only sees hours
            // 0-23 and minutes 0-59. For example, 24:00 is rejected here and never compared.
            if (startHour > 23 || startMinute > 59 || endHour > 23 || endMinute > 59)
                return false;
            // For example, 08:30 gives 8 * 1000 + 30 = 8030.
            ushort startTime = (ushort)(startHour * 1000 + startMinute);
            // The end is built in two steps but gets the same encoding as the start. For example,
            // 17:05 gives 17000 and then 17005.
            ushort endTime = (ushort)(endHour * 1000);
            endTime += endMinute;

            // Only a start strictly later than the end fails. So 08:30 to 08:30 passes, while
            // 09:00 to 08:59 (9000 against 8059) does not.
            if (startTime > endTime)
                return false;
            return true;
        }

        /// <summary>
        /// The backing fields start at zero, so an untouched day reads 00:00 to 00:00 and passes
        /// timesValid.
        /// </summary>
        private byte _startHour0;
        private byte _endHour0;

        private byte _startHour1;
        private byte _endHour1;

        private byte _startHour2;
        private byte _endHour2;

        private byte _startHour3;
        private byte _endHour3;

        private byte _startHour4;
        private byte _endHour4;

        private byte _startHour5;
        private byte _endHour5;

        private byte _startHour6;
        private byte _endHour6;


        /// <summary>
        /// The string setters write a day's hour and minute together, after validation. The plain
        /// properties can change either one alone.
        /// </summary>
        private byte _startMinute0;
        private byte _endMinute0;

        private byte _startMinute1;
        private byte _endMinute1;

        private byte _startMinute2;
        private byte _endMinute2;

        private byte _startMinute3;
        private byte _endMinute3;

        private byte _startMinute4;
        private byte _endMinute4;

        private byte _startMinute5;
        private byte _endMinute5;

        private byte _startMinute6;
        private byte _endMinute6;

        /// <summary>
        /// Formats both parts with two digits, so hour 8 and minute 5 give "08:05".
        /// </summary>
        public string StartString2
        {
            get
            {
                return StartHour2.ToString("00") + ":" + StartMinute2.ToString("00");
            }
            set
            {
                // Only the first two parts are read, so "08:30:15" is taken as 08:30. A value
                // without a colon makes times[1] throw IndexOutOfRangeException, and a null value
                // throws at Split.
                string[] times = value.Split(':');
                // byte.Parse throws FormatException on text such as "8h" and OverflowException
                // above 255, so "300:00" fails here. "24:00" parses and is then rejected by
                // timesValid.
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                // The new start is checked against the end already stored for day 2. On a fresh
                // object that end is 00:00, so "08:00" compares 8000 with 0 and throws; set
                // EndString2 first.
                if (!timesValid(hour, minute, EndHour2, EndMinute2))
                    throw new System.Exception("Invalid Times");

                // Both fields are written only after the check passes, so a rejected value leaves
                // the previous start in place.
                StartHour2 = hour;
                StartMinute2 = minute;
            }
        }

        /// <summary>
        /// Same parsing and check as StartString2, against day 3's stored end.
        /// </summary>
        public string StartString3
        {
            get
            {
                return StartHour3.ToString("00") + ":" + StartMinute3.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(hour, minute, EndHour3, EndMinute3))
                    throw new System.Exception("Invalid Times");

                StartHour3 = hour;
                StartMinute3 = minute;
            }
        }

        /// <summary>
        /// Same parsing and check, against day 4's stored end.
        /// </summary>
        public string StartString4
        {
            get
            {
                return StartHour4.ToString("00") + ":" + StartMinute4.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(hour, minute, EndHour4, EndMinute4))
                    throw new System.Exception("Invalid Times");

                StartHour4 = hour;
                StartMinute4 = minute;
            }
        }

        public string StartString5
        {
            get
            {
                return StartHour5.ToString("00") + ":" + StartMinute5.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(hour, minute, EndHour5, EndMinute5))
                    throw new System.Exception("Invalid Times");

                StartHour5 = hour;
                StartMinute5 = minute;
            }
        }

        /// <summary>
        /// Same parsing and check, against day 6's stored end.
        /// </summary>
        public string StartString6
        {
            get
            {
                return StartHour6.ToString("00") + ":" + StartMinute6.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(hour, minute, EndHour6, EndMinute6))
                    throw new System.Exception("Invalid Times");

                StartHour6 = hour;
                StartMinute6 = minute;
            }
        }

        /// <summary>
        /// Mirrors the start strings: the new end is checked against the day's stored start. So
        /// with a start of 09:00, setting "08:00" compares 9000 with 8000 and throws.
        /// </summary>
        public string EndString1
        {
            get
            {
                return EndHour1.ToString("00") + ":" + EndMinute1.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(StartHour1, StartMinute1, hour, minute))
                    throw new System.Exception("Invalid Times");

                EndHour1 = hour;
                EndMinute1 = minute;
            }
        }

        /// <summary>
        /// On a fresh object, "17:00" passes (0 against 17000). After that, StartString2 accepts
        /// any time up to 17:00.
        /// </summary>
        public string EndString2
        {
            get
            {
                return EndHour2.ToString("00") + ":" + EndMinute2.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(StartHour2, StartMinute2, hour, minute))
                    throw new System.Exception("Invalid Times");

                EndHour2 = hour;
                EndMinute2 = minute;
            }
        }

        public string EndString3
        {
            get
            {
                return EndHour3.ToString("00") + ":" + EndMinute3.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(StartHour3, StartMinute3, hour, minute))
                    throw new System.Exception("Invalid Times");

                EndHour3 = hour;
                EndMinute3 = minute;
            }
        }

        public string EndString4
        {
            get
            {
                return EndHour4.ToString("00") + ":" + EndMinute4.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(StartHour4, StartMinute4, hour, minute))
                    throw new System.Exception("Invalid Times");

                EndHour4 = hour;
                EndMinute4 = minute;
            }
        }

        public string EndString5
        {
            get
            {
                return EndHour5.ToString("00") + ":" + EndMinute5.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(StartHour5, StartMinute5, hour, minute))
                    throw new System.Exception("Invalid Times");

                EndHour5 = hour;
                EndMinute5 = minute;
            }
        }

        /// <summary>
        /// Like every string setter here, it throws a plain System.Exception with the same text for
        /// a range failure and an order failure. Callers cannot tell the two apart by type.
        /// </summary>
        public string EndString6
        {
            get
            {
                return EndHour6.ToString("00") + ":" + EndMinute6.ToString("00");
            }
            set
            {
                string[] times = value.Split(':');
                byte hour = byte.Parse(times[0]), minute = byte.Parse(times[1]);
                if (!timesValid(StartHour6, StartMinute6, hour, minute))
                    throw new System.Exception("Invalid Times");

                EndHour6 = hour;
                EndMinute6 = minute;
            }
        }

        /// <summary>
        /// The plain properties hold no range checks. The set methods below and the string setters
        /// enforce hours 0-23 and minutes 0-59.
        /// </summary>
        public bool DayActive0 { get; set; } //monday

        /// <summary>
        /// The active flags are separate from the times. Changing a flag neither checks nor clears
        /// that day's hours and minutes.
        /// </summary>
        public bool DayActive1 { get; set; } //tuesday

        public bool DayActive2 { get; set; } //wednesday

        public bool DayActive3 { get; set; } //thursday

        public bool DayActive4 { get; set; } //Friday

        public bool DayActive5 { get; set; } //saturday

        public bool DayActive6 { get; set; } //sunday

        /// <summary>
        /// The property names must stay "StartHour" plus the day digit for the reflection lookups.
        /// </summary>
        public byte StartHour0
        {
            get
            {
                return _startHour0;
            }
            set
            {
                _startHour0 = value;
            }
        }

        public byte StartHour1
        {
            get
            {
                return _startHour1;
            }
            set
            {
                _startHour1 = value;
            }
        }

        public byte StartHour2
        {
            get
            {
                return _startHour2;
            }
            set
            {
                _startHour2 = value;
            }
        }

        public byte StartHour3
        {
            get
            {
                return _startHour3;
            }
            set
            {
                _startHour3 = value;
            }
        }

        public byte StartHour4
        {
            get
            {
                return _startHour4;
            }
            set
            {
                _startHour4 = value;
            }
        }

        public byte StartHour5
        {
            get
            {
                return _startHour5;
            }
            set
            {
                _startHour5 = value;
            }
        }

        public byte StartHour6
        {
            get
            {
                return _startHour6;
            }
            set
            {
                _startHour6 = value;
            }
        }


        /// <summary>
        /// Takes any byte, and the string properties only check new input against what is already
        /// stored. So a bad stored hour on one side blocks the string setter for the other side.
        /// </summary>
        public byte EndHour0
        {
            get
            {
                return _endHour0;
            }
            set
            {
                _endHour0 = value;
            }
        }

        public byte EndHour1
        {
            get
            {
                return _endHour1;
            }
            set
            {
                _endHour1 = value;
            }
        }

        /// <summary>
        /// Storing 99 here makes StartString2 throw for every input. Its timesValid call includes
        /// this stored end hour, and that fails the range test. It keeps failing until EndString2
        /// or this setter replaces the value.
        /// </summary>
        public byte EndHour2
        {
            get
            {
                return _endHour2;
            }
            set
            {
                _endHour2 = value;
            }
        }

        public byte EndHour3
        {
            get
            {
                return _endHour3;
            }
            set
            {
                _endHour3 = value;
            }
        }

        public byte EndHour4
        {
            get
            {
                return _endHour4;
            }
            set
            {
                _endHour4 = value;
            }
        }

        public byte EndHour5
        {
            get
            {
                return _endHour5;
            }
            set
            {
                _endHour5 = value;
            }
        }

        public byte EndHour6
        {
            get
            {
                return _endHour6;
            }
            set
            {
                _endHour6 = value;
            }
        }


        public byte StartMinute0
        {
            get
            {
                return _startMinute0;
            }
            set
            {
                _startMinute0 = value;
            }
        }

        public byte StartMinute1
        {
            get
            {
                return _startMinute1;
            }
            set
            {
                _startMinute1 = value;
            }
        }

        /// <summary>
        /// Minutes take any byte as well. A stored 75 makes EndString2 throw for every input,
        /// because timesValid checks this start minute together with the new end.
        /// </summary>
        public byte StartMinute2
        {
            get
            {
                return _startMinute2;
            }
            set
            {
                _startMinute2 = value;
            }
        }

        public byte StartMinute3
        {
            get
            {
                return _startMinute3;
            }
            set
            {
                _startMinute3 = value;
            }
        }

        public byte StartMinute4
        {
            get
            {
                return _startMinute4;
            }
            set
            {
                _startMinute4 = value;
            }
        }

        public byte StartMinute5
        {
            get
            {
                return _startMinute5;
            }
            set
            {
                _startMinute5 = value;
            }
        }

        public byte StartMinute6
        {
            get
            {
                return _startMinute6;
            }
            set
            {
                _startMinute6 = value;
            }
        }


        public byte EndMinute0
        {
            get
            {
                return _endMinute0;
            }
            set
            {
                _endMinute0 = value;
            }
        }

        public byte EndMinute1
        {
            get
            {
                return _endMinute1;
            }
            set
            {
                _endMinute1 = value;
            }
        }

        public byte EndMinute2
        {
            get
            {
                return _endMinute2;
            }
            set
            {
                _endMinute2 = value;
            }
        }

        public byte EndMinute3
        {
            get
            {
                return _endMinute3;
            }
            set
            {
                _endMinute3 = value;
            }
        }

        public byte EndMinute4
        {
            get
            {
                return _endMinute4;
            }
            set
            {
                _endMinute4 = value;
            }
        }

        public byte EndMinute5
        {
            get
            {
                return _endMinute5;
            }
            set
            {
                _endMinute5 = value;
            }
        }

        /// <summary>
        /// Returns the raw byte. EndString6 formats it with two digits, so a stored 7 reads as "07"
        /// there.
        /// </summary>
        public byte EndMinute6
        {
            get
            {
                return _endMinute6;
            }
            set
            {
                _endMinute6 = value;
            }
        }

        #endregion VARIABLES AND CONSTANTS


        /// <summary>
        /// These functions use reflection.
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public byte getStartHour(byte day)
        {
            // Builds the property name from the day digit. For example, day 3 reads StartHour3.
            if (day >= 7) throw new ArgumentOutOfRangeException("Day must be in range from 0 to 6!");
            // GetValue returns the property boxed as object, and the cast unboxes it to byte. If
            // no property had that name, GetProperty would return null and this line would throw
            // NullReferenceException.
            return (byte)this.GetType().GetProperty("StartHour" + day.ToString("0")).GetValue(this);
        }

    }
}
