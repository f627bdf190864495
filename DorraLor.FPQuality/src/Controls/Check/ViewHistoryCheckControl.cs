/*
 * Shows a job's quality check history as a grouped list in a tab. The constructor loads the job's
 * quality set history into a sorted collection, sizes the columns and fills the list. Each status
 * filter button refills it. Each item keeps its check data source in Tag, and Selection and
 * Current read that back to enable the info button and open a property dialog.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.DLKData.Reporting;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.DataSources;
using DorraLor.FPQuality.Forms;
using DorraLor.FPQuality.Forms.Check;

#endregion

namespace DorraLor.FPQuality.Controls.Check
{
    public partial class ViewHistoryCheckControl : TabStripControl
    {
        private const string ControlLabelPrefix = "TSIVIEWHISTORYCHECK_";
        private readonly IJob _job;
        private readonly JobQualityHistoryCheckSetDataSourceCollection _setCollection;
        private ListView lvChecks;

        public string Caption
        {
            get
            {
                string retValue;
                // Any exception, for example while reading the job name, gives an empty caption
                // instead of propagating.
                try
                {
                    retValue = Translator.Run(ControlLabelPrefix + "CAPTION", new Translator.Argument("JOB", _job.Name));
                }
                catch
                {
                    retValue = string.Empty;
                }
                return retValue;
            }
        }

        public IJob Job
        {
            get { return _job; }
        }

        /// <summary>
        /// Returns null unless exactly one item is selected, and also when that item's Tag is not a
        /// history check data source.
        /// </summary>
        private JobQualityHistoryCheckDataSource Selection
        {
            get
            {
                if (lvChecks.SelectedItems.Count != 1)
                {
                    return null;
                }
                return lvChecks.SelectedItems[0].Tag as JobQualityHistoryCheckDataSource;
            }
        }

        /// <summary>
        /// Follows the same rule as Selection but returns the wrapped exec record, so it is also
        /// null when that Source is null.
        /// </summary>
        private IJobQualityHistoryCheckExec Current
        {
            get
            {
                if (lvChecks.SelectedItems.Count != 1)
                {
                    return null;
                }
                JobQualityHistoryCheckDataSource dataSource = lvChecks.SelectedItems[0].Tag as JobQualityHistoryCheckDataSource;
                if (dataSource == null) return null;
                return dataSource.Source;
            }
        }

        public ViewHistoryCheckControl(TabStrip container, DLKitDataSource dataSource,
                                       IJob job)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, tsMain);
            Translator.Run(ControlLabelPrefix, lvChecks);
            _job = job;
            // The collection is sorted once here, and FillListView reads it in this order without
            // sorting again.
            _setCollection = new JobQualityHistoryCheckSetDataSourceCollection(job.GetQualitySetHistory());
            _setCollection.Sort();
            // Widths are 30/15/15/15/15/10 percent of the width at construction and are not
            // recomputed on resize. For 580 pixels that gives 174, 87, 87, 87, 87 and 58. They go
            // by collection index, so index 4 (phase, displayed last) gets 87 and index 5 (user)
            // gets 58.
            double totalWidth = lvChecks.Width;
            lvChecks.Columns[0].Width = (int) (totalWidth*0.3);
            lvChecks.Columns[1].Width = (int) (totalWidth*0.15);
            lvChecks.Columns[2].Width = (int) (totalWidth*0.15);
            lvChecks.Columns[3].Width = (int) (totalWidth*0.15);
            lvChecks.Columns[4].Width = (int) (totalWidth*0.15);
            lvChecks.Columns[5].Width = (int) (totalWidth*0.1);
            FillListView();
            // Filters are hooked after the first fill, so the initial list uses the designer
            // state, where all five buttons start checked.
            tsbShowCompliant.Click += OnFilterCheck;
            tsbShowNotCompliant.Click += OnFilterCheck;
            tsbShowNotCompliantSolved.Click += OnFilterCheck;
            tsbShowNotVerified.Click += OnFilterCheck;
            tsbShowNotExecuted.Click += OnFilterCheck;
        }

        private void FillListView()
        {
            // EndUpdate is in finally, so the list resumes painting even when filling fails.
            lvChecks.BeginUpdate();
            try
            {
                lvChecks.Items.Clear();
                lvChecks.Groups.Clear();
                foreach (string phase in _setCollection.Phases)
                {
                    foreach (
                        JobQualityHistoryCheckSetDataSource set in
                            _setCollection.FilterByPhase(phase))
                    {
                        // Each set gets its own group, which is added only if a check landed in
                        // it, so a set whose checks are all filtered out shows no header.
                        ListViewGroup group =
                            new ListViewGroup(set.Description, HorizontalAlignment.Left);
                        // Each argument is the negated button state, so it is true for every
                        // status whose button is unchecked.
                        foreach (
                            JobQualityHistoryCheckDataSource check in set.FilterCheckByStatus(
                                !tsbShowCompliant.Checked, !tsbShowNotCompliant.Checked,
                                !tsbShowNotCompliantSolved.Checked, !tsbShowNotVerified.Checked, !tsbShowNotExecuted.Checked))
                        {
                            // The subitems follow the column order: sampling, status, verification
                            // date, phase, account.
                            ListViewItem item =
                                new ListViewItem(check.Name, group);
                            item.Tag = check;
                            item.SubItems.AddRange(
                                new[]
                                    {
                                        check.Sampling, check.StatusDescription,
                                        check.VerificationDateDescription, check.Phase,
                                        check.Account
                                    });
                            lvChecks.Items.Add(item);
                        }
                        if (group.Items.Count > 0)
                        {
                            lvChecks.Groups.Add(group);
                        }
                    }
                }
            }
            catch
            {
                // On failure the partly built list is emptied before rethrowing. During
                // construction, the exception escapes the constructor.
                lvChecks.Items.Clear();
                throw;
            }
            finally
            {
                lvChecks.EndUpdate();
            }
        }

        private void OnFilterCheck(object sender, EventArgs e)
        {
            FillListView();
        }

        private void tsbInfo_Click(object sender, EventArgs e)
        {
            try
            {
                JobQualityHistoryCheckDataSource dataSource = Selection;
                if (dataSource != null && dataSource.Job != null)
                {
                    // Item info with a job in Production status opens the production form, and
                    // item info otherwise opens the history form. Without item info, the job check
                    // form opens. Each form receives the data source and the quality root path.
                    Form form = null;
                    string qualityPath = DataSource.QualityRoot;
                    if (dataSource.JobItemInfo != null)
                    {
                        if (dataSource.Job.Status == JobStatus.Production)
                        {
                            form = new JobItemInfoProductionCheckPropertyForm(dataSource, qualityPath);
                        }
                        else
                        {
                            form = new JobItemInfoHistoryCheckPropertyForm(dataSource, qualityPath);
                        }
                    }
                    else
                    {
                        form = new JobCheckPropertyForm(dataSource, qualityPath);
                    }
                    using (form)
                    {
                        form.ShowDialog();
                    }
                }
            }
            catch (Exception err)
            {
                // Failures while building or showing the dialog go to a message box instead of
                // reaching the caller.
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, err);
            }
        }

        private void lvChecks_DoubleClick(object sender, EventArgs e)
        {
            // A double-click runs the info action, so it passes through the same selection and job
            // checks.
            tsbInfo_Click(sender, e);
        }

        private void lvChecks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabled only when Current finds exactly one selected item with a non-null exec
            // source.
            tsbInfo.Enabled = Current != null;
        }
    }
}
