using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorraLor.Core.Forms
{
    /// <summary>
    /// A small borderless popup with a title and a text, shown without taking the focus at the
    /// bottom right of the screen's working area, near the notification area. It closes itself
    /// after a few seconds, or when its title, text or close mark is clicked. A click on the title
    /// or the text raises its event first, then the window closes; WindowClosed is raised however
    /// the window closes.
    /// </summary>
    public class NotifyWindow : Form
    {
        private const int VisibleTime = 8000;
        private const int ScreenMargin = 8;

        private readonly Label _title = new Label();
        private readonly Label _text = new Label();
        private readonly Label _close = new Label();
        private readonly Timer _timer = new Timer();

        public event EventHandler TitleClicked;
        public event EventHandler TextClicked;
        public event EventHandler WindowClosed;

        public NotifyWindow(string title, string text)
        {
            Name = "NotifyWindow";
            Text = title;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            ClientSize = new Size(300, 100);

            _title.Text = title;
            _title.Font = new Font(Font, FontStyle.Bold);
            _title.Bounds = new Rectangle(8, 6, 264, 20);
            _title.AutoEllipsis = true;
            _title.Cursor = Cursors.Hand;
            _title.Click += delegate { OnClicked(TitleClicked); };

            _text.Text = text;
            _text.Bounds = new Rectangle(8, 30, 284, 62);
            _text.AutoEllipsis = true;
            _text.Cursor = Cursors.Hand;
            _text.Click += delegate { OnClicked(TextClicked); };

            _close.Text = "x";
            _close.TextAlign = ContentAlignment.MiddleCenter;
            _close.Bounds = new Rectangle(276, 4, 20, 20);
            _close.Cursor = Cursors.Hand;
            _close.Click += delegate { Close(); };

            Controls.AddRange(new Control[] { _title, _text, _close });

            _timer.Interval = VisibleTime;
            _timer.Tick += delegate { Close(); };
        }

        /// <summary>
        /// Shows the window at the bottom right of the working area and starts the time after
        /// which it closes.
        /// </summary>
        public void Notify()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - ScreenMargin, area.Bottom - Height - ScreenMargin);
            Show();
            _timer.Start();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _timer.Stop();
            base.OnFormClosed(e);
            if (WindowClosed != null) WindowClosed(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }

        private void OnClicked(EventHandler handler)
        {
            _timer.Stop();
            if (handler != null) handler(this, EventArgs.Empty);
            Close();
        }
    }
}
