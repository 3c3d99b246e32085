/*
 * Declares an empty class whose constructor takes no arguments and does nothing.
 */
namespace GatorIButton
{
    class Encryption
    {
        public Encryption()
        {

        }
    }
}
