/*
 * Holds build identification strings that are passed once to the constructor and exposed through
 * read-only properties, plus company, contact and homepage strings with fixed defaults. Only
 * Homepage can be changed after construction.
 */
using System;

namespace GarteLor.CommonHelpersSTD
{
    public class VersionInfo
    {
        private string _version;
        private string _name;
        private string _hash;
        private string _buildTime;
        /// <summary>
        /// Defaults for Company and ContactInfo; their setters are private, so outside code always
        /// sees these values.
        /// </summary>
        string _company = "Example Instruments GmbH";
        string _contactInfo = "info@example-instruments.example";
        string _homepage = "http://www.example-instruments.example";

        /// <summary>
        /// Stores the values as passed, null included; nothing is checked or formatted.
        /// </summary>
        public VersionInfo(string version, string name, string hash, string buildTime)
        {
            _version = version;
            _name = name;
            _hash = hash;
            _buildTime = buildTime;

        }


        #region Properties
        public string Homepage
        {
            get
            {
                return _homepage;
            }
            // The only public setter in the class, so Homepage is the one value that callers can
            // replace.
            set { _homepage = value; }
        }
        public string Company
        {
            get { return _company; }
            private set { _company = value; }
        }

        public string ContactInfo
        {
            get { return _contactInfo; }
            private set { _contactInfo = value; }
        }

        public string Version
        {
            get { return _version; }
            private set { _version = value; }
        }
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }
        public string Hash
        {
            get { return _hash; }
            private set { _hash = value; }
        }
        public string BuildTime
        {
            get { return _buildTime; }
            private set { _buildTime = value; }
        }
        #endregion
    }
}
