/*
 * Shows a read-only property sheet for one executed check. The protected constructor builds a
 * two-column details list and a button bar, works out the full path of the check's reference
 * document, and then fills the rows in a fixed order. Subclasses give a caption key and add their
 * own job rows through the AddJobRows hook. That hook runs inside the base constructor, after the
 * job-name row and before the phase row. Every label is a translation key built from one shared
 * prefix, and the document button opens the resolved path through the shell.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.DataSources;

namespace DorraLor.FPQuality.Forms.Check
{
    /// <summary>
    /// Modal property sheet of one executed check: a list of property/value rows and, when the
    /// check has a reference document under the quality folder, a button that opens it.
    /// </summary>
    public class CheckPropertyForm : Form
    {
        /// <summary>
        /// Every translation key on this sheet starts with this prefix, buttons included; for
        /// example the row key "NAME" is looked up as "CHECKPROPERTY_NAME".
        /// </summary>
        protected const string RowLabelPrefix = "CHECKPROPERTY_";

        private readonly JobQualityHistoryCheckDataSource _check;
        private readonly ListView lvProperties = new ListView();
        private readonly Button btnDocument = new Button();
        private readonly Button btnOk = new Button();
        /// <summary>
        /// Set only in the constructor, and only when the check's document has a non-empty file
        /// name; otherwise it stays null.
        /// </summary>
        private readonly string _documentPath;

        public JobQualityHistoryCheckDataSource Check
        {
            get { return _check; }
        }

        /// <summary>
        /// Full path of the check's reference document, or null when it has none.
        /// </summary>
        public string DocumentPath
        {
            get { return _documentPath; }
        }

        /// <summary>
        /// The rows shown, as label and value.
        /// </summary>
        public ListView.ListViewItemCollection Rows
        {
            // Each item's text is the translated label, and its single sub-item holds the value.
            get { return lvProperties.Items; }
        }

        public CheckPropertyForm()
        {
        }

        /// <summary>
        /// check and check.Source must not be null, because both are dereferenced here; only
        /// exec.Check is tested for null.
        /// </summary>
        protected CheckPropertyForm(string captionKey, JobQualityHistoryCheckDataSource check, string qualityPath)
        {
            // Assigned first because AddJobRows overrides run later in this constructor and reach
            // the check through Check and AddJobItemRows.
            _check = check;
            Text = Translator.Run(captionKey);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(420, 360);

            lvProperties.Dock = DockStyle.Fill;
            lvProperties.View = View.Details;
            lvProperties.FullRowSelect = true;
            lvProperties.HeaderStyle = ColumnHeaderStyle.None;
            // The header is hidden, so the column captions stay empty; the widths 140 + 260 = 400
            // fit inside the 420-pixel client width.
            lvProperties.Columns.Add("", 140);
            lvProperties.Columns.Add("", 260);

            // Right-to-left flow puts the first button added, OK, at the right edge and the
            // document button to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            btnOk.Text = Translator.Run(RowLabelPrefix + "BTNOK");
            btnOk.DialogResult = DialogResult.OK;
            btnDocument.Text = Translator.Run(RowLabelPrefix + "BTNDOCUMENT");
            btnDocument.AutoSize = true;
            btnDocument.Click += btnDocument_Click;
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnDocument);
            // The list is added before the bar, so WinForms docks the bar to the bottom first and
            // the Fill list takes the remaining space; swapping these two lines lets the list
            // cover the bar.
            Controls.Add(lvProperties);
            Controls.Add(buttons);
            // Both Enter and Escape press OK, and its DialogResult closes the form when it is
            // shown as a dialog.
            AcceptButton = btnOk;
            CancelButton = btnOk;

            // When exec.Check is null, no path is set and the document row shows the no-info
            // label.
            IJobQualityHistoryCheckExec exec = check.Source;
            IJobQualityProductionDocument document = exec.Check == null ? null : exec.Check.Document;
            if (document != null && !String.IsNullOrEmpty(document.FileName))
            {
                // A null quality path counts as empty, so the bare file name is used; "C:\Q" and
                // "spec.pdf" give "C:\Q\spec.pdf", and a rooted file name is returned unchanged.
                _documentPath = Path.Combine(qualityPath ?? String.Empty, document.FileName);
            }
            // The button is disabled both when there is no path and when the file is missing at
            // build time; a file removed later is caught by the click handler.
            btnDocument.Enabled = _documentPath != null && File.Exists(_documentPath);

            // A null job gives an empty value. Subclass rows are inserted right after this row.
            AddRow("JOB", check.Job == null ? String.Empty : check.Job.Name);
            AddJobRows();
            AddRow("PHASE", check.Phase);
            AddRow("NAME", check.Name);
            AddRow("DESCRIPTION", check.Description);
            AddRow("SAMPLING", check.Sampling);
            AddRow("STATUS", check.StatusDescription);
            AddRow("DATE", check.VerificationDateDescription);
            AddRow("ACCOUNT", check.Account);
            AddRow("NONCONFORMITY", check.Nonconformity);
            AddRow("SOLUTION", check.NonconformitySolution);
            AddRow("NOTE", check.Note);
            // The document's Name is shown even when its file name is empty and the button stays
            // disabled.
            AddRow("DOCUMENT", document == null ? Translator.LabelNOINFO : document.Name);
        }

        /// <summary>
        /// Rows about the job and the job item, added after the job's name.
        /// </summary>
        protected virtual void AddJobRows()
        {
        }

        /// <summary>
        /// A null value is shown as an empty cell, never as the text "null".
        /// </summary>
        protected void AddRow(string labelKey, string value)
        {
            ListViewItem item = new ListViewItem(Translator.Run(RowLabelPrefix + labelKey));
            item.SubItems.Add(value ?? String.Empty);
            lvProperties.Items.Add(item);
        }

        /// <summary>
        /// The item rows shared by the production and history sheets.
        /// </summary>
        protected void AddJobItemRows()
        {
            // info is dereferenced without a null check, so only sheets whose check carries item
            // info should call this method.
            JobProductionItemInfo info = _check.JobItemInfo;
            AddRow("ITEMTYPE", info.TypeDescription);
            AddRow("ITEMNAME", info.Name);
            AddRow("ITEMDESCRIPTION", info.Description);
        }

        private void btnDocument_Click(object sender, EventArgs e)
        {
            try
            {
                // Reached only while the button is enabled, so the path is set; the shell opens
                // the file with its associated program, and any failure is shown in a message box.
                Process.Start(_documentPath);
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }
    }
}
