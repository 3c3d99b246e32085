// Stand-in for the licence decryption library RalvemexGatorCrypt, which cannot be had.
// It always refuses: the page is cleared and an exception is thrown, so
// PCSoftwareAuthorization.getAuthorization returns SOFTWARE_LEVELS.None whatever the key holds.
// No key, file or setting grants a level through it.
using System;

namespace RalvemexGatorCrypt
{
    public static class RalvemexGatorCrypt
    {
        public static void decrypt(ref byte[] page, byte[] id)
        {
            if (page != null)
                Array.Clear(page, 0, page.Length);

            throw new NotSupportedException("The licence decryption is not available.");
        }
    }
}
