using System.IO;
using GarteLor.CommonHelpersSTD;
using System.Windows.Forms;

namespace CommonHelpersNET
{
    /// <summary>
    /// Logs messages to a TextBox and/or a file.
    /// </summary>
    public class TextBoxLogger : LogInterface
    {
        private TextBox _logBox = null;
        /// <summary>
        /// Logs into file only, if _filePath is not null.
        /// </summary>
        private string _filePath = null;

        public TextBoxLogger(TextBox logBox, string filePath = null)
        {
            if (logBox == null) 
                throw new System.ArgumentNullException("logBox");

            _logBox = logBox;
            _filePath = filePath;
        }

        public void append(string message)
        {
            _logBox.AppendText(message);

            if (_filePath != null)
            {
                // "Appends the specified string to the file, creating the file if it does not already exist."
                File.AppendAllText(_filePath, message);
            }
        }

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
