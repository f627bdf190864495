/*
 * Tests the quality entities of the data source against real PostgreSQL databases that a new
 * Stores sets up for each test. Most entity tests go through RoundTrip, which creates, saves,
 * reloads, edits, reloads and deletes, comparing a string built from the values at each step. The
 * other tests cover relations between entities: solutions going with their nonconformity, checks
 * counted by feature and acceptance, plans grouping checks by phase, and a job's executed-check
 * history read back from rows written with raw SQL. xUnit builds a new instance for each test, so
 * every test starts on empty, freshly upgraded databases that Dispose drops afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorraLor.DLKData;
using Xunit;

namespace DorraLor.DLKData.Tests
{
    /// <summary>The quality entities FPQuality lists, creates, edits and deletes, and a job's executed checks.</summary>
    public class QualityTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor, so the databases and ini file exist by
        /// the time _ds is created from them.
        /// </summary>
        readonly Stores _stores = new Stores();
        /// <summary>
        /// Entities are created through _ds, while reloads go through new sources from
        /// _stores.DLKit(), so the values compared come from the database rather than from objects
        /// already in memory.
        /// </summary>
        readonly DLKitDataSource _ds;

        public QualityTests()
        {
            _ds = _stores.DLKit();
        }

        public void Dispose()
        {
            // Drops the test databases and deletes the temporary folder after each test.
            _stores.Dispose();
        }

        /// <summary>
        /// Creates and saves an entity, reloads it from a new data source, edits and saves the
        /// reloaded copy, reloads again, deletes it; show gives the values compared.
        /// </summary>
        void RoundTrip<T>(Func<DLKitDataSource, IList> list, Func<DLKitDataSource, T> create, Action<T> fill, Action<T> edit, Func<T, string> show)
            where T : IJobQualityProductionEntity
        {
            T created = create(_ds);
            fill(created);
            // Checked before Save, so it proves that an unsaved entity is not listed and that the
            // table starts empty.
            Assert.Empty(list(_ds));
            created.Save();
            // Single also fails if the save wrote more than one row.
            T reloaded = list(_stores.DLKit()).Cast<T>().Single();
            // Entity equality means the same row of the same store, so two distinct objects
            // compare equal here; show compares the stored values.
            Assert.Equal(created, reloaded);
            Assert.Equal(show(created), show(reloaded));

            // The edit goes to the reloaded copy, so saving an entity loaded by another source
            // must update its row: the Single that follows fails if a second row was inserted.
            edit(reloaded);
            reloaded.Save();
            T edited = list(_stores.DLKit()).Cast<T>().Single();
            Assert.Equal(show(reloaded), show(edited));
            // Every edit passed in must change the show string, or this assertion fails.
            Assert.NotEqual(show(created), show(edited));

            edited.Delete();
            Assert.Empty(list(_ds));
            // The deleted entity still equals the one first created, so its identity outlives the
            // row.
            Assert.Equal(created, edited);
        }

        [Fact]
        public void Account()
        {
            // The edit leaves Description as it is and changes only Name and Password.
            RoundTrip(d => d.GetJobQualityAccount(), d => d.CreateJobQualityAccount(),
                a => { a.Name = "anna"; a.Description = "Inspector"; a.Password = "pw1"; },
                a => { a.Name = "anna.b"; a.Password = "pw2"; },
                a => a.Name + a.Description + a.Password);
        }

        [Fact]
        public void AccountWithoutPasswordIsRefused()
        {
            var a = _ds.CreateJobQualityAccount();
            a.Name = "bob";
            // A password that was never set is refused.
            Assert.Throws<JobQualityAccountPasswordException>(() => a.Save());
            a.Password = "";
            // An empty password is refused the same way.
            Assert.Throws<JobQualityAccountPasswordException>(() => a.Save());
            // The refused saves wrote nothing.
            Assert.Empty(_ds.GetJobQualityAccount());
        }

        [Fact]
        public void Feature()
        {
            // ChecksCount is part of the compared string; it stays 0 because no check uses the
            // feature.
            RoundTrip(d => d.GetJobQualityFeature(), d => d.CreateJobQualityFeature(),
                f => f.Description = "Diameter", f => f.Description = "Outer diameter", f => f.Description + f.ChecksCount);
        }

        [Fact]
        public void Acceptance()
        {
            RoundTrip(d => d.GetJobQualityAcceptance(), d => d.CreateJobQualityAcceptance(),
                a => a.Description = "+-1 mm", a => a.Description = "+-2 mm", a => a.Description + a.ChecksCount);
        }

        [Fact]
        public void Sampling()
        {
            // Frequency is a fraction, 0.1 for the description "10%".
            RoundTrip(d => d.GetJobQualitySampling(), d => d.CreateJobQualitySampling(),
                s => { s.Description = "10%"; s.Frequency = 0.1; }, s => { s.Description = "25%"; s.Frequency = 0.25; },
                s => s.Description + s.Frequency);
        }

        [Fact]
        public void DocumentIsAFileUnderQualityRoot()
        {
            RoundTrip(d => d.GetJobQualityDocument(), d => d.CreateJobQualityDocument(),
                doc => { doc.Name = "WPS"; doc.Description = "Welding procedure"; doc.FileName = "wps.pdf"; },
                doc => doc.FileName = Path.Combine("welding", "wps-2.pdf"),
                doc => doc.Name + doc.Description + doc.FileName);
            // d2 is never saved; FullFileName is worked out in memory from QualityRoot and
            // FileName.
            var d2 = _ds.CreateJobQualityDocument();
            d2.FileName = "a.pdf";
            // QualityRoot=quality in the ini is taken relative to the ini's folder, giving
            // Folder/quality/a.pdf.
            Assert.Equal(Path.Combine(_stores.Folder, "quality", "a.pdf"), d2.FullFileName);
            Assert.Equal(Path.Combine(_stores.Folder, "quality"), _ds.QualityRoot);
        }

        [Fact]
        public void UtensilWithAndWithoutExpiration()
        {
            RoundTrip(d => d.GetJobQualityUtensil(), d => d.CreateJobQualityUtensil(),
                u => { u.Name = "Gauge"; u.Description = "Pressure gauge"; u.Expiration = new DateTime(2027, 3, 1); u.IsExpirationValid = true; },
                u => u.IsExpirationValid = false,
                u => u.Name + u.Description + u.IsExpirationValid + (u.IsExpirationValid ? u.Expiration.ToString("yyyyMMdd") : ""));
        }

        [Fact]
        public void Phase()
        {
            RoundTrip(d => d.GetJobQualityPhase(), d => d.CreateJobQualityPhase(),
                p => { p.Name = "Cutting"; p.Description = "Cut"; p.Position = 1; },
                p => { p.Position = 2; p.PhaseType = JobQualityPhaseType.QuestionnaireForItem; },
                p => p.Name + p.Description + p.Position + p.PhaseType);
        }

        [Fact]
        public void Nonconformity()
        {
            RoundTrip(d => d.GetJobQualityNonconformity(), d => d.CreateJobQualityNonconformity(),
                n => { n.Name = "Leak"; n.Description = "Leaks under test"; }, n => n.Name = "Small leak", n => n.Name + n.Description);
        }

        [Fact]
        public void NonconformitySolutionBelongsToItsNonconformity()
        {
            // Both nonconformities are saved first, because a solution can only point at a stored
            // one.
            var leak = _ds.CreateJobQualityNonconformity();
            leak.Name = "Leak";
            leak.Save();
            var other = _ds.CreateJobQualityNonconformity();
            other.Name = "Scratch";
            other.Save();
            RoundTrip(d => d.GetJobQualityNonconformitySolution(), d => d.CreateJobQualityNonconformitySolution(),
                s => { s.Name = "Reweld"; s.Nonconformity = leak; }, s => s.Nonconformity = other,
                s => s.Name + s.Nonconformity.Name);

            var solution = _ds.CreateJobQualityNonconformitySolution();
            solution.Name = "Reweld";
            solution.Nonconformity = leak;
            solution.Save();
            // Deleting a nonconformity also removes the solutions that point at it.
            leak.Delete();
            Assert.Empty(_ds.GetJobQualityNonconformitySolution());
        }

        /// <summary>
        /// Saves the phase at once so that checks can refer to it.
        /// </summary>
        IJobQualityProductionPhase NewPhase(string name, int position)
        {
            var p = _ds.CreateJobQualityPhase();
            p.Name = name;
            p.Position = position;
            p.Save();
            return p;
        }

        /// <summary>
        /// Position defaults to 0; the phase passed in must already be saved.
        /// </summary>
        IJobQualityProductionCheck NewCheck(string name, IJobQualityProductionPhase phase, int position = 0)
        {
            var c = _ds.CreateJobQualityCheck();
            c.Name = name;
            c.Phase = phase;
            c.Position = position;
            c.Save();
            return c;
        }

        [Fact]
        public void CheckWithTheEntitiesItUses()
        {
            // Every entity the check refers to is saved before the check itself.
            var phase = NewPhase("Welding", 1);
            var phase2 = NewPhase("Testing", 2);
            var feature = _ds.CreateJobQualityFeature(); feature.Description = "Seam"; feature.Save();
            var document = _ds.CreateJobQualityDocument(); document.Name = "WPS"; document.Save();
            var acceptance = _ds.CreateJobQualityAcceptance(); acceptance.Description = "No cracks"; acceptance.Save();
            var sampling = _ds.CreateJobQualitySampling(); sampling.Frequency = 0.5; sampling.Save();
            var utensil = _ds.CreateJobQualityUtensil(); utensil.Name = "Lens"; utensil.Save();
            RoundTrip(d => d.GetJobQualityCheck(), d => d.CreateJobQualityCheck(),
                c =>
                {
                    c.Name = "Seam look"; c.Description = "Visual"; c.Position = 3; c.JobItemType = JobItemType.Pipe; c.Phase = phase;
                    c.Feature = feature; c.Document = document; c.Acceptance = acceptance; c.Sampling = sampling; c.Utensil = utensil;
                },
                c => { c.Phase = phase2; c.JobItemType = JobItemType.Undefined; c.Utensil = null; c.Document = null; },
                c => string.Join("|", c.Name, c.Description, c.Position, c.JobItemType, c.JobItemTypeDescription, c.Phase.Name,
                    c.Feature.Description, c.Document?.Name, c.Acceptance.Description, c.Sampling.Frequency, c.Utensil?.Name));

            // RoundTrip ended by deleting its check, so this is the phase's only check.
            var check = NewCheck("Seam", phase);
            check.Document = document;
            check.Save();
            // phase.Checks is read from the store, so it includes the check saved just before.
            Assert.Equal(new[] { check }, phase.Checks);
            Assert.Empty(phase2.Checks);
            // JobItemTypeDescription follows a JobItemType that was set but not saved.
            Assert.Equal("Pipe", _ds.GetJobQualityCheck().Select(c => { c.JobItemType = JobItemType.Pipe; return c.JobItemTypeDescription; }).Single());
            // Deleting a document that a check uses does not fail; the check is left with no
            // document.
            document.Delete();
            Assert.Null(_ds.GetJobQualityCheck().Single().Document);
            var unsaved = _ds.CreateJobQualityFeature();
            // The feature is unsaved and has no row to point at.
            check.Feature = unsaved;
            // So saving a check that refers to it throws.
            Assert.Throws<InvalidOperationException>(() => check.Save());
        }

        [Fact]
        public void FeatureAndAcceptanceCountTheChecksThatUseThemAndCannotGoWhileUsed()
        {
            var phase = NewPhase("Welding", 1);
            var feature = _ds.CreateJobQualityFeature(); feature.Description = "Seam"; feature.Save();
            var acceptance = _ds.CreateJobQualityAcceptance(); acceptance.Description = "No cracks"; acceptance.Save();
            // A feature with no checks counts 0.
            Assert.Equal(0, _ds.CreateJobQualityFeature().ChecksCount);
            for (int i = 0; i < 2; i++)
            {
                var c = NewCheck("Seam " + i, phase);
                c.Feature = feature;
                // Both checks use the feature but only the first uses the acceptance, giving
                // counts of 2 and 1.
                c.Acceptance = i == 0 ? acceptance : null;
                c.Save();
            }
            Assert.Equal(2, _ds.GetJobQualityFeature().Single().ChecksCount);
            Assert.Equal(1, _ds.GetJobQualityAcceptance().Single().ChecksCount);
            // A feature, an acceptance or a phase cannot be deleted while a check uses it.
            Assert.ThrowsAny<Exception>(() => feature.Delete());
            Assert.ThrowsAny<Exception>(() => acceptance.Delete());
            Assert.ThrowsAny<Exception>(() => phase.Delete());
            foreach (var c in _ds.GetJobQualityCheck()) c.Delete();
            // Once every check is gone the count reads 0 and the deletes below succeed.
            Assert.Equal(0, feature.ChecksCount);
            feature.Delete();
            acceptance.Delete();
            Assert.Empty(_ds.GetJobQualityFeature());
        }

        [Fact]
        public void PlanLinksChecksByPhaseWhenSaved()
        {
            // Testing is created before Welding but has the higher Position, so the plan orders
            // phases by Position and not by creation order.
            var testing = NewPhase("Testing", 2);
            var welding = NewPhase("Welding", 1);
            var seam = NewCheck("Seam", welding);
            var gap = NewCheck("Gap", welding);
            var pressure = NewCheck("Pressure", testing);
            RoundTrip(d => d.GetJobQualityPlan(), d => d.CreateJobQualityPlan(),
                p => { p.Name = "Pipes"; p.Description = "Pipe plan"; p.JobItemType = JobItemType.Pipe; p.Option = JobQualityPlanOption.OptionDefault; },
                p => { p.Option = JobQualityPlanOption.None; p.JobItemType = JobItemType.Spool; },
                p => p.Name + p.Description + p.JobItemType + p.Option);

            var plan = _ds.CreateJobQualityPlan();
            plan.Name = "Pipes";
            plan.AddCheck(new List<IJobQualityProductionCheck> { pressure, seam });
            // The second call adds Pressure and Seam again along with Gap; duplicates are not
            // stored twice, so the plan ends with 3 checks, Seam before Gap because Seam came
            // first.
            plan.AddCheck(testing.Checks.Concat(welding.Checks).ToList());
            Assert.Equal(new[] { "Welding", "Testing" }, plan.Phases.Select(p => p.Name));
            Assert.Equal(new[] { "Seam", "Gap" }, plan.GetChecks(welding).Select(c => c.Name));
            plan.Save();
            var reloaded = _ds.GetJobQualityPlan().Single();
            Assert.Equal(3, reloaded.Phases.Sum(p => reloaded.GetChecks(p).Count));

            // RemoveCheck changes only the object in memory; the next assertion shows the stored
            // plan unchanged until Save.
            reloaded.RemoveCheck(new List<IJobQualityProductionCheck> { seam, pressure });
            // Removing Pressure leaves Testing with no checks, so that phase drops out of the
            // plan.
            Assert.Equal(new[] { "Welding" }, reloaded.Phases.Select(p => p.Name));
            Assert.Equal(3, _ds.GetJobQualityPlan().Single().Phases.Sum(p => plan.GetChecks(p).Count));
            reloaded.Save();
            Assert.Equal(new[] { gap }, _ds.GetJobQualityPlan().Single().GetChecks(welding));

            // Deleting a plan's last check leaves the plan with no phases.
            gap.Delete();
            Assert.Empty(_ds.GetJobQualityPlan().Single().Phases);
        }

        [Fact]
        public void EntitiesAreEqualWhenTheyAreTheSameRowOfTheSameStore()
        {
            var a = _ds.CreateJobQualityFeature();
            var b = _ds.CreateJobQualityFeature();
            // Two unsaved entities have no rows, so they are not equal.
            Assert.NotEqual(a, b);
            a.Description = "x";
            a.Save();
            b.Description = "y";
            b.Save();
            var list = _stores.DLKit().GetJobQualityFeature();
            // Found through a new source, so IndexOf matches b by its row and not by reference.
            Assert.Equal(1, list.IndexOf(b));
            // A feature never equals an acceptance; a plain object stands in when no acceptance
            // exists.
            Assert.NotEqual<object>(a, _ds.GetJobQualityAcceptance().Cast<object>().FirstOrDefault() ?? new object());
            // Creating another Stores points the environment variable at its own ini, so
            // other.DLKit() opens the other databases.
            using (var other = new Stores())
            {
                var c = other.DLKit().CreateJobQualityFeature();
                c.Description = "x";
                c.Save();
                // The same description saved in another store makes a different entity.
                Assert.NotEqual(a, c);
                Assert.Equal(c, other.DLKit().GetJobQualityFeature().Single());
            }
        }

        [Fact]
        public void HistoryOfAJobGroupsItsExecutedChecksBySet()
        {
            // Jobs and items are written with raw SQL; named parameters can repeat, so @p0 and @p2
            // fill both item rows of job 7.
            _stores.Sql("INSERT INTO JOB (CODE, NAME, STATUS) VALUES (@p0, @p1, @p2)", 7, "J7", 1);
            _stores.Sql("INSERT INTO JOBITEM (JOBCODE, ID, ITEMTYPE, NAME) VALUES (@p0, @p1, @p2, @p3), (@p0, @p4, @p2, @p5)", 7, 1, 1, "P-1", 2, "P-2");
            // Job 8 has no items; its set below must not show up in job 7's history.
            _stores.Sql("INSERT INTO JOB (CODE, NAME, STATUS) VALUES (@p0, @p1, @p2)", 8, "J8", 1);
            var welding = NewPhase("Welding", 1);
            var testing = NewPhase("Testing", 2);
            var seam = NewCheck("Seam", welding);
            var pressure = NewCheck("Pressure", testing);
            var anna = _ds.CreateJobQualityAccount(); anna.Name = "anna"; anna.Password = "x"; anna.Save();
            var half = _ds.CreateJobQualitySampling(); half.Frequency = 0.5; half.Save();
            var leak = _ds.CreateJobQualityNonconformity(); leak.Name = "Leak"; leak.Save();
            var reweld = _ds.CreateJobQualityNonconformitySolution(); reweld.Name = "Reweld"; reweld.Nonconformity = leak; reweld.Save();

            DateTime day1 = new DateTime(2026, 11, 2, 8, 30, 0), day2 = day1.AddDays(1);
            // The later Testing set is added first, so the expected Welding-then-Testing order
            // does not come from insertion order.
            int s2 = _stores.AddSet(7, testing, day2);
            int s1 = _stores.AddSet(7, welding, day1);
            _stores.AddSet(8, welding, day1);
            var statuses = new[] { JobQualityCheckStatus.NotExecuted, JobQualityCheckStatus.Compliant, JobQualityCheckStatus.NotCompliant,
                JobQualityCheckStatus.NotCompliantSolved, JobQualityCheckStatus.NotVerified };
            // Five executions of Seam on item 1, one for each status, each with an account and a
            // sampling.
            foreach (var status in statuses) _stores.AddExec(s1, seam, 1, status, Stores.Id(anna), Stores.Id(half));
            // Written by hand because AddExec cannot set a verification date, nonconformity,
            // solution or note; item 0 matches no item of the job.
            _stores.Sql("INSERT INTO JOBQUALITYHISTORYCHECK (SETID, CHECKID, ITEMID, STATUS, VERIFICATIONDATE, NONCONFORMITYID, SOLUTIONID, NOTE) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", s2, Stores.Id(pressure), 0, (int)JobQualityCheckStatus.NotCompliantSolved,
                day2.AddHours(2), Stores.Id(leak), Stores.Id(reweld), "Rewelded");
            _stores.AddExec(s2, seam, 2, JobQualityCheckStatus.Compliant);
            // Seam is deleted after it was executed; its history rows stay and come back with a
            // null Check.
            seam.Delete();

            IJob job = _ds.GetJobWithName("J7");
            var sets = job.GetQualitySetHistory();
            Assert.Equal(new[] { "Welding", "Testing" }, sets.Select(s => s.Phase.Name));
            Assert.Equal(new[] { day1, day2 }, sets.Select(s => s.VerificationDate));
            Assert.Equal(1, sets[0].Phase.Position);

            var first = sets[0].Checks;
            // Statuses come back in the order they were inserted.
            Assert.Equal(statuses.Select(s => s.ToString()), first.Select(c => c.Status.ToString()));
            Assert.All(first, c =>
            {
                Assert.Null(c.Check);
                Assert.Equal("anna", c.Account.Name);
                Assert.Equal(0.5, c.Sampling.Frequency);
                Assert.Equal("P-1", c.JobItemInfo.Name);
                // These rows carry no date of their own, so each takes its set's date.
                Assert.Equal(day1, c.VerificationDate);
                Assert.Equal(job, c.Job);
                Assert.Equal(welding, c.Phase);
            });

            var solved = sets[1].Checks[0];
            Assert.Equal("Pressure", solved.Name);
            // Item 0 and no account give null JobItemInfo and Account.
            Assert.Null(solved.JobItemInfo);
            Assert.Null(solved.Account);
            Assert.Equal(day2.AddHours(2), solved.VerificationDate);
            Assert.Equal("Leak", solved.Nonconformity.Name);
            Assert.Equal("Reweld", solved.NonconformitySolution.Name);
            Assert.Equal("Rewelded", solved.Note);
            Assert.Equal("P-2", sets[1].Checks[1].JobItemInfo.Name);
            // One Compliant row in each set makes 2.
            Assert.Equal(2, sets.Sum(s => s.Checks.Count(c => c.Status == JobQualityCheckStatus.Compliant)));
        }
    }
}
