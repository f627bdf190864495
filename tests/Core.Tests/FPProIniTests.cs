/*
 * Checks that FPProIni.System.JobPath follows the ini file named by the FPProIni.PathVariable
 * environment variable. The test expects the key to be found only in the system section, whatever
 * the case of the section and key names. It also expects surrounding spaces, quotes and comment
 * lines to be ignored. The file is rewritten and then deleted between reads, so the value is
 * expected to follow the file's current content, giving an empty string once the key or the whole
 * file is gone.
 */
using System;
using System.IO;
using DorraLor.Core.FPPro;
using Xunit;

namespace DorraLor.Core.Tests
{
    public class FPProIniTests
    {
        [Fact]
        public void JobPathIsReadFromTheSystemSectionOfTheFileNamedBySetting()
        {
            string file = Path.Combine(Path.GetTempPath(), "fppro_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(file, "[Other]\nJobPath=/wrong\n\n[system]\n; comment\n jobpath = \"/srv/fppro/jobs\" \n");
            try
            {
                Environment.SetEnvironmentVariable(FPProIni.PathVariable, file);
                Assert.Equal("/srv/fppro/jobs", FPProIni.System.JobPath);
                File.WriteAllText(file, "[System]\nOther=1\n");
                Assert.Equal("", FPProIni.System.JobPath);
                File.Delete(file);
                Assert.Equal("", FPProIni.System.JobPath);
            }
            finally
            {
                // The variable is process-wide, so it is cleared here to keep later tests from
                // reading this path; File.Delete does not throw when the file was already removed
                // in the try block.
                Environment.SetEnvironmentVariable(FPProIni.PathVariable, null);
                File.Delete(file);
            }
        }
    }
}
