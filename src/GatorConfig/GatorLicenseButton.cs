/*
 * Names the software levels a license can carry and answers two yes-or-no questions about a level.
 */
namespace GatorConfig
{
    public class GatorLicenseButton
    {
        /// <summary>
        /// The enum is backed by ushort, so every code fits in 16 bits, and small ordinals share it
        /// with larger codes.
        /// </summary>
        public enum GatorSoftwareLevels:ushort
        {
            None = 0,
            Level10 = 1,
            Level20 = 2,
            Level30 = 3,
            Level30_GATEWAY = 0xAAAA,

            GATEWAY_UNIVERSAL = 0xAAAB,
            UNIVERSAL = 0xAABB,

            Level30_1_Service = 0xBA03,

            Level10_1 = 0x11,
            Level20_1 = 0x21,
            Level30_1 = 0x31,

            Level30_1_GATEWAY = 0xA31,
            Level20_1_GATEWAY = 0xA21,
            Level10_1_GATEWAY = 0xA11,

            Level_C = 0xABCD,
            RENVETIA_OTC = 0xB0A1,

            Level_C_GATEWAY = 0xABCA,

            AUDIT = 0xBEEF,

            S_00173 = 0xC000
        }

        public static bool isGatorSelectLicense(GatorSoftwareLevels level)
        {
            // Only AUDIT yields false, and every other value, including None and undefined numbers
            // cast to the enum, yields true.
            if (level == GatorSoftwareLevels.AUDIT)
                return false;
            else
                return true;
        }

        public static bool GatorAuditLicense(GatorSoftwareLevels level)
        {
            // Returns true for every level and never reads its argument.
            return true;
        }
    }
}
