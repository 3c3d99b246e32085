/*
 * Holds a keypad's full configuration: 51 tag IDs, days off and on, a DST object, time delays,
 * time programs, one I/O setting per lock, and fifteen per-lock time-delay flags. Either
 * constructor fills every collection. The parameterless one builds fresh default objects; the
 * other checks the caller's collections against minimum sizes and keeps them as given. Both
 * subscribe to the SystemConfiguration's NumberOfLocksChanged event, so the lock I/O list grows or
 * shrinks as locks are added or removed later. Indexed get and set methods check the index against
 * the stored collection before touching an entry, and the nested TagID converts between 8-byte IDs
 * and 16-character hex strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [ComVisible(true)]
    public class ConfigurationKeypad
    {
        public enum KEYPAD_TYPES : byte
        {
            GATOR_DS = 0x0
        }

        /// <summary>
        /// Both constructors subscribe to this object's NumberOfLocksChanged event, which is what
        /// drives the resizing of _lockIOConfig.
        /// </summary>
        private SystemConfiguration _systemConfig;
        private SpecialDay[] _daysOff;
        private SpecialDay[] _daysOn;
        private DST _dst;
        private TimeDelay[] _timeDelays;
        private TimeProgram[] _timePrograms;
        /// <summary>
        /// One KeypadLockIOConfig per lock. NumberOfLocksChangedHandler adjusts it by the change in
        /// lock count, relative to its current length, rather than resetting it to a target size.
        /// </summary>
        private List<KeypadLockIOConfig> _lockIOConfig;
        private List<TagID> _tagIDs;
        /// <summary>
        /// Fifteen flags, 00 to 14. The full constructor fills them from indexes 0 to 14 of
        /// timeDelayLocksAffected; the parameterless constructor leaves them false.
        /// </summary>
        public bool TimeDelayLockAffected00 { get; set; }
        public bool TimeDelayLockAffected01 { get; set; }
        public bool TimeDelayLockAffected02 { get; set; }
        public bool TimeDelayLockAffected03 { get; set; }
        public bool TimeDelayLockAffected04 { get; set; }
        public bool TimeDelayLockAffected05 { get; set; }
        public bool TimeDelayLockAffected06 { get; set; }
        public bool TimeDelayLockAffected07 { get; set; }
        public bool TimeDelayLockAffected08 { get; set; }
        public bool TimeDelayLockAffected09 { get; set; }
        public bool TimeDelayLockAffected10 { get; set; }
        public bool TimeDelayLockAffected11 { get; set; }
        public bool TimeDelayLockAffected12 { get; set; }
        public bool TimeDelayLockAffected13 { get; set; }
        public bool TimeDelayLockAffected14 { get; set; }

        /// <summary>
        /// Checks the reference arguments other than systemConfig and dst for null, then checks
        /// each collection against a minimum size. It stores the same references it was given, so
        /// later changes the caller makes to those collections show through this object.
        /// </summary>
        public ConfigurationKeypad(List<TagID> tagIDs, SystemConfiguration systemConfig, SpecialDay[] daysOff, SpecialDay[] daysOn, DST dst,
                                    TimeDelay[] timeDelays,
                                    TimeProgram[] timePrograms, List<KeypadLockIOConfig> lockIOConfig, bool[] timeDelayLocksAffected)
        {
            if (tagIDs == null)
            {
                throw new ArgumentNullException("tagIDs");
            }
            if (daysOff == null)
            {
                throw new ArgumentNullException("daysOff");
            }
            if (daysOn == null)
            {
                throw new ArgumentNullException("daysOn");
            }
            if (timeDelays == null)
            {
                throw new ArgumentNullException("timeDelays");
            }
            if (timePrograms == null)
            {
                throw new ArgumentNullException("timePrograms");
            }
            if (lockIOConfig == null)
            {
                throw new ArgumentNullException("lockIOConfig");
            }
            if (timeDelayLocksAffected == null)
            {
                throw new ArgumentNullException("timeDelayLocksAffected");
            }
            // 51 entries, as the parameterless constructor and the TagIDs setter use.
            if (tagIDs.Count < 51)
            {
                throw new ArgumentException("Tag IDs array must be of length " + 51);
            }

            // Every size check uses "<", so collections longer than the Common limits pass and are
            // stored whole.
            if (daysOff.Length < Common.NUMBER_OF_DAYS_OFF)
            {
                throw new ArgumentException("Days off array must be of length " + Common.NUMBER_OF_DAYS_OFF);
            }
            if (daysOn.Length < Common.NUMBER_OF_DAYS_ON)
            {
                throw new ArgumentException("Days on array must be of length " + Common.NUMBER_OF_DAYS_ON);
            }
            if (timeDelays.Length < Common.NUMBER_OF_TIME_DELAYS)
            {
                throw new ArgumentException("Time delays array must be of length " + Common.NUMBER_OF_TIME_DELAYS);
            }
            if (timePrograms.Length < Common.NUMBER_OF_TIME_PROGRAMS)
            {
                throw new ArgumentException("Time programs array must be of length " + Common.NUMBER_OF_TIME_PROGRAMS);
            }

            //always a lockIO configuration must exist - also when no locks are in the system
            if (lockIOConfig.Count < systemConfig.NumberOfLocks)
            {
                throw new ArgumentException("An I/O configuration must be given for every lock in the system (" +
                                            systemConfig.NumberOfLocks + ")");
            }
            if (timeDelayLocksAffected.Length < Common.MAX_NUMBER_OF_LOCKS)
            {
                throw new ArgumentException("Number of locks affected by TD array must be of length " + Common.MAX_NUMBER_OF_LOCKS + ")");
            }

            // Goes through the TagIDs setter, whose 51-entry rule is the same as the check above.
            TagIDs = tagIDs;
            _systemConfig = systemConfig;
            _daysOff = daysOff;
            _daysOn = daysOn;
            _dst = dst;
            _timeDelays = timeDelays;
            _timePrograms = timePrograms;
            _lockIOConfig = lockIOConfig;
            // Only indexes 0 through 14 are read, whatever length timeDelayLocksAffected has
            // beyond the minimum checked above.
            TimeDelayLockAffected00 = timeDelayLocksAffected[0];
            TimeDelayLockAffected01 = timeDelayLocksAffected[1];
            TimeDelayLockAffected02 = timeDelayLocksAffected[2];
            TimeDelayLockAffected03 = timeDelayLocksAffected[3];
            TimeDelayLockAffected04 = timeDelayLocksAffected[4];
            TimeDelayLockAffected05 = timeDelayLocksAffected[5];
            TimeDelayLockAffected06 = timeDelayLocksAffected[6];
            TimeDelayLockAffected07 = timeDelayLocksAffected[7];
            TimeDelayLockAffected08 = timeDelayLocksAffected[8];
            TimeDelayLockAffected09 = timeDelayLocksAffected[9];
            TimeDelayLockAffected10 = timeDelayLocksAffected[10];
            TimeDelayLockAffected11 = timeDelayLocksAffected[11];
            TimeDelayLockAffected12 = timeDelayLocksAffected[12];
            TimeDelayLockAffected13 = timeDelayLocksAffected[13];
            TimeDelayLockAffected14 = timeDelayLocksAffected[14];

            // Subscribing last means the handler is attached only after every check has passed and
            // _lockIOConfig has been assigned.
            _systemConfig.NumberOfLocksChanged += NumberOfLocksChangedHandler;
        }


        /// <summary>
        /// Builds a default object for every slot: 51 tag IDs of eight zero bytes, 30 days off, 30
        /// days on, 5 time delays and 5 time programs. It also adds one lock I/O entry for each of
        /// Common.MAX_NUMBER_OF_LOCKS locks, whatever lock count the new SystemConfiguration starts
        /// with.
        /// </summary>
        public ConfigurationKeypad()
        {
            //Initialize TagIDs
            _tagIDs = new List<TagID>(51);
            for (int i = 0; i < 51; i++)
            {
                _tagIDs.Add(new TagID());
            }
            _systemConfig = new SystemConfiguration();
            _daysOff = new SpecialDay[30];
            for (int i = 0; i < _daysOff.Length; i++)
            {
                _daysOff[i] = new SpecialDay();
            }

            _daysOn = new SpecialDay[30];
            // The bound is _daysOff.Length, but both arrays have 30 entries, so every _daysOn slot
            // is filled.
            for (int i = 0; i < _daysOff.Length; i++)
            {
                _daysOn[i] = new SpecialDay();
            }
            _dst = new DST();
            _timeDelays = new TimeDelay[5];
            for (int i = 0; i < _timeDelays.Length; i++)
            {
                _timeDelays[i] = new TimeDelay();
            }
            _timePrograms = new TimeProgram[5];
            for (int i = 0; i < _timePrograms.Length; i++)
            {
                _timePrograms[i] = new TimeProgram();
            }
            _lockIOConfig = new List<KeypadLockIOConfig>(Common.MAX_NUMBER_OF_LOCKS);
            for (int i = 0; i < Common.MAX_NUMBER_OF_LOCKS; i++)
            {
                _lockIOConfig.Add(new KeypadLockIOConfig());
            }
            _systemConfig.NumberOfLocksChanged += NumberOfLocksChangedHandler;
        }

        /// <summary>
        ///     Resizes the LockIOConfig list according to the number of locks
        /// </summary>
        private void NumberOfLocksChangedHandler(object source, SystemConfiguration.NoOfLocksChangedArgs e)
        {
            //if the new num of locks is the same as before, we don't need to change the I/O dial
            if (e.NewNumberOfLocks == e.OldNumberOfLocks)
            {
                return;
            }
            // Growth adds one entry for each lock added. For example, going from 2 to 5 locks adds
            // three entries.
            if (e.NewNumberOfLocks > e.OldNumberOfLocks)
            {
                for (int i = 0; i < e.NewNumberOfLocks - e.OldNumberOfLocks; i++)
                    _lockIOConfig.Add(new KeypadLockIOConfig());
            }
            else
            {
                // Shrinking removes entries from the end of the list, one per lock removed. Going
                // from 5 to 3 locks drops the last two entries and keeps those of the first three
                // locks.
                for (int i = 0; i < e.OldNumberOfLocks - e.NewNumberOfLocks; i++)
                {
                    _lockIOConfig.Remove(_lockIOConfig[_lockIOConfig.Count - 1]);
                }
            }
        }

        /// <summary>
        /// Setting replaces the list reference. A list with fewer than 51 entries is rejected, and
        /// the previous list stays in place.
        /// </summary>
        public List<TagID> TagIDs
        {
            get { return _tagIDs; }
            set
            {
                if (value.Count < 51)
                {
                    throw new ArgumentException("List must contain an ID for every user (" + 51.ToString("00") + ")");
                }
                _tagIDs = value;
            }
        }

        public void setTagId(string tagId, byte uid)
        {
            // uid is checked against the list's current count, which the TagIDs setter keeps at 51
            // or more.
            if (uid >= _tagIDs.Count)
            {
                throw new ArgumentOutOfRangeException("Invalid UID!");
            }
            // The string needs at least 16 characters, two hex digits for each of the eight ID
            // bytes. Characters past the sixteenth are dropped when TagIDString parses it, and a
            // non-hex pair makes byte.Parse throw a FormatException.
            if (tagId.Length < 16)
            {
                throw new ArgumentException("ID must be of length " + 8);
            }
            TagIDs[uid].TagIDString = tagId;
        }

        /// <summary>
        /// The bytes are turned into a hex string and parsed back, so only the first eight bytes
        /// are kept. A 10-byte array gives a 20-character string, of which the first 16 characters
        /// become the stored ID.
        /// </summary>
        public void setTagId(byte[] tagID, byte uid)
        {
            if (uid >= _tagIDs.Count)
            {
                throw new ArgumentOutOfRangeException("Invalid UID!");
            }
            if (tagID.Length < 8)
            {
                throw new ArgumentException("ID must be of length " + 8);
            }
            TagIDs[uid].TagIDString = TagID.tagIDByteArrayToString(tagID);
        }

        /// <summary>
        /// Returns the stored TagID object itself, so changes made to it update this configuration.
        /// </summary>
        public TagID getTagId(byte uid)
        {
            if (uid >= _tagIDs.Count)
            {
                throw new ArgumentOutOfRangeException("Invalid UID!");
            }

            return TagIDs[uid];
        }

        /// <summary>
        /// Builds a new 8-byte array from the stored hex string on each call, so writing to the
        /// result does not change the stored ID.
        /// </summary>
        public byte[] getTagIdArray(byte uid)
        {
            if (uid >= _tagIDs.Count)
            {
                throw new ArgumentOutOfRangeException("Invalid UID!");
            }
            return TagID.tagIDStringToByteArray(TagIDs[uid].TagIDString);
        }

        /// <summary>
        /// Only the program number is checked here. The day and time values go to the TimeProgram
        /// setters in start-hour, start-minute, end-hour, end-minute order.
        /// </summary>
        public void setTimeProgram(byte timeProgramNo, byte day, byte startHour, byte startMinute, byte endHour, byte endMinute)
        {
            if (timeProgramNo >= _timePrograms.Length)
            {
                throw new ArgumentOutOfRangeException("Number of time program must be in the range of 0 to " + (_timePrograms.Length - 1));
            }
            _timePrograms[timeProgramNo].setStartHour(day, startHour);
            _timePrograms[timeProgramNo].setStartMinute(day, startMinute);
            _timePrograms[timeProgramNo].setEndHour(day, endHour);
            _timePrograms[timeProgramNo].setEndMinute(day, endMinute);
        }

        public void setTimeProgramActive(byte timeProgramNo, byte day, bool active)
        {
            if (timeProgramNo >= _timePrograms.Length)
            {
                throw new ArgumentOutOfRangeException("Number of time program must be in the range of 0 to " + (_timePrograms.Length - 1));
            }

            _timePrograms[timeProgramNo].setDayActive(day, active);
        }

        /// <summary>
        /// Returns the stored TimeProgram, so edits to it change this configuration directly.
        /// </summary>
        public TimeProgram getTimeProgram(byte timeProgramNo)
        {
            if (timeProgramNo >= _timePrograms.Length)
            {
                throw new ArgumentOutOfRangeException("Number of time program must be in the range of 0 to " + (_timePrograms.Length - 1));
            }
            return _timePrograms[timeProgramNo];
        }

        /// <summary>
        /// Writes into the existing TimeDelay object, so a TimeDelay obtained earlier from
        /// getTimeDelay sees the new values.
        /// </summary>
        public void setTimeDelay(byte timeDelay, byte delay, byte openingWindow)
        {
            if (timeDelay >= _timeDelays.Length)
            {
                throw new ArgumentOutOfRangeException("Time delay number must be in range from 0 to " + (_timeDelays.Length - 1));
            }
            _timeDelays[timeDelay].Delay = delay;
            _timeDelays[timeDelay].OpeningWindow = openingWindow;
        }

        public TimeDelay getTimeDelay(byte timeDelay)
        {
            if (timeDelay >= _timeDelays.Length)
            {
                throw new ArgumentOutOfRangeException("Time delay number must be in range from 0 to " + (_timeDelays.Length - 1));
            }
            return _timeDelays[timeDelay];
        }

        public void setDayOff(byte dayOffNo, byte day, byte month, bool annual, byte year = 0)
        {
            if (dayOffNo >= _daysOff.Length)
            {
                throw new ArgumentOutOfRangeException("Day off must be in the range from 0 to " + (_daysOff.Length - 1));
            }
            // Replaces the slot with a new SpecialDay instead of editing the old one, so a
            // reference obtained earlier through getDayOff keeps the old values.
            _daysOff[dayOffNo] = new SpecialDay(annual, day, month, year);
        }
        /// <summary>
        /// Overload for a one-off date: annual is false and the given year is stored.
        /// </summary>
        public void setDayOff(byte dayOffNo, byte day, byte month, byte year)
        {
            setDayOff(dayOffNo, day, month, false, year);
        }

        public void setDayOn(byte dayOnNo, byte day, byte month, bool annual, byte year = 0)
        {
            if (dayOnNo >= _daysOn.Length)
            {
                throw new ArgumentOutOfRangeException("Day on must be in the range from 0 to " + (_daysOn.Length - 1));
            }
            // Same replacement as setDayOff, so earlier references from getDayOn keep the old
            // values.
            _daysOn[dayOnNo] = new SpecialDay(annual, day, month, year);
        }
        public void setDayOn(byte dayOnNo, byte day, byte month, byte year)
        {
            setDayOn(dayOnNo, day, month, false, year);
        }

        /// <summary>
        /// Returns whatever object the slot holds now; a later setDayOff puts a different object
        /// there.
        /// </summary>
        public SpecialDay getDayOff(byte dayOffNo)
        {
            if (dayOffNo >= _daysOff.Length)
            {
                throw new ArgumentOutOfRangeException("Day off must be in the range from 0 to " + (_daysOff.Length - 1));
            }
            return _daysOff[dayOffNo];
        }

        public SpecialDay getDayOn(byte dayOnNo)
        {
            if (dayOnNo >= _daysOn.Length)
            {
                throw new ArgumentOutOfRangeException("Day on must be in the range from 0 to " + (_daysOn.Length - 1));
            }
            return _daysOn[dayOnNo];
        }

        /// <summary>
        /// Returns the live DST object, not a copy, so its table can be filled or edited through
        /// it.
        /// </summary>
        public DST getDSTOptions()
        {
            return _dst;
        }

        public KeypadLockIOConfig getLockIOConfig(byte lockNo)
        {
            // lockNo wraps modulo Common.MAX_NUMBER_OF_LOCKS, so a lockNo equal to that constant
            // reads entry 0. An index that still reaches past the current list length after
            // wrapping throws.
            lockNo %= Common.MAX_NUMBER_OF_LOCKS;
            if (lockNo >= _lockIOConfig.Count)
            {
                throw new ArgumentOutOfRangeException("lockNo");
            }
            return _lockIOConfig[lockNo];
        }

        public SystemConfiguration getSystemConfiguration()
        {
            return _systemConfig;
        }

        /// <summary>
        /// Stores an ID as raw bytes and exposes it as uppercase hex text. The default ID is eight
        /// zero bytes, which reads back as sixteen '0' characters.
        /// </summary>
        public class TagID
        {
            private byte[] _tagID;

            public string TagIDString
            {
                get { return tagIDByteArrayToString(_tagID); }
                // Each get builds the string anew. Each set replaces the byte array with a freshly
                // parsed 8-byte one.
                set { _tagID = tagIDStringToByteArray(value); }
            }
            public TagID()
            {
                _tagID = new byte[8];
            }
            public TagID(byte[] tagID)
            {
                // Keeps the caller's array itself, at whatever length it has.
                _tagID = tagID;
            }
            public TagID(string tagID)
            {
                _tagID = tagIDStringToByteArray(tagID);
            }

            //convert hex string id into byte array
            public static byte[] tagIDStringToByteArray(string tagID)
            {
                var tmp = new byte[8];
                // A null string gives a null array before any parsing starts.
                if (tagID == null)
                {
                    return null;
                }
                for (int i = 0; i < 8; i++)
                {
                    // Reads characters 2i and 2i+1 as one hex byte, so "0A1B..." gives 0x0A and
                    // then 0x1B. A string shorter than 16 characters makes Substring throw.
                    tmp[i] = byte.Parse(tagID.Substring(i * 2, 2), NumberStyles.HexNumber);
                }
                return tmp;
            }

            //convert byte array into string
            public static string tagIDByteArrayToString(byte[] idArray)
            {
                // BitConverter.ToString gives pairs such as "0A-1B"; removing the dashes leaves
                // "0A1B", the uppercase form that tagIDStringToByteArray reads back.
                return BitConverter.ToString(idArray).Replace("-", "");
            }
        }
    }
}
