namespace GatorConfig
{
    /// <summary>
    /// Represents a Time Delay configuration
    /// </summary>
    public class GatorTimeDelay
    {
        /// <summary>
        /// Time programed for the delay (in minutes) <see cref="GatorDelayClearance.getDelayCalculatedValue"/>
        /// </summary>
        public int delay
        {
            get; set;
        }

        /// <summary>
        /// Time programed for the clearance time (in minutes) <see cref="GatorDelayClearance.getClearanceCalculatedValue"/>
        /// </summary>
        public int clearance
        {
            get; set;
        }
    }
}
