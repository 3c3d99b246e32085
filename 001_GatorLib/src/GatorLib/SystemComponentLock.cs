using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class that represents a lock (the real physical lock mechanism, NOT the profile lock).
    /// </summary>
    [ComVisible(true)]
    public class SystemComponentLock : SystemComponent
    {
        /// <summary>
        /// The type of this lock.
        /// </summary>
        public ConfigurationLock.LockTypes Type { get; set; }

        /// <summary>
        /// An associated configuration.
        /// </summary>
        public ConfigurationLock AssociatedConfig { get; set; }

        /// <summary>
        /// An associated Signal Plus box
        /// </summary>
        public SystemComponentSignalPlus AssociatedSignalBox { get; set; }

        /// <summary>
        /// The configuration and signal box are stored as the given references and may be null;
        /// nothing here checks them.
        /// </summary>
        public SystemComponentLock(String name, String description, DateTime lastUpdateDate, ConfigurationLock.LockTypes type, ConfigurationLock associatedConfig, SystemComponentSignalPlus associatedSignalBox, string associatedImage=null) : base(name, description, lastUpdateDate,associatedImage)
        {
            Type = type;
            AssociatedConfig = associatedConfig;
            AssociatedSignalBox = associatedSignalBox;
        }
    }
}
