/*
 * Converts between the in-memory keypad and lock configuration objects and the fixed page images
 * exchanged with the device. For upload, createDKConfigBuffer asks getDKConfigPage for each of 93
 * rows. These are a header row, three checksum rows, 46 lock rows built by getLockConfigPage
 * (mostly 32-byte halves of 64-byte user, expiration and profile images) and 38 keypad rows from
 * getKeypadConfigPage; a truncated SHA-256 hash and per-row checksums are then added. Download
 * uses a different layout without header or checksum rows: 23 two-page lock units followed by 38
 * keypad pages, decoded by parseLockConfigPage and parseKeypadConfigPage. All methods read or
 * write one ConfigurationKeypad and a 30-entry ConfigurationLock array in place, and values split
 * across pages force keypad page 9 before 10 and 11 before 31 to 38.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GarteLor.CommonHelpersSTD;

namespace GatorLib
{
    /// <summary>
    /// COM visibility lets this class be created and used from COM clients as well as from .NET
    /// code.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class OverallConfig
    {
        /// <summary>
        /// Upload rows 4 to 49 hold the 46 lock pages and rows 55 to 92 hold the 38 keypad pages;
        /// getDKConfigPage also writes both counts into the header row it builds for index 0.
        /// </summary>
        public const int NUMBER_OF_LOCK_CONFIGURATION_PAGES = 46;
        public const int NUMBER_OF_KEYPAD_CONFIGURATION_PAGES = 38;

        /// <summary>
        /// Bytes per user and per profile entry in the packed lock pages; getProfileConfigPage
        /// writes exactly 22 bytes per profile, so two profiles use 44 bytes of a 64-byte image.
        /// </summary>
        public const int USER_CONFIG_BYTES = 6;
        public const int PROFILE_CONFIG_BYTES = 22;

        /// <summary>
        /// Each user or expiration image spans two hardware pages, so one 64-byte image carries
        /// USERS_PER_CONFIG_PAGE * 2 = 10 users, or 12 expiration dates of 5 bytes each (60 bytes).
        /// </summary>
        public const int USERS_PER_CONFIG_PAGE = 5;
        /// <summary>
        /// Besides counting dates per expiration image, the value 12 is reused below as a plain
        /// byte offset and length: the 12-byte configuration name, the start of the 4-byte hash in
        /// lock page 44, and offset 12 of keypad page 11.
        /// </summary>
        public const int EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE = 12;

        /// <summary>
        /// Two 22-byte profiles per 64-byte image; nine images cover profile ids 0 to 17 unless
        /// Common.LAST_PROFILE ends the loop earlier.
        /// </summary>
        public const int PROFILES_PER_HARDWARE_CONFIG_PAGE = 2;

        /// <summary>
        /// Each lock I/O entry takes 6 bytes (an active byte, two input bytes, three output bytes),
        /// so 5 entries fill 30 bytes of each of keypad pages 0 to 2, covering 15 locks.
        /// </summary>
        public const int LOCK_IO_CONFIGURATIONS_PER_CONFIG_PAGE = 5;

        /// <summary>
        /// Lock page 44 (upload row 48) carries the configuration name in bytes 0 to 11 and the
        /// 4-byte configuration hash in bytes 12 to 15.
        /// </summary>
        public const int CONFIG_HASH_PAGE = 44;
        /// <summary>
        /// createDKConfigBuffer writes this into the last byte of upload row 49 (lock page 45)
        /// after the configuration hash is computed, so the hash does not cover it but checksum row
        /// 3 does.
        /// </summary>
        public const byte OTD_DATA_WRITTEN_INDICATOR = 0xA5;

        /// <summary>
        /// Byte offsets in keypad system page 9: getSystemConfigPage leaves byte 9 at zero and
        /// getDownloadedConfigurationSourceLock reads it from downloaded data; byte 10 holds the
        /// input timeout and is also where the sync time starts in keypad page 11.
        /// </summary>
        public const int SYSTEM_CONFIG_OFFSET_SOURCE_LOCK = 9;
        public const int SYSTEM_CONFIG_OFFSET_INPUT_TIMEOUT_OFFSET = 10;

        public const uint VERSION_IDENTIFIER = 1;
        /// <summary>
        /// Rows before this are header row 0 and checksum rows 1 to 3, that is _noOfInfoPages +
        /// _noOfLockChecksumPages.
        /// </summary>
        public const ushort FIRST_LOCK_CONTENT_PAGE = 4;

        readonly byte[] DK_UPLOAD_IDENTIFIER = new byte[8] { 0xAA, 0x55, 0x55, 0xAA, 0xDE, 0xAD, 0xBE, 0xEF };

        /// <summary>
        /// One header row and three lock checksum rows precede the lock content at row 4.
        /// </summary>
        const ushort _noOfInfoPages = 1;
        const ushort _noOfLockChecksumPages = 3;
        /// <summary>
        /// Keypad content starts at row 55; getDKConfigPage returns the five rows 50 to 54 before
        /// it as zero.
        /// </summary>
        const ushort _firstKeypadContentPage = 55;
        /// <summary>
        /// Evaluates to 55 - 5 = 50; a C# constant may refer to another constant declared further
        /// down.
        /// </summary>
        const ushort _firstKeypadConfigChecksumPage = _firstKeypadContentPage - _noOfKeypadConfigChecksumPages;
        const ushort _noOfKeypadConfigChecksumPages = 5;
        /// <summary>
        /// 55 + 38 = 93 rows; createDKConfigBuffer requires the first dimension of its buffer to be
        /// at least this.
        /// </summary>
        const ushort _overallPages = _firstKeypadContentPage + NUMBER_OF_KEYPAD_CONFIGURATION_PAGES;

        /// <summary>
        /// Replaced only through resetKeypadConfig, which also raises KeypadConfigChanged.
        /// </summary>
        private ConfigurationKeypad _keypadConfig;
        /// <summary>
        /// Always 30 entries: entry i and entry i + 15 both belong to lock i, and setLockType fills
        /// both for redundant lock types.
        /// </summary>
        private ConfigurationLock[] _lockConfig;

        /// <summary>
        /// Returns the live object, so changes made through it change what the page encoders
        /// produce.
        /// </summary>
        public ConfigurationKeypad KeypadConfig { get { return _keypadConfig; } }


        /// <summary>
        /// Each read allocates a new list over the same ConfigurationLock objects; the range checks
        /// use only its Count of 30, and writes through its elements reach the stored locks.
        /// </summary>
        public List<ConfigurationLock> LockConfig { get { return new List<ConfigurationLock>(_lockConfig); } }

        /// <summary>
        /// Builds a default configuration: a new ConfigurationKeypad and 30 new lock entries that
        /// all share the given localizer.
        /// </summary>
        public OverallConfig(Localization localizer)
        {
            // No handler can be attached during construction, so this only stores the new keypad
            // configuration and raises nothing.
            this.resetKeypadConfig();
            _lockConfig = new ConfigurationLock[30];
            for (int i = 0; i < _lockConfig.Length; i++)
            {
                _lockConfig[i] = new ConfigurationLock(localizer);
            }
        }

        /// <summary>
        /// There must be 30 lock entries, two for each of up to 15 locks, which matches the 15-slot
        /// offset used for redundant lock types.
        /// </summary>
        public OverallConfig(ConfigurationKeypad keypadConfig, ConfigurationLock[] lockConfig, Action renewBindings)
        {
            if (keypadConfig == null)
                throw new ArgumentNullException("keypadConfig");

            if (lockConfig == null)
                throw new ArgumentNullException("lockConfig");
            // Exactly 30 entries are required because setLockType writes entry i + 15 for
            // redundant locks and every range check compares lock numbers against this count.
            if (lockConfig.Length != 30)
                throw new ArgumentException("Lock configurations must be of length 30", "lockConfig");

            this.resetKeypadConfig(keypadConfig);
            // The caller's array is stored by reference, not copied, so later changes to its
            // elements from either side are shared.
            _lockConfig = lockConfig;
        }

        /// <summary>
        /// Fills a 64-byte image with up to 10 users from id page * 10. Each user is stored as
        /// CODE_DIGITS_MAX / 2 code bytes, least significant first, then PID, then a flag byte with
        /// bit 7 active and bit 6 setup code. Example: page 2 holds ids 20 to 29, and
        /// getLockConfigPage sends bytes 0 to 31 as lock page 4 and bytes 32 to 63 as lock page 5.
        /// </summary>
        private void getUserConfigPage(byte page, byte lockNumber, ref byte[] configPage)
        {
            byte configIndex = 0;

            // Count is always 30, so lock numbers 0 to 29 pass.
            if (lockNumber >= this.LockConfig.Count)
                throw new ArgumentOutOfRangeException("lockNumber");
            
            if (configPage.Length < Common.BUFFER_SIZE)
            {
                throw new ArgumentException("Buffer must hold two hardware pages " + (Common.BUFFER_SIZE * 2).ToString(), "configPage");
            }

            for (byte i = 0; i < USERS_PER_CONFIG_PAGE * 2; i++)
            {
                // Ids past Common.LAST_USER end the loop; the rest of the image stays zero in the
                // fresh buffer that getLockConfigPage passes.
                byte userId = (byte)(i + page * USERS_PER_CONFIG_PAGE * 2);
                if (userId > Common.LAST_USER)
                    break;

                User user = _lockConfig[lockNumber].getUser(userId);
                for (int j = 0; j < ConfigurationLock.CODE_DIGITS_MAX / 2; j++)
                {
                    // Shifting by j * 8 and truncating to a byte stores the code least significant
                    // byte first; parseUserConfigPage rebuilds it in the same order.
                    configPage[configIndex++] = (byte)(user.UCD >> j * 8);
                }

                configPage[configIndex++] = user.PID;
                // The flag byte is assigned first and then added to, so only bits 7 and 6 can be
                // set and earlier buffer contents do not carry over.
                configPage[configIndex] = (byte)(System.Convert.ToByte(user.UserActive) << 7);
                configPage[configIndex] += (byte)(System.Convert.ToByte(user.IsSetupCode) << 6);
                configIndex++;
            }
        }

        /// <summary>
        /// Reverse of getUserConfigPage for one downloaded lock unit; the unit index is used
        /// directly as the image number because each unit already spans two hardware pages, so at
        /// least Common.BUFFER_SIZE * 2 bytes are required.
        /// </summary>
        private void parseUserConfigPage(byte page, byte lockNumber, byte[] configPage)
        {
            byte configIndex = 0;

            if (lockNumber >= this.LockConfig.Count)
                throw new ArgumentOutOfRangeException("lockNumber");

            if (configPage.Length < Common.BUFFER_SIZE * 2)
            {
                throw new ArgumentException("Buffer must hold two hardware pages " + (Common.BUFFER_SIZE * 2).ToString(), "configPage");
            }

            for (byte i = 0; i < USERS_PER_CONFIG_PAGE * 2; i++)
            {
                // Same id formula as the encoder: slot i of image page is user id page * 10 + i.
                byte userId = (byte)(i + page * USERS_PER_CONFIG_PAGE * 2);
                if (userId > Common.LAST_USER)
                    break;

                User user = _lockConfig[lockNumber].getUser(userId);
                // UCD is cleared first because the loop accumulates with += instead of assigning;
                // bytes 0x10 then 0x27, with any further bytes zero, give 0x2710 = 10000.
                user.UCD = 0;
                for (int j = 0; j < ConfigurationLock.CODE_DIGITS_MAX / 2; j++)
                {
                    user.UCD += (uint)configPage[configIndex++] << j * 8;
                }

                user.PID = configPage[configIndex++];
                // Bits other than 7 and 6 of the flag byte are ignored.
                user.UserActive = System.Convert.ToBoolean((configPage[configIndex] & 0x80) >> 7);
                user.IsSetupCode = System.Convert.ToBoolean((configPage[configIndex] & 0x40) >> 6);
                configIndex++;
            }
        }


        /// <summary>
        /// Writes up to 12 dates of 5 bytes each (day, month, year, hour, minute), starting at user
        /// id page * 12. Example: lock pages 14 and 15 both map to page 1, ids 12 to 23, whose 60
        /// bytes are split into two 32-byte halves with the last 4 bytes left zero.
        /// </summary>
        private void getExpirationConfigPage(byte page, byte lockNumber, ref byte[] configPage)
        {
            byte configIndex = 0;

            if (lockNumber >= this.LockConfig.Count)
                throw new ArgumentOutOfRangeException("lockNumber");

            if (configPage.Length < Common.BUFFER_SIZE * 2)
            {
                throw new ArgumentException("Buffer must hold two hardware pages " + (Common.BUFFER_SIZE * 2).ToString(), "configPage");
            }

            // userId = i + page * 12, so page 4 covers ids 48 to 59, and ids past Common.LAST_USER
            // stop the loop.
            for (byte i = 0; i < EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE; i++)
            {
                byte userId = (byte)(i + page * EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE);
                if (userId > Common.LAST_USER)
                    break;

                UserExpirationDate expirationDate = _lockConfig[lockNumber].getUser(userId).ExpirationDate;

                configPage[configIndex++] = expirationDate.Day;
                configPage[configIndex++] = expirationDate.Month;
                configPage[configIndex++] = expirationDate.Year;
                configPage[configIndex++] = expirationDate.Hour;
                configPage[configIndex++] = expirationDate.Minute;
            }
        }

        /// <summary>
        /// Mirror of getExpirationConfigPage; the lock number is checked by parseLockConfigPage
        /// before the call, and a buffer shorter than the bytes read makes the array access throw.
        /// </summary>
        private void parseExpirationConfigPage(byte page, byte lockNumber, byte[] configPage)
        {
            byte configIndex = 0;

            for (byte i = 0; i < EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE; i++)
            {
                byte userId = (byte)(i + page * EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE);
                if (userId > Common.LAST_USER)
                    break;

                byte day = configPage[configIndex++];
                byte month = configPage[configIndex++];
                byte year = configPage[configIndex++];
                byte hour = configPage[configIndex++];
                byte minute = configPage[configIndex++];

                // All five bytes of a date are read into locals first, in the order
                // getExpirationConfigPage wrote them, and then assigned field by field.
                _lockConfig[lockNumber].getUser(userId).ExpirationDate.Year = year;
                _lockConfig[lockNumber].getUser(userId).ExpirationDate.Month = month;
                _lockConfig[lockNumber].getUser(userId).ExpirationDate.Day = day;
                _lockConfig[lockNumber].getUser(userId).ExpirationDate.Hour = hour;
                _lockConfig[lockNumber].getUser(userId).ExpirationDate.Minute = minute;
            }
        }

        /// <summary>
        /// Packs two 22-byte profiles, ids page * 2 and page * 2 + 1, into the 64-byte image: the
        /// first at bytes 0 to 21, the second at 22 to 43, so the second crosses into the next
        /// 32-byte hardware page. Bits not named below stay zero.
        /// </summary>
        private void getProfileConfigPage(byte page, byte lockNumber, ref byte[] configPage)
        {
            byte configIndex = 0;

            if (lockNumber >= this.LockConfig.Count)
                throw new ArgumentOutOfRangeException("lockNumber");

            if (configPage.Length < Common.BUFFER_SIZE)
            {
                throw new ArgumentException("Buffer must hold two hardware pages " + (Common.BUFFER_SIZE * 2).ToString(), "configPage");
            }

            for (int i = 0; i < PROFILES_PER_HARDWARE_CONFIG_PAGE; i++)
            {
                // Page 8 gives profile ids 16 and 17; ids past Common.LAST_PROFILE end the loop.
                byte profileId = (byte)(page * PROFILES_PER_HARDWARE_CONFIG_PAGE + i);
                if (profileId > Common.LAST_PROFILE)
                    break;

                Profile profile = _lockConfig[lockNumber].getProfile(profileId);


                configPage[configIndex++] = profile.PTDAssignedProfile;
                // Only bit 7 is used in this byte.
                configPage[configIndex++] = (byte)(System.Convert.ToByte(profile.PRAProfileActive) << 7);
                // The lifetime is bit-packed over four bytes. Here year bits 0 to 2 go to bits 5
                // to 7 and the day to bits 0 to 4; for day 15, month 6, year 25, hour 13, minute
                // 30 this byte is 0x20 | 0x0F = 0x2F.
                byte data = (byte)((profile.PELLifetime.Year & 0x07) << 5);
                data |= System.Convert.ToByte(profile.PELLifetime.Day);
                configPage[configIndex++] = data;

                // Flags in bits 7 and 6, year >> 3 in the low bits: year 25 adds 0x03. The parser
                // reads four bits here, so the year field spans 0 to 127.
                data = (byte)(System.Convert.ToByte(profile.POCOneCycleFlag) << 7);
                data |= (byte)(System.Convert.ToByte(profile.PRLRenewableLifetime) << 6);
                data |= (byte)(profile.PELLifetime.Year >> 3);
                configPage[configIndex++] = data;

                // The byte cast keeps only the lowest hour bit, in bit 7, beside the 7-bit minute:
                // hour 13 and minute 30 give 0x80 | 0x1E = 0x9E.
                data = (byte)(System.Convert.ToByte(profile.PELLifetime.Hour) << 7);
                data |= System.Convert.ToByte(profile.PELLifetime.Minute);
                configPage[configIndex++] = data;

                // Month in bits 4 to 7 and hour >> 1 in bits 0 to 3: month 6 and hour 13 give 0x60
                // | 0x06 = 0x66, so the 5-bit hour is split over this byte and the previous one.
                data = (byte)(System.Convert.ToByte(profile.PELLifetime.Month) << 4);
                data |= (byte)(System.Convert.ToByte(profile.PELLifetime.Hour) >> 1);
                configPage[configIndex++] = data;

                // Operation rights use bits 7, 6, 5, 4, 2, 1 and 0; bit 3 stays clear.
                data = (byte)(System.Convert.ToByte(profile.ROPDownloadConfiguration) << 7);
                data |= (byte)(System.Convert.ToByte(profile.ROPActivateIO) << 6);
                data |= (byte)(System.Convert.ToByte(profile.ROPSetAutoClose) << 5);
                data |= (byte)(System.Convert.ToByte(profile.ROPSetTimeDate) << 4);
                data |= (byte)(System.Convert.ToByte(profile.ROPCloseWithoutCode) << 2);
                data |= (byte)(System.Convert.ToByte(profile.ROPClose) << 1);
                data |= (System.Convert.ToByte(profile.ROPOpen));
                configPage[configIndex++] = data;

                // Bits 7, 6, 4, 3, 1 and 0 are used; bits 5 and 2 stay clear.
                data = (byte)(System.Convert.ToByte(profile.ChangeCode) << 7);
                data |= (byte)(System.Convert.ToByte(profile.WriteAudit) << 6);
                data |= (byte)(System.Convert.ToByte(profile.ROPAllowWithLockClosed) << 4);
                data |= (byte)(System.Convert.ToByte(profile.ROPImmediateBlocking) << 3);
                data |= (byte)(System.Convert.ToByte(profile.ROPInitializeSystem) << 1);
                data |= (System.Convert.ToByte(profile.ROPReadAudit));
                configPage[configIndex++] = data;

                // Bit 7 stays clear; change-time-delay flag n sits in bit n for delays 0 to 3.
                data = (byte)(System.Convert.ToByte(profile.ROTOverrideTD) << 6);
                data |= (byte)(System.Convert.ToByte(profile.RSTStartAssignedTD) << 5);
                data |= (byte)(System.Convert.ToByte(profile.RCTChangeDuressAlarm) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getChangeTDAllowed(3)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getChangeTDAllowed(2)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getChangeTDAllowed(1)) << 1);
                data |= (System.Convert.ToByte(profile.getChangeTDAllowed(0)));
                configPage[configIndex++] = data;

                // Reserved byte at offset 9 of the profile; parseProfileConfigPage skips it.
                configPage[configIndex++] = (byte)0x00;

                // Each 16-entry permission set takes two bytes, entries 0 to 7 in the first and 8
                // to 15 in the second, entry n at bit n % 8.
                data = (byte)(System.Convert.ToByte(profile.getAddUserAllowed(7)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(6)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(5)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(4)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(3)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(2)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(1)) << 1);
                data |= (System.Convert.ToByte(profile.getAddUserAllowed(0)));
                configPage[configIndex++] = data;

                data = (byte)(System.Convert.ToByte(profile.getAddUserAllowed(15)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(14)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(13)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(12)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(11)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(10)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getAddUserAllowed(9)) << 1);
                data |= (System.Convert.ToByte(profile.getAddUserAllowed(8)));
                configPage[configIndex++] = data;

                data = (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(7)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(6)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(5)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(4)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(3)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(2)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(1)) << 1);
                data |= (System.Convert.ToByte(profile.getActivateProfileAllowed(0)));
                configPage[configIndex++] = data;

                data = (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(15)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(14)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(13)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(12)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(11)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(10)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getActivateProfileAllowed(9)) << 1);
                data |= (System.Convert.ToByte(profile.getActivateProfileAllowed(8)));
                configPage[configIndex++] = data;

                // Four upload rights in bits 3 to 0; bits 7 to 4 stay clear.
                data = (byte)(System.Convert.ToByte(profile.RCPUploadProfilesAllowed) << 3);
                data |= (byte)(System.Convert.ToByte(profile.RCPUploadTimeRestrictionsAllowed) << 2);
                data |= (byte)(System.Convert.ToByte(profile.RCPUploadDualCodeRestrictionsAllowed) << 1);
                data |= (byte)(System.Convert.ToByte(profile.RCPUploadUsersAllowed));
                configPage[configIndex++] = data;

                // Only bit 7 carries the global upload right.
                data = (byte)(System.Convert.ToByte(profile.RCPGlobalUpload) << 7);
                configPage[configIndex++] = data;


                data = (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(7)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(6)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(5)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(4)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(3)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(2)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(1)) << 1);
                data |= (System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(0)));
                configPage[configIndex++] = data;

                data = (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(15)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(14)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(13)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(12)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(11)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(10)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(9)) << 1);
                data |= (System.Convert.ToByte(profile.getDualCodeOpeningWithProfile(8)));
                configPage[configIndex++] = data;

                data = (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(7)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(6)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(5)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(4)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(3)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(2)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(1)) << 1);
                data |= (System.Convert.ToByte(profile.getDualCodeUploadWithProfile(0)));
                configPage[configIndex++] = data;

                data = (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(15)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(14)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(13)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(12)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(11)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(10)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getDualCodeUploadWithProfile(9)) << 1);
                data |= (System.Convert.ToByte(profile.getDualCodeUploadWithProfile(8)));
                configPage[configIndex++] = data;

                // Time delay 0 takes bit 7 here while delays 1 to 3 go to bits 0 to 2 of the next
                // byte; bit 6 stays clear.
                data = (byte)(System.Convert.ToByte(profile.getRestrictedByTimeDelay(0)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.RSSRestrictedByExternalSignalMenu) << 5);
                data |= (byte)(System.Convert.ToByte(profile.RSSRestrictedByExternalSignalClosing) << 4);
                data |= (byte)(System.Convert.ToByte(profile.RSSRestrictedByExternalSignalOpening) << 3);
                data |= (byte)(System.Convert.ToByte(profile.RSSRestrictedByImmediateBlocking) << 2);
                data |= (byte)(System.Convert.ToByte(profile.RSSDaysOn) << 1);
                data |= (System.Convert.ToByte(profile.RSSDaysOff));
                configPage[configIndex++] = data;

                // Time programs 4 to 0 in bits 7 to 3, then time delays 3 to 1 in bits 2 to 0;
                // this is the 22nd and last byte of the profile.
                data = (byte)(System.Convert.ToByte(profile.getRestrictedByTimeProgram(4)) << 7);
                data |= (byte)(System.Convert.ToByte(profile.getRestrictedByTimeProgram(3)) << 6);
                data |= (byte)(System.Convert.ToByte(profile.getRestrictedByTimeProgram(2)) << 5);
                data |= (byte)(System.Convert.ToByte(profile.getRestrictedByTimeProgram(1)) << 4);
                data |= (byte)(System.Convert.ToByte(profile.getRestrictedByTimeProgram(0)) << 3);
                data |= (byte)(System.Convert.ToByte(profile.getRestrictedByTimeDelay(3)) << 2);
                data |= (byte)(System.Convert.ToByte(profile.getRestrictedByTimeDelay(2)) << 1);
                data |= (System.Convert.ToByte(profile.getRestrictedByTimeDelay(1)));
                configPage[configIndex++] = data;
            }
        }


        /// <summary>
        /// Reads back two 22-byte profiles with the bit positions getProfileConfigPage uses;
        /// reserved bits and the reserved byte are ignored.
        /// </summary>
        private void parseProfileConfigPage(byte page, byte lockNumber, byte[] configPage)
        {
            byte configIndex = 0;

            if (lockNumber >= this.LockConfig.Count)
                throw new ArgumentOutOfRangeException("lockNumber");

            if (configPage.Length < Common.BUFFER_SIZE)
            {
                throw new ArgumentException("Buffer must hold two hardware pages " + (Common.BUFFER_SIZE * 2).ToString(), "configPage");
            }

            for (int i = 0; i < PROFILES_PER_HARDWARE_CONFIG_PAGE; i++)
            {
                byte profileId = (byte)(page * PROFILES_PER_HARDWARE_CONFIG_PAGE + i);
                if (profileId > Common.LAST_PROFILE)
                    break;

                Profile profile = _lockConfig[lockNumber].getProfile(profileId);

                profile.PTDAssignedProfile = configPage[configIndex++];
                // Only bit 7 is tested, so other bits of this byte do not affect PRAProfileActive.
                profile.PRAProfileActive = System.Convert.ToBoolean((configPage[configIndex++] & 0x80));

                // Lifetime fields are gathered in locals across four bytes and assigned together
                // once both halves of year and hour are known.
                byte DD = (byte)(configPage[configIndex] & 0x1f);
                byte YY = (byte)((configPage[configIndex] & 0xE0) >> 5);
                configIndex++;

                profile.POCOneCycleFlag = System.Convert.ToBoolean(configPage[configIndex] & 0x80);
                profile.PRLRenewableLifetime = System.Convert.ToBoolean(configPage[configIndex] & 0x40);
                // Adds year bits 3 to 6: bytes 0x2F and 0x03 give YY = 1 + (3 << 3) = 25.
                YY += (byte)((configPage[configIndex] & 0b1111) << 3);
                configIndex++;

                byte minute = (byte)(configPage[configIndex] & 0b01111111);
                // Hour bit 0 comes from bit 7 here; bits 1 to 4 are added from the next byte.
                byte HH = (byte)((configPage[configIndex] & 0x80) >> 7);
                configIndex++;


                // With bytes 0x9E and 0x66: minute 0x1E = 30, HH = 1 + (6 << 1) = 13, MM = 6.
                HH += (byte)((configPage[configIndex] & 0b1111) << 1);
                byte MM = (byte)((configPage[configIndex] & 0b11110000) >> 4);

                profile.PELLifetime.Day = DD;
                profile.PELLifetime.Month = MM;
                profile.PELLifetime.Year = YY;
                profile.PELLifetime.Hour = HH;
                profile.PELLifetime.Minute = minute;
                // configIndex advances only here, after the month/hour byte has served both
                // fields.
                configIndex++;

                profile.ROPDownloadConfiguration   = System.Convert.ToBoolean((configPage[configIndex] & 0x80));
                profile.ROPActivateIO              = System.Convert.ToBoolean((configPage[configIndex] & 0x40));
                profile.ROPSetAutoClose            = System.Convert.ToBoolean((configPage[configIndex] & 0x20));
                profile.ROPSetTimeDate             = System.Convert.ToBoolean((configPage[configIndex] & 0x10));
                profile.ROPCloseWithoutCode        = System.Convert.ToBoolean((configPage[configIndex] & 0x04));
                profile.ROPClose                   = System.Convert.ToBoolean((configPage[configIndex] & 0x02));
                profile.ROPOpen                    = System.Convert.ToBoolean((configPage[configIndex] & 0x01));
                configIndex++;



                profile.ChangeCode = System.Convert.ToBoolean((configPage[configIndex] & 0x80));
                profile.WriteAudit = System.Convert.ToBoolean((configPage[configIndex] & 0x40));
                profile.ROPAllowWithLockClosed = System.Convert.ToBoolean((configPage[configIndex] & 0x10));
                profile.ROPImmediateBlocking = System.Convert.ToBoolean((configPage[configIndex] & 0x08));
                profile.ROPInitializeSystem = System.Convert.ToBoolean((configPage[configIndex] & 0x02));
                profile.ROPReadAudit = System.Convert.ToBoolean((configPage[configIndex] & 0x01));
                configIndex++;

                profile.ROTOverrideTD = System.Convert.ToBoolean((configPage[configIndex] & 0x40));
                profile.RSTStartAssignedTD = System.Convert.ToBoolean((configPage[configIndex] & 0x20));
                profile.RCTChangeDuressAlarm = System.Convert.ToBoolean((configPage[configIndex] & 0x10));
                profile.setChangeTD(3, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setChangeTD(2, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setChangeTD(1, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setChangeTD(0, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;

                // Skips the reserved byte that getProfileConfigPage writes as zero.
                configIndex++;

                // Entry n of each 16-entry permission set is bit n % 8 of the first or second byte
                // of its pair.
                profile.setAddUserToProfile(7, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setAddUserToProfile(6, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setAddUserToProfile(5, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setAddUserToProfile(4, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setAddUserToProfile(3, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setAddUserToProfile(2, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setAddUserToProfile(1, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setAddUserToProfile(0, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;

                profile.setAddUserToProfile(15, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setAddUserToProfile(14, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setAddUserToProfile(13, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setAddUserToProfile(12, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setAddUserToProfile(11, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setAddUserToProfile(10, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setAddUserToProfile(9, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setAddUserToProfile(8, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;

                profile.setActivateProfile(7, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setActivateProfile(6, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setActivateProfile(5, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setActivateProfile(4, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setActivateProfile(3, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setActivateProfile(2, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setActivateProfile(1, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setActivateProfile(0, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;

                profile.setActivateProfile(15, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setActivateProfile(14, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setActivateProfile(13, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setActivateProfile(12, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setActivateProfile(11, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setActivateProfile(10, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setActivateProfile(9, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setActivateProfile(8, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;


                profile.RCPUploadProfilesAllowed = System.Convert.ToBoolean((configPage[configIndex] & 0x08));
                profile.RCPUploadTimeRestrictionsAllowed = System.Convert.ToBoolean((configPage[configIndex] & 0x04));
                profile.RCPUploadDualCodeRestrictionsAllowed = System.Convert.ToBoolean((configPage[configIndex] & 0x02));
                profile.RCPUploadUsersAllowed = System.Convert.ToBoolean((configPage[configIndex] & 0x01));
                configIndex++;

                profile.RCPGlobalUpload = System.Convert.ToBoolean((configPage[configIndex] & 0x80));
                configIndex++;





                profile.setDualCodeOpeningWithProfile(7, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setDualCodeOpeningWithProfile(6, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setDualCodeOpeningWithProfile(5, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setDualCodeOpeningWithProfile(4, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setDualCodeOpeningWithProfile(3, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setDualCodeOpeningWithProfile(2, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setDualCodeOpeningWithProfile(1, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setDualCodeOpeningWithProfile(0, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;

                profile.setDualCodeOpeningWithProfile(15, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setDualCodeOpeningWithProfile(14, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setDualCodeOpeningWithProfile(13, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setDualCodeOpeningWithProfile(12, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setDualCodeOpeningWithProfile(11, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setDualCodeOpeningWithProfile(10, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setDualCodeOpeningWithProfile(9, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setDualCodeOpeningWithProfile(8, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;

                profile.setDualCodeUploadWithProfile(7, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setDualCodeUploadWithProfile(6, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setDualCodeUploadWithProfile(5, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setDualCodeUploadWithProfile(4, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setDualCodeUploadWithProfile(3, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setDualCodeUploadWithProfile(2, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setDualCodeUploadWithProfile(1, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setDualCodeUploadWithProfile(0, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;

                profile.setDualCodeUploadWithProfile(15, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setDualCodeUploadWithProfile(14, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setDualCodeUploadWithProfile(13, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setDualCodeUploadWithProfile(12, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setDualCodeUploadWithProfile(11, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setDualCodeUploadWithProfile(10, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setDualCodeUploadWithProfile(9, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setDualCodeUploadWithProfile(8, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;

                // Same split as the encoder: time delay 0 in bit 7 here, delays 1 to 3 in the low
                // bits of the next byte.
                profile.setRestrictedByTimeDelay(0, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.RSSRestrictedByExternalSignalMenu = System.Convert.ToBoolean((configPage[configIndex] & 0x20));
                profile.RSSRestrictedByExternalSignalClosing = System.Convert.ToBoolean((configPage[configIndex] & 0x10));
                profile.RSSRestrictedByExternalSignalOpening = System.Convert.ToBoolean((configPage[configIndex] & 0x08));
                profile.RSSRestrictedByImmediateBlocking = System.Convert.ToBoolean((configPage[configIndex] & 0x04));
                profile.RSSDaysOn = System.Convert.ToBoolean((configPage[configIndex] & 0x02));
                profile.RSSDaysOff = System.Convert.ToBoolean((configPage[configIndex] & 0x01));
                configIndex++;

                profile.setRestrictedByTimeProgram(4, System.Convert.ToBoolean((configPage[configIndex] & 0x80)));
                profile.setRestrictedByTimeProgram(3, System.Convert.ToBoolean((configPage[configIndex] & 0x40)));
                profile.setRestrictedByTimeProgram(2, System.Convert.ToBoolean((configPage[configIndex] & 0x20)));
                profile.setRestrictedByTimeProgram(1, System.Convert.ToBoolean((configPage[configIndex] & 0x10)));
                profile.setRestrictedByTimeProgram(0, System.Convert.ToBoolean((configPage[configIndex] & 0x08)));
                profile.setRestrictedByTimeDelay(3, System.Convert.ToBoolean((configPage[configIndex] & 0x04)));
                profile.setRestrictedByTimeDelay(2, System.Convert.ToBoolean((configPage[configIndex] & 0x02)));
                profile.setRestrictedByTimeDelay(1, System.Convert.ToBoolean((configPage[configIndex] & 0x01)));
                configIndex++;
            }
        }

        /// <summary>
        /// Returns one 32-byte lock hardware page for index 0 to 45 (upload rows 4 to 49). Indexes
        /// 0 to 39 build a 64-byte image with the user, expiration or profile encoder and return
        /// the half chosen by index % 2. Example: index 25 calls getProfileConfigPage with page 25
        /// / 2 - 11 = 1 and returns bytes 32 to 63. Indexes without a case come back all zero.
        /// </summary>
        private byte[] getLockConfigPage(byte index, byte lockNumber)
        {
            // A fresh zero buffer per call, so bytes the encoders skip, such as slots past
            // Common.LAST_USER, are exported as zero.
            byte[] configPage = new byte[64];
            byte[] exportedPage = new byte[32];

            if (lockNumber >= this.LockConfig.Count)
                throw new ArgumentOutOfRangeException("lockNumber");

            switch (index)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    // Twelve hardware pages hold six images of 10 users each.
                    getUserConfigPage((byte)(index / 2), lockNumber, ref configPage);
                    // Copying 32 bytes from offset 0 or 32 selects the half that belongs to this
                    // hardware page.
                    Array.Copy(configPage, (index % 2) * 32, exportedPage, 0, 32);
                    break;
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                    // index / 2 - 6 maps indexes 12 to 21 to expiration images 0 to 4.
                    getExpirationConfigPage((byte)(index / 2 - 6), lockNumber, ref configPage);
                    Array.Copy(configPage, (index % 2) * 32, exportedPage, 0, 32);
                    break;
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                    // index / 2 - 11 maps indexes 22 to 39 to profile images 0 to 8.
                    getProfileConfigPage((byte)(index / 2 - 11), lockNumber, ref configPage);
                    Array.Copy(configPage, (index % 2) * 32, exportedPage, 0, 32);
                    break;


                case 42:
                    // Only byte 1 is used; parseLockConfigPage reads it back from lock unit 21,
                    // whose bytes 34 and 35 also carry the motor counter that this class reads but
                    // does not write.
                    exportedPage[1] = _lockConfig[lockNumber].SilentAlarmModifier;
                    break;

                case 44:
                    _lockConfig[lockNumber].getConfigHash();
                    // ConfigName must encode to at least 12 ASCII bytes or Array.Copy throws;
                    // bytes 12 to 15 stay zero here and receive the hash in createDKConfigBuffer.
                    Array.Copy(System.Text.Encoding.ASCII.GetBytes(_lockConfig[lockNumber].ConfigName), 0, exportedPage, 0, EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE);

                    break;
            }

            return exportedPage;
        }

        /// <summary>
        /// Encodes one time program as 29 bytes: a day mask with day i in bit i for days 0 to 6,
        /// then start hour, start minute, end hour and end minute for each day. Example: days 0 and
        /// 4 active give mask 0x11.
        /// </summary>
        private void getTimeProgramPage(byte index, ref byte[] configPage)
        {
            byte configIndex = 0;
            TimeProgram timeProgram = _keypadConfig.getTimeProgram(index);

            byte value = 0;
            for (byte i = 0; i < 7; i++)
                value |= (byte)(Convert.ToByte(timeProgram.getDayActive(i)) << i);
            configPage[configIndex++] = value;

            // Seven days of four bytes follow the mask, so the page uses offsets 0 to 28.
            for (byte i = 0; i < 7; i++)
            {
                configPage[configIndex++] = timeProgram.getStartHour(i);
                configPage[configIndex++] = timeProgram.getStartMinute(i);
                configPage[configIndex++] = timeProgram.getEndHour(i);
                configPage[configIndex++] = timeProgram.getEndMinute(i);
            }
        }

        /// <summary>
        /// Reverse of getTimeProgramPage; bit 7 of the mask byte is ignored.
        /// </summary>
        private void parseTimeProgramPage(byte index, byte[] configPage)
        {
            byte configIndex = 0;
            TimeProgram timeProgram = _keypadConfig.getTimeProgram(index);

            for (byte i = 0; i < 7; i++)
            {
                // Day i is bit i of the first byte.
                timeProgram.setDayActive(i, Convert.ToBoolean(configPage[configIndex] & (1 << i)));
            }
            configIndex++;

            for (byte i = 0; i < 7; i++)
            {
                timeProgram.setStartHour(i, configPage[configIndex++]);
                timeProgram.setStartMinute(i, configPage[configIndex++]);
                timeProgram.setEndHour(i, configPage[configIndex++]);
                timeProgram.setEndMinute(i, configPage[configIndex++]);
            }
        }

        /// <summary>
        /// Writes keypad page 9 for index 0 and page 10 otherwise. Page 9 holds lock count, keypad
        /// count, signal box bits, a flag byte at offset 4, input timeout at 10, and from 16 the
        /// high byte of each auto-close time. Page 10 holds 15 lock-type slots, 15 low auto-close
        /// bytes and two flag bytes at 30 and 31. Example: auto-close 300 = 0x012C puts 0x01 in
        /// page 9 and 0x2C in page 10.
        /// </summary>
        private void getSystemConfigPage(ref byte[] outputPage, int index)
        {
            byte configIndex = 0;
            SystemConfiguration systemConfig = _keypadConfig.getSystemConfiguration();
            byte value;

            if (index == 0)
            {
                outputPage[configIndex++] = systemConfig.NumberOfLocks;
                outputPage[configIndex++] = systemConfig.NumberOfAdditionalKeypads;

                value = 0;
                // Signal box flags are packed eight per byte, lock i in bit i % 8, and a full byte
                // is flushed at every eighth lock; with 5 locks the loop writes nothing and all
                // five bits go out at offset 2.
                for (byte i = 0; i < systemConfig.NumberOfLocks; i++)
                {
                    value |= (byte)(Convert.ToByte(systemConfig.getSignalBoxAssigned(i)) << (i % 8));
                    if (i % 8 == 7)
                    {
                        outputPage[configIndex++] = value;
                        value = 0;
                    }
                }
                // The last group is always written: the rest of the locks, or with eight locks an
                // empty second byte.
                outputPage[configIndex++] = value;
                // With fewer than eight locks only one signal byte was written, so one more is
                // skipped; for 0 to 15 locks the flag byte therefore always lands at offset 4.
                if (systemConfig.NumberOfLocks < 8)
                    configIndex++;

                value = Convert.ToByte(systemConfig.GatewayPresent);
                value |= (byte)(Convert.ToByte(systemConfig.RenvetiaOTCPresent) << 1);
                value |= (byte)(Convert.ToByte(systemConfig.InitialConfigComplete) << 2);
                value |= (byte)(Convert.ToByte(systemConfig.PenaltyActive) << 3);
                outputPage[configIndex++] = value;

                // Placed at a fixed offset rather than through configIndex, which stands at 5
                // after the flag byte.
                outputPage[SYSTEM_CONFIG_OFFSET_INPUT_TIMEOUT_OFFSET] = systemConfig.InputTimeout;

                //Autoclose and Penalty activation are not present, so jump to 16
                configIndex = 16;

                // High bytes fill offsets 16 onward; 15 locks end at offset 30 of the 32-byte
                // page.
                for (byte i = 0; i < systemConfig.NumberOfLocks; i++)
                {
                    outputPage[configIndex++] = (byte)(systemConfig.getAutoCloseTime(i) >> 8);
                }

                return;
            }


            // The type of lock i is taken from entry i, the first of its two entries; slots up to
            // 14 stay zero for absent locks.
            for (byte i = 0; i < systemConfig.NumberOfLocks; i++)
            {
                outputPage[configIndex++] = (byte)_lockConfig[i].LockType.LockType;
            }
            // Advancing to offset 15 whatever the lock count keeps every later field at a fixed
            // position.
            for (byte i = 0; i < (15 - systemConfig.NumberOfLocks); i++)
                configIndex++;

            for (byte i = 0; i < systemConfig.NumberOfLocks; i++)
            {
                outputPage[configIndex++] = (byte)(systemConfig.getAutoCloseTime(i));
            }
            // After this skip configIndex is 30 for any lock count up to 15.
            for (byte i = 0; i < (15 - systemConfig.NumberOfLocks); i++)
                configIndex++;

            value = Convert.ToByte(systemConfig.LoopAddresses);
            value |= (byte)(Convert.ToByte(systemConfig.ParallelModeUserSync) << 1);
            value |= (byte)(Convert.ToByte(systemConfig.OpenCloseSequenceActive) << 2);
            // IsMasterKeypad takes bit 3 (value 8); the other flags of this byte use bits 0, 1, 2
            // and 4 to 7.
            if (systemConfig.IsMasterKeypad)
            {
                value |= 8;
            }
            value |= (byte)(Convert.ToByte(systemConfig.DayNightLockingActive) << 4);
            value |= (byte)(Convert.ToByte(systemConfig.OpeningResponsibilityActive) << 5);
            value |= (byte)(Convert.ToByte(systemConfig.OpeningResponsibilityReset) << 6);
            value |= (byte)(Convert.ToByte(systemConfig.ParallelModeActiveChannelA) << 7);
            outputPage[configIndex++] = value;

            //When updating this, make sure the calling function handles an increment the index for the next page accordingly.
            value = Convert.ToByte(systemConfig.ParallelModeActiveChannelB);
            value |= (byte)(Convert.ToByte(systemConfig.ParallelModeLoopAddresses) << 1);
            value |= (byte)(Convert.ToByte(systemConfig.UnsecuredAlarmDelayActive) << 2);
            value |= (byte)(Convert.ToByte(systemConfig.RedundancyCheck) << 3);
            value |= (byte)(Convert.ToByte(systemConfig.TimeDelayDualMode) << 4);
            outputPage[configIndex++] = value;

        }

        /// <summary>
        /// Reverse of getSystemConfigPage. Page 9 must be parsed before page 10, because page 9
        /// sets NumberOfLocks, which both pages loop over, and the high auto-close bytes that page
        /// 10 adds its low bytes to.
        /// </summary>
        private void parseSystemConfigPage(byte[] configPage, int index)
        {
            byte configIndex = 0;
            SystemConfiguration systemConfig = _keypadConfig.getSystemConfiguration();
            byte i;
            ushort value;

            if (index == 0)
            {

                systemConfig.NumberOfLocks = configPage[configIndex++];
                systemConfig.NumberOfAdditionalKeypads = configPage[configIndex++];


                for (i = 0; i < systemConfig.NumberOfLocks; i++)
                {
                    // The same byte is read until the eighth lock, then the index moves on,
                    // matching how getSystemConfigPage packed it.
                    systemConfig.setSignalBoxAssigned(i, Convert.ToBoolean(configPage[configIndex] & (1 << (i % 8))));
                    if (i % 8 == 7)
                        configIndex++;
                }
                // These two steps mirror the final write and the skip in getSystemConfigPage, so
                // the flag byte is read at offset 4.
                configIndex++;
                if (systemConfig.NumberOfLocks < 8)
                    configIndex++;

                systemConfig.GatewayPresent = Convert.ToBoolean(configPage[configIndex] & 0x01);
                systemConfig.RenvetiaOTCPresent = Convert.ToBoolean(configPage[configIndex] & 0x02);
                systemConfig.InitialConfigComplete = Convert.ToBoolean(configPage[configIndex] & 0x04);
                systemConfig.PenaltyActive = Convert.ToBoolean(configPage[configIndex] & 0x08);
                configIndex++;
                // Bytes 5 to 9 are not read here; getDownloadedConfigurationSourceLock reads byte
                // 9 from a downloaded buffer.
                systemConfig.InputTimeout = configPage[SYSTEM_CONFIG_OFFSET_INPUT_TIMEOUT_OFFSET];
                //Autoclose and Penalty activation are not present, so jump to 16
                configIndex = 16;

                for (i = 0; i < systemConfig.NumberOfLocks; i++)
                {
                    // Replaces each auto-close time with high byte << 8, dropping any earlier low
                    // byte; page 10 then adds the low byte.
                    value = configPage[configIndex++];
                    value <<= 8;
                    systemConfig.setAutoCloseTime(i, value);
                }


                return;
            }
            for (i = 0; i < systemConfig.NumberOfLocks; i++)
            {
                // Each type goes to entry i and, for redundant types, also to entry i + 15;
                // setLockType's % 15 sends both to system slot i.
                ConfigurationLock.LOCK_TYPES lockType = (ConfigurationLock.LOCK_TYPES)configPage[configIndex++];
                setLockType(i, lockType);
                if (Common.isRedundantLockType(lockType))
                    setLockType((byte)(i + 15), lockType);
            }
            for (i = 0; i < (15 - systemConfig.NumberOfLocks); i++)
                configIndex++;


            for (i = 0; i < systemConfig.NumberOfLocks; i++)
            {
                // Adds to what page 9 left, so parsing page 10 twice without page 9 in between
                // adds the low byte twice.
                value = systemConfig.getAutoCloseTime(i);
                value += configPage[configIndex++];
                systemConfig.setAutoCloseTime(i, value);
            }
            for (i = 0; i < (15 - systemConfig.NumberOfLocks); i++)
                configIndex++;


            systemConfig.LoopAddresses = Convert.ToBoolean(configPage[configIndex] & 0x01);
            systemConfig.ParallelModeUserSync = Convert.ToBoolean(configPage[configIndex] & 0x02);
            systemConfig.OpenCloseSequenceActive = Convert.ToBoolean(configPage[configIndex] & 0x04);
            systemConfig.IsMasterKeypad = Convert.ToBoolean(configPage[configIndex] & 0x08);
            systemConfig.DayNightLockingActive = Convert.ToBoolean(configPage[configIndex] & 0x10);
            systemConfig.OpeningResponsibilityActive = Convert.ToBoolean(configPage[configIndex] & 0x20);
            systemConfig.OpeningResponsibilityReset = Convert.ToBoolean(configPage[configIndex] & 0x40);
            systemConfig.ParallelModeActiveChannelA = Convert.ToBoolean(configPage[configIndex] & 0x80);
            configIndex++;
            systemConfig.ParallelModeActiveChannelB = Convert.ToBoolean(configPage[configIndex] & 0x01);
            systemConfig.ParallelModeLoopAddresses = Convert.ToBoolean(configPage[configIndex] & 0x02);
            systemConfig.UnsecuredAlarmDelayActive = Convert.ToBoolean(configPage[configIndex] & 0x04);
            systemConfig.RedundancyCheck = Convert.ToBoolean(configPage[configIndex] & 0x08);
            systemConfig.TimeDelayDualMode = Convert.ToBoolean(configPage[configIndex] & 0x10);
            configIndex++;

        }

        /// <summary>
        /// Ten days off per page as day, month and year bytes, 30 bytes in all; page index k covers
        /// days off 10k to 10k + 9, so keypad pages 12 to 14 hold 30 entries.
        /// </summary>
        private void getDayOffPage(byte index, ref byte[] outputPage)
        {
            byte configIndex = 0;
            SpecialDay specialDay;
            const int dayOffPerPage = 10;
            for (byte i = 0; i < dayOffPerPage; i++)
            {
                specialDay = _keypadConfig.getDayOff((byte)(i + index * dayOffPerPage));

                outputPage[configIndex++] = specialDay.Day;
                outputPage[configIndex++] = specialDay.Month;
                outputPage[configIndex++] = specialDay.Year;
            }
        }

        /// <summary>
        /// Reverse of getDayOffPage; each triple is handed to setDayOff at position i + index * 10.
        /// </summary>
        private void parseDayOffPage(byte index, byte[] configPage)
        {
            byte configIndex = 0;
            byte day;
            byte month;
            byte year;

            for (byte i = 0; i < 10; i++)
            {
                day = configPage[configIndex++];
                month = configPage[configIndex++];
                year = configPage[configIndex++];

                _keypadConfig.setDayOff((byte)(i + index * 10), day, month, year);
            }
        }

        /// <summary>
        /// Same 10 × 3-byte layout as the day-off pages, used for days on in keypad pages 15 to 17.
        /// </summary>
        private void getDayOnPage(byte index, ref byte[] outputPage)
        {
            byte configIndex = 0;
            SpecialDay specialDay;
            const int dayOnPerPage = 10;
            for (byte i = 0; i < dayOnPerPage; i++)
            {
                specialDay = _keypadConfig.getDayOn((byte)(i + index * dayOnPerPage));

                outputPage[configIndex++] = specialDay.Day;
                outputPage[configIndex++] = specialDay.Month;
                outputPage[configIndex++] = specialDay.Year;
            }
        }

        private void parseDayOnPage(byte index, byte[] configPage)
        {
            byte configIndex = 0;
            byte day;
            byte month;
            byte year;

            for (byte i = 0; i < 10; i++)
            {
                day = configPage[configIndex++];
                month = configPage[configIndex++];
                year = configPage[configIndex++];

                _keypadConfig.setDayOn((byte)(i + index * 10), day, month, year);
            }
        }

        /// <summary>
        /// Five table entries per page, six bytes each: summer day, month and hour, then winter
        /// day, month and hour.
        /// </summary>
        private void getDSTTablePage(byte index, ref byte[] outputPage)
        {
            byte configIndex = 0;
            DST.DSTTableEntry tableEntry;

            // Entry j of page index is table position j + index * 5, so index 6 covers entries 30
            // to 34.
            for (byte j = 0; j < 5; j++)
            {
                tableEntry = _keypadConfig.getDSTOptions().getDSTTable()[j + index * 5];
                outputPage[configIndex++] = tableEntry.DaySummer;
                outputPage[configIndex++] = tableEntry.MonthSummer;
                outputPage[configIndex++] = tableEntry.HourSummer;
                outputPage[configIndex++] = tableEntry.DayWinter;
                outputPage[configIndex++] = tableEntry.MonthWinter;
                outputPage[configIndex++] = tableEntry.HourWinter;
            }
        }

        /// <summary>
        /// Rebuilds the DST table. Index 0 first creates an empty table from BaseYear, so page 11,
        /// which sets BaseYear, must come before DST page 0, and DST page 0 before the later DST
        /// pages, or their entries are discarded.
        /// </summary>
        private void parseDSTTablePage(byte index, byte[] configPage)
        {
            byte configIndex = 0;
            DST.DSTTableEntry tableEntry;
            // BaseYear is reduced to an offset from 2000 to fit a byte.
            byte baseYear = (byte)(_keypadConfig.getDSTOptions().BaseYear - 2000);

            if (index == 0)
            {
                _keypadConfig.getDSTOptions().createEmptyDSTTable(baseYear);
            }

            for (byte j = 0; j < 5; j++)
            {

                tableEntry = new DST.DSTTableEntry();
                tableEntry.DaySummer = configPage[configIndex++];
                tableEntry.MonthSummer = configPage[configIndex++];
                tableEntry.HourSummer = configPage[configIndex++];
                tableEntry.DayWinter = configPage[configIndex++];
                tableEntry.MonthWinter = configPage[configIndex++];
                tableEntry.HourWinter = configPage[configIndex++];

                _keypadConfig.getDSTOptions().setDSTTableEntry((byte)(j + index * 5), tableEntry);
            }
        }

        /// <summary>
        /// Builds one 32-byte keypad page for index 0 to 38 by dispatching to the page encoders; an
        /// index without a case comes back all zero, and syncTime is used only by page 11.
        /// </summary>
        private byte[] getKeypadConfigPage(byte index, DateTime syncTime)
        {
            byte buildIndex = 0;
            byte[] exportedPage = new byte[32];
            byte receivedKeyId = 0;

            switch (index)
            {
                case 0:
                case 1:
                case 2:
                    //5 lock configs per page
                    byte lockNo = (byte)(LOCK_IO_CONFIGURATIONS_PER_CONFIG_PAGE * index);

                    // Page k covers lock I/O entries 5k to 5k + 4.
                    for (byte i = 0; i < LOCK_IO_CONFIGURATIONS_PER_CONFIG_PAGE; i++)
                    {

                        byte buffer = Convert.ToByte(_keypadConfig.getLockIOConfig((byte)(i + lockNo)).Active);
                        exportedPage[buildIndex++] = buffer;
                        // Input byte: function in the low bits, active-high flag in bit 7;
                        // parseKeypadConfigPage masks the function with 0x7F.
                        for (byte inputIndex = 0; inputIndex < 2; inputIndex++)
                        {
                            buffer = (byte)_keypadConfig.getLockIOConfig((byte)(i + lockNo)).getInputFunction(inputIndex);
                            buffer |= (byte)(Convert.ToByte(_keypadConfig.getLockIOConfig((byte)(i + lockNo)).getInputActiveHigh(inputIndex)) << 7);
                            exportedPage[buildIndex++] = buffer;
                        }

                        for (byte outputIndex = 0; outputIndex < 3; outputIndex++)
                        {
                            buffer = (byte)_keypadConfig.getLockIOConfig((byte)(i + lockNo)).getOutputFunction(outputIndex);
                            buffer |= (byte)(Convert.ToByte(_keypadConfig.getLockIOConfig((byte)(i + lockNo)).getOutputActiveLevel(outputIndex)) << 7);
                            exportedPage[buildIndex++] = buffer;
                        }
                    }
                    // Page 0 has two spare bytes after its 30 bytes of I/O entries, used for
                    // UnsecuredAlarmDelay low byte then high byte.
                    if (index == 0)
                    {
                        byte buffer = (byte)(this.KeypadConfig.getSystemConfiguration().UnsecuredAlarmDelay);
                        exportedPage[30] = buffer;
                        buffer = (byte)(this.KeypadConfig.getSystemConfiguration().UnsecuredAlarmDelay >> 8);
                        exportedPage[31] = buffer;
                    }
                    break;
                case 3:
                    //5 TDs per Hardware Page
                    const byte tdPerPage = 5;
                    for (byte i = 0; i < tdPerPage; i++)
                    {
                        // Time delays 0 to 4, three bytes each: delay, opening window and a zero
                        // byte.
                        exportedPage[buildIndex++] = _keypadConfig.getTimeDelay(i).Delay;
                        exportedPage[buildIndex++] = _keypadConfig.getTimeDelay(i).OpeningWindow;
                        // parseKeypadConfigPage skips this third byte of each delay.
                        exportedPage[buildIndex++] = 0;
                    }

                    // After the 15 time-delay bytes, offsets 15 and 16 hold the locks affected by
                    // time delay: locks 0 to 7 in bits 0 to 7, then locks 8 to 14 in bits 0 to 6.
                    byte td_locks_buffer = Convert.ToByte(KeypadConfig.TimeDelayLockAffected00);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected01) << 1);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected02) << 2);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected03) << 3);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected04) << 4);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected05) << 5);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected06) << 6);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected07) << 7);
                    exportedPage[buildIndex++] = td_locks_buffer;

                    td_locks_buffer = Convert.ToByte(KeypadConfig.TimeDelayLockAffected08);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected09) << 1);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected10) << 2);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected11) << 3);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected12) << 4);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected13) << 5);
                    td_locks_buffer |= (byte)(Convert.ToByte(KeypadConfig.TimeDelayLockAffected14) << 6);
                    exportedPage[buildIndex++] = td_locks_buffer;
                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    // Pages 4 to 8 are time programs 0 to 4.
                    getTimeProgramPage((byte)(index - 4), ref exportedPage);
                    break;
                case 9:
                case 10:
                    // Pages 9 and 10 pass index 0 and 1 to getSystemConfigPage.
                    getSystemConfigPage(ref exportedPage, index - 9);
                    break;
                case 11:
                    // DST flags: bit 0 enabled, bits 4 to 7 hemisphere, winter changed, summer
                    // changed and summer/winter next; bits 1 to 3 stay clear.
                    byte buffer8 = Convert.ToByte(_keypadConfig.getDSTOptions().DSTEnabled);
                    buffer8 |= (byte)(Convert.ToByte(_keypadConfig.getDSTOptions().NorthernHemisphere) << 4);
                    buffer8 |= (byte)(Convert.ToByte(_keypadConfig.getDSTOptions().WinterChanged) << 5);
                    buffer8 |= (byte)(Convert.ToByte(_keypadConfig.getDSTOptions().SummerChanged) << 6);
                    buffer8 |= (byte)(Convert.ToByte(_keypadConfig.getDSTOptions().SummerWinterNext) << 7);
                    exportedPage[buildIndex++] = buffer8;

                    // The year is stored as an offset from 2000 in one byte.
                    exportedPage[buildIndex++] = (byte)(_keypadConfig.getDSTOptions().BaseYear - 2000);
                    exportedPage[buildIndex++] = _keypadConfig.getDSTOptions().LastChangedYear;
                    // Jumps to offset 10; bytes 3 to 9 stay zero.
                    buildIndex = SYSTEM_CONFIG_OFFSET_INPUT_TIMEOUT_OFFSET;

                    // Year 1 is the year of a default DateTime and means no sync time here; the
                    // else branch then clears offsets 10 to 31.
                    if (syncTime.Year != 1)
                    {
                        // The sync time fills offsets 10 to 15 as month, day, year - 2000, hour,
                        // minute and second.
                        buffer8 = (byte)syncTime.Month;
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)syncTime.Day;
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)(syncTime.Year - 2000);
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)(syncTime.Hour);
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)syncTime.Minute;
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)syncTime.Second;
                        exportedPage[buildIndex++] = buffer8;

                        // Offsets 16 to 21 repeat offsets 10 to 15 bitwise inverted: minute 5
                        // (0x05) at offset 14 gives 0xFA at offset 20.
                        buffer8 = (byte)~exportedPage[SYSTEM_CONFIG_OFFSET_INPUT_TIMEOUT_OFFSET];
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)~exportedPage[11];
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)~exportedPage[EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE];
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)~exportedPage[13];
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)~exportedPage[14];
                        exportedPage[buildIndex++] = buffer8;

                        buffer8 = (byte)~exportedPage[15];
                        exportedPage[buildIndex++] = buffer8;
                    }
                    else
                    {
                        Array.Clear(exportedPage, SYSTEM_CONFIG_OFFSET_INPUT_TIMEOUT_OFFSET, exportedPage.Length - SYSTEM_CONFIG_OFFSET_INPUT_TIMEOUT_OFFSET);
                    }
                    break;
                case 12:
                case 13:
                case 14:
                    getDayOffPage((byte)(index - 12), ref exportedPage);
                    break;
                case 15:
                case 16:
                case 17:
                    getDayOnPage((byte)(index - 15), ref exportedPage);
                    break;
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                    // Four 8-byte tag ids per page: page 18 + k holds ids 4k to 4k + 3. Page 30
                    // would reach ids 48 to 51, but an id of 51 or more stops the loop, so 51 tags
                    // (0 to 50) are sent and the last 8 bytes of page 30 stay zero.
                    for (byte offset = 0; offset < 4; offset++)
                    {
                        receivedKeyId = (byte)(((index - 18) * 4) + offset);
                        if (receivedKeyId >= 51)
                            break;
                        // Tag id n occupies offset (n % 4) * 8 of its page.
                        Array.Copy(_keypadConfig.getTagIdArray(receivedKeyId), 0, exportedPage, offset * 8, 8);
                    }
                    break;

                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                    // DST table pages from 31 hold five entries each.
                    getDSTTablePage((byte)(index - 31), ref exportedPage);
                    break;

            }
            return exportedPage;
        }

        /// <summary>
        /// Decodes one downloaded lock unit of two hardware pages: units 0 to 5 users, 6 to 10
        /// expiration dates, 11 to 19 profiles, 21 silent alarm modifier and motor counter, 22
        /// configuration name and hash. Unit k matches upload lock pages 2k and 2k + 1; indexes
        /// without a case are ignored.
        /// </summary>
        private void parseLockConfigPage(byte index, byte lockNumber, byte[] configPage)
        {
            if (lockNumber >= this.LockConfig.Count)
                throw new ArgumentOutOfRangeException("lockNumber");


            switch (index)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    parseUserConfigPage((byte)(index), lockNumber, configPage);
                    return;
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    parseExpirationConfigPage((byte)(index - 6), lockNumber, configPage);
                    return;
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                    parseProfileConfigPage((byte)(index - 11), lockNumber, configPage);
                    return;

                case 21:
                    _lockConfig[lockNumber].SilentAlarmModifier = configPage[1];
                    // MotorCounter is little-endian in bytes 34 and 35, bytes 2 and 3 of the
                    // unit's second hardware page: the high byte is loaded, shifted up, then the
                    // low byte added.
                    _lockConfig[lockNumber].MotorCounter = configPage[35];
                    _lockConfig[lockNumber].MotorCounter <<= 8;
                    _lockConfig[lockNumber].MotorCounter += configPage[34];
                    break;

                case 22:
                    byte[] buffer = new byte[4];
                    byte[] buffer2 = new byte[EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE];
                    // Bytes 12 to 15 carry the hash that createDKConfigBuffer placed; bytes 0 to
                    // 11 are the ASCII name, and zero padding decodes to NUL characters in
                    // ConfigName.
                    Array.Copy(configPage, EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE, buffer, 0, 4);
                    _lockConfig[lockNumber].setConfigHash(buffer);
                    Array.Copy(configPage, buffer2, EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE);
                    _lockConfig[lockNumber].ConfigName = Encoding.ASCII.GetString(buffer2);

                    break;
            }
        }


        /// <summary>
        /// Decodes one 32-byte keypad page with the layouts getKeypadConfigPage writes; pages 9 and
        /// 10, page 11 and the DST pages depend on being parsed in ascending order.
        /// </summary>
        private void parseKeypadConfigPage(byte index, byte[] dkConfigPage)
        {
            byte buildIndex = 0;
            byte[] buffer = new byte[8];
            switch (index)
            {
                case 0:
                case 1:
                case 2:
                    byte lockIOConfigPerPage = LOCK_IO_CONFIGURATIONS_PER_CONFIG_PAGE;
                    byte lockNo = (byte)(LOCK_IO_CONFIGURATIONS_PER_CONFIG_PAGE * index);

                    for (byte i = 0; i < lockIOConfigPerPage; i++)
                    {
                        KeypadLockIOConfig lockIOConfig = _keypadConfig.getLockIOConfig((byte)(i + lockNo));
                        // Only bit 0 of the active byte is read.
                        lockIOConfig.Active = Convert.ToBoolean(dkConfigPage[buildIndex++] & (1 << 0));

                        for (byte inputIndex = 0; inputIndex < 2; inputIndex++)
                        {
                            // The low seven bits are the function code and bit 7 the active level,
                            // the split getKeypadConfigPage packs.
                            lockIOConfig.setInputFunction(inputIndex, (IO.IO_INPUT_FUNCTION)(byte)(dkConfigPage[buildIndex] & 0b1111111));
                            lockIOConfig.setInputActiveLevel(inputIndex, Convert.ToBoolean(dkConfigPage[buildIndex] & (1 << 7)));
                            buildIndex++;
                        }

                        for (byte outputIndex = 0; outputIndex < 3; outputIndex++)
                        {
                            lockIOConfig.setOutputFunction(outputIndex, (IO.IO_OUTPUT_FUNCTION)(byte)(dkConfigPage[buildIndex] & 0b1111111));
                            lockIOConfig.setOutputActiveLevel(outputIndex, Convert.ToBoolean(dkConfigPage[buildIndex] & (1 << 7)));
                            buildIndex++;
                        }
                    }
                    if (index == 0)
                    {
                        // UnsecuredAlarmDelay is rebuilt little-endian from bytes 30 and 31.
                        ushort value = dkConfigPage[31];
                        value <<= 8;
                        value += dkConfigPage[30];
                        this.KeypadConfig.getSystemConfiguration().UnsecuredAlarmDelay = value;
                        buildIndex += 2;
                    }

                    break;
                case 3:
                    const byte tdPerPage = 5;
                    for (byte i = 0; i < tdPerPage; i++)
                    {
                        TimeDelay timeDelay = _keypadConfig.getTimeDelay(i);
                        timeDelay.Delay = dkConfigPage[buildIndex++];
                        // A zero opening window is stored as 1 and any other value as is: bytes 10
                        // and 0 give Delay 10 and OpeningWindow 1.
                        if (dkConfigPage[buildIndex] != 0)
                            _keypadConfig.getTimeDelay(i).OpeningWindow = dkConfigPage[buildIndex++];
                        else
                        {
                            _keypadConfig.getTimeDelay(i).OpeningWindow = 1;
                            buildIndex++;
                        }
                        buildIndex++; //LockAffected is no longer present for single keypad mode
                    }

                    // After five 3-byte delays the index is 15: locks 0 to 7 come from offset 15
                    // and locks 8 to 14 from offset 16, bit n % 8 for lock n.
                    KeypadConfig.TimeDelayLockAffected00 = (dkConfigPage[buildIndex] & (1 << 0)) != 0;
                    KeypadConfig.TimeDelayLockAffected01 = (dkConfigPage[buildIndex] & (1 << 1)) != 0;
                    KeypadConfig.TimeDelayLockAffected02 = (dkConfigPage[buildIndex] & (1 << 2)) != 0;
                    KeypadConfig.TimeDelayLockAffected03 = (dkConfigPage[buildIndex] & (1 << 3)) != 0;
                    KeypadConfig.TimeDelayLockAffected04 = (dkConfigPage[buildIndex] & (1 << 4)) != 0;
                    KeypadConfig.TimeDelayLockAffected05 = (dkConfigPage[buildIndex] & (1 << 5)) != 0;
                    KeypadConfig.TimeDelayLockAffected06 = (dkConfigPage[buildIndex] & (1 << 6)) != 0;
                    KeypadConfig.TimeDelayLockAffected07 = (dkConfigPage[buildIndex] & (1 << 7)) != 0;
                    buildIndex++;

                    KeypadConfig.TimeDelayLockAffected08 = (dkConfigPage[buildIndex] & (1 << 0)) != 0;
                    KeypadConfig.TimeDelayLockAffected09 = (dkConfigPage[buildIndex] & (1 << 1)) != 0;
                    KeypadConfig.TimeDelayLockAffected10 = (dkConfigPage[buildIndex] & (1 << 2)) != 0;
                    KeypadConfig.TimeDelayLockAffected11 = (dkConfigPage[buildIndex] & (1 << 3)) != 0;
                    KeypadConfig.TimeDelayLockAffected12 = (dkConfigPage[buildIndex] & (1 << 4)) != 0;
                    KeypadConfig.TimeDelayLockAffected13 = (dkConfigPage[buildIndex] & (1 << 5)) != 0;
                    KeypadConfig.TimeDelayLockAffected14 = (dkConfigPage[buildIndex] & (1 << 6)) != 0;
                    buildIndex++;

                    break;
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    parseTimeProgramPage((byte)(index - 4), dkConfigPage);
                    break;
                case 9:
                case 10:
                    parseSystemConfigPage(dkConfigPage, index - 9);
                    break;
                case 11:
                    // Bits 1 to 3 of the DST flag byte are ignored.
                    this._keypadConfig.getDSTOptions().DSTEnabled = Convert.ToBoolean(dkConfigPage[buildIndex] & (1 << 0));
                    this._keypadConfig.getDSTOptions().NorthernHemisphere = Convert.ToBoolean(dkConfigPage[buildIndex] & (1 << 4));
                    this._keypadConfig.getDSTOptions().WinterChanged = Convert.ToBoolean(dkConfigPage[buildIndex] & (1 << 5));
                    this._keypadConfig.getDSTOptions().SummerChanged = Convert.ToBoolean(dkConfigPage[buildIndex] & (1 << 6));
                    // Bit 7 is SummerWinterNext, as getKeypadConfigPage writes it.
                    this._keypadConfig.getDSTOptions().SummerWinterNext = Convert.ToBoolean(dkConfigPage[buildIndex] & (1 << 7));
                    buildIndex++;
                    // BaseYear must be set here before DST page 31 uses it to create the empty
                    // table; the sync time at offsets 10 to 21 is not read back.
                    this._keypadConfig.getDSTOptions().BaseYear = (ushort)(dkConfigPage[buildIndex++] + 2000);
                    this._keypadConfig.getDSTOptions().LastChangedYear = (byte)dkConfigPage[buildIndex++];
                    break;
                case 12:
                case 13:
                case 14:
                    parseDayOffPage((byte)(index - 12), dkConfigPage);
                    break;
                case 15:
                case 16:
                case 17:
                    parseDayOnPage((byte)(index - 15), dkConfigPage);
                    break;
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                    // Same 4 × 8-byte layout as on upload; ids of 51 or more are skipped.
                    for (byte offset = 0; offset < 4; offset++)
                    {
                        byte receivedKeyId = (byte)(((index - 18) * 4) + offset);
                        if (receivedKeyId >= 51)
                            break;
                        Array.Copy(dkConfigPage, offset * 8, buffer, 0, 8);
                        _keypadConfig.setTagId(buffer, receivedKeyId);
                    }
                    break;
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                    // DST pages are parsed only when page 11 enabled DST; otherwise the existing
                    // table is left untouched.
                    if (_keypadConfig.getDSTOptions().DSTEnabled)
                        parseDSTTablePage((byte)(index - 31), dkConfigPage);
                    break;
            }
        }

        /// <summary>
        /// Maps an upload row number to its content: row 0 is the header, rows 4 to 49 lock pages
        /// for lockNo, rows from 55 keypad pages. Rows 1 to 3 and 50 to 54 come back as a zeroed
        /// Common.BUFFER_SIZE array; createDKConfigBuffer later fills rows 1 to 3 with checksums.
        /// </summary>
        private byte[] getDKConfigPage(byte index, byte lockNo, DateTime syncTime, bool ignoreTargetLock)
        {
            byte[] exportedPage = new byte[Common.BUFFER_SIZE];

            if (lockNo >= this.LockConfig.Count)
                throw new ArgumentOutOfRangeException("lockNo");


            if (index == 0)
            {
                // Header: lock page count 46, first lock row 4, keypad page count 38 and first
                // keypad row 55, each as a low byte followed by a zero high byte.
                exportedPage[0] = NUMBER_OF_LOCK_CONFIGURATION_PAGES;
                exportedPage[1] = 0;
                exportedPage[2] = (byte)FIRST_LOCK_CONTENT_PAGE;
                exportedPage[3] = 0;

                exportedPage[4] = NUMBER_OF_KEYPAD_CONFIGURATION_PAGES;
                exportedPage[5] = 0;
                exportedPage[6] = (byte)_firstKeypadContentPage;
                exportedPage[7] = 0;

                // Byte 8 names the target lock, with 255 meaning no particular lock.
                if (ignoreTargetLock)
                    exportedPage[8] = 255;
                else
                    exportedPage[8] = (byte)lockNo;
            }
            // Lock rows 4 to 49 become lock page indexes 0 to 45.
            if (index >= FIRST_LOCK_CONTENT_PAGE && index < NUMBER_OF_LOCK_CONFIGURATION_PAGES + FIRST_LOCK_CONTENT_PAGE)
            {
                // lockNo selects which of the 30 lock entries supplies the lock rows.
                exportedPage = getLockConfigPage((byte)(index - FIRST_LOCK_CONTENT_PAGE), lockNo);
            }
            if (index >= _firstKeypadContentPage)
            {
                // Keypad rows do not depend on lockNo.
                exportedPage = getKeypadConfigPage((byte)(index - _firstKeypadContentPage), syncTime);
            }
            return exportedPage;
        }

        /// <summary>
        /// Replaces the keypad configuration and notifies KeypadConfigChanged subscribers with
        /// empty EventArgs.
        /// </summary>
        private void resetKeypadConfig(ConfigurationKeypad keypadConfig)
        {
            _keypadConfig = keypadConfig;
            if (this.KeypadConfigChanged != null)
                this.KeypadConfigChanged(this, new EventArgs());
        }

        /// <summary>
        /// Starts from a default ConfigurationKeypad.
        /// </summary>
        private void resetKeypadConfig()
        {
            resetKeypadConfig(new ConfigurationKeypad());
        }

        /// <summary>
        /// Flattens the two-dimensional buffer row by row with a stride of its second dimension,
        /// hashes it with SHA-256 and keeps the last 4 bytes of the 32-byte digest (bytes 28 to
        /// 31).
        /// </summary>
        private byte[] calculateConfigurationHash(byte[,] configBuffer)
        {
            byte[] hash = new byte[4];

            SHA256 sha256Engine = SHA256.Create();

            byte[] realBuffer = new byte[configBuffer.GetLength(0) * configBuffer.GetLength(1)];
            for (int i = 0; i < configBuffer.GetLength(0); i++)
            {
                for (int j = 0; j < Common.BUFFER_SIZE; j++)
                    realBuffer[i * configBuffer.GetLength(1) + j] = configBuffer[i, j];
            }
            sha256Engine.ComputeHash(realBuffer);

            Array.Copy(sha256Engine.Hash, 28, hash, 0, 4);
            // Disposal comes after the copy because reading the Hash property of a disposed engine
            // throws.
            sha256Engine.Dispose();

            return hash;
        }

        /// <summary>
        /// Reads byte 9 of keypad page 9 in a downloaded buffer. That page sits at hardware page 55
        /// because the downloaded layout begins with the 46 lock pages and has no header or
        /// checksum rows (46 + 9 = 55), so the buffer must hold at least 56 pages of
        /// Common.BUFFER_SIZE bytes.
        /// </summary>
        public static int getDownloadedConfigurationSourceLock(byte[] configBuffer)
        {
            byte[] configPage = new byte[64];

            Array.Copy(configBuffer, 55 * Common.BUFFER_SIZE, configPage, 0, Common.BUFFER_SIZE);

            return configPage[SYSTEM_CONFIG_OFFSET_SOURCE_LOCK];
        }

        /// <summary>
        /// Applies a complete downloaded image to the keypad configuration and lock entry lockNo
        /// and returns true on success. Any exception is reported through ParseConfigException and
        /// yields false; pages parsed before the failure stay applied and isFilled is not set.
        /// </summary>
        public bool parseConfigurationBuffer(byte[] configBuffer, byte lockNo)
        {
            byte[] configPage = new byte[64];

            try
            {
                // Keypad page 9 is parsed first so NumberOfLocks and the system flags are set
                // before any lock or other keypad page; the keypad loop below parses it again in
                // turn.
                Array.Copy(configBuffer, 55 * Common.BUFFER_SIZE, configPage, 0, Common.BUFFER_SIZE);
                parseKeypadConfigPage(9, configPage);

                for (int i = 0; i < 23; i++)
                {
                    // Unit i starts at hardware page 2i, and 64 bytes, the two-page size the lock
                    // parsers require, are copied.
                    Array.Copy(configBuffer, i * 2 * Common.BUFFER_SIZE, configPage, 0, 64);
                    parseLockConfigPage((byte)i, lockNo, configPage);
                }

                for (int i = 0; i < NUMBER_OF_KEYPAD_CONFIGURATION_PAGES; i++)
                {
                    // Keypad page i sits at hardware page 46 + i, after the 46 lock pages.
                    Array.Copy(configBuffer, (i + NUMBER_OF_LOCK_CONFIGURATION_PAGES) * Common.BUFFER_SIZE, configPage, 0, Common.BUFFER_SIZE);
                    parseKeypadConfigPage((byte)i, configPage);
                }
            }
            catch (Exception exception)
            {
                if (this.ParseConfigException != null)
                    this.ParseConfigException(this, new ParseConfigExceptionHandlerArgs(exception.Message));
                return false;
            }
            // Set through the list copy, whose element is the stored lock object itself.
            LockConfig[lockNo].isFilled = true;

            return true;
        }

        /// <summary>
        /// Parses one page of the downloaded layout: numbers 0 to 22 are lock units, for which
        /// configBuffer must hold two hardware pages, and 23 onward are keypad pages 0 to 37.
        /// Callers must keep the order rules of parseConfigurationBuffer, such as keypad page 9
        /// before 10 and 11 before the DST pages.
        /// </summary>
        public void parseConfigurationPage(byte[] configBuffer, int pageNo, int lockNo)
        {
            // 23 lock units cover the 46 lock hardware pages.
            int numberOfLockPages = 23;
            if (pageNo < numberOfLockPages)
            {
                parseLockConfigPage((byte)pageNo, (byte)lockNo, configBuffer);
            }
            else
            {
                parseKeypadConfigPage((byte)(pageNo - numberOfLockPages), configBuffer);
            }
        }

        /// <summary>
        /// Fills configBuffer with the 93-row upload image for lockNo and returns the 4-byte
        /// configuration hash. The order matters: rows are filled, the hash is taken while checksum
        /// rows 1 to 3 and the hash field are still zero, the hash and written marker go into rows
        /// 48 and 49, and only then are per-row checksums computed, so they cover hash and marker.
        /// </summary>
        public byte[] createDKConfigBuffer(ref byte[,] configBuffer, byte lockNo, DateTime syncTime, bool ignoreTargetLock)
        {
            SHA256 sha256Engine = SHA256.Create();
            // The copy loop below reads configPage[j] for every column, so the second dimension
            // must also not exceed the length of the pages getDKConfigPage returns.
            if (configBuffer.GetLength(0) < _overallPages || configBuffer.GetLength(1) < Common.BUFFER_SIZE)
            {
                throw new ArgumentException("Buffer must be large enough to hold " + _overallPages + " pages of size " + Common.BUFFER_SIZE);


            }
            for (int i = 0; i < _overallPages; i++)
            {
                byte[] configPage = getDKConfigPage((byte)i, lockNo, syncTime, ignoreTargetLock);
                for (int j = 0; j < configBuffer.GetLength(1); j++)
                {
                    configBuffer[i, j] = configPage[j];
                }
            }

            byte[] configHash = calculateConfigurationHash(configBuffer);
            for (int i = 0; i < 4; i++)
            {
                // The hash goes to bytes 12 to 15 of lock page 44 (row 48), right after the
                // 12-byte configuration name.
                configBuffer[48, i + EXPIRATION_DATES_PER_HARDWARE_CONFIG_PAGE] = configHash[i];
            }
            configBuffer[49, 31] = OTD_DATA_WRITTEN_INDICATOR;



            byte indexPage;
            byte[] buffer = new byte[32];
            // Checksum row i (1 to 3) covers 16 consecutive rows from 4 + (i - 1) * 16 and stores
            // the last two SHA-256 bytes of each. Example: row 2 covers rows 20 to 35, and row
            // 27's two bytes land at offsets 14 and 15; row 3 also covers the zero rows 50 and 51.
            for (int i = 1; i < 4; i++)
            {
                byte count = 0;
                for (int j = 0; j < 16; j++)
                {
                    indexPage = (byte)(j + 4 + (i - 1) * 16);

                    for (int k = 0; k < 32; k++)
                        buffer[k] = configBuffer[indexPage, k];

                    // Only the first 32 bytes of each row are hashed, whatever the buffer's second
                    // dimension.
                    sha256Engine.ComputeHash(buffer, 0, 32);
                    configBuffer[i, count++] = sha256Engine.Hash[30];
                    configBuffer[i, count++] = sha256Engine.Hash[31];
                }
            }
            sha256Engine.Dispose();
            return configHash;
        }

        /// <summary>
        /// Sets the type both in the keypad's system table and on the lock entry; lockIndex % 15
        /// sends entries i and i + 15 to the same system slot, for example 17 to slot 2.
        /// </summary>
        private void setLockType(byte lockIndex, ConfigurationLock.LOCK_TYPES lockType)
        {
            _keypadConfig.getSystemConfiguration().AllLockTypes[lockIndex % 15] = lockType;
            this._lockConfig[lockIndex].LockType.LockType = lockType;
        }

        /// <summary>
        /// Carries only the exception message to ParseConfigException handlers.
        /// </summary>
        public class ParseConfigExceptionHandlerArgs : EventArgs
        {
            public string ExceptionText;

            public ParseConfigExceptionHandlerArgs(string message)
            {
                ExceptionText = message;
            }
        }

        public delegate void ParseConfigExceptionDelegate(object source, ParseConfigExceptionHandlerArgs args);
        /// <summary>
        /// Raised by parseConfigurationBuffer when parsing throws, just before it returns false.
        /// </summary>
        public event ParseConfigExceptionDelegate ParseConfigException;

        public delegate void KeypadConfigChangedDelegate(object source, EventArgs args);
        /// <summary>
        /// Raised by resetKeypadConfig whenever the keypad configuration object is replaced, if a
        /// handler is attached.
        /// </summary>
        public event KeypadConfigChangedDelegate KeypadConfigChanged;
    }
}
