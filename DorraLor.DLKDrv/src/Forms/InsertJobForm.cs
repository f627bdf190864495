/*
 * Inserts a list of named jobs one after another as the form's background work, and reports
 * progress and outcome in the form's title and operation text. DoWork hands each name to
 * SourceProvider.SaveJobWithName with DataProvider and records the names that return true, which
 * JobsAdded exposes afterwards. OnInsertJob, overridden from ProcessForm, adjusts each job's
 * production dates. For a job that already exists, it may ask the user whether to replace it.
 * Every attempt is logged through FPProTracer under the code INSERTDLKIT, together with the
 * exception when one is thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DorraLor.Core.Diagnostics;
using DorraLor.DLKData;

namespace DorraLor.DLKDrv.Forms
{
    /// <summary>
    /// Form di inserimento job
    /// </summary>
    public class InsertJobForm : ProcessForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Names to insert, in the given order; it must not be null because DoWork reads its
        /// Length.
        /// </summary>
        private readonly string[] _jobs;
        /// <summary>
        /// Holds only names whose save returned true; a false return or an exception leaves the
        /// name out.
        /// </summary>
        private readonly List<string> _jobsAdded = new List<string>();

        private readonly JobImportType _importType;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 73);
            this.Name = "InsertJobForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lista dei job inseriti
        /// </summary>
        public string[] JobsAdded
        {
            get
            {
                return this._jobsAdded.ToArray();
            }
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="jobsName">Job da inserire</param>
        /// <param name="importType">Tipo di importazione</param>
        public InsertJobForm(string[] jobsName, JobImportType importType)
        {
            InitializeComponent();

            this._jobs = jobsName;
            this._importType = importType;

            this.Text = Translator.Translate("INSERTJOBFORM_CAPTION");
            this.Title = Translator.Translate("INSERTJOBFORM_LTITLE");
            this.Operation = Translator.Translate("INSERTJOBFORM_LOPERATION");
        }

        #region Process

        protected override void OnProcessBegin(object sender, JobEventArgs e)
        {
            this.Operation = Translator.TranslateBeginOnInsertJobProcess();
        }

        protected override void OnProcessProgress(object sender, JobEventProgressArgs e)
        {
            this.ProgressPosition = e.Progress;
            this.Operation = e.EventDescription;
        }

        protected override void OnProcessComplete(object sender, JobEventCompleteArgs e)
        {
            if (e.Exception != null)
                this.Operation = Translator.TranslateErrorOnInsertJobProcess();
            else if (e.Cancelled)
                this.Operation = Translator.TranslateCancelledOnInsertJobProcess();
            else
                this.Operation = Translator.TranslateSuccessOnInsertJobProcess();

            this.ProgressPosition = 1;
        }

        protected override void OnInsertJob(object sender, JobEventInsertJobArgs e)
        {
            IJob job = e.Job;

            if (job != null)
            {
                // Production starts today and must end no earlier than today plus JobMeanLifeTime
                // days. With a lifetime of 30, an end date 10 days away is moved to 30 days away,
                // while one 40 days away stays.
                job.StartProductionDate = DateTime.Today;
                DateTime jobDeliveryDateLimit = DateTime.Today.AddDays(DLKitIni.Driver.JobMeanLifeTime);
                if (job.EndProductionDate<jobDeliveryDateLimit)
                {                        
                    job.EndProductionDate = jobDeliveryDateLimit;
                }

                // An existing job is only questioned when replacement is enabled; otherwise no
                // flag is set here.
                if (e.Exists)
                {
                    if (DLKitIni.Driver.ReplaceJobEnabled)
                    {
                        this.Activate();
                        // No is the default button, so Enter keeps the existing job and cancels
                        // this insert; Yes replaces it and also sets DeleteQuality.
                        if (ShowMessageBox(this, Translator.TranslateMessageBoxCaptionOnQuestion(), Translator.TranslateMessageBoxTextOnReplaceJob(job.Name),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                            e.Cancel = true;
                        else
                        {
                            e.Replace = true;
                            e.DeleteQuality = true;
                        }
                    }
                }
            }
        }

        #endregion

        protected override void DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // ProgressStep is zero-based while the title counts from one: with three jobs, the
            // second pass sets step 1 and shows 2 of 3.
            this.ProgressSteps = this._jobs.Length;

            for (int i = 0; i < this._jobs.Length; i++)
            {
                string jobName = this._jobs[i];
                this.ProgressStep = i;
                this.Title = Translator.TranslateInProgressOnInsertJobProcess(jobName, i + 1, this._jobs.Length);
                this.Operation = string.Empty;
                try
                {
                    // A false return is not an error: the name is just not recorded, and the trace
                    // still logs OK.
                    if (this.SourceProvider.SaveJobWithName(this.DataProvider, jobName, this._importType))
                        this._jobsAdded.Add(jobName);
                    FPProTracer.Write("INSERTDLKIT", jobName);
                }
                catch(Exception ex)
                {
                    //E' andata male
                    FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                    FPProTracer.Write("INSERTDLKIT", jobName, ex);

                    this.Activate();
                    ShowMessageBox(this, Translator.TranslateMessageBoxCaptionOnInsertJobError(jobName), ex);
                    // After a failure the user is asked whether to go on, except after the last
                    // job. Answering No stops the loop, and names already saved stay in JobsAdded.
                    if (i < this._jobs.Length - 1)
                    {
                        this.Activate();
                        if (ShowMessageBox(this, Translator.TranslateMessageBoxCaptionOnQuestion(), Translator.TranslateMessageBoxTextOnContinueInsertingJob(), 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                            return;
                    }
                }
            }
        }
    }
}
