/*
 * Drives the FP Quality main window from its task pane the way a user would and checks the tabs,
 * grids, reports, dialogs and driver calls that result. Each test opens a MainForm from a fresh
 * QualityStore and disposes the store at the end. Task expands a task group and clicks one of its
 * items. List sets the production and history boxes before running the list task and returns the
 * grid the selected tab shows. Assertions read the tab strip's selected item, grid columns,
 * toolbar items, the store's recorded driver calls and report lines, and some tests change the
 * store with SQL so that a later reload has something to show.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Controls.Check;
using DorraLor.FPQuality.Controls.Jobs;
using DorraLor.FPQuality.Enumerations;
using DorraLor.FPQuality.Forms;
using DorraLor.FPQuality.Forms.Check;
using XPExplorerBar;
using Xunit;

namespace DorraLor.FPQuality.Tests
{
    /// <summary>The job tasks of the main window, from its task pane to the driver, reports and dialogs.</summary>
    public class JobTests
    {
        /// <summary>Opens the task group and clicks the task, as a user does.</summary>
        static void Task(MainForm form, string group, string task)
        {
            Ui.Find<Expando>(form, group).Collapsed = false;
            // Lets the messages queued by expanding the group run before the task is clicked.
            Application.DoEvents();
            Ui.Click(form, task);
        }

        /// <summary>
        /// Lists the jobs with the two boxes checked as given; sees the tooltips of the list's
        /// position and count, and returns the list shown.
        /// </summary>
        static ViewJobControl List(MainForm form, TabStrip strip, bool production, bool history)
        {
            // The two boxes sit in the job group, so the group is expanded before they are set.
            // Their combination picks the tab that opens: production only, history only, or both.
            Ui.Find<Expando>(form, "expJob").Collapsed = false;
            Ui.Find<CheckBox>(form, "cbListJobProduction").Checked = production;
            Ui.Find<CheckBox>(form, "cbListJobHistory").Checked = history;
            Task(form, "expJob", "tiListJob");
            ViewJobControl list = Ui.Selected<ViewJobControl>(strip);
            // Both tooltips are checked on every returned list, so each list test also covers the
            // navigator's text.
            Assert.Equal("Position", Ui.Tool(list, "bindingNavigatorPositionItem").ToolTipText);
            Assert.Equal("Number of items", Ui.Tool(list, "bindingNavigatorCountItem").ToolTipText);
            return list;
        }

        static TabStripItemType SelectedType(TabStrip strip)
        {
            // SelectedItem is cast to TabStripItem because only that type exposes the tab's Type.
            return ((TabStripItem)strip.SelectedItem).Type;
        }

        [Fact]
        public void ImportJobListsTheJobManagersProductionJobsAndRunsTheDriverWithA()
        {
            using (var store = new QualityStore())
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                Task(form, "expJob", "tiImportJob");
                ViewJobControl import = Ui.Selected<ViewJobControl>(strip);
                Assert.Equal(TabStripItemType.ImportJob, SelectedType(strip));
                Assert.Equal("Import job", strip.SelectedItem.Title);
                Assert.Equal(new[] { "NEW-JOB" }, Ui.Column(import, "dgvJobs", "dgvtbcName"));
                // The import view hides the export item that the production list offers.
                Assert.False(Ui.Tool(import, "bindingNavigatorExportItem").Available);

                Ui.SelectRow(import, "dgvJobs", "dgvtbcName", "NEW-JOB");
                Ui.Press(import, "bindingNavigatorAddNewItem");
                // One add-new press gives exactly one recorded call: the driver folder, then the
                // switch and the job name, each in brackets.
                Assert.Equal(new[] { store.DriverFolder + " [-a] [NEW-JOB]" }, store.DriverCalls());
            }
        }

        [Fact]
        public void ListJobsOpensOneTabForProductionHistoryAndBoth()
        {
            using (var store = new QualityStore())
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                ViewJobControl list = List(form, strip, true, false);
                Assert.Equal(TabStripItemType.ViewJobProduction, SelectedType(strip));
                Assert.Equal("Jobs in production", strip.SelectedItem.Title);
                Assert.Equal(new[] { "PIPE-A" }, Ui.Column(list, "dgvJobs", "dgvtbcName"));
                Assert.Equal(new[] { "In progress" }, Ui.Column(list, "dgvJobs", "dgvtbcStatus"));

                list = List(form, strip, false, true);
                Assert.Equal(TabStripItemType.ViewJobHistory, SelectedType(strip));
                Assert.Equal(new[] { "J-102" }, Ui.Column(list, "dgvJobs", "dgvtbcCode"));
                // The expected status is built with the current culture's short date, so the check
                // holds in any locale.
                Assert.Equal(new[] { "Completed [" + new DateTime(2026, 2, 1).ToShortDateString() + "]" }, Ui.Column(list, "dgvJobs", "dgvtbcStatus"));

                list = List(form, strip, true, true);
                Assert.Equal(TabStripItemType.ViewJobAll, SelectedType(strip));
                // The grid order of the two jobs is not fixed, so the names are sorted before they
                // are compared.
                Assert.Equal(new[] { "PIPE-A", "PIPE-B" }, Ui.Column(list, "dgvJobs", "dgvtbcName").OrderBy(n => n));

                // The same choice again selects its tab; no box checked opens nothing.
                List(form, strip, true, false);
                // Repeating the production choice reselects its tab, and running the task with no
                // box checked changes nothing. That leaves three tabs, with production selected.
                List(form, strip, false, false);
                Assert.Equal(3, strip.Items.Count());
                Assert.Equal(TabStripItemType.ViewJobProduction, SelectedType(strip));
            }
        }

        [Fact]
        public void ExportAsksThenRunsTheDriverWithDAndReloadsEveryList()
        {
            using (var store = new QualityStore())
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                ViewJobControl all = List(form, strip, true, true);
                ViewJobControl production = List(form, strip, true, false);
                Ui.SelectRow(production, "dgvJobs", "dgvtbcName", "PIPE-A");
                // A job arrives in the store behind the open lists.
                store.Sql(store.DLKitDb, "INSERT INTO JOB (CODE, FULLCODE, NAME, STATUS) VALUES (103, 'J-103', 'PIPE C', 1)");

                // Answering No must leave the driver uncalled. The Yes press that follows then
                // records one call with -d and the selected job name.
                Ui.AnswerBox("FP Quality - Question", DialogResult.No, () => Ui.Press(production, "bindingNavigatorExportItem"));
                Assert.Empty(store.DriverCalls());

                Ui.AnswerBox("FP Quality - Question", DialogResult.Yes, () => Ui.Press(production, "bindingNavigatorExportItem"));
                Assert.Equal(new[] { store.DriverFolder + " [-d] [PIPE-A]" }, store.DriverCalls());
                Assert.Contains("PIPE C", Ui.Column(production, "dgvJobs", "dgvtbcName"));
                // The new job shows in both the production tab and the all-jobs tab, which proves
                // that every open list reloaded and not just the one pressed.
                Assert.Contains("PIPE C", Ui.Column(all, "dgvJobs", "dgvtbcName"));
            }
        }

        [Fact]
        public void DeleteOfAHistoryJobRunsTheDriverWithDFAndTheJobCode()
        {
            using (var store = new QualityStore())
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                ViewJobControl history = List(form, strip, false, true);
                Assert.False(Ui.Tool(history, "bindingNavigatorExportItem").Available);
                Ui.SelectRow(history, "dgvJobs", "dgvtbcName", "PIPE-B");
                // The row is removed before the delete, so the reload that follows the driver call
                // finds nothing. The call carries the job code, 102, rather than the name.
                store.Sql(store.DLKitDb, "DELETE FROM JOB WHERE CODE = 102");

                Ui.AnswerBox("FP Quality - Question", DialogResult.Yes, () => Ui.Press(history, "bindingNavigatorDeleteItem"));
                Assert.Equal(new[] { store.DriverFolder + " [-DF] [102]" }, store.DriverCalls());
                Assert.Empty(Ui.Column(history, "dgvJobs", "dgvtbcName"));
            }
        }

        /// <summary>Opens the property sheet of the check and returns its type and rows.</summary>
        static Tuple<Type, string[]> Properties(Control view, string check)
        {
            ListView lv = Ui.Find<ListView>(view, "lvChecks");
            // Clearing the selection first makes the named check the only selected item when info
            // is pressed.
            lv.SelectedItems.Clear();
            lv.Items.Cast<ListViewItem>().First(i => i.Text == check).Selected = true;
            Application.DoEvents();
            Tuple<Type, string[]> seen = null;
            // The handler records the sheet's runtime type and each row as "text=value", then
            // closes the sheet. If no CheckPropertyForm appears, seen stays null.
            Ui.Answer(f => f is CheckPropertyForm, f =>
            {
                var sheet = (CheckPropertyForm)f;
                seen = Tuple.Create(f.GetType(), sheet.Rows.Cast<ListViewItem>().Select(r => r.Text + "=" + r.SubItems[1].Text).ToArray());
                f.Close();
            }, () => Ui.Press(view, "tsbInfo"));
            return seen;
        }

        [Fact]
        public void CheckHistoryFiltersByStatusAndOpensThePropertySheetOfACheck()
        {
            using (var store = new QualityStore())
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                ViewJobControl all = List(form, strip, true, true);
                Ui.SelectRow(all, "dgvJobs", "dgvtbcName", "PIPE-A");
                Ui.Press(all, "bindingNavigatorViewItemCheck");
                ViewHistoryCheckControl view = Ui.Selected<ViewHistoryCheckControl>(strip);
                Assert.Equal("Checks of PIPE-A", strip.SelectedItem.Title);
                ListView lv = Ui.Find<ListView>(view, "lvChecks");
                // Statuses are read from the third column and sorted, so the comparison ignores
                // list order.
                Func<string[]> statuses = () => lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).OrderBy(s => s).ToArray();
                string[] every = { "Compliant", "Not compliant", "Not compliant, solved", "Not executed", "Not verified" };
                // Equality with five distinct statuses means the job has exactly one check in each
                // status.
                Assert.Equal(every, statuses());
                Assert.Equal(new[] { "Verification of " + new DateTime(2026, 1, 10, 10, 0, 0).ToString("g"), "Verification of " + new DateTime(2026, 1, 12, 9, 0, 0).ToString("g") },
                    lv.Groups.Cast<ListViewGroup>().Select(g => g.Header));

                string[] filters = { "tsbShowCompliant", "tsbShowNotCompliant", "tsbShowNotCompliantSolved", "tsbShowNotExecuted", "tsbShowNotVerified" };
                // The filter names follow the order of every, so pressing filters[i] must remove
                // exactly every[i]. A second press restores it before the next filter is tried.
                for (int i = 0; i < filters.Length; i++)
                {
                    Ui.Press(view, filters[i]);
                    Assert.Equal(every.Where(s => s != every[i]), statuses());
                    Ui.Press(view, filters[i]);
                }
                Ui.Press(view, "tsbShowCompliant");
                Ui.Press(view, "tsbShowNotCompliant");
                // With the compliant and not-compliant filters off, the items that remain all have
                // "Final" in their fifth column. The two presses after this restore both filters.
                Assert.Equal(new[] { "Final" }, lv.Groups.Cast<ListViewGroup>().SelectMany(g => g.Items.Cast<ListViewItem>()).Select(i => i.SubItems[4].Text).Distinct());
                Ui.Press(view, "tsbShowCompliant");
                Ui.Press(view, "tsbShowNotCompliant");

                var item = Properties(view, "Weld visual");
                // A check on an item of a production job opens the production item sheet, and a
                // whole-job check opens the job sheet, which has no Item row. PIPE-B, a completed
                // job, opens the history item sheet.
                Assert.Equal(typeof(JobItemInfoProductionCheckPropertyForm), item.Item1);
                Assert.Contains("Job status=In progress", item.Item2);
                Assert.Contains("Item=P1", item.Item2);
                Assert.Contains("Sampling=50%", item.Item2);
                Assert.Contains("Document=WPS", item.Item2);
                var whole = Properties(view, "Final inspection");
                Assert.Equal(typeof(JobCheckPropertyForm), whole.Item1);
                Assert.DoesNotContain(whole.Item2, r => r.StartsWith("Item="));

                Ui.SelectRow(all, "dgvJobs", "dgvtbcName", "PIPE-B");
                Ui.Press(all, "bindingNavigatorViewItemCheck");
                var history = Properties(Ui.Selected<ViewHistoryCheckControl>(strip), "Weld visual");
                Assert.Equal(typeof(JobItemInfoHistoryCheckPropertyForm), history.Item1);
                Assert.Contains("Job status=Completed [" + new DateTime(2026, 2, 1).ToShortDateString() + "]", history.Item2);
                Assert.Contains("Item=P9", history.Item2);
            }
        }

        [Fact]
        public void HistoryReportShowsTheChecksInEachOfItsThreeLayouts()
        {
            using (var store = new QualityStore())
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                ViewJobControl all = List(form, strip, true, true);
                Ui.SelectRow(all, "dgvJobs", "dgvtbcName", "PIPE-A");
                Func<string, ViewHistoryCheckReportControl> report = menu =>
                {
                    // The report items are menu entries, so they are clicked through PerformClick,
                    // with DoEvents letting the new tab settle before it is read.
                    Ui.Tool(all, menu).PerformClick();
                    Application.DoEvents();
                    return Ui.Selected<ViewHistoryCheckReportControl>(strip);
                };

                ViewHistoryCheckReportControl sets = report("tsmiHistoryCheckReport");
                Assert.Equal(ViewHistoryCheckReportControl.ReportType.Default, sets.Report);
                Assert.Equal("Check report of PIPE-A", strip.SelectedItem.Title);
                Assert.Contains("Welding - Verification of " + new DateTime(2026, 1, 10, 10, 0, 0).ToString("g"), sets.Lines);
                Assert.Contains("Final - Verification of " + new DateTime(2026, 1, 12, 9, 0, 0).ToString("g"), sets.Lines);
                // The two check sets together hold five check lines.
                Assert.Equal(5, sets.Lines.Count(l => l.StartsWith("  Weld visual") || l.StartsWith("  Bend angle") || l.StartsWith("  Final inspection")));

                ViewHistoryCheckReportControl job = report("tsmiJobHistoryCheckReport");
                Assert.Equal(ViewHistoryCheckReportControl.ReportType.Job, job.Report);
                Assert.Equal(3, job.Lines.Count(l => l.StartsWith("  Final inspection")));
                // The job layout keeps only whole-job checks: three final-inspection lines and no
                // weld checks.
                Assert.DoesNotContain(job.Lines, l => l.StartsWith("  Weld visual"));

                ViewHistoryCheckReportControl items = report("tsmiJobItemHistoryCheckReport");
                // Item headers are the unindented lines that contain " - " and start with Pipe or
                // Fitting, and they are compared in report order.
                Assert.Equal(new[] { "Pipe P1 - pipe one", "Fitting F1 - elbow" }, items.Lines.Where(l => l.Contains(" - ") && !l.StartsWith(" ") && (l.StartsWith("Pipe") || l.StartsWith("Fitting"))));
                Assert.DoesNotContain(items.Lines, l => l.StartsWith("  Final inspection"));
                Assert.Contains(items.Lines, l => l.StartsWith("  Not compliant") && l.TrimEnd().EndsWith("1"));

                // One tab per job and layout.
                Assert.Same(sets, report("tsmiHistoryCheckReport"));
                // Opening a layout again returns its existing tab, so the strip holds the job list
                // plus the three reports.
                Assert.Equal(4, strip.Items.Count());
            }
        }

        [Fact]
        public void CheckPlanReportListsTheChecksMappedOntoAProductionJobByPhase()
        {
            using (var store = new QualityStore())
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                ViewJobControl all = List(form, strip, true, true);
                Ui.SelectRow(all, "dgvJobs", "dgvtbcName", "PIPE-B");
                // The plan item is disabled for PIPE-B, the completed job, and enabled for the
                // production job PIPE-A.
                Assert.False(Ui.Tool(all, "bindingNavigatorPrintItemPlan").Enabled);
                Ui.SelectRow(all, "dgvJobs", "dgvtbcName", "PIPE-A");
                Ui.Press(all, "bindingNavigatorPrintItemPlan");
                ViewCheckPlanReportControl plan = Ui.Selected<ViewCheckPlanReportControl>(strip);
                Assert.Equal("Check plan of PIPE-A", strip.SelectedItem.Title);
                // Lines before "Welding" are skipped, and runs of two or more spaces become '|',
                // so each column compares as a field. For example, "1   Weld visual   look at the
                // weld   Pipe P1" becomes "1|Weld visual|look at the weld|Pipe P1".
                string[] body = plan.Lines.SkipWhile(l => l != "Welding").Select(l => Regex.Replace(l.Trim(), @"\s{2,}", "|")).ToArray();
                Assert.Equal(new[] { "Welding", "Pos.|Check|Description|Item", "1|Weld visual|look at the weld|Pipe P1", "2|Bend angle|measure|Fitting F1", "",
                    "Final", "Pos.|Check|Description|Item", "1|Final inspection|whole job|(none)", "", "Checks in the plan|3" }, body);
            }
        }

        [Fact]
        public void AboutShowsTheProductAndTheHardLockVersion()
        {
            using (var store = new QualityStore())
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                string product = null, hardLock = null;
                // The handler reads both labels of the About box and closes it.
                Ui.Answer(f => f is AboutBoxForm, f =>
                {
                    product = Ui.Find<Label>(f, "lblProduct").Text;
                    hardLock = Ui.Find<Label>(f, "lblHardLock").Text;
                    f.Close();
                }, () => Task(form, "expInfo", "tiInfoAbout"));
                Assert.Equal("FP Quality 1.0/0", product);
                // The hard lock text reflects the store's unknown FP Pro version.
                Assert.Equal("FPPRO - UNKNOWN", hardLock);
            }
        }

        [Fact]
        public void WithoutQualityImportLevelAccountsConformityAndCheckButtonsAreHidden()
        {
            // With the Assembly import level, the account and conformity groups are hidden and the
            // check group stays visible. In the job list, the check view and check print items are
            // hidden while the plan item stays available.
            using (var store = new QualityStore(JobImportType.Assembly))
            {
                TabStrip strip;
                MainForm form = store.Open(out strip);
                Assert.False(Ui.Find<Expando>(form, "expAccount").Visible);
                Assert.False(Ui.Find<Expando>(form, "expConformity").Visible);
                Assert.True(Ui.Find<Expando>(form, "expCheck").Visible);
                ViewJobControl all = List(form, strip, true, true);
                Assert.False(Ui.Tool(all, "bindingNavigatorViewItemCheck").Available);
                Assert.False(Ui.Tool(all, "bindingNavigatorPrintItemCheck").Available);
                Assert.True(Ui.Tool(all, "bindingNavigatorPrintItemPlan").Available);
            }
        }
    }
}
