/*
 * Builds a printable report of a job's check history in one of three layouts chosen at
 * construction: per check set, job-level checks per phase, or item checks per item. BuildBody
 * loads and sorts the check sets and writes each group through AddChecks, which also counts each
 * written row by status in a dictionary shared across groups. The report ends with one total line
 * per status value. The report type is stored before the constructor calls Build, because
 * BuildBody reads it.
 */
using System;
using System.Collections.Generic;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.DataSources;

namespace DorraLor.FPQuality.Controls.Check
{
    /// <summary>
    /// Printable report of a job's executed checks, in one of three layouts: by check set, the
    /// checks of the whole job by phase, or the checks of the job items by item.
    /// </summary>
    public class ViewHistoryCheckReportControl : ReportControl
    {
        private const string ControlLabelPrefix = "TSIVIEWHISTORYCHECKREPORT_";
        /// <summary>
        /// Widths for the name, sampling, status, date and account columns, shared by the header
        /// and the rows.
        /// </summary>
        private static readonly int[] Columns = {30, 12, 22, 18, 18};

        public enum ReportType
        {
            /// <summary>Every check, grouped by check set (phase and verification date).</summary>
            Default,
            /// <summary>Only the checks of the whole job, grouped by phase.</summary>
            Job,
            /// <summary>Only the checks of the job items, grouped by item.</summary>
            JobItem
        }

        private readonly ReportType _report;

        public ReportType Report
        {
            get { return _report; }
        }

        public string Caption
        {
            // The key is built from the enum name in upper case, e.g. JobItem gives
            // TSIVIEWHISTORYCHECKREPORT_JOBITEMCAPTION.
            get { return Translator.Run(ControlLabelPrefix + _report.ToString().ToUpper() + "CAPTION", new Translator.Argument("JOB", Job.Name)); }
        }

        protected override string Title
        {
            get { return Caption; }
        }

        public ViewHistoryCheckReportControl(TabStrip container, DLKitDataSource dataSource, IJob job, ReportType reportType)
            : base(container, dataSource, job)
        {
            // Must be set before Build, since BuildBody switches on it.
            _report = reportType;
            Build();
        }

        protected override void BuildBody()
        {
            JobQualityHistoryCheckSetDataSourceCollection sets = new JobQualityHistoryCheckSetDataSourceCollection(Job.GetQualitySetHistory());
            sets.Sort();
            // Filled only by AddChecks, so the totals count exactly the rows written in the chosen
            // layout.
            Dictionary<JobQualityCheckStatus, int> totals = new Dictionary<JobQualityCheckStatus, int>();
            string header = Row(Columns, Label("COLNAME"), Label("COLSAMPLING"), Label("COLSTATUS"), Label("COLDATE"), Label("COLACCOUNT"));
            switch (_report)
            {
                case ReportType.Default:
                    foreach (JobQualityHistoryCheckSetDataSource set in sets)
                    {
                        JobQualityHistoryCheckDataSourceCollection checks = set.FilterCheckByStatus(false, false, false, false, false);
                        // Sets with nothing to show get no heading.
                        if (checks.Count == 0) continue;
                        Add(set.Phase + " - " + set.Description);
                        AddChecks(header, checks, totals);
                    }
                    break;
                case ReportType.Job:
                    // Checks from every set of a phase are merged under one phase heading; checks
                    // tied to a job item (JobItemInfo not null) are left out.
                    foreach (string phase in sets.Phases)
                    {
                        JobQualityHistoryCheckDataSourceCollection checks = new JobQualityHistoryCheckDataSourceCollection();
                        foreach (JobQualityHistoryCheckSetDataSource set in sets.FilterByPhase(phase))
                            foreach (JobQualityHistoryCheckDataSource check in set.FilterCheckByStatus(false, false, false, false, false))
                                if (check.JobItemInfo == null) checks.Add(check);
                        if (checks.Count == 0) continue;
                        Add(phase);
                        AddChecks(header, checks, totals);
                    }
                    break;
                case ReportType.JobItem:
                    // Keyed by item ID; the sorted dictionary makes items appear in ascending ID
                    // order, whatever the order of the sets.
                    SortedDictionary<int, JobQualityHistoryCheckDataSourceCollection> items = new SortedDictionary<int, JobQualityHistoryCheckDataSourceCollection>();
                    foreach (JobQualityHistoryCheckSetDataSource set in sets)
                        foreach (JobQualityHistoryCheckDataSource check in set.FilterCheckByStatus(false, false, false, false, false))
                        {
                            if (check.JobItemInfo == null) continue;
                            // The first check of an item creates its list, so every list holds at
                            // least one entry.
                            if (!items.ContainsKey(check.JobItemInfo.ID)) items[check.JobItemInfo.ID] = new JobQualityHistoryCheckDataSourceCollection();
                            items[check.JobItemInfo.ID].Add(check);
                        }
                    foreach (JobQualityHistoryCheckDataSourceCollection checks in items.Values)
                    {
                        // Indexing 0 is safe because of the rule above; the heading uses the item
                        // info of that first check.
                        JobProductionItemInfo info = checks[0].JobItemInfo;
                        Add(String.Format("{0} {1} - {2}", info.TypeDescription, info.Name, info.Description));
                        // Phase is added as an extra column since an item's checks are gathered
                        // from all sets; the header is wrapped in the same {100, 30} layout as the
                        // rows.
                        AddChecks(Row(new[] {100, 30}, header, Label("COLPHASE")), checks, totals, true);
                    }
                    break;
            }
            Add(Label("TOTALS"));
            // Every status value gets a line, including ones no row was counted under.
            foreach (JobQualityCheckStatus status in Enum.GetValues(typeof(JobQualityCheckStatus)))
            {
                int count;
                // A status never counted leaves count at 0, so it prints 0.
                totals.TryGetValue(status, out count);
                Add(Row(new[] {30, 10}, "  " + Translator.Run(status), count.ToString()));
            }
        }

        private void AddChecks(string header, JobQualityHistoryCheckDataSourceCollection checks, Dictionary<JobQualityCheckStatus, int> totals, bool withPhase = false)
        {
            // Each group gets its own column header and ends with a blank line.
            Add("  " + header);
            foreach (JobQualityHistoryCheckDataSource check in checks)
            {
                string row = Row(Columns, check.Name, check.Sampling, check.StatusDescription, check.VerificationDateDescription, check.Account);
                // The whole formatted row goes into a 100-wide first cell and the phase into a
                // 30-wide second cell.
                if (withPhase) row = Row(new[] {100, 30}, row, check.Phase);
                Add("  " + row);
                int count;
                // Counting uses the status of the underlying Source, not the displayed
                // description; e.g. two checks with the same status take its count from 0 to 1 to
                // 2.
                totals.TryGetValue(check.Source.Status, out count);
                totals[check.Source.Status] = count + 1;
            }
            Add(String.Empty);
        }
    }
}
