using System;
using System.Linq;
using System.Runtime.InteropServices;
using GarteLor;
using GarteLor.CommonHelpersSTD;

namespace GatorLib
{
    /// <summary>
    /// A class representing a profile in the Renvetia lock system.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class Profile
	{
        /// <summary>
        /// Sentinel marking a profile number that does not refer to a real profile; valid profile
        /// numbers in this class run from 0 to 16.
        /// </summary>
        public const byte PROFILE_INVALID = 255;

        private byte _ptd;

        private ProfileLifeTime _pel;

        private byte _pid;

        private Localization _localizer;

        public byte PID { get { return _pid; } }

        /// <summary>
        /// Two-digit zero padding keeps designators aligned, e.g. name "Cashier" with PID 3 gives
        /// "Cashier (03)".
        /// </summary>
        public string ProfileDesignator { get { return ProfileName + " (" + _pid.ToString("00") + ")"; } }

        public string ProfileName { get; set; }

        public bool PRAProfileActive { get; set; }

        /// <summary>
        /// Holds a bit mask of time delays rather than a plain number: bit n set means time delay n
        /// is assigned, so TD 2 is stored as 4.
        /// </summary>
        public Byte PTDAssignedProfile
        {
            get { return _ptd;  }
            set
            {
                // Accepts 0 to 8, which covers the single-bit masks 1, 2, 4 and 8 but also lets
                // combined masks such as 3 or 5 through; anything above 8 throws.
                if (value <= 8)
                    _ptd = value;
                else
                    throw new ArgumentOutOfRangeException("TD Profile number must be in range from 0 to " + 3.ToString("0"));
            }
        }

        public String PTDAssignedProfileString 
        { 
            get
            {
                // Returns the lowest set bit only, so a mask with several bits reports just the
                // first, e.g. mask 6 gives "1".
                for (byte tdNo = 0; tdNo < 4; tdNo++)
                    if ((byte)(PTDAssignedProfile & (1 << tdNo)) != 0)
                        return tdNo.ToString("0");
                // Reached when no bit 0 to 3 is set, which includes the default value 0.
                return "invalid";
            }

            // Turns a TD number back into its mask, e.g. "2" becomes 1 << 2 = 4. Text other than a
            // number throws from byte.Parse, and "4" or more gives a mask the setter rejects.
            set => PTDAssignedProfile = (byte)(1 << byte.Parse(value));
        }

        public bool POCOneCycleFlag { get; set; }

        public bool PRLRenewableLifetime { get; set; }

        public ProfileLifeTime PELLifetime { get { return _pel; } set { _pel = value; } }

        // Operation rights
        public bool ROPAllowWithLockClosed { get; set; }
        public bool ROPImmediateBlocking { get; set; }
        public bool ROPInitializeSystem { get; set; }
        public bool ROPReadAudit { get; set; }
        public bool ROPDownloadConfiguration { get; set; }
        public bool ROPActivateIO { get; set; }
        public bool ROPSetAutoClose { get; set; }

        public bool ROPSetTimeDate { get; set; }
        public bool ROPCloseWithoutCode { get; set; }
        public bool ROPClose { get; set; }
        public bool ROPOpen { get; set; }
        public bool ROTOverrideTD { get; set; }
        // Set actual TD
        public bool RSTStartAssignedTD { get; set; }
        // See Change TD 
        public bool RCTChangeDuressAlarm { get; set; }

        public bool RCTChangeTD0 { get; set; }

        public bool RCTChangeTD1 { get; set; }

        public bool RCTChangeTD2 { get; set; }

        public bool RCTChangeTD3 { get; set; }

        // See add user to profile
        public bool RAUAddUserToProfile00 { get; set; }

        /// <summary>
        /// These numbered properties are reached by name through reflection in the set and get
        /// helpers below, so each suffix must stay a two-digit profile number from 00 to 16.
        /// Renaming one breaks the lookup at run time, not at compile time.
        /// </summary>
        public bool RAUAddUserToProfile01 { get; set; }

        public bool RAUAddUserToProfile02 { get; set; }

        public bool RAUAddUserToProfile03 { get; set; }

        public bool RAUAddUserToProfile04 { get; set; }

        public bool RAUAddUserToProfile05 { get; set; }

        public bool RAUAddUserToProfile06 { get; set; }

        public bool RAUAddUserToProfile07 { get; set; }

        public bool RAUAddUserToProfile08 { get; set; }

        public bool RAUAddUserToProfile09 { get; set; }

        public bool RAUAddUserToProfile10 { get; set; }

        public bool RAUAddUserToProfile11 { get; set; }

        public bool RAUAddUserToProfile12 { get; set; }

        public bool RAUAddUserToProfile13 { get; set; }

        public bool RAUAddUserToProfile14 { get; set; }

        public bool RAUAddUserToProfile15 { get; set; }

        public bool RAUAddUserToProfile16 { get; set; }

        // see activate profile
        public bool RPAActivateProfile00 { get; set; }

        /// <summary>
        /// Found by name through reflection with a two-digit suffix, like the add-user rights
        /// above.
        /// </summary>
        public bool RPAActivateProfile01 { get; set; }

        public bool RPAActivateProfile02 { get; set; }

        public bool RPAActivateProfile03 { get; set; }

        public bool RPAActivateProfile04 { get; set; }

        public bool RPAActivateProfile05 { get; set; }

        public bool RPAActivateProfile06 { get; set; }

        public bool RPAActivateProfile07 { get; set; }

        public bool RPAActivateProfile08 { get; set; }

        public bool RPAActivateProfile09 { get; set; }

        public bool RPAActivateProfile10 { get; set; }

        public bool RPAActivateProfile11 { get; set; }

        public bool RPAActivateProfile12 { get; set; }

        public bool RPAActivateProfile13 { get; set; }

        public bool RPAActivateProfile14 { get; set; }

        public bool RPAActivateProfile15 { get; set; }

        public bool RPAActivateProfile16 { get; set; }

        public bool RCPGlobalUpload { get; set; }

        public bool RCPUploadProfilesAllowed { get; set; }

        public bool RCPUploadDualCodeRestrictionsAllowed { get; set; }

        public bool RCPUploadTimeRestrictionsAllowed { get; set; }

        public bool RCPUploadUsersAllowed { get; set; }

        public bool RDODualCodeOpeningWithProfile00 { get; set; }

        /// <summary>
        /// Found by name through reflection with a two-digit suffix from 00 to 16.
        /// </summary>
        public bool RDODualCodeOpeningWithProfile01 { get; set; }

        public bool RDODualCodeOpeningWithProfile02 { get; set; }

        public bool RDODualCodeOpeningWithProfile03 { get; set; }

        public bool RDODualCodeOpeningWithProfile04 { get; set; }

        public bool RDODualCodeOpeningWithProfile05 { get; set; }

        public bool RDODualCodeOpeningWithProfile06 { get; set; }

        public bool RDODualCodeOpeningWithProfile07 { get; set; }

        public bool RDODualCodeOpeningWithProfile08 { get; set; }

        public bool RDODualCodeOpeningWithProfile09 { get; set; }

        public bool RDODualCodeOpeningWithProfile10 { get; set; }

        public bool RDODualCodeOpeningWithProfile11 { get; set; }

        public bool RDODualCodeOpeningWithProfile12 { get; set; }

        public bool RDODualCodeOpeningWithProfile13 { get; set; }

        public bool RDODualCodeOpeningWithProfile14 { get; set; }

        public bool RDODualCodeOpeningWithProfile15 { get; set; }

        public bool RDODualCodeOpeningWithProfile16 { get; set; }

        public bool RDUDualCodeUploadWithProfile00 { get; set; }

        /// <summary>
        /// Found by name through reflection with a two-digit suffix from 00 to 16.
        /// </summary>
        public bool RDUDualCodeUploadWithProfile01 { get; set; }

        public bool RDUDualCodeUploadWithProfile02 { get; set; }

        public bool RDUDualCodeUploadWithProfile03 { get; set; }

        public bool RDUDualCodeUploadWithProfile04 { get; set; }

        public bool RDUDualCodeUploadWithProfile05 { get; set; }

        public bool RDUDualCodeUploadWithProfile06 { get; set; }

        public bool RDUDualCodeUploadWithProfile07 { get; set; }

        public bool RDUDualCodeUploadWithProfile08 { get; set; }

        public bool RDUDualCodeUploadWithProfile09 { get; set; }

        public bool RDUDualCodeUploadWithProfile10 { get; set; }

        public bool RDUDualCodeUploadWithProfile11 { get; set; }

        public bool RDUDualCodeUploadWithProfile12 { get; set; }

        public bool RDUDualCodeUploadWithProfile13 { get; set; }

        public bool RDUDualCodeUploadWithProfile14 { get; set; }

        public bool RDUDualCodeUploadWithProfile15 { get; set; }

        public bool RDUDualCodeUploadWithProfile16 { get; set; }

        public bool RWPRestrictedByTimeProgram0 { get; set; }

        /// <summary>
        /// These suffixes are single digits 0 to 4, matching the "0" format used in the reflection
        /// lookup.
        /// </summary>
        public bool RWPRestrictedByTimeProgram1 { get; set; }

        public bool RWPRestrictedByTimeProgram2 { get; set; }

        public bool RWPRestrictedByTimeProgram3 { get; set; }

        public bool RWPRestrictedByTimeProgram4 { get; set; }

        public bool RTDRestrictedByTimeDelay0 { get; set; }

        /// <summary>
        /// These suffixes are single digits 0 to 3, matching the "0" format used in the reflection
        /// lookup.
        /// </summary>
        public bool RTDRestrictedByTimeDelay1 { get; set; }

        public bool RTDRestrictedByTimeDelay2 { get; set; }

        public bool RTDRestrictedByTimeDelay3 { get; set; }

        public bool RSSRestrictedByImmediateBlocking { get; set; }

        public bool RSSRestrictedByExternalSignalOpening
        {
            get;
            set;
        }

        public bool RSSRestrictedByExternalSignalMenu { get; set; }

        public bool RSSRestrictedByExternalSignalClosing { get; set; }

        public bool RSSDaysOn { get; set; }

        public bool RSSDaysOff { get; set; }

        public bool WriteAudit { get; set; }
        public bool ChangeCode { get; set; }

        /// <summary>
        /// Full constructor. Each rights array is indexed by profile, TD or time program number,
        /// and every element is copied through the matching setter.
        /// </summary>
        public Profile(byte pid, bool pRAProfileActive, byte pTDAssignedProfile, bool pOCOneCycleFlag, bool pRLRenewableLifetime
            , ProfileLifeTime pELLifetime,
            bool rOPAllowWithLockClosed, bool rOPImmediateBlocking, bool rOPInitializeSystem, bool rOPReadAudit, bool rOPDownloadConfiguration, bool rOPActivateIO, bool rOPSetAutoClose, bool rOPSetTimeDate, bool rOPCloseWithoutCode, bool rOPClose, bool rOPOpen, bool rOTOverrideTD, bool rSTStartAssignedTD,
            bool rCTChangeDuressAlarm,
            bool[] rCTChangeTD,
            bool[] rAUAddUserToProfile,
            bool[] rPAActivateProfile,
            bool rCPGlobalUpload, bool rCPUploadProfilesAllowed, bool rCPUploadRestrictionsAllowed, bool rCPUploadTimeProgramsAllowed, bool rCPUploadUsersAllowed,
            bool[] rDODualCodeOpeningWithProfile,
            bool[] rDUDualCodeUploadWithProfile,
            bool[] rWPRestrictedByTimeProgram,
            bool[] rTDRestrictedByTimeDelay,
            bool rSSRestrictedByImmediateBlocking, bool rSSRestrictedByExternalSignalOpening, bool rSSRestrictedByExternalSignalMenu, bool rSSRestrictedByExternalSignalClosing,
            bool rSSDaysOn, bool rSSDaysOff, bool writeAudit, bool changeCode, Localization localizer)
		{
            // All arrays are checked before any field is written, so a bad argument never leaves a
            // half-filled profile.
            if (rCTChangeTD == null)
                throw new ArgumentNullException("RCTChangeTD");
            if (rAUAddUserToProfile == null)
                throw new ArgumentNullException("RAUAddUserToProfile");
            if (rPAActivateProfile == null)
                throw new ArgumentNullException("RPAActivateProfile");
            if (rDODualCodeOpeningWithProfile == null)
                throw new ArgumentNullException("RDODualCodeOpeningWithProfile");
            if (rDUDualCodeUploadWithProfile == null)
                throw new ArgumentNullException("RDUDualCodeUploadWithProfile");
            if (rWPRestrictedByTimeProgram == null)
                throw new ArgumentNullException("RWPRestrictedByTimeProgram");
            if (rTDRestrictedByTimeDelay == null)
                throw new ArgumentNullException("RTDRestrictedByTimeDelay");
            // Arrays may be longer than required, but only the lengths given here are safe. The
            // copy loops below run over the whole array, so an extra element reaches a setter that
            // throws ArgumentOutOfRangeException.
            if (rCTChangeTD.Length < 4)
                throw new ArgumentException("Change TD rights array must be of length " + 4.ToString());
            if (rAUAddUserToProfile.Length < 17)
                throw new ArgumentException("Add user to profile rights array must be of length " + 17.ToString());
            if (rPAActivateProfile.Length < 17)
                throw new ArgumentException("Activate profile array must be of length " + 17.ToString());
            if (rDODualCodeOpeningWithProfile.Length < 17)
                throw new ArgumentException("Dual code opening with profile array must be of length " + 17.ToString());
            if (rDUDualCodeUploadWithProfile.Length < 17)
                throw new ArgumentException("Dual code upload with profile array must be of length " + 17.ToString());
            if (rWPRestrictedByTimeProgram.Length < 5)
                throw new ArgumentException("Restricted by time program array must be of length " + 5.ToString());
            if (rTDRestrictedByTimeDelay.Length < 4)
                throw new ArgumentException("Restricted by time delay array must be of length " + 4.ToString());
            this._pid = pid;
            this.PRAProfileActive = pRAProfileActive;
            // Goes through the property setter, so a mask above 8 throws even from the
            // constructor.
            this.PTDAssignedProfile = pTDAssignedProfile;
            this.POCOneCycleFlag = pOCOneCycleFlag;
            this.PRLRenewableLifetime = pRLRenewableLifetime;
            this.PELLifetime = pELLifetime;
            this.ROPAllowWithLockClosed = rOPAllowWithLockClosed;
            this.ROPImmediateBlocking = rOPImmediateBlocking;
            this.ROPInitializeSystem = rOPInitializeSystem;
            this.ROPReadAudit = rOPReadAudit;
            this.ROPDownloadConfiguration = rOPDownloadConfiguration;
            this.ROPActivateIO = rOPActivateIO;
            this.ROPSetAutoClose = rOPSetAutoClose;
            this.ROPSetTimeDate = rOPSetTimeDate;
            this.ROPCloseWithoutCode = rOPCloseWithoutCode;
            this.ROPClose = rOPClose;
            this.ROPOpen = rOPOpen;
            this.ROTOverrideTD = rOTOverrideTD;
            this.RSTStartAssignedTD = rSTStartAssignedTD;
            this.RCTChangeDuressAlarm = rCTChangeDuressAlarm;
            for (byte tdNo = 0; tdNo < rCTChangeTD.Length; tdNo++)
                setChangeTD(tdNo, rCTChangeTD[tdNo]);
            for (byte pidTemp = 0; pidTemp < rAUAddUserToProfile.Length; pidTemp++)
                setAddUserToProfile(pidTemp, rAUAddUserToProfile[pidTemp]);
            for (byte pidTemp = 0; pidTemp < rPAActivateProfile.Length; pidTemp++)
                setActivateProfile(pidTemp, rPAActivateProfile[pidTemp]);
            for (byte pidTemp = 0; pidTemp < rDODualCodeOpeningWithProfile.Length; pidTemp++)
                setDualCodeOpeningWithProfile(pidTemp, rDODualCodeOpeningWithProfile[pidTemp]);
            for (byte pidTemp = 0; pidTemp < rDUDualCodeUploadWithProfile.Length; pidTemp++)
                setDualCodeUploadWithProfile(pidTemp, rDUDualCodeUploadWithProfile[pidTemp]);
            for (byte timeProgName = 0; timeProgName < rWPRestrictedByTimeProgram.Length; timeProgName++)
                setRestrictedByTimeProgram(timeProgName, rWPRestrictedByTimeProgram[timeProgName]);
            for (byte tdNo = 0; tdNo < rTDRestrictedByTimeDelay.Length; tdNo++)
                setRestrictedByTimeDelay(tdNo, rTDRestrictedByTimeDelay[tdNo]);
            this.RSSRestrictedByImmediateBlocking = rSSRestrictedByImmediateBlocking;
            this.RSSRestrictedByExternalSignalOpening = rSSRestrictedByExternalSignalOpening;
            this.RSSRestrictedByExternalSignalMenu = rSSRestrictedByExternalSignalMenu;
            this.RSSRestrictedByExternalSignalClosing = rSSRestrictedByExternalSignalClosing;
            this.RSSDaysOn = rSSDaysOn;
            this.RSSDaysOff = rSSDaysOff;
            this.RCPGlobalUpload = rCPGlobalUpload;
            this.RCPUploadProfilesAllowed = rCPUploadProfilesAllowed;
            this.RCPUploadDualCodeRestrictionsAllowed = rCPUploadRestrictionsAllowed;
            this.RCPUploadTimeRestrictionsAllowed = rCPUploadTimeProgramsAllowed;
            this.RCPUploadUsersAllowed = rCPUploadUsersAllowed;
            this.WriteAudit = writeAudit;
            this.ChangeCode = changeCode;
            _localizer = localizer;
        }

        /// <summary>
        /// Builds a profile with every right off. The restrictions by immediate blocking and
        /// external signals are switched on, along with RSSDaysOff and ChangeCode.
        /// </summary>
        public Profile(byte pid, Localization localizer)
        {
            this._pid = pid;
            this.PRAProfileActive = false;
            this.PTDAssignedProfile = 0;
            this.POCOneCycleFlag = false;
            this.PRLRenewableLifetime = false;
            // A lifetime of all zeros, not the 0xFF pattern the single-argument ProfileLifeTime
            // constructor produces.
            this.PELLifetime = new ProfileLifeTime(0, 0, 0, 0, 0, localizer);
            this.ROPAllowWithLockClosed = false;
            this.ROPImmediateBlocking = false;
            this.ROPInitializeSystem = false;
            this.ROPReadAudit = false;
            this.ROPDownloadConfiguration = false;
            this.ROPActivateIO = false;
            this.ROPSetAutoClose = false;
            this.ROPSetTimeDate = false;
            this.ROPCloseWithoutCode = false;
            this.ROPClose = false;
            this.ROPOpen = false;
            this.ROTOverrideTD = false;
            this.RSTStartAssignedTD = false;
            this.RCTChangeDuressAlarm = false;
            // Clears only TD 0 to 2. RCTChangeTD3 keeps the default value false that bool
            // properties already start with.
            for (byte tdNo = 0; tdNo < 3; tdNo++)
                setChangeTD(tdNo, false);
            for (byte pidTemp = 0; pidTemp < 17; pidTemp++)
                setAddUserToProfile(pidTemp, false);
            for (byte pidTemp = 0; pidTemp < 17; pidTemp++)
                setActivateProfile(pidTemp, false);
            for (byte pidTemp = 0; pidTemp < 17; pidTemp++)
                setDualCodeOpeningWithProfile(pidTemp, false);
            for (byte pidTemp = 0; pidTemp < 17; pidTemp++)
                setDualCodeUploadWithProfile(pidTemp, false);
            for (byte timeProgName = 0; timeProgName < 5; timeProgName++)
                setRestrictedByTimeProgram(timeProgName, false);
            // Clears TD 0 to 2 only; RTDRestrictedByTimeDelay3 stays at its default value false.
            for (byte tdNo = 0; tdNo < 3; tdNo++)
                setRestrictedByTimeDelay(tdNo, false);
            this.RSSRestrictedByImmediateBlocking = true;
            this.RSSRestrictedByExternalSignalOpening = true;
            this.RSSRestrictedByExternalSignalMenu = true;
            this.RSSRestrictedByExternalSignalClosing = true;
            this.RSSDaysOn = false;
            this.RSSDaysOff = true;
            this.RCPGlobalUpload = false;
            this.RCPUploadProfilesAllowed = false;
            this.RCPUploadDualCodeRestrictionsAllowed = false;
            this.RCPUploadTimeRestrictionsAllowed = false;
            this.RCPUploadUsersAllowed = false;
            this.WriteAudit = false;
            this.ChangeCode = true;
            _localizer = localizer;
        }

        /// <summary>
        /// The range check runs first because a missing property name would make GetProperty return
        /// null and fail with NullReferenceException instead.
        /// </summary>
        public void setChangeTD(byte tdNo, bool allow)
        {
            if (tdNo >= 4)
                throw new ArgumentOutOfRangeException("Time delay number must be in range from 0 to " + 3.ToString("0"));
            typeof(Profile).GetProperty("RCTChangeTD" + tdNo.ToString("0")).SetValue(this,allow);
        }

        public void setAddUserToProfile(byte pid, bool allow)
        {
            if (pid > 16)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            // The "00" format must match the property suffixes, e.g. pid 7 selects
            // RAUAddUserToProfile07.
            typeof(Profile).GetProperty("RAUAddUserToProfile" + pid.ToString("00")).SetValue(this, allow);
        }

        public void setActivateProfile(byte pid, bool allow)
        {
            if (pid > 16)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            typeof(Profile).GetProperty("RPAActivateProfile" + pid.ToString("00")).SetValue(this, allow);
        }

        public void setDualCodeOpeningWithProfile(byte pid, bool allow)
        {
            if (pid > 16)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            typeof(Profile).GetProperty("RDODualCodeOpeningWithProfile" + pid.ToString("00")).SetValue(this, allow);
        }

        public void setDualCodeUploadWithProfile(byte pid, bool allow)
        {
            if (pid > 16)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            typeof(Profile).GetProperty("RDUDualCodeUploadWithProfile" + pid.ToString("00")).SetValue(this, allow);
        }

        public void setRestrictedByTimeProgram(byte timeProgramNo, bool restrictionActive)
        {
            if (timeProgramNo >= 5)
                throw new ArgumentOutOfRangeException("Time programs must be in the range from 0 to " + 4.ToString("0"));
            // Single-digit "0" format, e.g. time program 4 selects RWPRestrictedByTimeProgram4.
            typeof(Profile).GetProperty("RWPRestrictedByTimeProgram" + timeProgramNo.ToString("0")).SetValue(this, restrictionActive);
        }

        public void setRestrictedByTimeDelay(byte tdNo, bool restrictionActive)
        {
            if (tdNo >= 4)
                throw new ArgumentOutOfRangeException("Time delay must be in the range from 0 to " + 3.ToString("0"));
            typeof(Profile).GetProperty("RTDRestrictedByTimeDelay" + tdNo.ToString("0")).SetValue(this, restrictionActive);
        }

        public bool getRestrictedByTimeDelay(byte tdNo)
        {
            if (tdNo >= 4)
                throw new ArgumentOutOfRangeException("Time delay must be in the range from 0 to " + 3.ToString("0"));
            // The reflected value is boxed, so it is cast back to bool.
            return (bool)(typeof(Profile).GetProperty("RTDRestrictedByTimeDelay" + tdNo.ToString("0")).GetValue(this));
        }

        public bool getRestrictedByTimeProgram(byte timeProgramNo)
        {
            if (timeProgramNo >= 5)
                throw new ArgumentOutOfRangeException("Time programs must be in the range from 0 to " + 4.ToString("0"));
            return (bool)(typeof(Profile).GetProperty("RWPRestrictedByTimeProgram" + timeProgramNo.ToString("0")).GetValue(this));
        }

        /// <summary>
        /// Returns whether or not a given profile has the rights of a dual code profile that allows this profile to upload.
        /// </summary>
        /// <param name="pid">The code/profile in question</param>
        /// <returns>whether or not a given profile has the rights of a dual code profile that allows this profile to upload.</returns>
        public bool getDualCodeUploadWithProfile(byte pid)
        {
            if (pid > 16)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            return (bool)(typeof(Profile).GetProperty("RDUDualCodeUploadWithProfile" + pid.ToString("00")).GetValue(this));
        }

        /// <summary>
        /// Returns whether or not a given profile has the rights of a dual code profile that allows this profile to open.
        /// </summary>
        /// <param name="pid">The code/profile in question</param>
        /// <returns>whether or not a given profile has the rights of a dual code profile that allows this profile to open.</returns>
        public bool getDualCodeOpeningWithProfile(byte pid)
        {
            if (pid > 16)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            return (bool)(typeof(Profile).GetProperty("RDODualCodeOpeningWithProfile" + pid.ToString("00")).GetValue(this));
        }

        /// <summary>
        /// Returns whether or not a given profile allows the activation of a given profile
        /// </summary>
        /// <param name="pid">the target profile</param>
        /// <returns>whether or not a given profile allows the activation of a given profile</returns>
        public bool getActivateProfileAllowed(byte pid)
        {
            if (pid > 16)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            return (bool)(typeof(Profile).GetProperty("RPAActivateProfile" + pid.ToString("00")).GetValue(this));
        }
        public bool getAddUserAllowed(byte pid)
        {
            if (pid > 16)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + 16.ToString("00"));
            return (bool)(typeof(Profile).GetProperty("RAUAddUserToProfile" + pid.ToString("00")).GetValue(this));
        }
        public bool getChangeTDAllowed(byte tdNo)
        {
            if (tdNo > 3)
                throw new ArgumentOutOfRangeException("TD number must be in range from 0 to " + 3.ToString("0"));
            return (bool)(typeof(Profile).GetProperty("RCTChangeTD" + tdNo.ToString("0")).GetValue(this));
        }
    }
}
