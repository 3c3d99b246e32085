using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A signal box in the component tree. Its I/O configuration is held by reference and may be
    /// null.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    /// <summary>
    /// 
    /// This struct declares all parameters describing a SignalBox of the component tree
    /// in "Renvetia Configuration XML File Format"
    /// 
    /// it implements the "SecurityLevel 1- 3"- segments possible at each signalbox
    /// specified in spec sheet 518-UL-SL
    /// </summary>
    public partial class SystemComponentSignalPlus : SystemComponent
    {


        #region properties


        #region associated Config

        /// <summary>
        /// An associated IO configuration with this signal box
        /// </summary>
        public KeypadLockIOConfig AssociatedIOConfig
        {
            get; set;
        }
        #endregion
        #endregion
        #region Constructors
        public SystemComponentSignalPlus(
            string name,
            string description,
            DateTime lastUpdateDate,
            KeypadLockIOConfig keypadLockIOConfig,
            string associatedImage = null
        ) : base(
            name, description, lastUpdateDate, associatedImage
        )
        {
            AssociatedIOConfig = keypadLockIOConfig;
        }
        #endregion
    }
}
