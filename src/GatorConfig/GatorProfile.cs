using System;

namespace GatorConfig
{
    /// <summary>
    /// The rights and settings of one profile. The arrays indexed by profile always have 16
    /// entries, and weekProgramAssigned always has 5.
    /// </summary>
    public class GatorProfile
    {
        public struct GatorProfileLifetime
        {
            /// <summary>
            /// Number of months until the profile expires
            /// </summary>
            public int months;

            /// <summary>
            /// Number of hours until the profile expires
            /// </summary>
            public int hours;

            /// <summary>
            /// Number of days until the profile expires
            /// </summary>
            public int days;

            /// <summary>
            /// Default value for profile lifetime (no expiration date)
            /// </summary>
            public bool infiniteLifetime;
        }

        public bool profileAffectedByDaysOff { get; set; }          // Capability affected by Days Off (if enabled)
        public bool profileRightReadAudits { get; set; }                // Capability to read Audits
        public bool profileRightChangeDateTime { get; set; }            // Capability to change Date&Time
        public bool profileRightActivateAccessLock { get; set; }        // Capability to activate Access Lock
        public bool profileRightRenewCode { get; set; }                 // Capability to change their codes
        public bool profileRightReadConfig { get; set; }                // Capability to read current configuration
        public bool profileRightUploadConfig { get; set; }              // Capability to send new Configuration
        /// <summary>
        /// The upload-restriction flags are independent booleans. Nothing here enforces how they
        /// combine with profileRestrictedUploadOnlyTimePrograms.
        /// </summary>
        public bool profileRestrictedUpload { get; set; }               // Requires a download after upload
        public bool profileRightStartTimeDelay { get; set; }            // Capability to start time delay
        public bool profileRightOverrideTimeDelay { get; set; }         // Capability to override time delay
        public bool profileRightEditTimeDelay { get; set; }             // Capability to edit time delay parameters (clearance/delay time)
        public bool profileRightOpenPIN { get; set; }                   // Capability to open the lock with a PIN
        public bool profileRightOpenPINTag { get; set; }                // Capability to open the lock with a PIN (tag authentication)
        public bool profileRightOverrideExternalAccessLock { get; set; }// Capability to override external inputs Access Lock
        public bool profileRightProgramWhileClosed { get; set; }        // Capability to upload programming while closed
        public bool profileRightActivateIO { get; set; }                // Capability to activate IO Inputs
        public bool profileOneCycleCode { get; set; }                   // Capability to define one cycle code
        public bool profileIsActive { get; set; }                       // Defines if profile is active or not
        public bool profileRightCloseWithCode { get; set; }             // Defines if profile is authorized to close the lock (only valid for access lock authentication)
        /// <summary>
        /// isSupermasterProfile is set directly. Nothing here stops more than one profile from
        /// having it.
        /// </summary>
        public bool isSupermasterProfile { get; set; }                  // Defines if this profile is the Supermaster profile

        /// <summary>
        /// Each index is a target profile number 0-15, so entry i refers to profile i.
        /// </summary>
        private bool[] profileRightActivateProfile;     // Capability to activate other profiles
        private bool[] profileRightAddUser;             // Capability to add a user to other profiles
        private bool[] profileDualCodeWithProfile;      // Requires another profile user in the opening event
        private bool[] weekProgramAssigned;             // For each profile, Week Programs active on it

        /// <summary>
        /// The setter is private, so the number given to the constructor never changes.
        /// </summary>
        public int profileNumber
        {
            get; private set;
        } // 0-15
        public string profileDescription
        {
            get; set;
        }
        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        public int assignedTimeDelayGroup
        {
            get; set;
        }   // 0-2

        public bool profileRestrictedUploadOnlyTimePrograms
        { get; set; }               // Requires a download after upload & Time programs permission only

