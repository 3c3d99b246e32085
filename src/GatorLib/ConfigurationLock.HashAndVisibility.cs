/*
 * Adds hex text conversion of the configuration hash and a lookup of per-profile visibility to
 * ConfigurationLock.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GarteLor.CommonHelpersSTD;

namespace GatorLib
{
    [ComVisible(true)]
    public partial class ConfigurationLock
    {

        private bool[] _profilesVisible;

        private byte _silentAlarmModifier;

        public string ConfigHash
        {
            get
            {
                var sConfigHash = "";

                // Each byte of _configHash becomes two uppercase hex digits, so the bytes 0x0A and
                // 0xFF read as "0AFF".
                for (var i = 0; i < _configHash.Length; i++)
                {
                    sConfigHash += _configHash[i].ToString("X2");
                }
                return sConfigHash;
            }
            set
            {
                if (value.Length > 8)
                {
                    throw new ArgumentException("Configuration Hash cannot be larger than " + 4);
                }
                // Two characters are read at offset i*2 for each byte of _configHash, so the
                // string needs two hex digits per byte; apart from the eight-character limit
                // above, nothing else is checked.
                for (var i = 0; i < _configHash.Length; i++)
                {
                    _configHash[i] = byte.Parse(value.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
            }
        }

        public string getConfigName()
        {
            return _configName;
        }

        public bool getProfileVisible(byte pid)
        {
            // pid is checked against the Profiles count and then used to index _profilesVisible.
            if (pid >= Profiles.Count)
            {
                throw new ArgumentOutOfRangeException("PID must range from 00 to " + Profiles.Count);
            }
            return _profilesVisible[pid];
        }
    }
}
