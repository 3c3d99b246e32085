using System.IO;

namespace GarteLor.CommonHelpersSTD
{
    /// <summary>
    /// A log that messages are appended to.
    /// </summary>
    public interface LogInterface
    {
        void append(string message);
        void clear();
        void close();
        void open(Stream fileStream);
    }
}
