/*
 * Appends one line per job operation to a per-job log file, but only when jobs are kept in files
 * and a job path is set. Write builds the message as "OK" when no exception is given, otherwise as
 * the flattened exception chain from FormatException. It stamps the line with local date and time,
 * the caller's code, and an "-ERR" marker on failure.
 */
using System;
using System.IO;
using System.Text;

using DorraLor.Core.FPPro;
using DorraLor.DLKData;

namespace DorraLor.DLKDrv
{
    internal static class FPProTracer
    {
        /// <summary>
        /// Joins the messages of ex and each inner exception with single spaces, skipping empty
        /// ones; callers pass a non-null ex.
        /// </summary>
        private static string FormatException(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            Exception currentEx = ex;
            do
            {
                if (currentEx != null && !string.IsNullOrEmpty(currentEx.Message))
                {
                    if (sb.Length > 0)
                        sb.Append(' ');
                    sb.Append(currentEx.Message);
                }
                currentEx = currentEx.InnerException;
            } while (currentEx != null);

            // Turns control characters such as CR, LF and tab into spaces, so a multi-line message
            // stays on one log line.
            for (int i = 0; i < sb.Length; i++)
                if (sb[i] < 0x20) sb[i] = ' ';

            return sb.ToString();
        }

        public static void Write(string code, string jobName, Exception ex)
        {
            // Any failure, such as an unwritable path, is swallowed so that logging never breaks
            // the job operation that called it.
            try
            {
                if (DLKitIni.Driver.DataManager == JobDataManagerType.File)
                {
                    string outputPath = FPProIni.System.JobPath;
                    if (!string.IsNullOrEmpty(outputPath))
                    {
                        string message = null;
                        if (ex == null)
                            message = "OK";
                        else
                            message = FPProTracer.FormatException(ex);
                            
                        string outputFilePath = Path.Combine(outputPath, string.Format("{0}.log", jobName));
                        StreamWriter sw = new StreamWriter(outputFilePath, true, Encoding.Default);
                        try
                        {
                            // For code INSERTDLKIT, job J1 and an error at 9:07:02, the line reads
                            // like "[d-m-yyyy  9:07:02 INSERTDLKIT-ERR] J1: message"; the hour is
                            // space-padded to two characters.
                            sw.WriteLine("[{0}-{1}-{2} {3,2}:{4:D2}:{5:D2} {6}{7}] {8}: {9}", DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year,
                                DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, code, ex == null ? string.Empty : "-ERR", jobName,
                                message);
                        }
                        finally
                        {
                            sw.Close();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public static void Write(string code, string jobName)
        {
            FPProTracer.Write(code, jobName, null);
        }
    }
}
