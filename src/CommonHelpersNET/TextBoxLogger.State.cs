using System.IO;
using GarteLor.CommonHelpersSTD;
using System.Windows.Forms;

namespace CommonHelpersNET
{
    /// <summary>
    /// Logs messages to a TextBox and/or a file.
    /// </summary>
    public partial class TextBoxLogger : LogInterface
    {
        private TextBox _logBox = null;
        /// <summary>
        /// Logs into file only, if _filePath is not null.
        /// </summary>
        private string _filePath = null;

        public void clear()
        {
            _logBox.Clear();
        }

        public void close()
        {
        }

        public void open(Stream fileStream)
        {
        }
    }
}
