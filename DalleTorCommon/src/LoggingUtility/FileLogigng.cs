using System;
using System.IO;
using System.Windows.Forms;

namespace DalleTor.LoggingUtility
{
    public enum LoggingLevel
    {
        WriteToLog = 0,
        ShowDialogAndWriteToEventsLog = 1,
    }

    /// <summary>
    /// Writes the add-in's log file; errors at the dialog level are shown to the user too.
    /// </summary>
    public static class FileLogigng
    {
        private static string _path;

        /// <summary>
        /// Starts the log at the path; the file is written from then on.
        /// </summary>
        public static void InitLogger(string path)
        {
            _path = path;
        }

        public static void WriteLine(string message, Exception exception = null, LoggingLevel level = LoggingLevel.WriteToLog)
        {
            string text = exception == null ? message : message + " " + exception;
            if (_path != null)
            {
                File.AppendAllText(_path, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
            }

            if (level == LoggingLevel.ShowDialogAndWriteToEventsLog)
            {
                MessageBox.Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
