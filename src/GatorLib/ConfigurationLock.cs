/*
 * Holds one lock's configuration: fixed-size lists of profiles and users, the lock type, a config
 * hash, a space-padded name, a silent-alarm modifier and per-profile visibility flags. One
 * constructor checks and adopts caller-built parts. The other builds defaults through a localizer
 * and hooks each user's PID-changed event, so a user's profile object follows its profile id.
 * Profiles and users are fetched by byte id with range checks, and setting ConfigName makes every
 * profile visible again.
 */
namespace GatorLib
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.InteropServices;

    public partial class ConfigurationLock
    {
        private byte[] _configHash;
        private string _configName;
        public List<Profile> Profiles;
        public List<User> Users;
        public LockTypes LockType;
        public static int CODE_DIGITS_MAX = 8;

        /// <summary>
        /// Adopts the caller's lists and arrays by reference rather than copying them. The
        /// silent-alarm value goes straight into the field, so the 0–9 check in SilentAlarmModifier
        /// is not applied, and no PID-changed handlers are attached to these users.
        /// </summary>
        public ConfigurationLock(List<Profile> profiles, List<User> users, byte silentAlarmModifier, LOCK_TYPES lockType, byte[] configHash, string configName, bool[] profilesVisible)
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
            // The getters index by byte id, so fewer entries would make valid ids fail.
            if (profiles.Count < Common.NUMBER_OF_PROFILES)
            {
                throw new ArgumentException("Profiles array must be of length " + Common.NUMBER_OF_PROFILES);
            }
            if (users.Count < Common.NUMBER_OF_USERS)
            {
                throw new ArgumentException("Users array must be of length " + Common.NUMBER_OF_USERS);
            }
            if (configHash.Length < Common.CONFIG_HASH_LENGTH)
            {
                throw new ArgumentException("Config hash must be of length " + Common.CONFIG_HASH_LENGTH);
            }
            if (configName.Length > Common.CONFIG_NAME_LENGTH)
            {
                throw new ArgumentException("Length of config name must not exceed " + Common.CONFIG_NAME_LENGTH);
            }
            this.Profiles = profiles;
            this.Users = users;
            this._silentAlarmModifier = silentAlarmModifier;
            this.LockType = new LockTypes(lockType);
            this._configHash = configHash;
            this._configName = configName;
            // Pads with trailing spaces to exactly CONFIG_NAME_LENGTH; e.g. a 5-character name
            // gains CONFIG_NAME_LENGTH − 5 spaces, and a full-length name is left unchanged.
            if (this._configName.Length < Common.CONFIG_NAME_LENGTH)
            {
                for (int i = configName.Length; i < Common.CONFIG_NAME_LENGTH; i++)
                {
                    this._configName = this._configName + " ";
                }
            }
            this._profilesVisible = profilesVisible;
        }

        /// <summary>
        /// Creates one default Profile and User per id from 0 upward, each given its own id, so
        /// list index and id match, which getProfile, getUser and the PID-changed handler rely on.
        /// </summary>
        public ConfigurationLock(GarteLor.CommonHelpersSTD.Localization localizer)
        {
            this.Profiles = new List<Profile>(Common.NUMBER_OF_PROFILES);
            for (int i = 0; i < Common.NUMBER_OF_PROFILES; i++)
            {
                this.Profiles.Add(new Profile((byte) i, localizer));
            }
            this.Users = new List<User>(Common.NUMBER_OF_USERS);
            for (int j = 0; j < Common.NUMBER_OF_USERS; j++)
            {
                User user = new User((byte) j, localizer);
                user.PIDChangedEvent += new User.PIDChangedDelegate(this.User_PIDChangedEvent);
                this.Users.Add(user);
            }
            this._silentAlarmModifier = 0;
            this.LockType = new LockTypes(LOCK_TYPES.INVALID);
            this._configHash = new byte[Common.CONFIG_HASH_LENGTH];
            this._configName = "000000000000";
            for (int k = 0; k < ((Common.CONFIG_NAME_LENGTH - this._configName.Length) - 1); k++)
            {
                this._configName = this._configName + " ";
            }
            this._profilesVisible = new bool[Common.NUMBER_OF_PROFILES];
            for (int m = 0; m < this._profilesVisible.Length; m++)
            {
                this._profilesVisible[m] = true;
            }
        }

        /// <summary>
        /// Returns a copy, so changing the result leaves the stored hash intact.
        /// </summary>
        public byte[] getConfigHash()
        {
            byte[] sourceArray = new byte[this._configHash.Length];
            Array.Copy(this._configHash, sourceArray, this._configHash.Length);
            return sourceArray;
        }

        /// <summary>
        /// pid is a byte, so only the upper bound needs checking: a pid equal to Count throws.
        /// </summary>
        public Profile getProfile(byte pid)
        {
            if (pid >= this.Profiles.Count)
            {
                throw new ArgumentOutOfRangeException("pid");
            }
            return this.Profiles[pid];
        }

        /// <summary>
        /// Collects designators of flagged profiles in id order, so positions in the result stop
        /// matching profile ids once any profile is hidden.
        /// </summary>
        public string[] getProfilesVisible()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < this._profilesVisible.Length; i++)
            {
                if (this._profilesVisible[i])
                {
                    list.Add(this.Profiles[i].ProfileDesignator);
                }
            }
            return list.ToArray();
        }

        public User getUser(byte uid)
        {
            if (uid >= this.Users.Count)
            {
                throw new ArgumentOutOfRangeException("uid");
            }
            return this.Users[uid];
        }

        /// <summary>
        /// Sets every flag to true whatever name is passed in, so each ConfigName assignment makes
        /// all profiles visible again.
        /// </summary>
        private void setProfilesVisibleInConfig(string configName)
        {
            for (int i = 0; i < this._profilesVisible.Length; i++)
            {
                this._profilesVisible[i] = true;
            }
        }

        /// <summary>
        /// Stores the caller's array itself with no length check, so later edits by the caller show
        /// through, although getConfigHash hands out copies.
        /// </summary>
        public void setConfigHash(byte[] configHash)
        {
            this._configHash = configHash;
        }

        /// <summary>
        /// Replaces the user's profile object with the one at the new pid; both ids index the lists
        /// directly, so an id at or past Count makes the List indexer throw.
        /// </summary>
        private void User_PIDChangedEvent(byte uid, byte pid)
        {
            this.Users[uid].setUserProfile(this.Profiles[pid]);
        }

        public string ConfigName
        {
            get => 
                this._configName;
            set
            {
                // Unlike the constructor, this checks against a fixed 12 and stores the name
                // without space padding.
                if (value.Length > 12)
                {
                    throw new ArgumentException("Configuration name cannot be longer than " + 12);
                }
                this._configName = value;
                this.setProfilesVisibleInConfig(this._configName);
            }
        }

        public bool isFilled { get; set; }

        public ushort MotorCounter { get; set; }

        public bool readFromLock { get; set; }

        public byte SilentAlarmModifier
        {
            get => 
                this._silentAlarmModifier;
            set
            {
                // Accepts 0 through 9; a byte cannot be negative, so e.g. 10 throws and the old
                // value stays.
                if (value <= 9)
                {
                    this._silentAlarmModifier = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("SilentAlarmModifier");
                }
            }
        }

        public class LockTypes
        {
            public LOCK_TYPES LockType;

            public LockTypes()
            {
                this.LockType = ConfigurationLock.LOCK_TYPES.INVALID;
            }

            public LockTypes(ConfigurationLock.LOCK_TYPES lockType)
            {
                this.LockType = lockType;
            }

            /// <summary>
            /// Gives the member name, e.g. GATOR_6000; a byte with no matching member yields its
            /// number as text.
            /// </summary>
            public string LockTypeString =>
                this.LockType.ToString();
        }

        public enum LOCK_TYPES : byte
        {
            GATOR_3000 = 3,
            GATOR_6000 = 6,
            GATOR_8000 = 8,
            GATOR_9000 = 9,
            INVALID = 0xff
        }
    }
}
