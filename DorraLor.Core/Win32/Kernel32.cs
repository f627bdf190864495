using System;
using System.IO;
using DorraLor.Core.Win32.Enumerations;

namespace DorraLor.Core.Win32
{
    /// <summary>
    /// Called by Kernel32.CopyFileEx when a copy starts and after every chunk; the result says
    /// whether the copy goes on.
    /// </summary>
    public delegate CopyProgressResult CopyProgressRoutine(long totalFileSize, long totalBytesTransferred, long streamSize, long streamBytesTransferred, uint streamNumber, CopyProgressCallbackReason callbackReason, IntPtr sourceFile, IntPtr destinationFile, IntPtr data);

    /// <summary>
    /// The file services of Windows' kernel32 the suite uses, done with managed file access.
    /// </summary>
    public static class Kernel32
    {
        private const int CopyChunkSize = 64 * 1024;

        /// <summary>
        /// Reads the value of a key in a section of an INI file. Section and key names ignore case,
        /// lines starting with ';' are comments, the value is trimmed and loses one pair of
        /// enclosing quotes. A missing file, section or key gives an empty string.
        /// </summary>
        public static string GetPrivateProfileString(string section, string key, string file)
        {
            if (!File.Exists(file)) return String.Empty;

            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(file))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("["))
                {
                    int end = line.IndexOf(']');
                    inSection = end > 0 && String.Compare(line.Substring(1, end - 1).Trim(), section, StringComparison.OrdinalIgnoreCase) == 0;
                    continue;
                }
                if (!inSection || line.StartsWith(";")) continue;

                int equal = line.IndexOf('=');
                if (equal > 0 && String.Compare(line.Substring(0, equal).Trim(), key, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    string value = line.Substring(equal + 1).Trim();
                    if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                    return value;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Copies a file in chunks, overwriting the destination. The progress routine (may be null)
        /// is called once with CALLBACK_STREAM_SWITCH before the first chunk and with
        /// CALLBACK_CHUNK_FINISHED after each one. Setting cancel to true, or the routine answering
        /// PROGRESS_CANCEL, stops the copy, deletes the destination and throws
        /// OperationCanceledException; PROGRESS_STOP throws too but keeps the part copied;
        /// PROGRESS_QUIET goes on without further calls. Any I/O failure is thrown as it comes.
        /// The destination gets the source's last write time, as a Windows copy does.
        /// </summary>
        public static bool CopyFileEx(string existingFileName, string newFileName, CopyProgressRoutine progressRoutine, IntPtr data, ref bool cancel, CopyFileFlags copyFlags)
        {
            CopyProgressResult result = CopyProgressResult.PROGRESS_CONTINUE;
            using (FileStream source = new FileStream(existingFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream destination = new FileStream(newFileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                long total = source.Length;
                long transferred = 0;
                byte[] buffer = new byte[CopyChunkSize];
                int read;

                if (progressRoutine != null)
                {
                    result = progressRoutine(total, 0, total, 0, 1, CopyProgressCallbackReason.CALLBACK_STREAM_SWITCH, IntPtr.Zero, IntPtr.Zero, data);
                }
                while ((result == CopyProgressResult.PROGRESS_CONTINUE || result == CopyProgressResult.PROGRESS_QUIET) && !cancel
                    && (read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    destination.Write(buffer, 0, read);
                    transferred += read;
                    if (progressRoutine != null && result == CopyProgressResult.PROGRESS_CONTINUE)
                    {
                        result = progressRoutine(total, transferred, total, transferred, 1, CopyProgressCallbackReason.CALLBACK_CHUNK_FINISHED, IntPtr.Zero, IntPtr.Zero, data);
                    }
                }
            }
            if (cancel || result == CopyProgressResult.PROGRESS_CANCEL)
            {
                File.Delete(newFileName);
                throw new OperationCanceledException(String.Format("Copy of {0} to {1} cancelled.", existingFileName, newFileName));
            }
            if (result == CopyProgressResult.PROGRESS_STOP)
            {
                throw new OperationCanceledException(String.Format("Copy of {0} to {1} stopped.", existingFileName, newFileName));
            }
            File.SetLastWriteTimeUtc(newFileName, File.GetLastWriteTimeUtc(existingFileName));
            return true;
        }
    }
}
