// Stand-in for Enterprise Library 5 logging (Microsoft.Practices.EnterpriseLibrary.Logging), written
// from its one caller, Flare.Framework.Logger. Not the real library.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    /// <summary>
    /// Writes log entries as text to one file. A writer without a file has logging turned off.
    /// </summary>
    public class LogWriter
    {
        private readonly object writeLock = new object();
        private readonly string fileName;

        public LogWriter(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// The file the entries go to, or null when logging is off.
        /// </summary>
        public string FileName
        {
            get { return this.fileName; }
        }

        public bool IsLoggingEnabled()
        {
            return !string.IsNullOrEmpty(this.fileName);
        }

        /// <summary>
        /// Appends one entry (time, severity, category, priority, event id, message) to the file.
        /// </summary>
        public void Write(object message, string category, int priority, int eventId, TraceEventType severity)
        {
            if (!this.IsLoggingEnabled())
            {
                return;
            }

            var entry = new StringBuilder()
                .Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture))
                .Append(' ').Append(severity)
                .Append(" [").Append(category).Append("] priority=").Append(priority)
                .Append(" eventId=").Append(eventId).Append(Environment.NewLine)
                .Append(message).Append(Environment.NewLine);

            lock (this.writeLock)
            {
                string directory = Path.GetDirectoryName(this.fileName);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                File.AppendAllText(this.fileName, entry.ToString());
            }
        }
    }
}
