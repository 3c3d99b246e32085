using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing an Renvetia OTC component.
    /// </summary>
    [ComVisible(true)]
    public class SystemComponentRenvetiaOTC : SystemComponent
    {
        /// <summary>
        /// Creates a new Renvetia OTC component
        /// </summary>
        /// <param name="name">The component's name</param>
        /// <param name="description">The component's description</param>
        /// <param name="lastUpdateDate">The date of last update of the data</param>
        /// <param name="associatedImage">An image associated with the component.</param>
        public SystemComponentRenvetiaOTC(String name, String description, DateTime lastUpdateDate, string associatedImage=null)
            : base(name, description, lastUpdateDate, associatedImage)
        { }
    }
}
