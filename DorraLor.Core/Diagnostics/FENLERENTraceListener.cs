using System;
using System.IO;
using Microsoft.VisualBasic.Logging;

namespace DorraLor.Core.Diagnostics
{
    /// <summary>
    /// File trace listener (Visual Basic's FileLogTraceListener) that can also purge its own old
    /// log files: DeleteLogFile removes BaseFileName.log and BaseFileName-*.log in its folder that
    /// were last written more than LogFileDeletionThreshold days ago.
    /// </summary>
    public class FENLERENTraceListener : FileLogTraceListener
    {
        public FENLERENTraceListener(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Age in days past which DeleteLogFile removes a log file; 0 or less keeps every file.
        /// </summary>
        public int LogFileDeletionThreshold { get; set; }

        /// <summary>
        /// Deletes this listener's log files older than LogFileDeletionThreshold days. The file
        /// in use is kept, and a file that cannot be deleted (e.g. open elsewhere) is skipped.
        /// </summary>
        public void DeleteLogFile()
        {
            if (LogFileDeletionThreshold <= 0)
                return;
            string current = Path.GetFullPath(FullLogFileName);
            string folder = Path.GetDirectoryName(current);
            DateTime limit = DateTime.Now.AddDays(-LogFileDeletionThreshold);
            foreach (string file in Directory.GetFiles(folder, BaseFileName + "*.log"))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                if (name != BaseFileName && !name.StartsWith(BaseFileName + "-", StringComparison.Ordinal))
                    continue;
                if (string.Equals(Path.GetFullPath(file), current, StringComparison.Ordinal) || File.GetLastWriteTime(file) >= limit)
                    continue;
                try
                {
                    File.Delete(file);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
