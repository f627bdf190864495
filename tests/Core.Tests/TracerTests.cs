/*
 * Tests FENLERENTracer and FENLERENTraceListener against log files in a fresh temporary directory.
 * Each test builds a listener the same way and points it at that directory, then reads back what
 * reached the disk. FENLERENTracer is static and shared by all tests, so Dispose clears its
 * listeners before removing the directory. The last test only checks what the hard-lock queries
 * report when no key is present.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DorraLor.Core.Device;
using DorraLor.Core.Diagnostics;
using Microsoft.VisualBasic.Logging;
using Xunit;

namespace DorraLor.Core.Tests
{
    public class TracerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own directory with a
        /// new random name.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "coretrace_" + Guid.NewGuid().ToString("N"));

        public TracerTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Listeners are cleared from the shared tracer before the directory is deleted, so
            // none is left attached after a test that failed halfway through.
            FENLERENTracer.Clear();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The properties follow Visual Basic's FileLogTraceListener. Location Custom puts the log
        /// in CustomLocation, and Daily puts the date into the name built from BaseFileName.
        /// </summary>
        FENLERENTraceListener Listener()
        {
            // set up as the programs do (DLKDrv Program.LoadTracer)
            return new FENLERENTraceListener("TEST")
            {
                Append = true,
                AutoFlush = true,
                BaseFileName = "trace",
                Location = LogFileLocation.Custom,
                CustomLocation = _dir,
                LogFileCreationSchedule = LogFileCreationScheduleOption.Daily,
            };
        }

        [Fact]
        public void TracesAtOrAboveTheLevelReachTheFile()
        {
            FENLERENTracer.Load("CORETEST", SourceLevels.Information);
            // Load may attach listeners of its own; clearing them leaves only the test's listener
            // to receive the traces.
            FENLERENTracer.Clear();
            FENLERENTraceListener listener = Listener();
            FENLERENTracer.Add(listener);
            FENLERENTracer.TraceEvent(TraceEventType.Information, "job {0} of {1}", "J1", 2);
            // A message with no arguments is expected to be written as it stands, with its braces
            // not taken as format placeholders.
            FENLERENTracer.TraceEvent(TraceEventType.Warning, "braces {kept} as they are");
            // Verbose is below the Information level given to Load, so this line is expected to be
            // filtered out.
            FENLERENTracer.TraceEvent(TraceEventType.Verbose, "too detailed");
            // Both the outer and the inner exception are expected in the file, each with its type
            // name.
            FENLERENTracer.TraceEvent(TraceEventType.Error, new InvalidOperationException("outer", new IOException("inner")));
            // A trace with only an event type is expected to write an Enter line naming the
            // calling method, as asserted below.
            FENLERENTracer.TraceEvent(TraceEventType.Critical);
            // The file name is read while the listener is still open; the listener is then
            // detached and closed so the file can be read and later deleted.
            string file = listener.FullLogFileName;
            FENLERENTracer.Clear();
            listener.Close();

            Assert.Equal(_dir, Path.GetDirectoryName(file));
            string text = File.ReadAllText(file);
            Assert.Contains("job J1 of 2", text);
            Assert.Contains("braces {kept} as they are", text);
            Assert.DoesNotContain("too detailed", text);
            Assert.Contains("System.InvalidOperationException: outer", text);
            Assert.Contains("System.IO.IOException: inner", text);
            Assert.Contains("Enter " + typeof(TracerTests).FullName + "." + nameof(TracesAtOrAboveTheLevelReachTheFile), text);
        }

        [Fact]
        public void DeleteLogFileRemovesOnlyOwnFilesOlderThanTheThreshold()
        {
            // Every file is 40 days old except trace-2026-01-01.log at 5 days. With a 31-day
            // threshold, only trace-2020-01-01.log and trace.log are expected to go, as old files
            // named from the base name trace. The file tracer.log, the other- file, the .txt file
            // and the newer log are expected to stay.
            string[] names = { "trace-2020-01-01.log", "trace.log", "trace-2026-01-01.log", "tracer.log", "other-2020-01-01.log", "trace-2020-01-02.txt" };
            foreach (string name in names)
            {
                string path = Path.Combine(_dir, name);
                File.WriteAllText(path, "x");
                File.SetLastWriteTime(path, DateTime.Now.AddDays(name == "trace-2026-01-01.log" ? -5 : -40));
            }
            FENLERENTraceListener listener = Listener();
            listener.LogFileDeletionThreshold = 31;
            listener.DeleteLogFile();
            string current = Path.GetFileName(listener.FullLogFileName);
            listener.Close();

            // The listener's current log file is left out because its name depends on today's
            // date. Ordinal sorting makes the comparison independent of culture.
            string[] left = Directory.GetFiles(_dir).Select(Path.GetFileName).Where(n => n != current).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            string[] expected = new[] { "trace-2026-01-01.log", "tracer.log", "other-2020-01-01.log", "trace-2020-01-02.txt" }
                .OrderBy(n => n, StringComparer.Ordinal).ToArray();
            Assert.Equal(expected, left);
        }

        [Fact]
        public void HardLockStandInReportsNoKey()
        {
            // With no key attached, the checks are expected to report an Unknown version and
            // false.
            Assert.Equal(AladdinHardLock.FPProVersion.Unknown, AladdinHardLock.TestFPPro());
            Assert.False(AladdinHardLock.TestFPAssemblyDriver());
        }
    }
}
