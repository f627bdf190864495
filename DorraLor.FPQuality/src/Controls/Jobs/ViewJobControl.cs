/*
 * Shows jobs in a read-only, single-selection grid inside a tab and runs actions on the selected
 * job. The constructor picks the visible toolbar buttons from the management type and job status,
 * then binds a sorted wrapper list built from the jobs passed in. Later reloads query the data
 * source again for the same status. Export, delete and import start an external driver executable
 * with the job name or code, wait for it to exit, then raise a shared event that makes every
 * list-mode instance reload. The print and check buttons open other tabs through the tab strip,
 * and the selection handler enables buttons by the selected job's status.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Controls.Check;
using DorraLor.FPQuality.DataSources;
using DorraLor.FPQuality.Enumerations;
using DorraLor.FPQuality.Events;
using DorraLor.FPQuality.Properties;

namespace DorraLor.FPQuality.Controls.Jobs
{
    public partial class ViewJobControl : TabStripControl
    {
        #region Costanti

        /// <summary>
        /// Prefix passed to the translator for this control, its grid and its navigator; the
        /// Caption keys spell out the same prefix in full.
        /// </summary>
        private const String ControlLabelPrefix = "TSIVIEWJOB_";
        
        #endregion

        #region Campi privati

        /// <summary>
        /// Set once at construction; it decides which toolbar buttons are visible, whether the
        /// control listens for driver runs, and which caption is returned.
        /// </summary>
        private readonly JobManagementType _managementType;
        /// <summary>
        /// Besides shaping the toolbar, this status is what ReloadDataSource passes to GetJobs, so
        /// a reload always fetches the list the control was built for rather than reusing the
        /// collection first passed in.
        /// </summary>
        private readonly JobStatus _jobSource;
        
        #endregion

        #region Metodi privati di utilità

        /// <summary>
        /// Full path of the driver executable in the driver's configured start folder; the export,
        /// delete and import handlers also use that folder as the working directory.
        /// </summary>
        private String DLKitDriverExecutable
        {
            get
            {
                return Path.Combine(DLKitIni.Driver.StartPath, "DLKDRV.exe");
            }
        }

        /// <summary>
        /// Quotes one value so that a Windows command-line parser reads it back as a single
        /// argument, spaces included. A null value becomes an empty quoted argument.
        /// </summary>
        private static String QuoteArgument(String value)
        {
            if (value == null)
                return "\"\"";
            // Each double quote is escaped with a backslash, and any backslashes right before it
            // are doubled so they stay literal: the input a\"b becomes a\\\"b, which parses back
            // to a\"b.
            String escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled because the closing quote added next would
            // otherwise be escaped by them: C:\dir\ becomes "C:\dir\\" once wrapped.
            escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        #endregion

        #region Proprietà pubbliche

        /// <summary>
        /// Text for the tab hosting this control; the translation is looked up on every read, not
        /// cached.
        /// </summary>
        public String Caption
        {
            get
            {
                // The All list falls through to the generic list caption. Any management type
                // other than Import or List gets an empty caption.
                switch (_managementType)
                {
                    case JobManagementType.Import:
                        return Translator.Run("TSIVIEWJOB_IMPORTCAPTION");
                    case JobManagementType.List:
                        switch (_jobSource)
                        {
                            case JobStatus.Production:
                                return Translator.Run("TSIVIEWJOB_LISTPRODUCTIONCAPTION");
                            case JobStatus.History:
                                return Translator.Run("TSIVIEWJOB_LISTHISTORYCAPTION");
                            default:
                                return Translator.Run("TSIVIEWJOB_LISTCAPTION");
                        }
                    default:
                        return String.Empty;
                }
            }
        }

        #endregion

        #region Costruttori

        /// <summary>
        /// jobCollection supplies the first rows directly, with no query; jobSource is kept for
        /// later reloads. Only the List and Import management types change the toolbar, so any
        /// other type leaves every action button hidden except refresh.
        /// </summary>
        public ViewJobControl(TabStrip container, DLKitDataSource dataSource, JobManagementType managementType, IEnumerable<IJob> jobCollection, JobStatus jobSource) : base(container, dataSource)
        {
            // Must run first so the buttons, grid and binding source exist before the code below
            // sets them.
            InitializeComponent();

            Dock = DockStyle.Fill;
            _managementType = managementType;
            _jobSource = jobSource;
            // All action buttons start hidden in the designer, and each list shows only its own.
            // All shows plan, check, export and delete. Production shows the same without delete.
            // History shows check and delete. The check buttons appear only with full quality
            // management.
            switch (_managementType)
            {
                case JobManagementType.List:
                    if (_jobSource == JobStatus.All)
                    {
                        bindingNavigatorPrintItemPlan.Visible = true;
                        if (Program.UseFullQualityManagement)
                        {
                            bindingNavigatorViewItemCheck.Visible = true;
                            bindingNavigatorPrintItemCheck.Visible = true;
                        }
                        bindingNavigatorSeparator3.Visible = true;
                        bindingNavigatorExportItem.Visible = true;
                        bindingNavigatorDeleteItem.Visible = true;
                    }
                    else if (_jobSource == JobStatus.Production)
                    {
                        bindingNavigatorPrintItemPlan.Visible = true;
                        if (Program.UseFullQualityManagement)
                        {
                            bindingNavigatorViewItemCheck.Visible = true;
                            bindingNavigatorPrintItemCheck.Visible = true;
                        }
                        bindingNavigatorSeparator3.Visible = true;
                        bindingNavigatorExportItem.Visible = true;
                    }
                    else if (_jobSource == JobStatus.History)
                    {
                        if (Program.UseFullQualityManagement)
                        {
                            bindingNavigatorViewItemCheck.Visible = true;
                            bindingNavigatorPrintItemCheck.Visible = true;
                            // In the History list the separator appears only together with the check
                            // buttons, because no plan or export button comes before delete there.
                            bindingNavigatorSeparator3.Visible = true;
                        }
                        bindingNavigatorDeleteItem.Visible = true;
                    }

                    // Only list-mode controls subscribe, so a driver run started from any instance
                    // reloads every open list, this one included; Import controls do not reload on
                    // this event.
                    EventsProxy.Manager.DLKDriverInvoked += OnDLKDriverInvoked;
                    // Unsubscribing on dispose stops the shared events manager from holding on to,
                    // and reloading, a control that is already gone.
                    Disposed += delegate { EventsProxy.Manager.DLKDriverInvoked -= OnDLKDriverInvoked; };
                    break;
                case JobManagementType.Import:
                    bindingNavigatorAddNewItem.Visible = true;
                    break;
            }

            Translator.Run(ControlLabelPrefix, this, true);
            Translator.Run(ControlLabelPrefix, dgvJobs);
            Translator.Run(ControlLabelPrefix, bnJobs);

            // Replaces the designer's type-only data source, which supplied just the column
            // schema, with the sorted wrapper list.
            bsJobs.DataSource = BuildDataSource(jobCollection);
        }

        #endregion

        #region Metodi pubblici

        /// <summary>
        /// Fetches the jobs for the stored status again and rebinds the grid. Any failure is shown
        /// in an error message box and not rethrown, so callers such as the driver event handler
        /// never see an exception.
        /// </summary>
        public void ReloadDataSource()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The inner finally restores the cursor before the outer catch shows the message
                // box, so the error dialog never appears under a wait cursor.
                try
                {
                    bsJobs.DataSource = BuildDataSource(DataSource.GetJobs(_jobSource));

                    dgvJobs.Refresh();
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        #endregion

        #region Metodi privati di utilità

        /// <summary>
        /// Wraps each job in a JobDataSource through the collection and sorts it in place, using
        /// whatever ordering the collection's Sort defines, before it is bound.
        /// </summary>
        private IEnumerable<JobDataSource> BuildDataSource(IEnumerable<IJob> jobCollection)
        {
            JobDataSourceCollection jobs = new JobDataSourceCollection(jobCollection);
            jobs.Sort();
            return jobs;
        }

        #endregion

        #region Gestori di eventi

        /// <summary>
        /// Runs after any driver action, whether started from this instance or another one.
        /// </summary>
        private void OnDLKDriverInvoked(Object sender, EventArgs e)
        {
            ReloadDataSource();
        }

        #endregion

        /// <summary>
        /// Asks for confirmation with No as the default button, then runs the driver with -d and
        /// the quoted job name. Nothing happens when Current is null.
        /// </summary>
        private void bindingNavigatorExportItem_Click(object sender, EventArgs e)
        {
            try
            {
                IJob job = Current;
                if (job != null)
                {
                    if (FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelDELETEJOB, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        ProcessStartInfo p = new ProcessStartInfo(DLKitDriverExecutable, String.Format("-d {0}", QuoteArgument(job.Name)));
                        p.WorkingDirectory = DLKitIni.Driver.StartPath;
                        Process process = null;
                        Cursor = Cursors.WaitCursor;
                        try
                        {
                            // Process.Start can return null without throwing; in that case nothing
                            // is awaited and no reload event is raised.
                            process = Process.Start(p);
                            if (process != null)
                            {
                                // Blocks the UI thread until the driver exits, so the reload
                                // raised next reads the data after the driver has finished with
                                // it.
                                process.WaitForExit();
                                EventsProxy.Manager.RaiseDLKDriverInvoked(this, EventArgs.Empty);
                            }
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                            // Releases the process handle even when waiting or a reload handler
                            // throws; the outer catch then reports the error.
                            if (process != null) process.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        /// <summary>
        /// Same flow as export, but with its own confirmation text and the -DF switch, and the
        /// argument is the job code converted to a string rather than the name.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            try
            {
                IJob job = Current;
                if (job != null)
                {
                    if (FENLERENMessageBox.Show(Translator.QuestionMsgBoxCaption, Translator.QuestionLabelERASEJOB, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        ProcessStartInfo p = new ProcessStartInfo(DLKitDriverExecutable, String.Format("-DF {0}", QuoteArgument(Convert.ToString(job.Code))));
                        p.WorkingDirectory = DLKitIni.Driver.StartPath;
                        Process process = null;
                        Cursor = Cursors.WaitCursor;
                        try
                        {
                            process = Process.Start(p);
                            if (process != null)
                            {
                                process.WaitForExit();
                                EventsProxy.Manager.RaiseDLKDriverInvoked(this, EventArgs.Empty);
                            }
                        }
                        finally
                        {
                            Cursor = Cursors.Default;
                            if (process != null) process.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        /// <summary>
        /// Runs the driver with -a and the quoted job name without asking for confirmation, then
        /// waits and raises the reload event like the other driver actions.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            try
            {
                IJob job = Current;
                if (job != null)
                {
                    ProcessStartInfo p = new ProcessStartInfo(DLKitDriverExecutable, String.Format("-a {0}", QuoteArgument(job.Name)));
                    p.WorkingDirectory = DLKitIni.Driver.StartPath;
                    Process process = null;
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        process = Process.Start(p);
                        if (process != null)
                        {
                            process.WaitForExit();
                            EventsProxy.Manager.RaiseDLKDriverInvoked(this, EventArgs.Empty);
                        }
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                        if (process != null) process.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        /// <summary>
        /// Reloads only this control; unlike the driver actions it raises no shared event.
        /// </summary>
        private void bindingNavigatorRefreshItem_Click(object sender, EventArgs e)
        {
            ReloadDataSource();
        }

        /// <summary>
        /// Opens plan printing for the selected job in the tab strip, with a wait cursor while it
        /// loads; errors go to a message box.
        /// </summary>
        private void bindingNavigatorPrintItemPlan_Click(object sender, EventArgs e)
        {
            try
            {
                IJob job = Current;
                if (job != null)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        TabStrip.OpenPrintJobPlan(DataSource, job);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        /// <summary>
        /// Opens the check history of the selected job in another tab, following the same cursor
        /// and error pattern.
        /// </summary>
        private void bindingNavigatorViewItemCheck_Click(object sender, EventArgs e)
        {
            try
            {
                IJob job = Current;
                if (job != null)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        TabStrip.OpenViewHistoryCheck(DataSource, job);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        /// <summary>
        /// The three report menu items differ only in the report type passed on: Default here, Job
        /// and JobItem in the next two handlers.
        /// </summary>
        private void tsmiHistoryCheckReport_Click(object sender, EventArgs e)
        {
            try
            {
                IJob job = Current;
                if (job != null)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        TabStrip.OpenViewHistoryCheckReport(DataSource, job, ViewHistoryCheckReportControl.ReportType.Default);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        /// <summary>
        /// Report scoped to the job.
        /// </summary>
        private void tsmiJobHistoryCheckReport_Click(object sender, EventArgs e)
        {
            try
            {
                IJob job = Current;
                if (job != null)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        TabStrip.OpenViewHistoryCheckReport(DataSource, job, ViewHistoryCheckReportControl.ReportType.Job);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        /// <summary>
        /// Report scoped to the job's items.
        /// </summary>
        private void tsmiJobItemHistoryCheckReport_Click(object sender, EventArgs e)
        {
            try
            {
                IJob job = Current;
                if (job != null)
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        TabStrip.OpenViewHistoryCheckReport(DataSource, job, ViewHistoryCheckReportControl.ReportType.JobItem);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        /// <summary>
        /// Returns the job behind the single selected row, or null when no row is selected; with
        /// MultiSelect off, at most one row can be.
        /// </summary>
        public IJob Current
        {
            get
            {
                if (dgvJobs.SelectedRows.Count == 1)
                {
                    Int32 index = dgvJobs.SelectedRows[0].Index;
                    // The index is checked against the binding source because the grid rows and
                    // the bound list can differ, for example while the data source is being
                    // replaced.
                    if (index >= 0 && index < bsJobs.Count && bsJobs[index] is JobDataSource)
                    {
                        // Returns the wrapped IJob rather than the JobDataSource row, so callers
                        // work with the job itself.
                        return ((JobDataSource)bsJobs[index]).Source;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Enabled state is set here, while visibility was fixed in the constructor, so hidden
        /// buttons still get an Enabled value but stay out of view. Refresh is never disabled.
        /// </summary>
        private void dgvJobs_SelectionChanged(object sender, EventArgs e)
        {
            IJob job = Current;
            if (job == null)
            {
                // Disabling the split button also stops its three report menu items from being
                // opened.
                bindingNavigatorPrintItemPlan.Enabled = false;
                bindingNavigatorViewItemCheck.Enabled = false;
                bindingNavigatorPrintItemCheck.Enabled = false;
                bindingNavigatorAddNewItem.Enabled = false;
                bindingNavigatorExportItem.Enabled = false;
                bindingNavigatorDeleteItem.Enabled = false;
                return;
            }

            bindingNavigatorViewItemCheck.Enabled = true;
            bindingNavigatorPrintItemCheck.Enabled = true;
            bindingNavigatorAddNewItem.Enabled = true;
            // A Production job allows plan printing and export. Any other status allows delete instead.
            // Check viewing, check printing and import are enabled for any selected job.
            if (job.Status == JobStatus.Production)
            {
                bindingNavigatorPrintItemPlan.Enabled = true;
                bindingNavigatorExportItem.Enabled = true;
                bindingNavigatorDeleteItem.Enabled = false;
            }
            else
            {
                bindingNavigatorPrintItemPlan.Enabled = false;
                bindingNavigatorExportItem.Enabled = false;
                bindingNavigatorDeleteItem.Enabled = true;
            }
        }
    }
}
