using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing a generic system component that has no reference to a GatorPro2 component
    /// </summary>
    [ComVisible(true)]
    public abstract class SystemComponent
    {
        /// <summary>
        /// The name of the component
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The description of the component
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The date of last update of the data
        /// </summary>
        public DateTime lastUpdateDate { get; set; }

        /// <summary>
        /// An image associated with the component.
        /// </summary>
        public virtual string AssociatedImage
        {
            get;
            set;
        }


        /// <summary>
        /// Creates a new component
        /// </summary>
        /// <param name="name">The component's name</param>
        /// <param name="description">The component's description</param>
        /// <param name="lastUpdateDate">The date of last update of the component</param>
        /// <param name="associatedImage">An image associated with the component.</param>
        public SystemComponent(string name, string description, DateTime lastUpdateDate, string associatedImage=null)
        {
            Name = name;
            this.lastUpdateDate = lastUpdateDate;
            AssociatedImage = associatedImage;
            Description = description;
        }
    }
}
