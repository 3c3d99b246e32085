/*
 * Holds all settings of one lock in memory: fixed-size tables of profiles, users, week programs,
 * days off, time delays and DST years, plus I/O bytes, flags and scalar options. The constructor
 * puts a default object in every table slot. The index-checked getters hand out those live
 * objects, which callers then edit in place. Only DST entries are replaced outright, through
 * setDSTYear, which builds a new validated entry. Table sizes come from the constants, which
 * GatorProfile also reads to size its own per-profile arrays.
 */
namespace GatorConfig
{
    /// <summary>
    /// This class represents all the settings (profiles, users...) of a lock
    /// </summary>
    public class GatorConfig
    {
        /// <summary>
        /// Capacities of the lock's tables, used to size the arrays below.
        /// C_IBUTTON_FIRST_EXTRA_CONFIG_PAGE equals C_IBUTTON_LOCK_CONFIG_PAGES, so the 8 extra
        /// pages follow the 35 lock pages as pages 35 through 42. Both audit pairs keep a ratio of
        /// four (1000/250 and 500/125).
        /// </summary>
        public const int  C_GATOR_DST_YEARS = 35,
                          C_GATOR_MAX_CODE_LENGTH = 8,
                          C_GATOR_PROFILES = 16, 
                          C_GATOR_USERS = 51,
                          C_GATOR_DAYS_OFF = 30,
                          C_GATOR_WEEK_PROGRAMS = 5, 
                          C_GATOR_TIME_DELAYS = 5,
                          C_GATOR_INPUTS = 2,
                          C_GATOR_OUTPUTS = 3,
                          C_GATOR_WEEK_PROGRAMS_LVL10 = 5, 
                          C_GATOR_WEEK_PROGRAMS_LVL20 = 5, 
                          C_GATOR_WEEK_PROGRAMS_LVL30 = 5,
                          C_GATOR_TIME_DELAYS_LVL10 = 1,
                          C_GATOR_TIME_DELAYS_LVL20 = 1,
                          C_GATOR_TIME_DELAYS_LVL30 = 1,
                          C_GATOR_REDUNDANT_LOCKS_MAX = 3,
                          C_GATOR_LAST_VALID_LOCK = 15,
                          C_IBUTTON_LOCK_CONFIG_PAGES = 35,
                          C_IBUTTON_EXTRA_CONFIG_PAGES = 8,
                          C_IBUTTON_FIRST_EXTRA_CONFIG_PAGE = C_IBUTTON_LOCK_CONFIG_PAGES,
                          C_NUMBER_OF_AUDIT_PAGES = 250,
                          C_LAST_AUDIT_ENTRY = 1000,
                          C_OLD_NUMBER_OF_AUDIT_PAGES = 125,
                          C_OLD_LAST_AUDIT_ENTRY = 500,
                          C_GATOR_HASH_LENGTH = 4;
        /// <summary>
        /// Fixed-length tables created in the constructor, which fills every slot, so a lookup with
        /// an in-range index never yields null.
        /// </summary>
        private GatorProfile[] profiles;
        private GatorUser[] users;
        private GatorWeekProgram[] weekPrograms;
        private GatorTimeDelay[] timeDelays;
        private GatorDayOff[] daysOff;
        private GatorDSTTable.GatorDSTYear[] dstYears;
        public bool[] redundancyError;
        public bool[] redundantLocks;
        public byte autoCloseTime;
        public int motorCounter;
        public string configString;
        public byte[] configHash;
        public bool hiddenKeypadOption1;

        /// <summary>
        /// Five bytes, C_GATOR_OUTPUTS (3) plus C_GATOR_INPUTS (2), reached only through setIO and
        /// getIO.
        /// </summary>
        private byte[] ioConfig;

        public bool silentAlarmActive
        {
            get; set;
        }

        public bool boltContactUsed
        {
            get; set;
        }

        public bool lockOpenNotificationActive
        {
            get; set;
        }

        public bool autoCloseEnabled
        {
            get; set;
        }

        public bool accessLockActive
        {
            get; set;
        }

        public bool ioActive
        {
            get; set;
        }

        public int silentAlarmModifier
        {
            get; set;
        }

        public bool cableRedundancyEnabled
        {
            get; set;
        }

        public bool definedOpenCloseSequence
        {
            get; set;
        }

        public bool electronicRedundancy
        {
            get; set;
        }

        public bool parallelCode
        {
            get; set;
        }

        public bool parallelCodeReplay
        {
            get; set;
        }

        public bool keypadOptionLoopAddresses
        {
            get; set;
        }

        public bool keypadOptionRedundancyMaster
        {
            get; set;
        }

        public bool keypadOptionKeypadSyncRTC
        {
            get; set;
        }

        public bool keypadOptionVdSC
        {
            get; set;
        }

        public bool dayNightLocking
        {
            get; set;
        }

        public bool dstEnabled
        {
            get; set;
        }

        public bool dstNorthern
        {
            get; set;
        }

        public bool dstSWDone
        {
            get; set;
        }

        public bool dstWSDone
        {
            get; set;
        }

        public bool dstWSNext
        {
            get; set;
        }

        public bool openingResponsibility
        {
            get; set;
        }

        public bool openingResponsibilityReset
        {
            get; set;
        }

        public byte openingResponsibilityResetOffset
        {
            get; set;
        }

