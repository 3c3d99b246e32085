using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GarteLor.CommonHelpersSTD;

namespace GatorLib
{
    /// <summary>
    /// Lock-side settings held for COM clients: 17 profiles, 52 users, the silent alarm modifier,
    /// the lock type, a 4-byte config hash and a 12-character config name.
    /// </summary>
    [ComVisible(true)]
    public class ConfigurationLock
    {
        public static int CODE_DIGITS_MAX = 8;

        public enum LOCK_TYPES : byte
        {
            GATOR_3000 = 0x3,
            GATOR_6000 = 0x6,
            GATOR_8000 = 0x8,
            GATOR_9000 = 0x9,
            INVALID = 0xFF
        }

        private bool[] _profilesVisible;
        public List<Profile> Profiles;
        public List<User> Users;

        private byte _silentAlarmModifier;
        private byte[] _configHash;
        private string _configName;
        public LockTypes LockType;

        public bool readFromLock { get; set; }

        public bool isFilled { get; set; }

        public UInt16 MotorCounter { get; set; }

        /// <summary>
        /// Hex text of the hash bytes, two uppercase characters per byte. For example,
        /// {0x1A,0x02,0,0} gives "1A020000".
        /// </summary>
        public string ConfigHash
        {
            get
            {
                var sConfigHash = "";

                for (var i = 0; i < _configHash.Length; i++)
                {
                    sConfigHash += _configHash[i].ToString("X2");
                }
                return sConfigHash;
            }
            set
            {
                // Up to 8 characters are accepted, but the loop reads two characters for every
                // stored byte. A shorter string therefore throws from Substring.
                if (value.Length > 8)
                {
                    throw new ArgumentException("Configuration Hash cannot be larger than " + 4);
                }
                for (var i = 0; i < _configHash.Length; i++)
                {
                    _configHash[i] = byte.Parse(value.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
            }
        }

        public string ConfigName
        {
            get { return _configName; }
            set
            {
                if (value.Length > 12)
                {
                    throw new ArgumentException("Configuration name cannot be longer than " + 12);
                }
                _configName = value;
                // Every profile is set visible again, whatever name is given.
                setProfilesVisibleInConfig(_configName);
            }
        }

        public byte SilentAlarmModifier
        {
            get { return _silentAlarmModifier; }
            set
            {
                // Allowed range is 0 to 9. The constructor stores its argument without this check.
                if (value > 9)
                {
                    throw new ArgumentOutOfRangeException("SilentAlarmModifier");
                }
                _silentAlarmModifier = value;
            }
        }

        public ConfigurationLock(List<Profile> profiles, List<User> users, byte silentAlarmModifier, LOCK_TYPES lockType, byte[] configHash,
                                    string configName, bool[] profilesVisible)
        {
            if (profiles == null)
            {
                throw new ArgumentNullException("profiles");
            }
            if (users == null)
            {
                throw new ArgumentNullException("users");
            }
            if (configHash == null)
            {
                throw new ArgumentNullException("configHash");
            }
            if (profilesVisible == null)
            {
                throw new ArgumentNullException("profilesVisible");
            }

            // Requires at least 17 profiles and 52 users. Longer lists are accepted.
            if (profiles.Count < 16 + 1)
            {
                throw new ArgumentException("Profiles array must be of length " + (16 + 1));
            }
            if (users.Count < 51 + 1)
            {
                throw new ArgumentException("Users array must be of length " + (51 + 1));
            }
            if (configHash.Length < 4)
            {
                throw new ArgumentException("Config hash must be of length " + 4);
            }
            // configName is not null-checked and is read here first.
            if (configName.Length > 12)
            {
                throw new ArgumentException("Length of config name must not exceed " + 12);
            }
            Profiles = profiles;
            Users = users;
            _silentAlarmModifier = silentAlarmModifier;
            LockType = new LockTypes(lockType);
            // Keeps the caller's array. Later changes to that array change the hash.
            _configHash = configHash;
            _configName = configName;
            // Pads the name on the right with spaces to exactly 12 characters. For example, "ABC"
            // gets 9 spaces.
            if (_configName.Length < 12)
            {
                for (var i = 0; i < 12 - _configName.Length; i++)
                {
                    _configName += " ";
                }
            }
            _profilesVisible = profilesVisible;
        }

        public ConfigurationLock(Localization localizer)
        {
            //initialize profiles
            Profiles = new List<Profile>(17);
            for (var i = 0; i < 17; i++)
            {
                Profiles.Add(new Profile((byte)i, localizer));
            }
            //initialize users
            Users = new List<User>(52);
            for (var i = 0; i < 52; i++)
            {
                var user = new User((byte)i, localizer);
                // A change of user profile ID sets the matching Profile object on that user. Users
                // from the other constructor are not subscribed.
                user.PIDChangedEvent += User_PIDChangedEvent;
                Users.Add(user);
            }
            _silentAlarmModifier = 0;
            LockType = new LockTypes(LOCK_TYPES.INVALID);
            _configHash = new byte[4];
            // Already 12 characters long, so the padding loop below never runs.
            _configName = "000000000000";
            for (var i = 0; i < 12 - _configName.Length - 1; i++)
            {
                _configName += " ";
            }
            _profilesVisible = new bool[17];
            for (var i = 0; i < _profilesVisible.Length; i++)
            {
                _profilesVisible[i] = true;
            }
        }

        private void User_PIDChangedEvent(byte uid, byte pid)
        {
            // An out-of-range pid throws ArgumentOutOfRangeException from the list indexer.
            Users[uid].setUserProfile(Profiles[pid]);
        }

        public Profile getProfile(byte pid)
        {
            if (pid >= Profiles.Count)
            {
                throw new ArgumentOutOfRangeException("pid");
            }
            return Profiles[pid];
        }

        public User getUser(byte uid)
        {
            if (uid >= Users.Count)
            {
                throw new ArgumentOutOfRangeException("uid");
            }
            return Users[uid];
        }

        public byte[] getConfigHash()
        {
            var tmpConfigHash = new byte[_configHash.Length];
            // Returns a copy, so callers cannot change the stored hash through it.
            Array.Copy(_configHash, tmpConfigHash, _configHash.Length);

            return tmpConfigHash;
        }

        public string getConfigName()
        {
            return _configName;
        }

        public bool getProfileVisible(byte pid)
        {
            if (pid >= Profiles.Count)
            {
                // The message names Profiles.Count as the upper bound, although the largest valid
                // pid is Count - 1.
                throw new ArgumentOutOfRangeException("PID must range from 00 to " + Profiles.Count);
            }
            return _profilesVisible[pid];
        }

        public string[] getProfilesVisible()
        {
            List<string> profilesVisible = new List<string>();
            for (int i = 0; i < _profilesVisible.Length; i++)
            {
                if (_profilesVisible[i])
                {
                    // Result follows profile order and holds only the designators of visible
                    // profiles.
                    profilesVisible.Add(Profiles[i].ProfileDesignator);
                }
            }

            return profilesVisible.ToArray();
        }

        private void setProfilesVisibleInConfig(string configName)
        {
            for (var i = 0; i < _profilesVisible.Length; i++)
            {
                _profilesVisible[i] = true;
            }
        }

        /// <summary>
        /// Keeps the caller's array without a null or length check.
        /// </summary>
        public void setConfigHash(byte[] configHash)
        {
            _configHash = configHash;
        }

        public class LockTypes
        {
            public LOCK_TYPES LockType;

            public string LockTypeString
            {
                get { return LockType.ToString(); }
            }

            public LockTypes()
            {
                LockType = LOCK_TYPES.INVALID;
            }

            public LockTypes(LOCK_TYPES lockType)
            {
                LockType = lockType;
            }
        }
    }
}
