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
    public partial class Profile
	{

        private Localization _localizer;

        /// <summary>
        /// These numbered properties are reached by name through reflection in the set and get
        /// helpers below, so each suffix must stay a two-digit profile number from 00 to 16.
        /// Renaming one breaks the lookup at run time, not at compile time.
        /// </summary>
        public bool RAUAddUserToProfile01 { get; set; }

        /// <summary>
        /// Found by name through reflection with a two-digit suffix, like the add-user rights
        /// above.
        /// </summary>
        public bool RPAActivateProfile01 { get; set; }

        /// <summary>
        /// Found by name through reflection with a two-digit suffix from 00 to 16.
        /// </summary>
        public bool RDODualCodeOpeningWithProfile01 { get; set; }

        /// <summary>
        /// Found by name through reflection with a two-digit suffix from 00 to 16.
        /// </summary>
        public bool RDUDualCodeUploadWithProfile01 { get; set; }

        /// <summary>
        /// These suffixes are single digits 0 to 4, matching the "0" format used in the reflection
        /// lookup.
        /// </summary>
        public bool RWPRestrictedByTimeProgram1 { get; set; }

        /// <summary>
        /// These suffixes are single digits 0 to 3, matching the "0" format used in the reflection
        /// lookup.
        /// </summary>
        public bool RTDRestrictedByTimeDelay1 { get; set; }

        public bool RSSRestrictedByExternalSignalOpening
        {
            get;
            set;
        }

        /// <summary>
        /// Returns whether or not a given profile has the rights of a dual code profile that allows this profile to upload.
        /// </summary>
        /// <param name="pid">The code/profile in question</param>
        /// <returns>whether or not a given profile has the rights of a dual code profile that allows this profile to upload.</returns>
        public bool getDualCodeUploadWithProfile(byte pid)
        {
            if (pid > Common.LAST_PROFILE)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + Common.LAST_PROFILE.ToString("00"));
            return (bool)(typeof(Profile).GetProperty("RDUDualCodeUploadWithProfile" + pid.ToString("00")).GetValue(this));
        }

        /// <summary>
        /// Returns whether or not a given profile has the rights of a dual code profile that allows this profile to open.
        /// </summary>
        /// <param name="pid">The code/profile in question</param>
        /// <returns>whether or not a given profile has the rights of a dual code profile that allows this profile to open.</returns>
        public bool getDualCodeOpeningWithProfile(byte pid)
        {
            if (pid > Common.LAST_PROFILE)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + Common.LAST_PROFILE.ToString("00"));
            return (bool)(typeof(Profile).GetProperty("RDODualCodeOpeningWithProfile" + pid.ToString("00")).GetValue(this));
        }

        /// <summary>
        /// Returns whether or not a given profile allows the activation of a given profile
        /// </summary>
        /// <param name="pid">the target profile</param>
        /// <returns>whether or not a given profile allows the activation of a given profile</returns>
        public bool getActivateProfileAllowed(byte pid)
        {
            if (pid > Common.LAST_PROFILE)
                throw new ArgumentOutOfRangeException("Profile must be in range from 00 to " + Common.LAST_PROFILE.ToString("00"));
            return (bool)(typeof(Profile).GetProperty("RPAActivateProfile" + pid.ToString("00")).GetValue(this));
        }
    }
}
