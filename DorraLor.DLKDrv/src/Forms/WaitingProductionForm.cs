/*
 * Finds the production jobs whose end-production date is before today and sorts them, earliest
 * first. ApplicationFormContext reads JobsSelectedCount to decide whether to open ProductionForm,
 * which receives JobsSelected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.DLKData;

namespace DorraLor.DLKDrv.Forms
{
    public class WaitingProductionForm : WaitingForm
    {
        /// <summary>
        /// Filled only by DoWork, so it stays empty until the wait has run.
        /// </summary>
        private readonly List<IJob> _jobsSelected = new List<IJob>();
        private IContainer components = null;

        public IEnumerable<IJob> JobsSelected
        {
            get { return _jobsSelected; }
        }

        public int JobsSelectedCount
        {
            get { return _jobsSelected.Count; }
        }

        public WaitingProductionForm()
        {
            InitializeComponent();

            Message = Translator.Translate("WAITINGPRODUCTIONFORM_LMESSAGE");
            ErrorCaption = Translator.Translate("WAITINGPRODUCTIONFORM_ERRORCAPTION");
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (IJob job in DataProvider.GetJobs(JobStatus.Production))
                if (job.EndProductionDate.Date < DateTime.Today)
                    _jobsSelected.Add(job);
            // Ascending order puts the most overdue job first.
            _jobsSelected.Sort(CompareJobDeliveryDate);
        }

        private int CompareJobDeliveryDate(IJob x, IJob y)
        {
            return DateTime.Compare(x.EndProductionDate, y.EndProductionDate);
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
            this.ClientSize = new System.Drawing.Size(350, 100);
            this.Name = "WaitingProductionForm";
            this.ResumeLayout(false);

        }
    }
}
