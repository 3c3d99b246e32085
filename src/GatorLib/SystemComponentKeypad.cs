using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A keypad in the component tree. IsMaster marks the master keypad and is not checked for
    /// uniqueness here.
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
    public partial class SystemComponentKeypad : SystemComponent
    {

        /// <summary>
        /// Whether this keypad is a master keypad
        /// </summary>
        public bool IsMaster
        {
            get; set;
        }

        public SystemComponentKeypad(
            string name,
            string description,
            DateTime lastUpdateDate,
            bool isMaster,
            string associatedImage = null
        ) : base (
            name,description, lastUpdateDate, associatedImage
        )
        {
            this.IsMaster = isMaster;
        }
    }
}
