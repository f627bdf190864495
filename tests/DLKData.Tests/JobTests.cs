/*
 * Integration tests of the job data layer. They cover schema version checks and upgrade with
 * backup, copying jobs and fitting-category lists from a second data source, mapping quality
 * checks onto job items through plans, and deleting jobs after an export step. Each test runs
 * inside a Stores scope that hands out both data sources, runs raw SQL and seeds jobs and quality
 * data, and is disposed at the end. Operations report through the source's EventManager:
 * ProcessBegin and ProcessComplete frame each call, and the InsertJob, ExportJob and
 * UpgradeSaveBackupError handlers can change the job or cancel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DorraLor.DLKData;
using Xunit;

namespace DorraLor.DLKData.Tests
{
    /// <summary>The DLKit store's schema, and the driver's job operations between the FP Pro job store and the DLKit store.</summary>
    public class JobTests
    {
        static List<string> Record(DLKitDataSource ds)
        {
            var log = new List<string>();
            int thread = Thread.CurrentThread.ManagedThreadId;
            Action<string> add = s => log.Add(Thread.CurrentThread.ManagedThreadId == thread ? s : s + "@other-thread");
            ds.EventManager.ProcessBegin += (o, e) => add("begin");
            ds.EventManager.ProcessComplete += (o, e) => add(e.Exception != null ? "error" : e.Cancelled ? "cancelled" : "complete");
            return log;
        }

        [Fact]
        public void UpgradeCreatesTheSchemaThatTestVersionAccepts()
        {
            // With upgrade: false the store has no version yet, so TestVersion throws with a null
            // Version.
            using (var stores = new Stores(upgrade: false))
            {
                var ds = stores.DLKit();
                var ex = Assert.Throws<DLKitDataVersionException>(() => ds.TestVersion());
                Assert.Null(ex.Version);
                var log = Record(ds);
                ds.Upgrade();
                ds.TestVersion();
                // Create with true accepts the now current store. A second Upgrade still runs
                // begin and complete, and neither Upgrade leaves a backup folder.
                DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration(), true);
                ds.Upgrade();
                Assert.Equal(new[] { "begin", "complete", "begin", "complete" }, log);
                Assert.Empty(ds.GetJobs(JobStatus.All));
                Assert.False(Directory.Exists(Path.Combine(stores.Folder, "backup")));
            }
        }

        [Fact]
        public void OldVersionFailsTestVersionAndUpgradeSavesABackupFirst()
        {
            using (var stores = new Stores())
            {
                // Setting the stored version to 0.9 makes the store look older than the code
                // expects.
                stores.Sql("UPDATE DLKIT_VERSION SET VERSION = @p0", "0.9");
                var ds = stores.DLKit();
                var ex = Assert.Throws<DLKitDataVersionException>(() => ds.TestVersion());
                Assert.Equal(new Version(0, 9), ex.Version);
                // Create with true refuses the old store as well.
                Assert.Throws<DLKitDataVersionException>(() => DLKitDataSource.Create(DLKitDataConfiguration.ReadIniConfiguration(), true));
                // Any backup error fails the test, so this upgrade must save its backup without
                // trouble.
                ds.EventManager.UpgradeSaveBackupError += (o, e) => Assert.True(false, e.Error.Message);
                ds.Upgrade();
                ds.TestVersion();
                // Exactly one backup file is written under backup, and it contains the version
                // table.
                string backup = Directory.GetFiles(Path.Combine(stores.Folder, "backup")).Single();
                Assert.Contains("dlkit_version", File.ReadAllText(backup).ToLowerInvariant());
            }
        }

        [Fact]
        public void BackupFailureAsksWhetherToGoOn()
        {
            using (var stores = new Stores(backupPath: "blocked/backup"))
            {
                // 'blocked' is created as a file where the backup path needs a folder, so saving
                // the backup fails and UpgradeSaveBackupError is raised.
                File.WriteAllText(Path.Combine(stores.Folder, "blocked"), "a file where the backup folder should go");
                stores.Sql("UPDATE DLKIT_VERSION SET VERSION = @p0", "0.9");
                var ds = stores.DLKit();
                var log = Record(ds);
                Exception error = null;
                bool cancel = true;
                ds.EventManager.UpgradeSaveBackupError += (o, e) => { error = e.Error; e.Cancel = cancel; };

                // First run: the handler sets Cancel, so the upgrade stops, is logged as cancelled
                // and leaves the old version in place.
                ds.Upgrade();
                Assert.NotNull(error);
                Assert.Throws<DLKitDataVersionException>(() => ds.TestVersion());

                // Second run: with Cancel false, the upgrade goes on without the backup and
                // completes.
                cancel = false;
                ds.Upgrade();
                ds.TestVersion();
                Assert.Equal(new[] { "begin", "cancelled", "begin", "complete" }, log);
            }
        }

        /// <summary>What the driver's InsertJobForm does: dates, then Replace or Cancel when the job exists.</summary>
        static List<JobEventInsertJobArgs> OnInsert(DLKitDataSource source, bool? replace)
        {
            var seen = new List<JobEventInsertJobArgs>();
            source.EventManager.InsertJob += (o, e) =>
            {
                seen.Add(e);
                // Start is set to today and the end pushed to at least 30 days ahead. For an
                // existing job, a null replace leaves the flags alone, true asks to replace it and
                // drop its quality data, and false cancels.
                e.Job.StartProductionDate = DateTime.Today;
                DateTime limit = DateTime.Today.AddDays(30);
                if (e.Job.EndProductionDate < limit) e.Job.EndProductionDate = limit;
                if (e.Exists)
                {
                    if (replace == true) { e.Replace = true; e.DeleteQuality = true; }
                    else if (replace == false) e.Cancel = true;
                }
            };
            return seen;
        }

        [Fact]
        public void SaveJobWithNameCopiesANewJobWithItsItems()
        {
            using (var stores = new Stores(fppro: true))
            {
                var source = stores.FPPro();
                source.TestVersion();
                var target = stores.DLKit();
                var seen = OnInsert(source, null);
                var log = Record(source);

                // SaveJobWithName returns true when the job is written to the target. The job is
                // new there, so the handler sees Exists false.
                Assert.True(source.SaveJobWithName(target, "COOLINGLOOP", JobImportType.Quality));

                Assert.False(seen.Single().Exists);
                IJob job = target.GetJobWithName("COOLINGLOOP");
                Assert.Equal(1003, job.Code);
                Assert.Equal("J-1003", job.FullCode);
                Assert.Equal("Acme Water", job.Customer);
                Assert.Equal(JobStatus.Production, job.Status);
                Assert.Equal(DateTime.Today, job.StartProductionDate);
                Assert.Equal(DateTime.Today.AddDays(30), job.EndProductionDate);
                Assert.Equal(new[] { "P-001:Pipe", "F-001:Fitting" }, job.GetItems().Select(i => i.Name + ":" + i.Type));
                Assert.Equal(new[] { "begin", "complete" }, log);
                Assert.Equal(DateTime.Today.AddDays(-3), source.GetJobWithName("COOLINGLOOP").EndProductionDate);

                // An unknown job name throws, and the completion event logs it as 'error'.
                Assert.Throws<InvalidOperationException>(() => source.SaveJobWithName(target, "NOSUCHJOB", JobImportType.Quality));
                Assert.Equal("error", log.Last());
            }
        }

        [Fact]
        public void SaveJobWithNameReplacesAnExistingJobOrLeavesItOnCancel()
        {
            using (var stores = new Stores(fppro: true))
            {
                var target = stores.DLKit();
                var first = stores.FPPro();
                OnInsert(first, null);
                Assert.True(first.SaveJobWithName(target, "PUMPSTATION", JobImportType.Assembly));
                // A quality set on the copied job 1001 lets the later replace show whether quality
                // data is deleted.
                int set = stores.AddSet(1001, null, DateTime.Today);
                // The source job then changes: a new description, and only items with ID up to 2
                // remain.
                Stores.Exec(stores.FPProDb, "UPDATE JOB SET DESCRIPTION = @p0 WHERE CODE = @p1", "Changed in FP Pro", 1001);
                Stores.Exec(stores.FPProDb, "DELETE FROM JOBITEM WHERE JOBCODE = @p0 AND ID > @p1", 1001, 2);

                var cancelling = stores.FPPro();
                var seen = OnInsert(cancelling, false);
                var log = Record(cancelling);
                // Cancel in the handler makes SaveJobWithName return false. The target keeps its
                // old description and four items.
                Assert.False(cancelling.SaveJobWithName(target, "PUMPSTATION", JobImportType.Quality));
                Assert.True(seen.Single().Exists);
                Assert.Equal("cancelled", log.Last());
                Assert.Equal("Pump station manifold", target.GetJobWithName("PUMPSTATION").Description);
                Assert.Equal(4, target.GetJobWithName("PUMPSTATION").GetItems().Length);

                var ignoring = stores.FPPro();
                // A handler that sets neither Replace nor Cancel also leaves the existing job
                // alone and returns false.
                ignoring.EventManager.InsertJob += (o, e) => { };
                Assert.False(ignoring.SaveJobWithName(target, "PUMPSTATION", JobImportType.Quality));

                var replacing = stores.FPPro();
                seen = OnInsert(replacing, true);
                // Replace with DeleteQuality brings in the new description and two items and
                // clears the quality history. The target still holds a single job, not a
                // duplicate.
                Assert.True(replacing.SaveJobWithName(target, "PUMPSTATION", JobImportType.Quality));
                Assert.True(seen.Single().Exists);
                IJob job = target.GetJobWithName("PUMPSTATION");
                Assert.Equal("Changed in FP Pro", job.Description);
                Assert.Equal(2, job.GetItems().Length);
                Assert.Empty(job.GetQualitySetHistory());
                Assert.Single(target.GetJobs(JobStatus.All));
            }
        }

        [Fact]
        public void ReplaceWithoutDeleteQualityKeepsTheQualityData()
        {
            using (var stores = new Stores(fppro: true))
            {
                var target = stores.DLKit();
                var source = stores.FPPro();
                OnInsert(source, null);
                source.SaveJobWithName(target, "BOILERROOM", JobImportType.Quality);
                stores.AddSet(1002, null, DateTime.Today);
                var again = stores.FPPro();
                // Replace without DeleteQuality updates the job but keeps the quality set added
                // after the first copy.
                again.EventManager.InsertJob += (o, e) => e.Replace = true;
                Assert.True(again.SaveJobWithName(target, "BOILERROOM", JobImportType.Quality));
                Assert.Single(target.GetJobWithName("BOILERROOM").GetQualitySetHistory());
            }
        }

        [Fact]
        public void SaveJobFittingCategoryCopiesTheNamedList()
        {
            using (var stores = new Stores(fppro: true))
            {
                var source = stores.FPPro();
                var target = stores.DLKit();
                // Seeds one row in the list being copied and one in another list. Afterwards the
                // named list holds exactly the five source rows, the OLD row is gone, and the
                // other list is untouched.
                stores.Sql("INSERT INTO FITTINGCATEGORY (LISTNAME, CATEGORY, DESCRIPTION) VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)",
                    "FITTINGCATEGORY", "OLD", "Gone after the copy", "OTHER", "KEPT", "Another list");
                var progress = new List<double>();
                source.EventManager.ProcessProgress += (o, e) => progress.Add(e.Progress);

                source.SaveJobFittingCategory(target, "FITTINGCATEGORY");

                Assert.Equal(5L, stores.Sql("SELECT count(*) FROM FITTINGCATEGORY WHERE LISTNAME = @p0", "FITTINGCATEGORY"));
                Assert.Equal("Elbows", stores.Sql("SELECT DESCRIPTION FROM FITTINGCATEGORY WHERE CATEGORY = @p0", "ELBOW"));
                Assert.Equal(1L, stores.Sql("SELECT count(*) FROM FITTINGCATEGORY WHERE LISTNAME = @p0", "OTHER"));
                // The last progress value is 1.0, the whole list done.
                Assert.Equal(1.0, progress.Last());
                // An unknown list name throws.
                Assert.Throws<InvalidOperationException>(() => source.SaveJobFittingCategory(target, "NOSUCHLIST"));
            }
        }

        /// <summary>
        /// Creates and saves a check in the given phase for one item type. In the mapping tests
        /// below, an Undefined check follows whatever plan it is in.
        /// </summary>
        IJobQualityProductionCheck Check(DLKitDataSource ds, IJobQualityProductionPhase phase, string name, JobItemType type)
        {
            var c = ds.CreateJobQualityCheck();
            c.Name = name;
            c.Phase = phase;
            c.JobItemType = type;
            c.Save();
            return c;
        }

        /// <summary>
        /// Creates a plan for an item type, marks it default or not through Option, adds the checks
        /// and saves it.
        /// </summary>
        IJobQualityProductionPlan Plan(DLKitDataSource ds, string name, JobItemType type, bool isDefault, params IJobQualityProductionCheck[] checks)
        {
            var p = ds.CreateJobQualityPlan();
            p.Name = name;
            p.JobItemType = type;
            p.Option = isDefault ? JobQualityPlanOption.OptionDefault : JobQualityPlanOption.None;
            p.AddCheck(checks.ToList());
            p.Save();
            return p;
        }

        [Fact]
        public void DefaultMappingMapsEachItemOntoTheDefaultPlanOfItsType()
        {
            using (var stores = new Stores(fppro: true))
            {
                var ds = stores.DLKit();
                var source = stores.FPPro();
                // Both jobs are copied with no InsertJob handler attached.
                source.SaveJobWithName(ds, "PUMPSTATION", JobImportType.Quality);
                source.SaveJobWithName(ds, "BOILERROOM", JobImportType.Quality);
                var phase = ds.CreateJobQualityPhase();
                phase.Name = "Welding";
                phase.Save();
                var weld = Check(ds, phase, "Weld", JobItemType.Pipe);
                var length = Check(ds, phase, "Length", JobItemType.Undefined);
                var angle = Check(ds, phase, "Angle", JobItemType.Fitting);
                var docs = Check(ds, phase, "Documents", JobItemType.Undefined);
                // Pipes is the default pipe plan, holding a pipe check, an untyped check and a
                // fitting check. The fitting plan is not default, so fittings get no default
                // mapping. Job is the default untyped plan.
                Plan(ds, "Pipes", JobItemType.Pipe, true, weld, length, angle);
                Plan(ds, "Fittings (not default)", JobItemType.Fitting, false, angle);
                Plan(ds, "Job", JobItemType.Undefined, true, docs);
                var progress = new List<string>();
                ds.EventManager.ProcessProgress += (o, e) => progress.Add(e.EventDescription);

                // PUMPSTATION is mapped twice, and the expected list below has no duplicates, so
                // the second run replaces the first.
                ds.ExecuteJobQualityDefaultMapping(new[] { ds.GetJobWithName("PUMPSTATION"), ds.GetJobWithName("BOILERROOM") });
                ds.ExecuteJobQualityDefaultMapping(new[] { ds.GetJobWithName("PUMPSTATION") });

                var mapped = ds.GetJobWithName("PUMPSTATION").GetQualityCheckMapped()
                    .Select(m => (m.JobItemInfo == null ? "job" : m.JobItemInfo.Name) + ":" + m.Name + ":" + m.Plan.Name).OrderBy(s => s);
                // Trace for PUMPSTATION: pipes P-001 and P-002 each get Weld and Length from
                // Pipes, and Angle, a fitting check, is left out. No fitting plan is default, so
                // any fitting gets nothing. Documents from the Job plan maps to the job itself
                // with no item. That gives 2×2+1 = 5 rows.
                Assert.Equal(new[] { "job:Documents:Job", "P-001:Length:Pipes", "P-001:Weld:Pipes", "P-002:Length:Pipes", "P-002:Weld:Pipes" }, mapped);
                // BOILERROOM gets three mapped checks by the same rules.
                Assert.Equal(3, ds.GetJobWithName("BOILERROOM").GetQualityCheckMapped().Count);
                // Each job in each run raises one progress event, described by the job name.
                Assert.Equal(new[] { "PUMPSTATION", "BOILERROOM", "PUMPSTATION" }, progress);
            }
        }

        [Fact]
        public void ManualMappingReplacesTheMappingOfThatItemType()
        {
            using (var stores = new Stores(fppro: true))
            {
                var ds = stores.DLKit();
                stores.FPPro().SaveJobWithName(ds, "BOILERROOM", JobImportType.Quality);
                var phase = ds.CreateJobQualityPhase();
                phase.Name = "Assembly";
                phase.Save();
                var a = Plan(ds, "A", JobItemType.Fitting, false, Check(ds, phase, "Tightness", JobItemType.Undefined));
                var b = Plan(ds, "B", JobItemType.Fitting, false, Check(ds, phase, "Angle", JobItemType.Fitting), Check(ds, phase, "Weld", JobItemType.Pipe));
                IJob job = ds.GetJobWithName("BOILERROOM");

                // Mapping B after A replaces the Fitting mapping. A's untyped Tightness is
                // dropped, and B's pipe check Weld does not apply to fittings.
                ds.ExecuteJobQualityMapping(job, JobItemType.Fitting, a);
                ds.ExecuteJobQualityMapping(job, JobItemType.Fitting, b);

                // BOILERROOM's only fitting, F-001, ends up with just B's Angle.
                var m = job.GetQualityCheckMapped().Single();
                Assert.Equal("F-001", m.JobItemInfo.Name);
                Assert.Equal("Angle", m.Name);
                Assert.Equal("Assembly", m.Phase.Name);
                Assert.Equal(b, m.Plan);
            }
        }

        /// <summary>A job in the DLKit store with one not-compliant and two not-verified executed checks.</summary>
        static DLKitDataSource JobWithChecks(Stores stores)
        {
            var ds = stores.DLKit();
            var source = stores.FPPro();
            source.SaveJobWithName(ds, "PUMPSTATION", JobImportType.Quality);
            source.SaveJobWithName(ds, "BOILERROOM", JobImportType.Quality);
            var phase = ds.CreateJobQualityPhase();
            phase.Name = "Final";
            phase.Save();
            var check = ds.CreateJobQualityCheck();
            check.Name = "Pressure test";
            check.Phase = phase;
            check.Save();
            // The set belongs to job 1001, PUMPSTATION, with runs on items 1 to 4: one not
            // compliant, two not verified and one compliant.
            int set = stores.AddSet(1001, phase, DateTime.Today);
            stores.AddExec(set, check, 1, JobQualityCheckStatus.NotCompliant);
            stores.AddExec(set, check, 2, JobQualityCheckStatus.NotVerified);
            stores.AddExec(set, check, 3, JobQualityCheckStatus.NotVerified);
            stores.AddExec(set, check, 4, JobQualityCheckStatus.Compliant);
            // An untyped plan is mapped onto PUMPSTATION so the delete tests can show what becomes
            // of mapped checks.
            ds.ExecuteJobQualityMapping(ds.GetJobWithName("PUMPSTATION"), JobItemType.Undefined, Plan(ds, check));
            return ds;
        }

        /// <summary>
        /// A non-default plan with no item type set, holding the one given check.
        /// </summary>
        static IJobQualityProductionPlan Plan(DLKitDataSource ds, IJobQualityProductionCheck check)
        {
            var plan = ds.CreateJobQualityPlan();
            plan.Name = "Final";
            plan.AddCheck(new List<IJobQualityProductionCheck> { check });
            plan.Save();
            return plan;
        }

        [Fact]
        public void StandardDeleteByNameMovesTheJobToHistoryWithItsQualityData()
        {
            using (var stores = new Stores(fppro: true))
            {
                var ds = JobWithChecks(stores);
                JobEventExportJobArgs seen = null;
                // Before the delete, the export handler sees the job and its counts of
                // not-compliant and not-verified checks. Its end-date change is stored with the
                // job.
                ds.EventManager.ExportJob += (o, e) => { seen = e; e.Job.EndProductionDate = DateTime.Today; };

                // False means a standard delete. The job moves to History with its quality set and
                // mapping, and it still counts among all jobs.
                ds.DeleteJobWithName("PUMPSTATION", false);

                Assert.Equal("PUMPSTATION", seen.Job.Name);
                Assert.Equal(1, seen.CheckNotCompliant);
                Assert.Equal(2, seen.CheckNotVerified);
                IJob job = ds.GetJobs(JobStatus.History).Single();
                Assert.Equal("PUMPSTATION", job.Name);
                Assert.Equal(JobStatus.History, job.Status);
                Assert.Equal(DateTime.Today, job.EndProductionDate);
                Assert.Equal(4, job.GetQualitySetHistory().Single().Checks.Count);
                Assert.Single(job.GetQualityCheckMapped());
                Assert.Equal(new[] { "BOILERROOM" }, ds.GetJobs(JobStatus.Production).Select(j => j.Name));
                Assert.Equal(2, ds.GetJobs(JobStatus.All).Count());

                var source = stores.FPPro();
                // On the FP Pro source the same call marks the job as History. An unknown name
                // passes without an exception.
                source.DeleteJobWithName("PUMPSTATION", false);
                Assert.Equal(JobStatus.History, source.GetJobWithName("PUMPSTATION").Status);
                source.DeleteJobWithName("NOSUCHJOB", false);
            }
        }

        [Fact]
        public void FullDeleteByCodeErasesTheJobAndItsQualityData()
        {
            using (var stores = new Stores(fppro: true))
            {
                var ds = JobWithChecks(stores);
                int exports = 0;
                ds.EventManager.ExportJob += (o, e) => exports++;

                // True erases the job with its items, quality sets, executed checks and mapping,
                // yet ExportJob is still raised once.
                ds.DeleteJobWithCode("1001", true);

                Assert.Equal(1, exports);
                Assert.Null(ds.GetJobWithName("PUMPSTATION"));
                Assert.Equal(0L, stores.Sql("SELECT count(*) FROM JOBITEM WHERE JOBCODE = @p0", 1001));
                Assert.Equal(0L, stores.Sql("SELECT count(*) FROM JOBQUALITYHISTORYSET WHERE JOBCODE = @p0", 1001));
                // No executed checks remain at all, because the only set belonged to job 1001.
                Assert.Equal(0L, stores.Sql("SELECT count(*) FROM JOBQUALITYHISTORYCHECK"));
                Assert.Equal(0L, stores.Sql("SELECT count(*) FROM JOBQUALITYCHECKMAPPED WHERE JOBCODE = @p0", 1001));
                Assert.NotNull(ds.GetJobWithName("BOILERROOM"));

                // Deleting the last job by name leaves no jobs in any status.
                ds.DeleteJobWithName("BOILERROOM", true);
                Assert.Empty(ds.GetJobs(JobStatus.All));
            }
        }

        [Fact]
        public void CancelledExportLeavesTheJobAsItWas()
        {
            using (var stores = new Stores(fppro: true))
            {
                var ds = JobWithChecks(stores);
                var log = Record(ds);
                // Cancel is set whenever a not-compliant check exists, which holds for both calls.
                // So neither delete changes the job, and the handler's end-date change is not
                // kept.
                ds.EventManager.ExportJob += (o, e) => { e.Job.EndProductionDate = DateTime.Today; e.Cancel = e.CheckNotCompliant > 0; };

                ds.DeleteJobWithName("PUMPSTATION", false);
                ds.DeleteJobWithCode("1001", true);

                IJob job = ds.GetJobWithName("PUMPSTATION");
                Assert.Equal(JobStatus.Production, job.Status);
                Assert.NotEqual(DateTime.Today, job.EndProductionDate);
                Assert.Single(job.GetQualitySetHistory());
                Assert.Equal(new[] { "begin", "cancelled", "begin", "cancelled" }, log);
            }
        }
    }
}
