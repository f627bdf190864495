/*
 * Builds a dialog with one row per job and item type, where each row pairs labels with a combo of
 * the quality plans for that type. The constructor gathers each job's types and calls AddRow for
 * each one. AddRow records the row's job, type and combo in three lists at the same index.
 * OnOkClick walks those lists and passes each row that has a plan to ExecuteJobQualityMapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using DorraLor.Core.Diagnostics;
using DorraLor.Core.Forms;
using DorraLor.DLKData;

namespace DorraLor.DLKDrv.Forms
{
    /// <summary>
    /// Manual counterpart of the default quality mapping: one row for each imported job and each
    /// of its item types (the job as a whole first), where the user picks the quality plan of that
    /// type, the default plan preselected. Save maps the rows that have a plan through the data
    /// source and closes; Cancel closes without mapping.
    /// </summary>
    public class JobQualityMapperForm : Form
    {
        private readonly DLKitDataSource _dataSource;
        /// <summary>
        /// The three row lists are parallel: entry i of each belongs to layout row i. Only AddRow
        /// appends to them, and it appends to all three together.
        /// </summary>
        private readonly List<IJob> _rowJobs = new List<IJob>();
        private readonly List<JobItemType> _rowTypes = new List<JobItemType>();
        private readonly List<ComboBox> _rowPlans = new List<ComboBox>();
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Label lMessage;
        private TableLayoutPanel tlpMapping;
        private FlowLayoutPanel flpButtons;
        private Button btnOk;
        private Button btnCancel;

        /// <param name="phases">Unused here: each plan carries its own phases.</param>
        public JobQualityMapperForm(DLKitDataSource dataSource, IEnumerable<IJob> jobs,
                                    JobQualityProductionPlanCollection plans,
                                    JobQualityProductionPhaseCollection phases)
        {
            // The translator is called after InitializeComponent so that the controls already
            // exist when the form is handed to it.
            InitializeComponent();
            Translator.Translate("JOBQUALITYMAPPERFORM_", this, true);
            _dataSource = dataSource;

            // Layout is suspended while rows are added so the table is laid out once at
            // ResumeLayout, not once for each added control.
            tlpMapping.SuspendLayout();
            foreach (IJob job in jobs)
            {
                // Undefined, standing for the job as a whole, comes first, and the other types
                // follow in the order they first appear, each once. For example, items of types A,
                // B, A give rows Undefined, A, B. An item of type Undefined adds no row of its
                // own.
                List<JobItemType> types = new List<JobItemType>();
                types.Add(JobItemType.Undefined);
                foreach (JobProductionItemInfo item in job.GetItems())
                    if (!types.Contains(item.Type))
                        types.Add(item.Type);
                foreach (JobItemType type in types)
                    AddRow(job, type, plans);
            }
            // An empty last row takes the leftover height, so every row keeps its own height.
            tlpMapping.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // Counts the filler row into the grid after the last mapping row, alongside the style
            // just added.
            tlpMapping.RowCount++;
            tlpMapping.ResumeLayout();
        }

        private void AddRow(IJob job, JobItemType type, JobQualityProductionPlanCollection plans)
        {
            ComboBox cbPlan = new ComboBox();
            // DropDownList allows only listed entries, so SelectedItem is always one of the
            // PlanItems added here.
            cbPlan.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPlan.Dock = DockStyle.Fill;
            // The name uses the count before this row is appended, giving cbPlan0, cbPlan1 and so
            // on, one per row.
            cbPlan.Name = string.Format("cbPlan{0}", _rowPlans.Count);
            // The no-plan entry at index 0 stays selected when no matching plan carries
            // OptionDefault.
            cbPlan.Items.Add(new PlanItem(null));
            cbPlan.SelectedIndex = 0;
            foreach (IJobQualityProductionPlan plan in plans)
                if (plan.JobItemType == type)
                {
                    int index = cbPlan.Items.Add(new PlanItem(plan));
                    // If several matching plans carry OptionDefault, the last one in the
                    // collection ends up selected.
                    if ((plan.Option & JobQualityPlanOption.OptionDefault) != 0)
                        cbPlan.SelectedIndex = index;
                }

            // RowCount starts at 0 in InitializeComponent, and the post-increment returns the old
            // count as this row's index, so the first row is 0.
            int row = tlpMapping.RowCount++;
            tlpMapping.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tlpMapping.Controls.Add(NewLabel(job.Name), 0, row);
            tlpMapping.Controls.Add(NewLabel(JobProductionItemInfo.GetTypeDescription(type)), 1, row);
            tlpMapping.Controls.Add(cbPlan, 2, row);
            _rowJobs.Add(job);
            _rowTypes.Add(type);
            _rowPlans.Add(cbPlan);
        }

        private static Label NewLabel(string text)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = text;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            return label;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // An error is shown and the form stays open, so the user may retry or cancel.
            try
            {
                // Rows are mapped in order, one call each. If a call throws, the rows before it
                // have already been passed to the data source.
                for (int i = 0; i < _rowPlans.Count; i++)
                {
                    // The cast never yields null, because every combo has an item selected from
                    // AddRow onward.
                    IJobQualityProductionPlan plan = ((PlanItem)_rowPlans[i].SelectedItem).Plan;
                    if (plan != null)
                        _dataSource.ExecuteJobQualityMapping(_rowJobs[i], _rowTypes[i], plan);
                }
            }
            catch (Exception ex)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
                FENLERENMessageBox.Show(this, Translator.TranslateMessageBoxCaptionOnError(), ex);
                return;
            }
            // Reached only when every mapping call has returned.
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
            tlpMapping = new TableLayoutPanel();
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
            tlpMain.Controls.Add(tlpMapping, 0, 1);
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
            // tlpMapping
            // 
            tlpMapping.AutoScroll = true;
            tlpMapping.ColumnCount = 3;
            tlpMapping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            tlpMapping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpMapping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            tlpMapping.Dock = DockStyle.Fill;
            tlpMapping.Name = "tlpMapping";
            tlpMapping.RowCount = 0;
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
            // JobQualityMapperForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(520, 360);
            Controls.Add(tlpMain);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "JobQualityMapperForm";
            Padding = new Padding(6);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CAPTION";
            flpButtons.ResumeLayout(false);
            tlpMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// A combo entry: a plan shown by its name, or no plan.
        /// </summary>
        private class PlanItem
        {
            public readonly IJobQualityProductionPlan Plan;

            public PlanItem(IJobQualityProductionPlan plan)
            {
                Plan = plan;
            }

            /// <summary>
            /// The combo shows each item through ToString.
            /// </summary>
            public override string ToString()
            {
                return Plan == null ? Translator.Translate("JOBQUALITYMAPPERFORM_NOPLAN") : Plan.Name;
            }
        }
    }
}
