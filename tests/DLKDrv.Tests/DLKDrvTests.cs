/*
 * Runs the assembly driver end to end through the Driver helper: each test starts it with
 * command-line switches, optionally acts on each form as it opens, and compares the returned log
 * of form names and message captions (message boxes start with "? ") with the expected one. After
 * the run the tests read rows from both stores to check what was imported, mapped, closed or
 * erased. Driver(false) starts from a store that fails the version check, which the upgrade tests
 * rely on, while the default constructor gives a ready store. Settings are changed through Set
 * before a run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorraLor.Core.Device;
using DorraLor.DLKData;
using DorraLor.DLKDrv.Forms;
using Xunit;

namespace DorraLor.DLKDrv.Tests
{
    public class DLKDrvTests
    {
        /// <summary>
        /// Searches child controls recursively and takes the first match; throws when no control
        /// has that name.
        /// </summary>
        static string Text(Form f, string control)
        {
            return f.Controls.Find(control, true)[0].Text;
        }

        [Fact]
        public void About_ShowsVersionAndLicenceWithoutReadingDLKitIni()
        {
            Driver.LoadMessages();
            // Points the ini at a file that does not exist, so the run succeeds only if the About
            // path never reads it.
            Environment.SetEnvironmentVariable(DLKitIni.EnvironmentVariable, Path.Combine(Path.GetTempPath(), "missing", "DLKit.ini"));
            string product = null, licence = null;
            // The callback reads both labels and then closes the form so that Run can return.
            var log = Driver.Run(f =>
            {
                product = Text(f, "lblProduct");
                licence = Text(f, "lblHardLock");
                f.Close();
            }, true, AladdinHardLock.FPProVersion.FPProSMGas, "-?");
            Assert.Equal(new[] { "AboutBoxForm" }, log);
            Assert.Equal("FP Assembly Driver 1.0/0", product);
            Assert.Equal("FPPRO - FPPROSMGAS", licence);
        }

        [Fact]
        public void WrongSwitches_EndWithNothingDone()
        {
            using (var d = new Driver(false))
            {
                d.Set("ImportLevel", "None");
                // Six bad command lines: unknown switch, missing or empty argument, empty list
                // items, an unknown job name and too many arguments.
                foreach (var args in new[] { new[] { "-x" }, new[] { "-d" }, new[] { "-f", "" }, new[] { "-a", ",," },
                                             new[] { "-a", "PUMPSTATION" }, new[] { "-d", "A", "B" } })
                {
                    // Record.Exception returns null when nothing is thrown, so ?. lets a run that
                    // does not throw fail the comparison instead of crashing.
                    Exception ex = Record.Exception(() => Driver.Run(null, args));
                    Assert.Equal("DriverException", ex?.GetType().Name);
                }
                // No form is left open.
                Assert.Empty(Application.OpenForms.Cast<Form>());
                // The store is still not upgraded, so none of the runs did any work.
                Assert.Throws<DLKitDataVersionException>(() => d.DLKit.TestVersion());
            }
        }

        [Fact]
        public void NoSwitch_UpgradesTheStoreAndStops()
        {
            using (var d = new Driver(false))
            {
                Assert.Throws<DLKitDataVersionException>(() => d.DLKit.TestVersion());
                // Without switches the driver only upgrades the store.
                Assert.Equal(new[] { "UpgradeForm" }, Driver.Run(null));
                d.DLKit.TestVersion();
                // No fitting categories are imported without a switch.
                Assert.Empty(Driver.Rows(d.DLKitDb, "SELECT * FROM FITTINGCATEGORY"));

                // An older store is saved first; when the backup fails the user decides whether to go on.
                File.WriteAllText(Path.Combine(d.Folder, "backup"), "not a folder");
                foreach (string answer in new[] { "No", "Yes" })
                {
                    // Setting the version back to 0.9 makes every round upgrade again, and the
                    // backup path is now a file, so the backup fails each time.
                    Driver.Exec(d.DLKitDb, "UPDATE DLKIT_VERSION SET VERSION = @p0", "0.9");
                    var log = Driver.Run(f => { if (f.Text.Contains("Question")) Driver.Click(f, answer); });
                    Assert.Equal(new[] { "? Error upgrading the DLKit data store", "? FP Assembly Driver - Question", "UpgradeForm" }, log);
                    // Yes carries the upgrade on to 1.0; No leaves the store at 0.9.
                    Assert.Equal(answer == "Yes" ? "1.0" : "0.9", Driver.Rows(d.DLKitDb, "SELECT VERSION FROM DLKIT_VERSION").Single());
                }
            }
        }

        [Fact]
        public void Installation_UpgradesImportsFittingCategoriesThenLooksForEndedJobs()
        {
            using (var d = new Driver(false))
            {
                d.Set("AutoJobDeleteEnabled", 1);
                // With AutoJobDeleteEnabled set, the install run ends by looking for ended jobs.
                var log = Driver.Run(null, "-i");
                Assert.Equal(new[] { "UpgradeForm", "InsertJobFittingCategoryListForm", "WaitingProductionForm" }, log);
                d.DLKit.TestVersion();
                // The default list holds five categories.
                Assert.Equal(5, Driver.Rows(d.DLKitDb, "SELECT * FROM FITTINGCATEGORY WHERE LISTNAME = @p0", "FITTINGCATEGORY").Count);
            }
        }

        [Fact]
        public void FittingCategories_DefaultOrNamedListAfterTheVersionCheck()
        {
            using (var d = new Driver(false))
            {
                // An old or missing DLKit schema fails the version check and nothing is imported.
                Assert.Equal(new[] { "? Data store version error", "WaitingVersionForm" }, Driver.Run(null, "-f"));
                d.DLKit.Upgrade();

                Assert.Equal(new[] { "WaitingVersionForm", "InsertJobFittingCategoryListForm" }, Driver.Run(null, "-f"));
                Assert.Equal(5, Driver.Rows(d.DLKitDb, "SELECT * FROM FITTINGCATEGORY WHERE LISTNAME = @p0", "FITTINGCATEGORY").Count);

                // A list that exists only in the job store; -f with its name copies it, and Rows
                // joins columns with "|".
                Driver.Exec(d.FPProDb, "INSERT INTO FITTINGCATEGORY (LISTNAME, CATEGORY, DESCRIPTION) VALUES (@p0, @p1, @p2)", "FLANGES", "WN", "Weld neck");
                Driver.Run(null, "-f", "FLANGES");
                Assert.Equal(new[] { "FLANGES|WN|Weld neck" }, Driver.Rows(d.DLKitDb, "SELECT * FROM FITTINGCATEGORY WHERE LISTNAME = @p0", "FLANGES"));

                // A list the job manager does not have is reported; the run ends normally.
                Assert.Equal(new[] { "? Error importing the fitting category list NOLIST", "InsertJobFittingCategoryListForm" },
                             Driver.Run(null, "-f", "NOLIST").Skip(1));
            }
        }

        [Fact]
        public void ImportAssembly_SetsDatesThenDeletesTheTickedEndedJobs()
        {
            using (var d = new Driver())
            {
                d.Set("AutoJobDeleteEnabled", 1);
                // Jobs imported earlier and now past their end date.
                Driver.Exec(d.DLKitDb, "INSERT INTO JOB (CODE, NAME, ENDPRODUCTIONDATE) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                            1003, "COOLINGLOOP", DateTime.Today.AddDays(-3), 9001, "OLDJOB", DateTime.Today.AddDays(-10));
                string[] listed = null;
                var log = Driver.Run(f =>
                {
                    if (f is ProductionForm)
                    {
                        var jobs = Driver.Find<CheckedListBox>(f).Single();
                        listed = jobs.Items.Cast<object>().Select(o => o.ToString().Split(' ')[0]).ToArray();
                        // Unticks the first item, OLDJOB, so only COOLINGLOOP is deleted.
                        jobs.SetItemChecked(0, false);
                        Driver.Click(f, "btnOk");
                    }
                    else if (Driver.IsMessageBox(f)) Driver.Click(f, "Yes");
                }, "-a", "PUMPSTATION,BOILERROOM");

                Assert.Equal(new[] { "WaitingVersionForm", "InsertJobForm", "WaitingProductionForm", "? FP Assembly Driver - Question", "ProductionForm", "DeleteJobForm" }, log);
                // The earlier end date is listed first.
                Assert.Equal(new[] { "OLDJOB", "COOLINGLOOP" }, listed);
                // Start today, end at least JobMeanLifeTime (30) days ahead; without quality management the delete is full.
                Assert.Equal(new[] { "BOILERROOM|1|1|0|40", "OLDJOB|1|0||-10", "PUMPSTATION|1|1|0|30" }, Driver.Rows(d.DLKitDb,
                    "SELECT NAME, STATUS, IMPORTTYPE, STARTPRODUCTIONDATE::date - CURRENT_DATE, ENDPRODUCTIONDATE::date - CURRENT_DATE FROM JOB ORDER BY NAME"));
                // The job store keeps the imported jobs.
                Assert.Equal(new[] { "BOILERROOM", "PUMPSTATION" }, Driver.Rows(d.FPProDb, "SELECT NAME FROM JOB ORDER BY NAME"));
            }
        }

        /// <summary>
        /// Rows of item ID, check name and plan name for one job, in item order.
        /// </summary>
        static List<string> Mapped(Driver d, int job)
        {
            return Driver.Rows(d.DLKitDb, "SELECT m.ITEMID, c.NAME, p.NAME FROM JOBQUALITYCHECKMAPPED m JOIN QUALITYCHECK c ON c.ID = m.CHECKID " +
                                          "JOIN QUALITYPLAN p ON p.ID = m.PLANID WHERE m.JOBCODE = @p0 ORDER BY m.ITEMID", job);
        }

        [Fact]
        public void ImportQuality_MapsOntoTheDefaultPlansOrAsTheUserPicks()
        {
            using (var d = new Driver())
            {
                DLKitDataSource ds = d.DLKit;
                IJobQualityProductionPhase phase = ds.CreateJobQualityPhase();
                phase.Name = "Assembly";
                phase.Save();
                // Three plans of one check each: a default for the job, a default for pipes, and a
                // pipe plan that is not a default.
                foreach (var p in new[] { Tuple.Create("Job default", JobItemType.Undefined, JobQualityPlanOption.OptionDefault, "CJ"),
                                          Tuple.Create("Pipe default", JobItemType.Pipe, JobQualityPlanOption.OptionDefault, "CP"),
                                          Tuple.Create("Pipe special", JobItemType.Pipe, JobQualityPlanOption.None, "CP2") })
                {
                    IJobQualityProductionCheck check = ds.CreateJobQualityCheck();
                    check.Name = p.Item4;
                    check.JobItemType = p.Item2;
                    check.Phase = phase;
                    check.Save();
                    IJobQualityProductionPlan plan = ds.CreateJobQualityPlan();
                    plan.Name = p.Item1;
                    plan.JobItemType = p.Item2;
                    plan.Option = p.Item3;
                    plan.AddCheck(new List<IJobQualityProductionCheck> { check });
                    plan.Save();
                }
                d.Set("ImportLevel", "Quality").Set("QualityEnabled", 1).Set("AutoMappingQualityEnabled", 1);
                Assert.Equal(new[] { "WaitingVersionForm", "InsertJobForm", "WaitingQualityForm" }, Driver.Run(null, "-a", "PUMPSTATION"));
                // Automatic mapping puts item 0 on the job default and items 1 and 2 on the pipe
                // default.
                Assert.Equal(new[] { "0|CJ|Job default", "1|CP|Pipe default", "2|CP|Pipe default" }, Mapped(d, 1001));

                // An SM Fuel key forces the quality import over ImportLevel. PUMPSTATION is kept (No to
                // replace), so only BOILERROOM comes to the manual mapping.
                d.Set("ImportLevel", "Assembly").Set("AutoMappingQualityEnabled", 0);
                string rows = null, preset = null;
                bool aligned = false;
                var log = Driver.Run(f =>
                {
                    // Answers No to every question, which keeps PUMPSTATION as it is.
                    if (Driver.IsMessageBox(f)) Driver.Click(f, "No");
                    if (!(f is JobQualityMapperForm)) return;
                    rows = string.Join(",", Driver.Find<Label>(f).Skip(1).Select(l => l.Text));
                    var plans = Driver.Find<ComboBox>(f).ToList();
                    // Each row's labels sit beside its plan, the last row's too.
                    aligned = Driver.Find<Label>(f).Skip(1).Select((l, i) => Math.Abs(l.Top + l.Height / 2 - (plans[i / 2].Top + plans[i / 2].Height / 2)) <= 4).All(a => a);
                    preset = string.Join(",", plans.Select(c => c.SelectedItem));
                    // The second row, Pipe, is switched to the plan that is not a default.
                    plans[1].SelectedIndex = plans[1].Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("Pipe special");
                    Driver.Click(f, "btnOk");
                }, true, AladdinHardLock.FPProVersion.FPProSMFuel, "-a", "PUMPSTATION,BOILERROOM");

                Assert.Equal(new[] { "WaitingVersionForm", "? FP Assembly Driver - Question", "InsertJobForm", "WaitingQualityForm", "JobQualityMapperForm" }, log);
                Assert.Equal("BOILERROOM,Job,BOILERROOM,Pipe,BOILERROOM,Fitting,BOILERROOM,Spool", rows);
                // Defaults are preset only where a default plan exists for the item type.
                Assert.Equal("Job default,Pipe default,(no plan),(no plan)", preset);
                Assert.True(aligned);
                Assert.Equal(new[] { "BOILERROOM|2", "PUMPSTATION|2" }, Driver.Rows(d.DLKitDb, "SELECT NAME, IMPORTTYPE FROM JOB ORDER BY NAME"));
                Assert.Equal(new[] { "0|CJ|Job default", "1|CP2|Pipe special" }, Mapped(d, 1002));
                // PUMPSTATION keeps the three mappings from the first run.
                Assert.Equal(3, Mapped(d, 1001).Count);
            }
        }

        [Fact]
        public void Delete_ByNameOrCode_StandardKeepsHistoryFullErases()
        {
            using (var d = new Driver())
            {
                d.Set("QualityEnabled", 1);
                DLKitDataSource fppro = d.FPPro, dlkit = d.DLKit;
                foreach (int code in new[] { 1001, 1002, 1003 })
                {
                    // Copies each job into the store as a quality import and gives it one history
                    // set.
                    fppro.SaveJobWithName(dlkit, fppro.GetJobs(JobStatus.All).Single(j => j.Code == code).Name, JobImportType.Quality);
                    Driver.Exec(d.DLKitDb, "INSERT INTO JOBQUALITYHISTORYSET (JOBCODE, VERIFICATIONDATE) VALUES (@p0, @p1)", code, DateTime.Today);
                }
                // PUMPSTATION has a check that is not compliant: closing it asks first.
                Driver.Exec(d.DLKitDb, "INSERT INTO JOBQUALITYHISTORYCHECK (SETID, STATUS) SELECT ID, @p1 FROM JOBQUALITYHISTORYSET WHERE JOBCODE = @p0",
                            1001, (int)JobQualityCheckStatus.NotCompliant);
                // Builds a callback that answers every message box with the given button.
                Func<string, Action<Form>> say = answer => f => { if (Driver.IsMessageBox(f)) Driver.Click(f, answer); };
                // Each row is name, status, days until the end date and the number of history
                // sets.
                Func<string[]> jobs = () => Driver.Rows(d.DLKitDb, "SELECT j.NAME, j.STATUS, j.ENDPRODUCTIONDATE::date - CURRENT_DATE, " +
                    "(SELECT count(*) FROM JOBQUALITYHISTORYSET s WHERE s.JOBCODE = j.CODE) FROM JOB j ORDER BY j.NAME").ToArray();

                // -d closes by name: BOILERROOM is closed today with its history kept, while
                // PUMPSTATION is left open because the answer was No.
                Assert.Equal(new[] { "WaitingVersionForm", "? FP Assembly Driver - Question", "DeleteJobForm" }, Driver.Run(say("No"), "-d", "PUMPSTATION,BOILERROOM"));
                Assert.Equal(new[] { "BOILERROOM|2|0|1", "COOLINGLOOP|1|-3|1", "PUMPSTATION|1|20|1" }, jobs());
                Assert.Equal(new[] { "2" }, Driver.Rows(d.FPProDb, "SELECT STATUS FROM JOB WHERE NAME = @p0", "BOILERROOM"));

                // -dF with Yes removes PUMPSTATION; -D closes COOLINGLOOP by code without asking.
                Assert.Equal(new[] { "WaitingVersionForm", "? FP Assembly Driver - Question", "DeleteJobForm" }, Driver.Run(say("Yes"), "-dF", "PUMPSTATION"));
                Assert.Equal(new[] { "WaitingVersionForm", "DeleteJobForm" }, Driver.Run(null, "-D", "1003"));
                Assert.Equal(new[] { "BOILERROOM|2|0|1", "COOLINGLOOP|2|0|1" }, jobs());

                // -DF by code erases BOILERROOM together with its history, leaving only the set of
                // job 1003.
                Driver.Run(null, "-DF", "1002");
                Assert.Equal(new[] { "COOLINGLOOP|2|0|1" }, jobs());
                Assert.Equal(new[] { "1003" }, Driver.Rows(d.DLKitDb, "SELECT JOBCODE FROM JOBQUALITYHISTORYSET"));
            }
        }
    }
}
