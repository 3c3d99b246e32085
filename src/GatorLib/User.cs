namespace GatorLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;

    using GarteLor.CommonHelpersSTD;

    /// <summary>
    /// A class containing and managing User data
    /// </summary>
    [Serializable, ComVisibleAttribute(true)]
    public class User
    {
        #region Constants
        /// <summary>
        /// constant used by uCDString.
        /// </summary>
        public const string KEEP_UCD_STRING = "x";
        /// <summary>
        /// constant invalid UID value 
        /// </summary>
        public static byte USER_INVALID = 0xFF;
        #endregion Constants
  
        #region Variables
        /// <summary>
        /// User-ID variable (0...51)
        /// </summary>
        private byte _uid;
        /// <summary>
        /// Profile-ID variable (0...16)
        /// </summary>
        private byte _pid;
        /// <summary>
        /// if set, use UCD to build code 
        /// </summary>
        private bool _userActive;

        /// <summary>
        /// true if attention code is stored in UCD
        /// </summary>
        private bool _isSetupCode;

        /// <summary>
        /// storage for user code fragment
        /// </summary>
        public UInt32 UCD;

        /// <summary>
        /// a link to the member profile
        /// </summary>
        public Profile UserProfile;

        /// <summary>
        /// a link to the member user expiration date (could be infinite!)
        /// </summary>
        public UserExpirationDate ExpirationDate;
        #endregion Variables

        #region Events
        public delegate void PIDChangedDelegate(byte uid, byte pid);
        public event PIDChangedDelegate PIDChangedEvent;
        #endregion Events

        #region Properties
        /// <summary>
        /// The uid property. Throws exception if range is exeeded
        /// </summary>
        public byte UID
        {
            get 
            {
                return _uid;
            }
            set
            {
                // 0x33 is 51, so UIDs 0 to 51 are accepted. A larger value throws before the field
                // changes.
                if (value <= 0x33)
                {
                    _uid = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("UID must be in range from 00 to " + ((byte)51).ToString("00"));
                }
            }
        }

        /// <summary>
        /// Get the UCD as a string with all values behind a well determined
        /// </summary>
        public string UCDString
        {
            get
            {
                string returnValue = "";

                // UInt32.MaxValue is the sentinel for "keep the stored code". It maps to
                // KEEP_UCD_STRING here and back again in the setter.
                if (UCD == UInt32.MaxValue)
                {
                    return KEEP_UCD_STRING;
                }

                // Each of the eight nibbles becomes one character, least significant nibble first.
                // Example: UCD 0x00000321 gives "12300000".
                for (int i = 0; i < 8; i++)
                {
                    returnValue += (char)('0' + ((UCD >> (i * 4)) & 0x0F));
                }
                return returnValue;
            }
            set
            {
                if (value == KEEP_UCD_STRING)
                {
                    UCD = UInt32.MaxValue;
                    return;
                }
                // Character i goes into nibble i, the reverse of the getter, so "123" gives 0x321.
                // Every character must parse as a digit, and up to eight characters fit into 32
                // bits.
                UCD = 0;
                for (int i = 0; i < value.Length; i++)
                {
                    UCD += (UInt32.Parse(value[i].ToString()) << (i * 4));
                }
            }
        }

        /// <summary>
        /// Get or set the pid as string. if setting value to string and profile doesn't match this call fails
        /// </summary>
        public string PIDString
        {
            get
            {
                if (UserProfile != null)
                {
                    return UserProfile.ProfileDesignator;
                }
                return "(" + _pid.ToString("00") + ")";
            }
            set
            {
                // Takes the two characters before the last one, matching the "(NN)" form the
                // getter builds when no profile is linked. Example: "(07)" sets PID 7. The string
                // must be at least three characters long.
                PID = byte.Parse(value.Substring(value.Length - 3, 2));
            }
        }

        /// <summary>
        /// The pid property. Throws exception if range is exeeded
        /// </summary>
        public byte PID
        {
            get 
            {
                return _pid;
            }
            set
            {
                // 0x10 is 16, so PIDs 0 to 16 are accepted.
                if (value <= 0x10)
                {
                    _pid = value;
                    
                    // A subscriber is expected to attach the matching Profile. After it returns,
                    // the profile's PID must equal the new value or this throws. Without a
                    // subscriber the profile link is cleared so it cannot disagree with the PID.
                    if (PIDChangedEvent != null)
                    {
                        PIDChangedEvent(_uid, value);
                        if (_pid != UserProfile.PID)
                        {
                            throw new InvalidOperationException("PID changed without changing Profile object: uid " + _uid.ToString("00"));
                        }
                    }
                    else
                    {
                        UserProfile = null;
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("UID must be in range from 00 to " + ((byte)0x10).ToString("00"));
                }
            }
        }

        /// <summary>
        /// The userActive Flag
        /// </summary>
        public bool UserActive
        {
            get
            {
                return _userActive;
            }
            set
            {
                _userActive = value;
            }
        }

        /// <summary>
        /// if true the user has been registered for attention code access
        /// and will be displayed in setup code partial data..
        /// </summary>
        public bool IsSetupCode
        {
            get
            {
                return _isSetupCode;
            }
            set
            {
                _isSetupCode = value;
            }
        }
        #endregion Properties

        #region Constructors
        public User(byte uID, UInt32 uCD, byte pID, bool userActive, bool isSetupCode, UserExpirationDate expirationDate)
        {
            // Goes through the UID and PID setters so their range checks apply.
            UID = uID;
            UCD = uCD;
            // No handler can be subscribed during construction, so this always leaves UserProfile
            // null.
            PID = pID;
            UserActive = userActive;
            IsSetupCode = isSetupCode;
            ExpirationDate = expirationDate;
        }

        /// <summary>
        /// constructs a default user
        /// </summary>
        public User(byte uid, Localization localizer)
        {
            UID = uid;
            UCD = 0;
            PID = 0;
            UserActive = false;
            IsSetupCode = false;
            ExpirationDate = new UserExpirationDate(localizer);
        }
        #endregion Constructors

        /// <summary>
        /// interface to add a profile object into the user object
        /// </summary>
        /// <param name="profile">profile object</param>
        public void setUserProfile(Profile profile)
        {
            // Sets the link directly, without the PID consistency check done in the PID setter.
            UserProfile = profile;
        }
    } // User
}
