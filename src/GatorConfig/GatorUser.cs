using System;
using System.Linq;

namespace GatorConfig
{
    /// <summary>
    /// Represents an user configuration
    /// </summary>
    public class GatorUser
    {
        /// <summary>
        /// Number assigned to this user (0-50)
        /// </summary>
        public int userNumber
        {
            get; set;
        }
        
        /// <summary>
        /// Description of the user
        /// </summary>
        public string userDescription
        {
            get; set;
        }

        /// <summary>
        /// Determines if the user is active or not
        /// </summary>
        public bool userActive
        {
            get; set;
        }

        /// <summary>
        /// Determines if the user has a setup code different from 000000
        /// </summary>
        public bool hasSetupCode
        {
            get; set;
        }

        /// <summary>
        /// Expiration date for this user
        /// </summary>
        public DateTime expirationDate
        {
            get; set;
        }

        /// <summary>
        /// Profile number (0-15) associated to this user
        /// </summary>
        public int assignedProfile
        {
            get; set;
        }

        /// <summary>
        /// String representing the setup code of the user. <see cref="GatorCodeUtilities.stripSetupCode"/> for more info
        /// </summary>
        public string setupCode
        {
            get; set;
        }
    }
}
