/*
 * Holds the settings of one lock profile: its number, name, flags, a time delay bitmask, a
 * lifetime object and many boolean rights and restrictions. Rights that come in numbered series
 * (profiles 00 to 16, time delays 0 to 3, time programs 0 to 4) are stored as separate properties.
 * The set and get helpers first range-check an index and then reach the matching property through
 * reflection, by appending the formatted index to a fixed name prefix. The full constructor
 * rejects null or too-short arrays, assigns the scalar values and feeds each array element through
 * those helpers, while the short constructor writes a fixed default set. PTDAssignedProfile and
 * PTDAssignedProfileString are two views of the same byte, one as a raw mask and one as a delay
 * number.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using GarteLor.CommonHelpersSTD;

namespace GatorLib
{
    /// <summary>

    /// 
    /// basic type profile as specified in "Operating Instructions: 518 UL-L3"
    /// 
    /// </summary>

    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class Profile
    {
        #region Static Constants
        /// <summary>
        /// Marker value for a profile slot. It is not used anywhere in this class.
        /// </summary>
        public const byte PROFILE_INVALID = 255;
        #endregion

        #region Private members
        /// <summary>
        /// Bitmask of the assigned time delay: bit n set means time delay n. It is read and written
        /// through PTDAssignedProfile.
        /// </summary>
        private byte _ptd;
        /// <summary>
        /// A reference to the lifetime object is held as given. Changes made through another
        /// reference to it show up here.
        /// </summary>
        private ProfileLifeTime _pel;
        /// <summary>
        /// Read-only after construction. ProfileDesignator shows it as two digits, so 3 displays as
        /// "03".
        /// </summary>
        private byte _pid;
        #endregion


        #region Properties

        /// <summary>
        /// There is no setter, so the value is fixed by whichever constructor runs. It is also the
        /// two-digit number shown in ProfileDesignator.
        /// </summary>
        public byte PID
        {
            get
            {
                return _pid;
            }
        }

        /// <summary>
        /// Composes the display text, e.g. name "Manager" with PID 5 gives "Manager (05)". A null
        /// name leaves only " (05)".
        /// </summary>
        public string ProfileDesignator
        {
            get
            {
                return (ProfileName + " (" + _pid.ToString ("00") + ")");
            }
        }

        /// <summary>
        /// Neither constructor assigns it, so a new profile has a null name until a caller sets
        /// one.
        /// </summary>
        public string ProfileName
        {
            get; set;
        }

        public bool PRAProfileActive
        {
            get; set;
        }

        /// <summary>
        /// Holds the raw bitmask and not a time delay number. The setter accepts 0 to 8, which
        /// covers single bits 0 to 3 (1, 2, 4, 8), and throws above 8.
        /// </summary>
        public byte PTDAssignedProfile
        {
            get
            {
                return _ptd;
            }
            set
            {
                // A combined mask such as 5 (bits 0 and 2) also passes this test, and
                // PTDAssignedProfileString then reports only its lowest bit, here "0".
                if (value <= 8)
                {
                    _ptd = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("TD Profile number must be in range from 0 to " + 3.ToString("0"));
                }
            }
        }

        /// <summary>
        /// Converts between the bitmask and a time delay number. The getter returns the lowest set
        /// bit among bits 0 to 3: mask 4 gives "2", and mask 6 also gives "2". Mask 0 gives
        /// "invalid".
        /// </summary>
        public string PTDAssignedProfileString
        {
            // Checks bits 0 to 3 in order and returns the first one set. Mask 8 gives "3", which
            // is also what the setter produces from the text "3".
            get
            {
                for (byte i = 0; i < 4; i++)
                {
                    if ((PTDAssignedProfile & (1 << i)) != 0)
                    {
                        return i.ToString("0");
                    }
                }
                // Reached only for mask 0, because every other value the setter allows (1 to 8)
                // has at least one of bits 0 to 3 set.
                return "invalid";
            }
            set
            {
                // "2" becomes mask 4. Byte.Parse throws on non-numeric text such as "invalid".
                // Values above 3 produce a mask above 8, which the range check rejects.
                PTDAssignedProfile = (byte)(1 << Byte.Parse(value));
            }
        }

        public bool POCOneCycleFlag
        {
            get; set;
        }

        public bool PRLRenewableLifetime
        {
            get; set;
        }

        /// <summary>
        /// Both constructors fill this, the short one with a new all-zero ProfileLifeTime and the
        /// full one with the caller's object.
        /// </summary>
        public ProfileLifeTime PELLifetime
        {
            get
            {
                return _pel;
            }
            set
            {
                // Stores the value without any check, so null is kept as given.
                _pel = value;
            }
        }

        // Operation rights
        public Boolean ROPAllowWithLockClosed
        {
            get; set;
        }

        /// <summary>
        /// This operation right is separate from RSSRestrictedByImmediateBlocking. Each constructor
        /// sets the two independently.
        /// </summary>
        public Boolean ROPImmediateBlocking
        {
            get; set;
        }

        public Boolean ROPInitializeSystem
        {
            get; set;
        }

        public Boolean ROPReadAudit
        {
            get; set;
        }

        public Boolean ROPDownloadConfiguration
        {
            get; set;
        }

        public Boolean ROPActivateIO
        {
            get; set;
        }

        public Boolean ROPSetAutoClose
        {
            get; set;
        }

        public Boolean ROPSetTimeDate
        {
            get; set;
        }

        public Boolean ROPCloseWithoutCode
        {
            get; set;
        }

        public Boolean ROPClose
        {
            get; set;
        }

        public Boolean ROPOpen
        {
            get; set;
        }

        public Boolean ROTOverrideTD
        {
            get; set;
        }

        // Set actual TD
        public Boolean RSTStartAssignedTD
        {
            get; set;
        }

        // See Change TD
        public Boolean RCTChangeDuressAlarm
        {
            get; set;
        }

        /// <summary>
        /// RCTChangeTD0 to RCTChangeTD3 are written by setChangeTD and read by getChangeTDAllowed
        /// through a name built from a one-digit index, so these four names must keep that exact
        /// form.
        /// </summary>
        public Boolean RCTChangeTD0
        {
            get; set;
        }
        public Boolean RCTChangeTD1
        {
            get; set;
        }
        public Boolean RCTChangeTD2
        {
            get; set;
        }
        public Boolean RCTChangeTD3
        {
            get; set;
        }


        /// <summary>
        /// The indexed rights below are reached by reflection from their name plus a zero-padded
        /// index ("00" to "16"). Renaming one breaks the matching setter and getter at run time,
        /// not at compile time.
        /// </summary>
        public Boolean RAUAddUserToProfile00
        {
            get; set;
        }
        /// <summary>
        /// The 01 member of each profile series is declared on Profile next to
        /// getActivateProfileAllowed and the dual-code getters. GetProperty searches the whole
        /// type, so the series 00 to 16 is complete for the reflection helpers.
        /// </summary>
        public Boolean RAUAddUserToProfile02
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile03
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile04
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile05
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile06
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile07
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile08
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile09
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile10
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile11
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile12
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile13
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile14
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile15
        {
            get; set;
        }
        public Boolean RAUAddUserToProfile16
        {
            get; set;
        }

        // see activate profile
        public Boolean RPAActivateProfile00
        {
            get; set;
        }
        public Boolean RPAActivateProfile02
        {
            get; set;
        }
        public Boolean RPAActivateProfile03
        {
            get; set;
        }
        public Boolean RPAActivateProfile04
        {
            get; set;
        }
        public Boolean RPAActivateProfile05
        {
            get; set;
        }
        public Boolean RPAActivateProfile06
        {
            get; set;
        }
        public Boolean RPAActivateProfile07
        {
            get; set;
        }
        public Boolean RPAActivateProfile08
        {
            get; set;
        }
        public Boolean RPAActivateProfile09
        {
            get; set;
        }
        public Boolean RPAActivateProfile10
        {
            get; set;
        }
        public Boolean RPAActivateProfile11
        {
            get; set;
        }
        public Boolean RPAActivateProfile12
        {
            get; set;
        }
        public Boolean RPAActivateProfile13
        {
            get; set;
        }
        public Boolean RPAActivateProfile14
        {
            get; set;
        }
        public Boolean RPAActivateProfile15
        {
            get; set;
        }
        public Boolean RPAActivateProfile16
        {
            get; set;
        }

        /// <summary>
        /// Among the upload rights, RCPUploadDualCodeRestrictionsAllowed and
        /// RCPUploadTimeRestrictionsAllowed are filled from constructor parameters with different
        /// names, as noted at their assignment.
        /// </summary>
        public Boolean RCPGlobalUpload
        {
            get; set;
        }
        public Boolean RCPUploadProfilesAllowed
        {
            get; set;
        }
        public Boolean RCPUploadDualCodeRestrictionsAllowed
        {
            get; set;
        }
        public Boolean RCPUploadTimeRestrictionsAllowed
        {
            get; set;
        }
        public Boolean RCPUploadUsersAllowed
        {
            get; set;
        }

        public Boolean RDODualCodeOpeningWithProfile00
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile02
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile03
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile04
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile05
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile06
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile07
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile08
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile09
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile10
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile11
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile12
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile13
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile14
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile15
        {
            get; set;
        }
        public Boolean RDODualCodeOpeningWithProfile16
        {
            get; set;
        }

        public Boolean RDUDualCodeUploadWithProfile00
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile02
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile03
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile04
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile05
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile06
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile07
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile08
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile09
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile10
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile11
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile12
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile13
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile14
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile15
        {
            get; set;
        }
        public Boolean RDUDualCodeUploadWithProfile16
        {
            get; set;
        }

        /// <summary>
        /// Time programs 0 to 4 and time delays 0 to 3 are matched by a single-digit suffix.
        /// </summary>
        public Boolean RWPRestrictedByTimeProgram0
        {
            get; set;
        }
        public Boolean RWPRestrictedByTimeProgram2
        {
            get; set;
        }
        public Boolean RWPRestrictedByTimeProgram3
        {
            get; set;
        }
        public Boolean RWPRestrictedByTimeProgram4
        {
            get; set;
        }

        public Boolean RTDRestrictedByTimeDelay0
        {
            get; set;
        }
        public Boolean RTDRestrictedByTimeDelay2
        {
            get; set;
        }
        public Boolean RTDRestrictedByTimeDelay3
        {
            get; set;
        }

        public Boolean RSSRestrictedByImmediateBlocking
        {
            get; set;
        }
        public Boolean RSSRestrictedByExternalSignalMenu
        {
            get; set;
        }
        public Boolean RSSRestrictedByExternalSignalClosing
        {
            get; set;
        }
        /// <summary>
        /// RSSDaysOn and RSSDaysOff are stored as two independent flags. The full constructor
        /// copies both as given, and the short one sets DaysOn false and DaysOff true.
        /// </summary>
        public Boolean RSSDaysOn
        {
            get; set;
        }
        public Boolean RSSDaysOff
        {
            get; set;
        }

        public Boolean WriteAudit
        {
            get; set;
        }
        /// <summary>
        /// This is the one right that the short constructor grants (true). Every other right there
        /// starts false.
        /// </summary>
        public Boolean ChangeCode
        {
            get; set;
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Builds a fully specified profile. Each array must be non-null and at least the stated
        /// length. Every element is passed to the indexed setter, so an array longer than the range
        /// accepted by that setter throws ArgumentOutOfRangeException.
        /// </summary>
        public Profile (
            byte pid,
            bool pRAProfileActive,
            byte pTDAssignedProfile,
            bool pOCOneCycleFlag,
            bool pRLRenewableLifetime,
            ProfileLifeTime pELLifetime,
            bool rOPAllowWithLockClosed,
            bool rOPImmediateBlocking,
            bool rOPInitializeSystem,
            bool rOPReadAudit,
            bool rOPDownloadConfiguration,
            bool rOPActivateIO,
            bool rOPSetAutoClose,
            bool rOPSetTimeDate,
            bool rOPCloseWithoutCode,
            bool rOPClose,
            bool rOPOpen,
            bool rOTOverrideTD,
            bool rSTStartAssignedTD,
            bool rCTChangeDuressAlarm,
            bool[] rCTChangeTD,
            bool[] rAUAddUserToProfile,
            bool[] rPAActivateProfile,
            bool rCPGlobalUpload,
            bool rCPUploadProfilesAllowed,
            bool rCPUploadRestrictionsAllowed,
            bool rCPUploadTimeProgramsAllowed,
            bool rCPUploadUsersAllowed,
            bool[] rDODualCodeOpeningWithProfile,
            bool[] rDUDualCodeUploadWithProfile,
            bool[] rWPRestrictedByTimeProgram,
            bool[] rTDRestrictedByTimeDelay,
            bool rSSRestrictedByImmediateBlocking,
            bool rSSRestrictedByExternalSignalOpening,
            bool rSSRestrictedByExternalSignalMenu,
            bool rSSRestrictedByExternalSignalClosing,
            bool rSSDaysOn,
            bool rSSDaysOff,
            bool writeAudit,
            bool changeCode,
            Localization localizer
        )
        {

            // Null checks come before any assignment, so a rejected call leaves no partly built
            // object visible to the caller.
            if (rCTChangeTD == null)
            {
                throw new ArgumentNullException("RCTChangeTD");
            }
            if (rAUAddUserToProfile == null)
            {
                throw new ArgumentNullException("RAUAddUserToProfile");
            }
            if (rPAActivateProfile == null)
            {
                throw new ArgumentNullException("RPAActivateProfile");
            }
            if (rDODualCodeOpeningWithProfile == null)
            {
                throw new ArgumentNullException("RDODualCodeOpeningWithProfile");
            }
            if (rDUDualCodeUploadWithProfile == null)
            {
                throw new ArgumentNullException("RDUDualCodeUploadWithProfile");
            }
            if (rWPRestrictedByTimeProgram == null)
            {
                throw new ArgumentNullException("RWPRestrictedByTimeProgram");
            }
            if (rTDRestrictedByTimeDelay == null)
            {
                throw new ArgumentNullException("RTDRestrictedByTimeDelay");
            }

            // Only a minimum length is tested. For change TD the fixed 4 matches the setter range
            // 0 to 3, so a 4-element array fills RCTChangeTD0 to RCTChangeTD3 exactly.
            if (rCTChangeTD.Length < 4)
            {
                throw new ArgumentException("Change TD rights array must be of length " + 4);
            }
            // If an array passes this minimum but has more than 17 elements, the loop below writes
            // indices 0 to 16 and then throws in the setter at index 17, so the caller gets no
            // instance.
            if (rAUAddUserToProfile.Length < Common.NUMBER_OF_PROFILES)
            {
                throw new ArgumentException("Add user to profile rights array must be of length " + Common.NUMBER_OF_PROFILES);
            }
            if (rPAActivateProfile.Length < Common.NUMBER_OF_PROFILES)
            {
                throw new ArgumentException("Activate profile array must be of length " + Common.NUMBER_OF_PROFILES);
            }
            if (rDODualCodeOpeningWithProfile.Length < Common.NUMBER_OF_PROFILES)
            {
                throw new ArgumentException("Dual code opening with profile array must be of length " + Common.NUMBER_OF_PROFILES);
            }
            if (rDUDualCodeUploadWithProfile.Length < Common.NUMBER_OF_PROFILES)
            {
                throw new ArgumentException("Dual code upload with profile array must be of length " + Common.NUMBER_OF_PROFILES);
            }
            // The bound here is Common.NUMBER_OF_TIME_PROGRAMS, while setRestrictedByTimeProgram
            // accepts only 0 to 4. Any element past index 4 therefore throws in the loop below.
            if (rWPRestrictedByTimeProgram.Length < Common.NUMBER_OF_TIME_PROGRAMS)
            {
                throw new ArgumentException("Restricted by time program array must be of length " + Common.NUMBER_OF_TIME_PROGRAMS);
            }
            if (rTDRestrictedByTimeDelay.Length < 4)
            {
                throw new ArgumentException("Restricted by time delay array must be of length " + 4);
            }

            // Written to the field directly because PID has no setter.
            _pid = pid;

            PRAProfileActive = pRAProfileActive;
            // Goes through the property setter, so a mask above 8 throws here.
            PTDAssignedProfile = pTDAssignedProfile;
            POCOneCycleFlag = pOCOneCycleFlag;
            PRLRenewableLifetime = pRLRenewableLifetime;
            // The caller's object is stored without a copy and without a null check.
            PELLifetime = pELLifetime;
            ROPAllowWithLockClosed = rOPAllowWithLockClosed;
            ROPImmediateBlocking = rOPImmediateBlocking;
            ROPInitializeSystem = rOPInitializeSystem;
            ROPReadAudit = rOPReadAudit;
            ROPDownloadConfiguration = rOPDownloadConfiguration;
            ROPActivateIO = rOPActivateIO;
            ROPSetAutoClose = rOPSetAutoClose;
            ROPSetTimeDate = rOPSetTimeDate;
            ROPCloseWithoutCode = rOPCloseWithoutCode;
            ROPClose = rOPClose;
            ROPOpen = rOPOpen;
            ROTOverrideTD = rOTOverrideTD;
            RSTStartAssignedTD = rSTStartAssignedTD;
            RCTChangeDuressAlarm = rCTChangeDuressAlarm;

            // Element i goes to the property whose suffix is i, so rCTChangeTD[2] sets
            // RCTChangeTD2. A 5-element array sets indices 0 to 3 and then throws at index 4.
            for (byte i = 0; i < rCTChangeTD.Length; i++)
            {
                setChangeTD(i, rCTChangeTD[i]);
            }
            // Each profile index is formatted with two digits by the setter, so element 9 lands in
            // RAUAddUserToProfile09 and element 16 in RAUAddUserToProfile16.
            for (byte i = 0; i < rAUAddUserToProfile.Length; i++)
            {
                setAddUserToProfile(i, rAUAddUserToProfile[i]);
            }
            for (byte i = 0; i < rPAActivateProfile.Length; i++)
            {
                setActivateProfile(i, rPAActivateProfile[i]);
            }
            for (byte i = 0; i < rDODualCodeOpeningWithProfile.Length; i++)
            {
                setDualCodeOpeningWithProfile(i, rDODualCodeOpeningWithProfile[i]);
            }
            for (byte i = 0; i < rDUDualCodeUploadWithProfile.Length; i++)
            {
                setDualCodeUploadWithProfile(i, rDUDualCodeUploadWithProfile[i]);
            }
            // Element i maps to RWPRestrictedByTimeProgram i with a one-digit suffix, so element 4
            // lands in RWPRestrictedByTimeProgram4.
            for (byte i = 0; i < rWPRestrictedByTimeProgram.Length; i++)
            {
                setRestrictedByTimeProgram(i, rWPRestrictedByTimeProgram[i]);
            }
            for (byte i = 0; i < rTDRestrictedByTimeDelay.Length; i++)
            {
                setRestrictedByTimeDelay(i, rTDRestrictedByTimeDelay[i]);
            }

            // These plain assignments cannot throw. Any exception from this constructor comes from
            // the checks above, from PTDAssignedProfile or from the indexed loops.
            RSSRestrictedByImmediateBlocking = rSSRestrictedByImmediateBlocking;
            RSSRestrictedByExternalSignalOpening = rSSRestrictedByExternalSignalOpening;
            RSSRestrictedByExternalSignalMenu = rSSRestrictedByExternalSignalMenu;
            RSSRestrictedByExternalSignalClosing = rSSRestrictedByExternalSignalClosing;
            RSSDaysOn = rSSDaysOn;
            RSSDaysOff = rSSDaysOff;

            RCPGlobalUpload = rCPGlobalUpload;
            RCPUploadProfilesAllowed = rCPUploadProfilesAllowed;
            // The parameter names differ from the property names here:
            // rCPUploadRestrictionsAllowed feeds the dual-code property and
            // rCPUploadTimeProgramsAllowed feeds the time one.
            RCPUploadDualCodeRestrictionsAllowed = rCPUploadRestrictionsAllowed;
            RCPUploadTimeRestrictionsAllowed = rCPUploadTimeProgramsAllowed;
            RCPUploadUsersAllowed = rCPUploadUsersAllowed;

            WriteAudit = writeAudit;
            ChangeCode = changeCode;
            // Stored for the class as given. It is not validated and may be null.
            _localizer = localizer;
        }

        /// <summary>
        /// Builds a profile with every right cleared and every signal restriction on. Code change
        /// stays allowed and RSSDaysOff is set.
        /// </summary>
        public Profile (byte pid, Localization localizer)
        {

            // Assigned straight to the field, because PID has no setter.
            _pid = pid;

            PRAProfileActive = false;
            // Mask 0 has no time delay bit set, so PTDAssignedProfileString reads "invalid" on a
            // profile built this way.
            PTDAssignedProfile = 0;
            POCOneCycleFlag = false;
            PRLRenewableLifetime = false;
            // An all-zero lifetime, which is different from the all-255 form of the
            // ProfileLifeTime(Localization) constructor.
            PELLifetime = new ProfileLifeTime(0, 0, 0, 0, 0, localizer);
            ROPAllowWithLockClosed = false;
            ROPImmediateBlocking = false;
            ROPInitializeSystem = false;
            ROPReadAudit = false;
            ROPDownloadConfiguration = false;
            ROPActivateIO = false;
            ROPSetAutoClose = false;
            ROPSetTimeDate = false;
            ROPCloseWithoutCode = false;
            ROPClose = false;
            ROPOpen = false;
            ROTOverrideTD = false;
            RSTStartAssignedTD = false;
            RCTChangeDuressAlarm = false;
            // Visits indices 0 to 2 only. Index 3 keeps the default false of the auto-property.
            for (byte i = 0; i < 3; i++)
            {
                setChangeTD(i, false);
            }
            // The literal 17 covers indices 0 to 16, the full range each profile setter accepts.
            // Going one higher would make the setter throw.
            for (byte i = 0; i < 17; i++)
            {
                setAddUserToProfile(i, false);
            }
            for (byte i = 0; i < 17; i++)
            {
                setActivateProfile(i, false);
            }
            for (byte i = 0; i < 17; i++)
            {
                setDualCodeOpeningWithProfile(i, false);
            }
            for (byte i = 0; i < 17; i++)
            {
                setDualCodeUploadWithProfile(i, false);
            }
            // Visits all five time programs 0 to 4, unlike the change-TD and time-delay loops.
            for (byte i = 0; i < 5; i++)
            {
                setRestrictedByTimeProgram(i, false);
            }
            // Visits indices 0 to 2 only. Index 3 keeps the default false.
            for (byte i = 0; i < 3; i++)
            {
                setRestrictedByTimeDelay(i, false);
            }

            // All four RSSRestrictedBy flags start true, unlike the rights above, which all start
            // false.
            RSSRestrictedByImmediateBlocking = true;
            RSSRestrictedByExternalSignalOpening = true;
            RSSRestrictedByExternalSignalMenu = true;
            RSSRestrictedByExternalSignalClosing = true;
            RSSDaysOn = false;
            RSSDaysOff = true;

            RCPGlobalUpload = false;
            RCPUploadProfilesAllowed = false;
            RCPUploadDualCodeRestrictionsAllowed = false;
            RCPUploadTimeRestrictionsAllowed = false;
            RCPUploadUsersAllowed = false;

            WriteAudit = false;
            ChangeCode = true;
            // The same localizer object is also handed to the new ProfileLifeTime above, so both
            // refer to one instance.
            _localizer = localizer;
        }
        #endregion


        #region Setter / getter

        /// <summary>
        /// Sets one "change time delay" right. tdNo must be 0 to 3; for example, 2 targets
        /// RCTChangeTD2.
        /// </summary>
        public void setChangeTD (byte tdNo, bool allow)
        {
            // tdNo is a byte, so only the values 4 to 255 are rejected here.
            if (tdNo >= 4)
            {
                throw new ArgumentOutOfRangeException("Time delay number must be in range from 0 to " + 3.ToString("0"));
            }
            // GetProperty returns null if no property matches the built name, and then SetValue
            // throws NullReferenceException.
            typeof(Profile).GetProperty("RCTChangeTD" + tdNo.ToString ("0")).SetValue(this, allow);
        }

        /// <summary>
        /// pid must be 0 to 16. The two-digit format maps 7 to RAUAddUserToProfile07.
        /// </summary>
        public void setAddUserToProfile (byte pid, bool allow)
        {
            if (pid > 16)
            {
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            }


            // Without the "00" format the name would be RAUAddUserToProfile7, which matches no
            // property. The padding keeps the built names in step with the declared suffixes 00 to
            // 16.
            typeof(Profile).GetProperty("RAUAddUserToProfile" + pid.ToString("00")).SetValue(this, allow);
        }

        /// <summary>
        /// Same 0 to 16 range and two-digit suffix as setAddUserToProfile. 16 maps to
        /// RPAActivateProfile16, and 17 throws before any lookup.
        /// </summary>
        public void setActivateProfile (byte pid, bool allow)
        {
            if (pid > 16)
            {
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            }

            typeof(Profile).GetProperty("RPAActivateProfile" + pid.ToString("00")).SetValue(this, allow);
        }

        /// <summary>
        /// Same range and naming rule as the other profile setters. getDualCodeOpeningWithProfile
        /// reads the property this writes.
        /// </summary>
        public void setDualCodeOpeningWithProfile (byte pid, bool allow)
        {
            if (pid > 16)
            {
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            }


            typeof(Profile).GetProperty("RDODualCodeOpeningWithProfile" + pid.ToString("00")).SetValue(this, allow);
        }

        /// <summary>
        /// Same range and naming rule as the other profile setters. getDualCodeUploadWithProfile
        /// reads the property this writes.
        /// </summary>
        public void setDualCodeUploadWithProfile (byte pid, bool allow)
        {
            if (pid > 16)
            {
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            }


            typeof(Profile).GetProperty("RDUDualCodeUploadWithProfile" + pid.ToString("00")).SetValue(this, allow);
        }

        /// <summary>
        /// The time program number must be 0 to 4 and maps to a single-digit suffix.
        /// </summary>
        public void setRestrictedByTimeProgram (byte timeProgramNo, bool restrictionActive)
        {
            if (timeProgramNo >= 5)
            {
                throw new ArgumentOutOfRangeException("Time programs must be in the range from 0 to " + 4.ToString("0"));
            }

            // The one-digit format turns 4 into RWPRestrictedByTimeProgram4. Because of the check
            // above, 5 and higher never reach this lookup.
            typeof(Profile).GetProperty("RWPRestrictedByTimeProgram" + timeProgramNo.ToString ("0")).SetValue(this, restrictionActive);
        }

        /// <summary>
        /// tdNo must be 0 to 3 and uses a one-digit suffix, so 3 targets RTDRestrictedByTimeDelay3
        /// and 4 throws.
        /// </summary>
        public void setRestrictedByTimeDelay (byte tdNo, bool restrictionActive)
        {
            if (tdNo >= 4)
            {
                throw new ArgumentOutOfRangeException("Time delay must be in the range from 0 to " + 3.ToString("0"));
            }

            typeof(Profile).GetProperty("RTDRestrictedByTimeDelay" + tdNo.ToString("0")).SetValue(this, restrictionActive);
        }

        /// <summary>
        /// Getters mirror the setters. They use the same ranges and name formats, so both sides
        /// must change together.
        /// </summary>
        public bool getRestrictedByTimeDelay (byte tdNo)
        {
            if (tdNo >= 4)
            {
                throw new ArgumentOutOfRangeException("Time delay must be in the range from 0 to " + 3.ToString("0"));
            }

            // The cast assumes the property is bool. A missing property throws
            // NullReferenceException.
            return (bool)typeof (Profile).GetProperty("RTDRestrictedByTimeDelay" + tdNo.ToString("0")).GetValue(this);
        }

        /// <summary>
        /// Uses the same 0 to 4 range and one-digit suffix as setRestrictedByTimeProgram, so a
        /// value written with index 2 reads back with index 2.
        /// </summary>
        public bool getRestrictedByTimeProgram(byte timeProgramNo)
        {
            if (timeProgramNo >= 5)
            {
                throw new ArgumentOutOfRangeException("Time programs must be in the range from 0 to " + 4.ToString("0"));
            }

            return (bool)typeof(Profile).GetProperty("RWPRestrictedByTimeProgram" + timeProgramNo.ToString("0")).GetValue(this);
        }

        /// <summary>
        /// The bound here is the literal 16, while getActivateProfileAllowed and the dual-code
        /// getters compare against Common.LAST_PROFILE. Both bounds must agree with the 00 to 16
        /// suffix series for the lookups to match.
        /// </summary>
        public bool getAddUserAllowed(byte pid)
        {
            if (pid > 16)
            {
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            }

            return (bool)typeof (Profile).GetProperty("RAUAddUserToProfile" + pid.ToString("00")).GetValue(this);
            
        }

        /// <summary>
        /// The test tdNo &gt; 3 rejects the same values as the tdNo &gt;= 4 test in setChangeTD, so
        /// reads and writes share the range 0 to 3.
        /// </summary>
        public bool getChangeTDAllowed(byte tdNo)
        {
            if (tdNo > 3)
            {
                throw new ArgumentOutOfRangeException("TD number must be in range from 0 to " + 3.ToString("0"));
            }

            return (bool)typeof (Profile).GetProperty("RCTChangeTD" + tdNo.ToString("0")).GetValue(this);
        }
        #endregion
    }
}
