using System;

namespace GatorConfig
{
    /// <summary>
    /// Represents a day off
    /// </summary>
    public class GatorDayOff
    {

        /// <summary>
        /// Determines if the day off is active and will be taken into account
        /// </summary>
        public bool active
        {
            get; set;
        }

        /// <summary>
        /// Text description of the day off
        /// </summary>
        public string description
        {
            get; set;
        }

        /// <summary>
        /// Date and time of the day off
        /// </summary>
        public DateTime date
        {
            get; set;
        }

        /// <summary>
        /// If the day off is active every year
        /// </summary>
        public bool annual
        {
            get; set;
        }
    }
}
