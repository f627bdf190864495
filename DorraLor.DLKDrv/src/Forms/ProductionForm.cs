/*
 * Shows a checklist of the given jobs, each ticked, and hands back the names the user leaves
 * ticked. _jobs keeps the names in the same order as the list's items, so a checked index picks
 * its name from _jobs. When at least one job is ticked, OK asks for confirmation first, and the
 * names reach JobsSelected only after a Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DorraLor.Core.Forms;
using DorraLor.DLKData;

namespace DorraLor.DLKDrv.Forms
{
    /// <summary>
    /// Lists the jobs past their end date, in the order given (oldest first), all ticked. OK asks
    /// for confirmation, keeps the ticked names in JobsSelected, sets DialogResult.OK and closes;
    /// the form is shown modeless, so it closes itself. Cancel or the close box deletes nothing.
    /// </summary>
    public class ProductionForm : Form
    {
        /// <summary>
        /// Parallel to clbJobs.Items: index i here is the name of list item i.
        /// </summary>
        private readonly List<string> _jobs = new List<string>();
        /// <summary>
        /// Starts as an empty array, so JobsSelected never returns null, even after Cancel.
        /// </summary>
        private string[] _jobsSelected = new string[] { };
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Label lMessage;
        private CheckedListBox clbJobs;
        private FlowLayoutPanel flpButtons;
        private Button btnOk;
        private Button btnCancel;

        public ProductionForm(IEnumerable<IJob> jobs)
        {
            InitializeComponent();
            Translator.Translate("PRODUCTIONFORM_", this, true);

            foreach (IJob job in jobs)
            {
                _jobs.Add(job.Name);
                // "{1:d}" formats the end date as a short date in the current culture, and true
                // ticks the item.
                clbJobs.Items.Add(string.Format("{0} ({1:d})", job.Name, job.EndProductionDate), true);
            }
        }

        /// <summary>
        /// Names of the jobs ticked when OK was confirmed; empty otherwise.
        /// </summary>
        public string[] JobsSelected
        {
            get { return _jobsSelected; }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // With nothing ticked, no question is asked, and the form still closes with OK and an
            // empty JobsSelected.
            List<string> selected = new List<string>();
            foreach (int index in clbJobs.CheckedIndices)
                selected.Add(_jobs[index]);

            // No is the default button; answering No leaves the list open.
            if (selected.Count > 0 &&
                FENLERENMessageBox.Show(this,
                    Translator.TranslateMessageBoxCaptionOnQuestion(),
                    Translator.TranslateMessageBoxTextOnDeleteDeliveredJobs(),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            _jobsSelected = selected.ToArray();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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
            tlpMain = new TableLayoutPanel();
            lMessage = new Label();
            clbJobs = new CheckedListBox();
            flpButtons = new FlowLayoutPanel();
            btnOk = new Button();
            btnCancel = new Button();
            tlpMain.SuspendLayout();
            flpButtons.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lMessage, 0, 0);
            tlpMain.Controls.Add(clbJobs, 0, 1);
            tlpMain.Controls.Add(flpButtons, 0, 2);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            // 
            // lMessage
            // 
            lMessage.Dock = DockStyle.Fill;
            lMessage.Name = "lMessage";
            lMessage.Text = "LMESSAGE";
            lMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clbJobs
            // 
            clbJobs.CheckOnClick = true;
            clbJobs.Dock = DockStyle.Fill;
            clbJobs.Name = "clbJobs";
            clbJobs.TabIndex = 0;
            // 
            // flpButtons
            // 
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOk);
            flpButtons.Dock = DockStyle.Fill;
            flpButtons.FlowDirection = FlowDirection.RightToLeft;
            flpButtons.Name = "flpButtons";
            // 
            // btnOk
            // 
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(90, 25);
            btnOk.TabIndex = 1;
            btnOk.Text = "BTNOK";
            btnOk.Click += OnOkClick;
            // 
            // btnCancel
            // 
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(90, 25);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "BTNCANCEL";
            btnCancel.Click += OnCancelClick;
            // 
            // ProductionForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(420, 300);
            Controls.Add(tlpMain);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProductionForm";
            Padding = new Padding(6);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CAPTION";
            flpButtons.ResumeLayout(false);
            tlpMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