        public ushort validLockAddresses
        {
            get; set;
        }

        public byte dstBaseYear
        {
            get; set;
        }

        public GatorConfig()
        {
            configHash = new byte[C_GATOR_HASH_LENGTH];
            profiles = new GatorProfile[C_GATOR_PROFILES];
            users = new GatorUser[C_GATOR_USERS];
            weekPrograms = new GatorWeekProgram[C_GATOR_WEEK_PROGRAMS];
            daysOff = new GatorDayOff[C_GATOR_DAYS_OFF];
            timeDelays = new GatorTimeDelay[C_GATOR_TIME_DELAYS];
            this.ioConfig = new byte[C_GATOR_OUTPUTS+C_GATOR_INPUTS];
            // The count of six is written here directly, while redundantLocks below takes its 3
            // slots from C_GATOR_REDUNDANT_LOCKS_MAX.
            redundancyError = new bool[6];
            dstYears = new GatorDSTTable.GatorDSTYear[C_GATOR_DST_YEARS];

            for (int i = 0; i < 6; ++i)
                redundancyError[i] = false;

            redundantLocks = new bool[C_GATOR_REDUNDANT_LOCKS_MAX];
            for (int i = 0; i < C_GATOR_REDUNDANT_LOCKS_MAX; ++i)
                redundantLocks[i] = false;

            for (int i = 0; i < C_GATOR_TIME_DELAYS; i++)
            {
                timeDelays[i] = new GatorTimeDelay();
                timeDelays[i].clearance = 0;
                timeDelays[i].delay = 0;
            }

            // Each profile gets its index as its number and a two-digit description, so index 3
            // becomes "03" and 15 stays "15".
            for (int i = 0; i < C_GATOR_PROFILES; i++)
                profiles[i] = new GatorProfile(i, i.ToString("00"));

            for (int i = 0; i < C_GATOR_USERS; i++)
                users[i] = new GatorUser();

            for (int i = 0; i < C_GATOR_WEEK_PROGRAMS; i++)
                weekPrograms[i] = new GatorWeekProgram();

            for (int i = 0; i < C_GATOR_DAYS_OFF; i++)
                daysOff[i] = new GatorDayOff();

            // Every DST slot starts with year 2000, both days 1, month1 1, month2 2 and both hours
            // 1. GatorDSTYear requires month2 to be greater than month1, and this combination
            // meets that.
            for (int i = 0; i < C_GATOR_DST_YEARS; i++)
                dstYears[i] = new GatorDSTTable.GatorDSTYear(2000, 1, 1, 1, 2, 1, 1);
        }

        public GatorProfile getProfile(int profile)
        {
            // Gives the live profile for indices 0-15 and null for anything else, so callers must
            // check the result.
            if (profile >= 0 && profile < C_GATOR_PROFILES)
                return profiles[profile];
            else return null;
        }

        public GatorDayOff getDayOff(int dayOff)
        {
            // Unlike the other getters, an out-of-range index falls back to entry 0 rather than
            // null, so this method never returns null.
            if (dayOff >= 0 && dayOff < C_GATOR_DAYS_OFF)
                return daysOff[dayOff];
            return daysOff[0];
        }

        public GatorWeekProgram getWeekProgram(int weekProgram)
        {
            if (weekProgram >= 0 && weekProgram < C_GATOR_WEEK_PROGRAMS)
                return weekPrograms[weekProgram];
            else
                return null;
        }

        public GatorTimeDelay getTimeDelay(int timeDelay)
        {
            if (timeDelay >= 0 && timeDelay < C_GATOR_TIME_DELAYS)
                return timeDelays[timeDelay];
            else
                return null;
        }

        public void setIO(int index, byte configByte)
        {
            // Valid indices are 0-4, and any other index is ignored without error.
            if (index < C_GATOR_INPUTS + C_GATOR_OUTPUTS && index >= 0)
                ioConfig[index] = configByte;
        }

        public byte getIO(int index)
        {
            // There is no range check here, so an index outside 0-4 throws
            // IndexOutOfRangeException from the array access.
            return ioConfig[index];
        }

        public GatorUser getUser(int index)
        {
            // Valid indices are 0-50, giving 51 users, and any other index yields null.
            if (index >= 0 && index < C_GATOR_USERS)
                return users[index];
            return null;
        }

        public GatorDSTTable.GatorDSTYear getDSTYear(int index)
        {
            if (index >= 0 && index < C_GATOR_DST_YEARS)
                return dstYears[index];
            return null;
        }

        public bool setDSTYear(int index, int year, int day1, int month1, int hour1, int day2, int month2, int hour2)
        {
            // Only the index is checked here. An invalid date, an hour outside 0-23 or a month2
            // not greater than month1 makes the GatorDSTYear constructor throw
            // ArgumentOutOfRangeException, and the old entry stays in place.
            if (index < 0 || index >= C_GATOR_DST_YEARS)
                return false;
            // The constructor takes both days, then both months, then both hours, an order
            // different from this method's parameters. For example, setDSTYear(0, 2000, 30, 3, 2,
            // 26, 10, 3) stores day1 30, month1 3, hour1 2, day2 26, month2 10 and hour2 3.
            dstYears[index] = new GatorDSTTable.GatorDSTYear(year, day1, day2, month1, month2, hour1, hour2);
            return true;
        }
    }
}
