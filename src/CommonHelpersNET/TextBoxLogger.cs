/*
 * Sends log messages to a WinForms text box and, when a file path was given, appends them to that
 * file as well.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace CommonHelpersNET
{
    public partial class TextBoxLogger : GarteLor.CommonHelpersSTD.LogInterface
    {

        public TextBoxLogger(TextBox logBox, String filePath = null)
        {
            if (logBox == null)
            {
                throw new ArgumentNullException("logBox");
            }

            _logBox = logBox;
            _filePath = filePath;
        }

        public void append(string message)
        {
            _logBox.AppendText(message);

            if (_filePath != null)
            {
                // The message is written exactly as passed, with no newline added, so callers
                // supply their own line breaks; the file is created if it does not exist.
                File.AppendAllText(_filePath, message);
            }
        }
    }
}
