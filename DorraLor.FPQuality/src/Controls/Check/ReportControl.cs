/*
 * Builds a job report as a list of fixed-width text lines, shows it in a read-only monospace text
 * box and prints it through a print preview. A derived class supplies Title and BuildBody. Build
 * clears the lines, writes a common header from the job, calls BuildBody to append lines with Add
 * and Row, and then copies the joined lines into the text box. Printing reads the same line list,
 * and _printLine carries the position from one page to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.DataSources;
using DorraLor.FPQuality.Properties;

namespace DorraLor.FPQuality.Controls.Check
{
    /// <summary>
    /// Base of the job reports: a read-only page of text lines built by the derived report,
    /// with a button that previews and prints it.
    /// </summary>
    public abstract class ReportControl : TabStripControl
    {
        private const string ReportLabelPrefix = "REPORT_";

        private readonly IJob _job;
        private readonly TextBox tbReport = new TextBox();
        private readonly ToolStrip tsMain = new ToolStrip();
        private readonly List<string> _lines = new List<string>();
        /// <summary>
        /// Index of the next line to print. It persists across PrintPage calls so each page
        /// continues where the previous one stopped, and BeginPrint resets it to zero.
        /// </summary>
        private int _printLine;

        public IJob Job
        {
            get { return _job; }
        }

        /// <summary>
        /// The report as built, one entry a line.
        /// </summary>
        public string[] Lines
        {
            // ToArray returns a new array, so callers cannot change the list that Build and
            // printing use.
            get { return _lines.ToArray(); }
        }

        protected ReportControl(TabStrip container, DLKitDataSource dataSource, IJob job)
            : base(container, dataSource)
        {
            _job = job;
            Dock = DockStyle.Fill;
            tbReport.Multiline = true;
            tbReport.ReadOnly = true;
            tbReport.WordWrap = false;
            tbReport.ScrollBars = ScrollBars.Both;
            tbReport.Dock = DockStyle.Fill;
            tbReport.BackColor = SystemColors.Window;
            // A monospace font keeps the padded columns built by Row aligned, and printing draws
            // with this same font.
            tbReport.Font = new Font(FontFamily.GenericMonospace, 9F);
            ToolStripButton tsbPrint = new ToolStripButton(Label("TSBPRINT"), Resources.clipboard_printer);
            tsbPrint.Click += tsbPrint_Click;
            tsMain.Items.Add(tsbPrint);
            Controls.Add(tbReport);
            // The tool strip is added after the filling text box so it is docked first and takes
            // the top edge; the text box then fills the rest.
            Controls.Add(tsMain);
        }

        protected static string Label(string key)
        {
            return Translator.Run(ReportLabelPrefix + key);
        }

        /// <summary>
        /// Builds the report again from the store and shows it.
        /// </summary>
        protected void Build()
        {
            // Clearing first lets Build run again without repeating lines; only lines appended
            // through Add reach the text box and the printout.
            _lines.Clear();
            JobDataSource job = new JobDataSource(_job);
            Add(Title);
            Add(new string('=', 100));
            // Header rows use a 20-character label column and an 80-character value column,
            // matching the 100-character rule above.
            Add(Row(new[] {20, 80}, Label("JOB"), job.Code + " - " + job.Name));
            Add(Row(new[] {20, 80}, Label("CUSTOMER"), job.Customer));
            Add(Row(new[] {20, 80}, Label("SITE"), job.Site));
            Add(Row(new[] {20, 80}, Label("STATUS"), job.StatusDescription));
            Add(Row(new[] {20, 80}, Label("PRINTDATE"), DateTime.Now.ToString("g")));
            Add(String.Empty);
            BuildBody();
            tbReport.Text = String.Join(Environment.NewLine, _lines.ToArray());
        }

        protected abstract string Title { get; }

        protected abstract void BuildBody();

        protected void Add(string line)
        {
            _lines.Add(line);
        }

        /// <summary>
        /// Cells padded to their column widths; a cell longer than its column is cut.
        /// </summary>
        protected static string Row(int[] widths, params string[] cells)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < cells.Length; i++)
            {
                string cell = cells[i] ?? String.Empty;
                // Widths needs an entry for every cell, and each width must be at least 1, or the
                // index or Substring throws.
                int width = widths[i];
                // A cell is cut to width - 1 so at least one space separates the columns. For
                // example, with widths {5, 10} and cells "Status" and "Open", "Status" (6 >= 5)
                // becomes "Stat", padded to "Stat ", giving "Stat Open". The last cell is cut but
                // not padded.
                if (cell.Length >= width) cell = cell.Substring(0, width - 1);
                sb.Append(i == cells.Length - 1 ? cell : cell.PadRight(width));
            }
            return sb.ToString().TrimEnd();
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            try
            {
                using (PrintDocument document = new PrintDocument())
                using (PrintPreviewDialog preview = new PrintPreviewDialog())
                {
                    document.DocumentName = Title;
                    document.BeginPrint += delegate { _printLine = 0; };
                    document.PrintPage += document_PrintPage;
                    preview.Document = document;
                    preview.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }

        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            float lineHeight = tbReport.Font.GetHeight(e.Graphics);
            float y = e.MarginBounds.Top;
            // Lines are drawn down from the top margin while a whole line still fits above the
            // bottom margin. For example, a 100-unit margin height and 15-unit lines fit 6 lines
            // on a page.
            while (_printLine < _lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(_lines[_printLine++], tbReport.Font, Brushes.Black, e.MarginBounds.Left, y);
                y += lineHeight;
            }
            // While lines remain, HasMorePages makes the print system call PrintPage again for the
            // next page.
            e.HasMorePages = _printLine < _lines.Count;
        }
    }
}
