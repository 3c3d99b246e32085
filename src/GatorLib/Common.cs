using System.Xml.Serialization;

namespace GatorLib
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Common    // using this class in namespace we avoid classes with same constants! GatorCommon is also used by GatorUtilities! There are some Constants with the same name btw. so be careful!
    {
        #region "constants (index dependend)"
        public const byte MIN_INPUT_TIMEOUT = 8;                            //Minimalwert (sec) für Input-Time-Out

        public const int NUMBER_OF_TIME_DELAYS = 5;    // (T1 to TD)           // unit is seconds
        public const int LAST_PROFILE = 16;
        public const byte LAST_USER = 51; // maximum of last users must lie in byte value!
        public const byte NUMBER_OF_USERS = LAST_USER + 1; // Users are counted from 0 to (including) 51
        public const byte NUMBER_OF_PROFILES = LAST_PROFILE + 1;   // 16 Profiles (0 to 16)
        public const int NUMBER_OF_TIME_PROGRAMS = 5; // (0 to 4)
        public const int NUMBER_OF_DAYS_OFF     = 30; // (0 to 29)
        public const int NUMBER_OF_DAYS_ON      = 30; // (0 to 29)
        public const int MAX_NUMBER_OF_LOCKS            = 15;

        public const int MAX_NUMBER_OF_ADDITIONAL_KEYPADS = 1;

        public const int CONFIG_HASH_LENGTH = 4;
        public const int CONFIG_NAME_LENGTH = 12;
        public const int INPUTS_PER_LOCK = 2;
        public const int OUTPUTS_PER_LOCK = 3;
        public const int TAG_ID_LENGTH = 8;
        public const int DST_YEARS = 35;

        public const int CONFIG_PAGE_SIZE = 32;
        public const int BUFFER_SIZE = 32; // bytes of one memory key page; two of them make one 64-byte configuration page
        public const int HARDWARE_CONFIG_PAGE_SIZE = 64;
        public const int CONFIG_PAGE_CHECKSUM_LENGTH = 2;

        public const int MAX_NUMBER_OF_AUDIT_ENTRIES = 2000; // entry number 0 to (MAX_NUMBER_OF_AUDIT_ENTRIES - 1)
        public const int MAX_NUMBER_OF_AUDIT_ENTRIES_DK = 1000;
        public const int MAX_NUMBER_OF_AUDIT_PAGES_DK = 250;
        public const int AUDIT_ENTRY_BYTES = 8;
        public const int NUMBER_OF_AUDIT_PAGES = 500;

        public const int SYSTEM_CONFIG_PAGE = 9;     // read only
        public const int UNSECURED_ALARM_DELAY_MIN_SECONDS = 10; // at least ten seconds for unsecured times when the Aduit check is too slow (smaller unsecured time cuts the audit).

        #endregion

        /// <summary>
        /// Returns whether or not this lock type is a redundant one
        /// </summary>
        /// <param name="lockType"></param>
        /// <returns></returns>
        public static bool isRedundantLockType(ConfigurationLock.LOCK_TYPES lockType)
        {
            switch (lockType)
            {
                case ConfigurationLock.LOCK_TYPES.GATOR_6000: return true;
                case ConfigurationLock.LOCK_TYPES.GATOR_8000: return true;
                case ConfigurationLock.LOCK_TYPES.GATOR_9000: return true;
                case ConfigurationLock.LOCK_TYPES.GATOR_3000: return false;
            }
            return false;
        }

        public static int getUCDLength(ConfigurationLock.LOCK_TYPES lockType)
        {
            switch (lockType)
            {
                case ConfigurationLock.LOCK_TYPES.GATOR_3000:
                case ConfigurationLock.LOCK_TYPES.GATOR_6000: return 6;
                default: return 8;
            }
        }

    }

}
