using System;
using System.Runtime.InteropServices;

namespace GatorLib
{
    /// <summary>
    /// A class representing a keypad in the system
    /// </summary>
    [ComVisible(true)]
    public class SystemComponentKeypad : SystemComponent
    {
        /// <summary>
        /// Whether this keypad is a master keypad
        /// </summary>
        public bool IsMaster { get; set; }
        
        /// <summary>
        /// Creates a new instance of a keypad
        /// </summary>
        /// <param name="name">The name of the component</param>
        /// <param name="description">The description of the component</param>
        /// <param name="lastUpdateDate">The date of last update</param>
        /// <param name="associatedImage">An image associated with the component.</param>
        /// <param name="isMaster">Whether this keypad is a master keypad</param>
        public SystemComponentKeypad(String name, String description, DateTime lastUpdateDate, Boolean isMaster, string associatedImage=null) : base(name, description, lastUpdateDate,associatedImage)
        => IsMaster=isMaster;
    }
}
