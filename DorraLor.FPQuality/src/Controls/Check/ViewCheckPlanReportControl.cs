/*
 * Builds a printable list of a job's mapped quality checks: the checks are sorted, then written as
 * text rows under one heading and column header per phase, followed by a total count. The
 * constructor calls Build from the base report, and BuildBody writes the body.
 */
using System;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.DataSources;

namespace DorraLor.FPQuality.Controls.Check
{
    /// <summary>
    /// Printable check plan of a job: the checks mapped onto the job and its items, by phase.
    /// </summary>
    public class ViewCheckPlanReportControl : ReportControl
    {
        private const string ControlLabelPrefix = "TSIVIEWCHECKPLANREPORT_";
        /// <summary>
        /// Column widths passed to Row for the position, name, description and item columns.
        /// </summary>
        private static readonly int[] Columns = {6, 30, 40, 30};

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION", new Translator.Argument("JOB", Job.Name)); }
        }

        protected override string Title
        {
            get { return Caption; }
        }

        public ViewCheckPlanReportControl(TabStrip container, DLKitDataSource dataSource, IJob job)
            : base(container, dataSource, job)
        {
            Build();
        }

        protected override void BuildBody()
        {
            JobQualityProductionCheckMappedDataSourceCollection checks = new JobQualityProductionCheckMappedDataSourceCollection(Job.GetQualityCheckMapped());
            checks.Sort();
            // Starts as null so the first check opens a heading; a check whose Phase is itself
            // null at that point gets no heading.
            string phase = null;
            foreach (JobQualityProductionCheckMappedDataSource check in checks)
            {
                // Rows share a heading only while consecutive checks share a phase, so the
                // grouping depends on the order Sort gives.
                if (check.Phase != phase)
                {
                    // Blank line between groups, not before the first one.
                    if (phase != null) Add(String.Empty);
                    phase = check.Phase;
                    Add(phase);
                    Add("  " + Row(Columns, Label("COLPOSITION"), Label("COLNAME"), Label("COLDESCRIPTION"), Label("COLITEM")));
                }
                Add("  " + Row(Columns, check.Position.ToString(), check.Name, check.Description, check.JobItemInfo));
            }
            // An empty job still gets the total line, showing 0.
            Add(String.Empty);
            Add(Row(new[] {30, 10}, Label("TOTALCHECKS"), checks.Count.ToString()));
        }
    }
}