        /// <summary>
        /// Default constructor of class GatorProfile
        /// </summary>
        /// <param name="profileNumber">Profile Number (0-15)</param>
        /// <param name="profileDescription">Profile text description</param>
        public GatorProfile(int profileNumber, string profileDescription)
        {
            this.profileDescription = profileDescription;
            this.profileNumber = profileNumber;
            profileRightActivateProfile = new bool[GatorConfig.C_GATOR_PROFILES];
            profileRightAddUser = new bool[GatorConfig.C_GATOR_PROFILES];
            profileDualCodeWithProfile = new bool[GatorConfig.C_GATOR_PROFILES];
            weekProgramAssigned = new bool[GatorConfig.C_GATOR_WEEK_PROGRAMS];

            // Reset Arrays
            for (int i = 0; i < GatorConfig.C_GATOR_PROFILES; i++)
                profileDualCodeWithProfile[i] = false;
            for (int i = 0; i < GatorConfig.C_GATOR_PROFILES; i++)
                profileRightAddUser[i] = false;
            for (int i = 0; i < GatorConfig.C_GATOR_PROFILES; i++)
                profileRightActivateProfile[i] = false;

            // Infinite by default
            profileLifetime.days = 0;
            profileLifetime.months = 0;
            profileLifetime.hours = 0;
            profileLifetime.infiniteLifetime = true;
        }

        /// <summary>
        /// This function enable or disable dual verification on this profile with any other profile
        /// </summary>
        /// <param name="activate">Activate/Deactivate</param>
        public void setDualVerification(Boolean activate)
        {
            for (int i = 0; i < GatorConfig.C_GATOR_PROFILES; i++)
                profileDualCodeWithProfile[i] = activate;
        }

        /// <summary>
        /// Set dual verification between this profile and other specified profile
        /// </summary>
        /// <param name="withProfile">Profile id for dual verification</param>
        /// <param name="activate">Activate/Deactivate</param>
        public void setDualVerification(int withProfile, Boolean activate)
        {
            // The setters ignore an index outside 0-15 without any error. The matching getters
            // index the array directly and throw IndexOutOfRangeException for it.
            if (withProfile < GatorConfig.C_GATOR_PROFILES && withProfile >= 0)
                profileDualCodeWithProfile[withProfile] = activate;
        }

        /// <summary>
        /// Returns if there are any dual verification between this profile and the specified profile
        /// </summary>
        /// <param name="profile">Profile for dual verfiification</param>
        /// <returns></returns>
        public Boolean getDualVerificationWithProfile(int profile)
        {
            return profileDualCodeWithProfile[profile];
        }

        /// <summary>
        /// Sets capability to add users to the specified profile
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="allow"></param>
        public void setAddUserToProfile(int profile, Boolean allow)
        {
            if (profile < GatorConfig.C_GATOR_PROFILES && profile >= 0)
                profileRightAddUser[profile] = allow;
        }

        /// <summary>
        /// Returns if this profile has the capability to add users on profile specified
        /// </summary>
        /// <param name="profile">Target profile</param>
        /// <returns></returns>
        public Boolean canAddToProfile(int profile)
        {
            return profileRightAddUser[profile];
        }

        /// <summary>
        /// Sets capability to activate profile
        /// </summary>
        /// <param name="profile">Target profile that this profile can search</param>
        /// <param name="allow">Set capability</param>
        public void setActivateProfile(int profile, Boolean allow)
        {
            if (profile < GatorConfig.C_GATOR_PROFILES && profile >= 0)
                profileRightActivateProfile[profile] = allow;
        }

        /// <summary>
        /// Returns if this profile has the capability to search the specified profile
        /// </summary>
        /// <param name="profile">Profile number to know if capability enabled</param>
        /// <returns></returns>
        public Boolean canActivateProfile(int profile)
        {
            return profileRightActivateProfile[profile];
        }

        /// <summary>
        /// Assigns this profile to the specified week program
        /// </summary>
        /// <param name="weekProgram">Week program number that this profile belongs</param>
        /// <param name="assign">Activate/Deactivate</param>
        public void assignWeekProgram(int weekProgram, Boolean assign)
        {
            // Accepts indexes 0-4. Other values are ignored.
            if (weekProgram < GatorConfig.C_GATOR_WEEK_PROGRAMS && weekProgram >= 0)
                weekProgramAssigned[weekProgram] = assign;
        }

        /// <summary>
        /// Returns wether the profile is assigned to the specified week program
        /// </summary>
        /// <param name="weekProgram">Week program number</param>
        /// <returns></returns>
        public Boolean weekProgramIsAssigned(int weekProgram)
        {
            return weekProgramAssigned[weekProgram];
        }

        /// <summary>
        /// Profile lifetime period (feature not implemented in config)
        /// </summary>
        public GatorProfileLifetime profileLifetime;
    }
}
