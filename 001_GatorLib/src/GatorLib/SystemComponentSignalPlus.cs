using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing a Signal Plus box in the lock system
    /// </summary>
    [ComVisible(true)]
    public class SystemComponentSignalPlus : SystemComponent
    {
        /// <summary>
        /// An associated IO configuration with this signal box
        /// </summary>
        public KeypadLockIOConfig AssociatedIOConfig { get; set; }

        /// <summary>
        /// The IO configuration is stored as given and is not checked for null.
        /// </summary>
        public SystemComponentSignalPlus(String name, String description, DateTime lastUpdateDate, KeypadLockIOConfig keypadLockIOConfig, string associatedImage=null) : base(name, description, lastUpdateDate, associatedImage)
            => AssociatedIOConfig = keypadLockIOConfig;
    }
}
