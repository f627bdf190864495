/*
 * Borderless wait dialogs with an endlessly cycling progress bar, for background work that reports
 * no progress of its own. WaitingForm starts the WorkerForm worker when shown and runs a UI timer
 * that advances the bar while the worker is busy. When the worker completes, it closes itself
 * after the base has shown any error. WaitingVersionForm supplies the work: a version test on each
 * provider that has been set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DorraLor.DLKData;

namespace DorraLor.DLKDrv.Forms
{
    public class WaitingForm : WorkerForm
    {
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread and can update the bar
        /// directly.
        /// </summary>
        private readonly Timer _progressTimer = new Timer();
        private IContainer components;
        private Label lMessage;
        private ProgressBar pbProgress;
        private TableLayoutPanel tlpMain;

        public WaitingForm()
        {
            InitializeComponent();

            _progressTimer.Interval = 10;
            _progressTimer.Tick += OnProgressTimerTick;
        }

        public string Message
        {
            get { return lMessage.Text; }
            set { lMessage.Text = value; }
        }


        private void OnProgressTimerTick(object sender, EventArgs e)
        {
            // Advances one unit and wraps before reaching Maximum. With the default Maximum of
            // 100, a value of 99 becomes 0, so the bar fills and restarts every 100 ticks, about
            // once a second.
            pbProgress.Value = (pbProgress.Value + 1)%pbProgress.Maximum;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Work();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (IsBusy)
            {
                e.Cancel = true;
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void RunWorkerStarting()
        {
            _progressTimer.Start();
        }

        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stopped before the base shows any error box, so the bar does not keep cycling behind
            // that box.
            _progressTimer.Stop();
            base.RunWorkerCompleted(sender, e);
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
            tlpMain = new TableLayoutPanel();
            lMessage = new Label();
            pbProgress = new ProgressBar();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(lMessage, 0, 0);
            tlpMain.Controls.Add(pbProgress, 0, 1);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(10, 10);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tlpMain.Size = new System.Drawing.Size(330, 80);
            tlpMain.TabIndex = 0;
            tlpMain.UseWaitCursor = true;
            // 
            // lMessage
            // 
            lMessage.Dock = DockStyle.Fill;
            lMessage.Location = new System.Drawing.Point(3, 0);
            lMessage.Name = "lMessage";
            lMessage.Size = new System.Drawing.Size(324, 55);
            lMessage.TabIndex = 1;
            lMessage.Text = "LMESSAGE";
            lMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lMessage.UseWaitCursor = true;
            // 
            // pbProgress
            // 
            pbProgress.Dock = DockStyle.Fill;
            pbProgress.Location = new System.Drawing.Point(3, 58);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new System.Drawing.Size(324, 19);
            pbProgress.TabIndex = 2;
            pbProgress.UseWaitCursor = true;
            // 
            // WaitingForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(350, 100);
            Controls.Add(tlpMain);
            Cursor = Cursors.WaitCursor;
            FormBorderStyle = FormBorderStyle.None;
            Name = "WaitingForm";
            Padding = new Padding(10);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            UseWaitCursor = true;
            tlpMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }

    public class WaitingVersionForm : WaitingForm
    {
        private IContainer components;

        public WaitingVersionForm()
        {
            InitializeComponent();
            Message = Translator.Translate("WAITINGVERSIONFORM_LMESSAGE");
            ErrorCaption = Translator.Translate("WAITINGVERSIONFORM_ERRORCAPTION");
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
            Text = "WaitingVersionForm";
        }

        /// <summary>
        /// An exception from either test ends DoWork and reaches the base as the worker's Error,
        /// shown under the ErrorCaption set in the constructor. If the source test throws, the data
        /// test does not run.
        /// </summary>
        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            if (SourceProvider != null)
            {
                SourceProvider.TestVersion();
            }

            if (DataProvider != null)
            {
                DataProvider.TestVersion();    
            }
        }
    }
}
