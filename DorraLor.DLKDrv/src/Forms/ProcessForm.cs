/*
 * Progress dialogs that each run one background job when shown and close themselves when it
 * finishes. ProcessForm ties the WorkerForm worker to a ProgressControl. Showing the form starts
 * Work, and the control animates while the worker runs. The completion handler stops the
 * animation, lets the base report any error, then closes the form. UpgradeForm and DeleteJobForm
 * supply DoWork and turn provider events raised during that work into progress text and yes/no
 * questions, using the base helpers that move message boxes onto the UI thread. Any close request
 * is refused while the worker is busy, so the dialog stays up until the job ends.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using DorraLor.Core.Diagnostics;
using DorraLor.DLKData;
using DorraLor.DLKDrv.Controls;

namespace DorraLor.DLKDrv.Forms
{
    /// <summary>
    /// Passes the ProgressControl's text and progress values through as form properties, so
    /// subclasses and callers can set them without reaching the control itself.
    /// </summary>
    public class ProcessForm : WorkerForm
    {
        private IContainer components;
        private ProgressControl pcProgress;

        public ProcessForm()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return pcProgress.Title; }
            set { pcProgress.Title = value; }
        }

        public string Operation
        {
            get { return pcProgress.Operation; }
            set { pcProgress.Operation = value; }
        }

        public double ProgressValue
        {
            get { return pcProgress.ProgressValue; }
            set { pcProgress.ProgressValue = value; }
        }

        public int ProgressMaximum
        {
            get { return pcProgress.ProgressMaximum; }
        }

        public int ProgressSteps
        {
            get { return pcProgress.ProgressSteps; }
            set { pcProgress.ProgressSteps = value; }
        }

        public int ProgressStep
        {
            get { return pcProgress.ProgressStep; }
            set { pcProgress.ProgressStep = value; }
        }

        public double ProgressPosition
        {
            get { return pcProgress.ProgressPosition; }
            set { pcProgress.ProgressPosition = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed dialog with no control box and no minimize or maximize buttons, so the
        /// title bar gives the user no way to close it. The progress control fills a sunken panel
        /// and is held at 60 pixels high; a maximum width of 0 means there is no width limit. Each
        /// subclass constructor overwrites the Text, Title and Operation strings set here with
        /// translated text.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ProcessForm));
            pcProgress = new ProgressControl();
            var pnlMain = new Panel();
            pnlMain.SuspendLayout();
            SuspendLayout();
            //
            // pnlMain
            //
            pnlMain.BorderStyle = BorderStyle.Fixed3D;
            pnlMain.Controls.Add(pcProgress);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(4, 4);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(486, 65);
            pnlMain.TabIndex = 0;
            //
            // pcProgress
            //
            pcProgress.Dock = DockStyle.Fill;
            pcProgress.Location = new System.Drawing.Point(0, 0);
            pcProgress.Margin = new Padding(0);
            pcProgress.MaximumSize = new System.Drawing.Size(0, 60);
            pcProgress.MinimumSize = new System.Drawing.Size(100, 60);
            pcProgress.Name = "pcProgress";
            pcProgress.Operation = "LOPERATION";
            pcProgress.ProgressPosition = 0D;
            pcProgress.ProgressStep = 0;
            pcProgress.ProgressSteps = 1;
            pcProgress.ProgressValue = 0D;
            pcProgress.Size = new System.Drawing.Size(482, 60);
            pcProgress.TabIndex = 0;
            pcProgress.Title = "LTITLE";
            //
            // ProcessForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(494, 73);
            ControlBox = false;
            Controls.Add(pnlMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProcessForm";
            Padding = new Padding(4);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CAPTION";
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Starting the work after the base raises Shown puts the dialog on screen before the
        /// worker begins, so any message box the work raises has a visible owner.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            Work();
        }

        /// <summary>
        /// Cancels the close outright while the worker is running; once it has finished, closing
        /// proceeds through the base as usual.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (IsBusy)
            {
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Work calls this just before it starts the worker, so the animation is already running
        /// when DoWork begins.
        /// </summary>
        protected override void RunWorkerStarting()
        {
            pcProgress.StartAnimation();
        }

        /// <summary>
        /// Stops the animation, then lets WorkerForm record and show any error, then closes. The
        /// close is accepted because BackgroundWorker no longer reports busy when it raises its
        /// completion event.
        /// </summary>
        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pcProgress.StopAnimation();
            base.RunWorkerCompleted(sender, e);
            Close();
        }
    }

    /// <summary>
    /// Runs DataProvider.Upgrade in the background. It reports through UpgradeSuccess whether the
    /// upgrade returned normally; the flag stays false until DoWork has finished successfully.
    /// </summary>
    public class UpgradeForm : ProcessForm
    {
        private IContainer components;
        private bool _success;

        /// <summary>
        /// The ProcessForm constructor has already run by this point and built the progress
        /// control. This class's own private InitializeComponent then sizes the form, and the
        /// translated texts replace the base ones.
        /// </summary>
        public UpgradeForm()
        {
            InitializeComponent();
            Text = Translator.Translate("UPGRADEFORM_CAPTION");
            Title = Translator.Translate("UPGRADEFORM_LTITLE");
            Operation = Translator.Translate("UPGRADEFORM_LOPERATION");
        }

        public bool UpgradeSuccess
        {
            get { return _success; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // UpgradeForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(494, 73);
            Name = "UpgradeForm";
            ResumeLayout(false);
        }

        protected override void OnProcessBegin(object sender, JobEventArgs e)
        {
            Operation = Translator.TranslateBeginOnUpgradeProcess();
        }

        protected override void OnProcessProgress(object sender, JobEventProgressArgs e)
        {
            // Progress events drive ProgressValue here, whereas DeleteJobForm sends them to
            // ProgressPosition.
            ProgressValue = e.Progress;
            Operation = e.EventDescription;
        }

        /// <summary>
        /// Picks the message by precedence: an exception wins over cancellation, and cancellation
        /// wins over success. Whatever the outcome, ProgressValue ends at 1.
        /// </summary>
        protected override void OnProcessComplete(object sender, JobEventCompleteArgs e)
        {
            if (e.Exception != null)
            {
                Operation = Translator.TranslateErrorOnUpgradeProcess();
            }
            else if (e.Cancelled)
            {
                Operation = Translator.TranslateCancelledOnUpgradeProcess();
            }
            else
            {
                Operation = Translator.TranslateSuccessOnUpgradeProcess();
            }
            ProgressValue = 1;
        }

        /// <summary>
        /// Shows the backup error, then asks whether to continue, with No as the default button.
        /// Any answer other than Yes sets e.Cancel, which is how the decision reaches whoever
        /// raised the event. A null e.Error shows nothing and leaves Cancel untouched.
        /// </summary>
        protected override void OnUpgradeSaveBackupError(object sender, JobEventUpgradeSaveBackupErrorArgs e)
        {
            if (e.Error != null)
            {
                Activate();
                FENLERENTracer.TraceEvent(TraceEventType.Error, e.Error);

                // ShowMessageBox runs on the UI thread when called from another thread and blocks
                // the caller until the user closes the box.
                ShowMessageBox(
                    this, 
                    Translator.TranslateMessageBoxCaptionOnUpgradeError(),
                    e.Error);

                Activate();

                if (ShowMessageBox(this, 
                    Translator.TranslateMessageBoxCaptionOnQuestion(), 
                    Translator.TranslateMessageBoxTextOnContinueUpgradeAfterSaveBackupError(),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Catches every exception from Upgrade, so an upgrade failure is shown here under the
        /// upgrade error caption rather than becoming the worker's Error.
        /// </summary>
        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DataProvider.Upgrade();
                _success = true;
            }
            catch (Exception ex)
            {
                _success = false;
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                Activate();
                ShowMessageBox(
                    this,
                    Translator.TranslateMessageBoxCaptionOnUpgradeError(),
                    ex);
                    
            }
        }

        /// <summary>
        /// The base call closes the form before the flag is cleared here. A non-null Error, meaning
        /// an exception escaped DoWork, forces UpgradeSuccess to false.
        /// </summary>
        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);

            if (Error != null)
            {
                _success = false;
            }
        }
    }

    /// <summary>
    /// Deletes each listed job from DataProvider and then from SourceProvider, looked up by name or
    /// by code. After a failure it asks whether to go on with the remaining jobs.
    /// </summary>
    public class DeleteJobForm : ProcessForm
    {
        /// <summary>
        /// These initial values are always overwritten by the constructor. The one-argument
        /// constructor passes InputType.Name and false.
        /// </summary>
        private readonly bool _full = true;
        /// <summary>
        /// Kept as passed in. If it is null, DoWork throws on its first line, and the base reports
        /// that as the worker's Error.
        /// </summary>
        private readonly string[] _jobs;
        private readonly InputType _input = InputType.Name;
        private IContainer components;

        public DeleteJobForm(string[] jobs)
            : this(jobs, InputType.Name, false)
        {
        }

        public DeleteJobForm(string[] jobs, InputType input, bool full)
        {
            InitializeComponent();
            _jobs = jobs;
            _input = input;
            _full = full;
            Text = Translator.Translate("DELETEJOBFORM_CAPTION");
            Title = Translator.Translate("DELETEJOBFORM_LTITLE");
            Operation = Translator.Translate("DELETEJOBFORM_LOPERATION");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "DeleteJobForm";
        }

        protected override void OnProcessBegin(object sender, JobEventArgs e)
        {
            Operation = Translator.TranslateBeginOnDeleteJobProcess();
        }

        protected override void OnProcessProgress(object sender, JobEventProgressArgs e)
        {
            // Progress events set ProgressPosition within the current step; DoWork advances
            // ProgressStep between the two provider phases.
            ProgressPosition = e.Progress;
            Operation = e.EventDescription;
        }

        /// <summary>
        /// Uses the same precedence as UpgradeForm: exception, then cancellation, then success. The
        /// position ends at 1 in every case.
        /// </summary>
        protected override void OnProcessComplete(object sender, JobEventCompleteArgs e)
        {
            if (e.Exception != null)
            {
                Operation = Translator.TranslateErrorOnDeleteJobProcess();
            }
            else if (e.Cancelled)
            {
                Operation = Translator.TranslateCancelledOnDeleteJobProcess();
            }
            else
            {
                Operation = Translator.TranslateSuccessOnDeleteJobProcess();
            }
            ProgressPosition = 1D;
        }

        /// <summary>
        /// Answers an export request for a job. It may ask up to two questions, each with No as the
        /// default. A No to the non-compliant question sets Cancel and skips the not-verified
        /// question. A null job is ignored and Cancel is left as it was.
        /// </summary>
        protected override void OnExportJob(object sender, JobEventExportJobArgs e)
        {
            IJob job = e.Job;
            if (job != null)
            {
                // The date is set before either question is asked, so it stays on the job even
                // when the export is then cancelled.
                job.EndProductionDate = DateTime.Today;

                if (e.CheckNotCompliant > 0)
                {
                    Activate();

                    if (
                        ShowMessageBox(this,
                            Translator.TranslateMessageBoxCaptionOnQuestion(),
                            Translator.TranslateMessageBoxTextOnExportJobQualityNotCompliant(job.Name),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) !=
                        DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                if (e.CheckNotVerified > 0)
                {
                    Activate();

                    if (
                        ShowMessageBox(this,
                            Translator.TranslateMessageBoxCaptionOnQuestion(),
                            Translator.TranslateMessageBoxTextOnExportJobQualityNotVerified(job.Name),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) !=
                        DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }


        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            // Each job takes two steps, one per provider. With 3 jobs, ProgressSteps is 6, and the
            // job at index 1 uses step 2 for the data provider and step 3 for the source provider.
            // An empty array gives 0 steps, and nothing is deleted.
            ProgressSteps = _jobs.Length*2;
            for (int index = 0; index < _jobs.Length; index++)
            {
                string job = _jobs[index];
                ProgressStep = index*2;
                // The position shown is 1-based: index 0 of three jobs is shown as 1 of 3.
                Title = Translator.TranslateInProgressOnDeleteJobProcess(job, index + 1, _jobs.Length);
                // Clears the text left over from the previous job before this job's events arrive.
                Operation = string.Empty;
                try
                {
                    // Re-read for every job. With quality off, both providers get true. With
                    // quality on, the data provider gets _full and the source provider gets false.
                    bool qualityManage = DLKitIni.Driver.QualityEnabled;
                    switch (_input)
                    {
                        case InputType.Code:
                            DataProvider.DeleteJobWithCode(job, _full || !qualityManage);
                            ProgressStep = index*2 + 1;
                            SourceProvider.DeleteJobWithCode(job, !qualityManage);
                            break;
                        case InputType.Name:
                            // Only deletions by name are written to FPProTracer, on success and on
                            // failure alike. The rethrow passes the failure on to the per-job
                            // handler below.
                            try
                            {
                                DataProvider.DeleteJobWithName(job, _full || !qualityManage);
                                ProgressStep = index*2 + 1;
                                SourceProvider.DeleteJobWithName(job, !qualityManage);
                                
                                FPProTracer.Write("DELETEDLKIT", job);
                            }
                            catch (Exception ex)
                            {
                                FPProTracer.Write("DELETEDLKIT", job, ex);
                                throw;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failed job is caught here, so it never becomes the worker's Error, and the
                    // loop may move on to the next job.
                    FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                    Activate();
                    ShowMessageBox(
                        this,
                        Translator.TranslateMessageBoxCaptionOnDeleteJobError(job),
                        ex);

                    // The question is asked only when more jobs follow. Any answer other than Yes
                    // (No is the default) ends the loop with the remaining jobs left in place.
                    if (index < _jobs.Length - 1)
                    {
                        Activate();

                        if (ShowMessageBox(this,
                            Translator.TranslateMessageBoxCaptionOnQuestion(),
                            Translator.TranslateMessageBoxTextOnContinueDeletingJob(),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        {
                            break;
                        }
                    }
                }
            }
        }

        #region Nested type: InputType

        /// <summary>
        /// Chooses whether each entry of _jobs goes to the WithCode or the WithName delete methods.
        /// </summary>
        public enum InputType
        {
            Code,
            Name,
        }

        #endregion
    }
}
