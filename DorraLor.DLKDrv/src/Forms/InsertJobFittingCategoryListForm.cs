/*
 * Progress form that copies a fitting-category list from the source provider into the data
 * provider. DoWork runs the copy and sets the title, while the process event overrides show
 * progress and the final outcome. A failed copy is traced and shown in a message box; it is not
 * rethrown. The context sets SourceProvider and DataProvider before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.Core.Diagnostics;
using DorraLor.Core.Forms;
using DorraLor.DLKData;

namespace DorraLor.DLKDrv.Forms
{
    public class InsertJobFittingCategoryListForm : ProcessForm
    {
        private string _listName;
        private IContainer components;

        public InsertJobFittingCategoryListForm()
            : this(null)
        {
        }

        public InsertJobFittingCategoryListForm(string listName)
        {
            InitializeComponent();
            // A null or empty name falls back to FITTINGCATEGORY, so the parameterless constructor
            // copies that list.
            _listName = (string.IsNullOrEmpty(listName) ? "FITTINGCATEGORY" : listName);

            Text = Translator.Translate("INSERTJOBFITTINGCATEGORYLISTFORM_CAPTION");
            Title = Translator.Translate("INSERTJOBFITTINGCATEGORYLISTFORM_LTITLE");
            Operation = Translator.Translate("INSERTJOBFITTINGCATEGORYLISTFORM_LOPERATION");
        }

        protected override void OnProcessBegin(object sender, JobEventArgs e)
        {
            Operation = Translator.TranslateBeginOnInsertJobFittingCategoryListProcess();
        }

        protected override void OnProcessProgress(object sender, JobEventProgressArgs e)
        {
            ProgressValue = e.Progress;
            Operation = e.EventDescription;
        }

        protected override void OnProcessComplete(object sender, JobEventCompleteArgs e)
        {
            if (e.Exception != null)
                Operation = Translator.TranslateErrorOnInsertJobFittingCategoryListProcess();
            else if (e.Cancelled)
                Operation = Translator.TranslateCancelledOnInsertJobFittingCategoryListProcess();
            else
                Operation = Translator.TranslateSuccessOnInsertJobFittingCategoryListProcess();
            // The progress bar is set to full whatever the outcome, so the form never shows a
            // partial bar once the process has ended.
            ProgressValue = 1d;
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            Title = Translator.TranslateInProgressOnInsertJobFittingCategoryListProcess(_listName);
            Operation = string.Empty;
            try
            {
                // Copies the named list from SourceProvider into DataProvider.
                SourceProvider.SaveJobFittingCategory(DataProvider, _listName);
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                // Activate brings the form to the front first, so the error box appears over it.
                Activate();
                ShowMessageBox(this, Translator.TranslateMessageBoxCaptionOnInsertJobFittingCategoryListError(_listName), ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 73);
            this.Name = "InsertJobFittingCategoryListForm";
            this.ResumeLayout(false);

        }
    }
}
