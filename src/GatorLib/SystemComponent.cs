using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// Common data of every node in the component tree. The constructor copies the values as given
    /// and checks nothing.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    /// <summary>
    /// 
    /// This struct declares all parameters describing a configuration component at a security level 3 segment in
    /// "Renvetia Configuration XML File Format"
    /// 
    /// it implements the "SecurityLevel 1- 3"- segments possible at each component
    /// specified in spec sheet 518-UL-SL
    /// </summary>
    public abstract partial class SystemComponent
    {
        #region properties


        /// <summary>
        /// The name of the component
        /// </summary>
        public string Name
        {
            get; set;
        }

        /// <summary>
        /// The description of the component
        /// </summary>
        public string Description
        {
            get;set;
        }

        /// <summary>
        /// The date of last update of the data
        /// </summary>
        public DateTime lastUpdateDate
        {
            get; set;
        }

        #region associated Image
        /// <summary>
        /// Virtual so that derived components can supply their own image. It stays null unless one
        /// is given.
        /// </summary>
        public virtual string AssociatedImage
        {
            get; set;
        }
        #endregion


        #endregion
        #region Constructors

        public SystemComponent(
            string name,
            string description,
            DateTime lastUpdateDate,
            string associatedImage = null
        )
        {
            this.Name = name;
            this.lastUpdateDate = lastUpdateDate;
            this.AssociatedImage = associatedImage;
            this.Description = description;
        }
        #endregion
    }


    /// <summary>
    /// A component with no data beyond the base fields.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class SystemComponentRenvetiaOTC : SystemComponent
    {


        #region Constructors

        /// <summary>
        /// constructor setting basic attributes of component
        /// </summary>
        public SystemComponentRenvetiaOTC(
            string name,
            string description,
            DateTime lastUpdateDate,
            string associatedImage = null
        ) : base (
            name, description, lastUpdateDate, associatedImage
        )
        {
        }
        #endregion



    }
}
