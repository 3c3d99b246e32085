using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A lock in the component tree. It links to its configuration and signal box by reference, and
    /// either may be null.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    /// <summary>
    /// 
    /// This struct declares all parameters describing a configuration lock of the 518-UL family
    /// in "Renvetia Configuration XML File Format"
    /// 
    /// it implements the "SecurityLevel 1- 3"- segments possible at each lock
    /// specified in spec sheet 518-UL-SL
    /// </summary>
    public partial class SystemComponentLock : SystemComponent
    {


        #region properties

        /// <summary>
        /// The type of this lock.
        /// </summary>
        public ConfigurationLock.LockTypes Type
        {
            get; set;
        }

        #region associated Config

        /// <summary>
        /// An associated configuration.
        /// </summary>
        public ConfigurationLock AssociatedConfig
        {
            get; set;
        }
        #endregion
        #region associated SignalBox
        /// <summary>
        /// An associated Signal Plus box
        /// </summary>
        public SystemComponentSignalPlus AssociatedSignalBox
        {
            get; set;
        }
        #endregion


        #endregion

        public SystemComponentLock(
            string name,
            string description,
            DateTime lastUpdateDate,
            ConfigurationLock.LockTypes type,
            ConfigurationLock associatedConfig,
            SystemComponentSignalPlus associatedSignalBox,
            string associatedImage = null
        ) : base(
            name, description, lastUpdateDate, associatedImage
        )
        {
            Type = type;
            AssociatedConfig = associatedConfig;
            // The same signal box object may be shared by several locks. Changes made through one
            // lock affect all of them.
            AssociatedSignalBox = associatedSignalBox;
        }
    }
}
