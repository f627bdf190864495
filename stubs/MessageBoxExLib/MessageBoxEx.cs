// Stand-in for MessageBoxEx of the third-party library Utils.MessageBoxExLib, written from
// KeepInSync's calls: a modal Windows Forms message box with the buttons added to it, an optional
// icon and alert sound (played on Windows only: Mono's player never finishes without a sound
// device), and an optional timeout with a periodic TimeoutTick (the text may change
// while the box is shown). Show returns the Value of the pressed button, the cancel button's Value
// when the box is closed otherwise, or "Timeout" when the timeout runs out.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace Utils.MessageBoxExLib
{
    public class MessageBoxEx : IWin32Window
    {
        private const int TickInterval = 1000;
        private const int MaxTextWidth = 400;
        private const int Margin = 12;
        private const int IconSize = 32;

        private readonly string _name;
        private readonly List<MessageBoxExButton> _buttons = new List<MessageBoxExButton>();
        private readonly Stopwatch _watch = new Stopwatch();
        private string _caption = String.Empty;
        private string _text = String.Empty;
        private Form _form;
        private Label _label;
        private List<Button> _formButtons;
        private string _result;

        /// <summary>Raised about every second while a box with a Timeout is shown.</summary>
        public event EventHandler TimeoutTick;

        internal MessageBoxEx(string name)
        {
            _name = name;
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value ?? String.Empty;
                if (_form != null) _form.Text = _caption;
            }
        }

        /// <summary>The message; a change while the box is shown is displayed at once.</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? String.Empty;
                if (_form != null) ArrangeControls();
            }
        }

        public MessageBoxExIcon Icon { get; set; }

        /// <summary>Plays the system sound of the icon when the box opens.</summary>
        public bool PlayAlsertSound { get; set; }

        /// <summary>Milliseconds after which the box closes by itself; 0 waits for the user.</summary>
        public int Timeout { get; set; }

        public TimeoutResult TimeoutResult { get; set; }

        /// <summary>Milliseconds since the box was last shown.</summary>
        public int TimeElasped
        {
            get { return (int)_watch.ElapsedMilliseconds; }
        }

        public object Tag { get; set; }

        public bool TopMost { get; set; }

        /// <summary>Handle of the box's window while it is shown, else zero.</summary>
        public IntPtr Handle
        {
            get { return _form != null ? _form.Handle : IntPtr.Zero; }
        }

        public void AddButton(MessageBoxExButton button)
        {
            _buttons.Add(button);
        }

        /// <summary>Shows the box modally over owner and returns the answer.</summary>
        public string Show(IWin32Window owner)
        {
            Control ownerControl = owner as Control;
            _result = null;
            _watch.Reset();
            using (Form form = new Form())
            using (Timer timer = new Timer())
            {
                form.Name = _name;
                form.Text = _caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowIcon = false;
                form.TopMost = TopMost;
                form.StartPosition = ownerControl != null && ownerControl.Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;

                if (Icon != MessageBoxExIcon.None)
                {
                    PictureBox picture = new PictureBox();
                    picture.Image = (Icon == MessageBoxExIcon.Warning ? SystemIcons.Warning : SystemIcons.Question).ToBitmap();
                    picture.Bounds = new Rectangle(Margin, Margin, IconSize, IconSize);
                    form.Controls.Add(picture);
                }
                _label = new Label();
                form.Controls.Add(_label);

                _formButtons = new List<Button>();
                foreach (MessageBoxExButton item in _buttons)
                {
                    MessageBoxExButton pressed = item;
                    Button button = new Button();
                    button.Text = item.Text;
                    button.Click += delegate
                    {
                        _result = pressed.Value;
                        form.Close();
                    };
                    form.Controls.Add(button);
                    _formButtons.Add(button);
                    if (item.IsDefaultButton)
                    {
                        form.AcceptButton = button;
                        form.ActiveControl = button;
                    }
                    if (item.IsCancelButton) form.CancelButton = button;
                }

                form.FormClosing += delegate
                {
                    timer.Stop();
                    if (_result == null)
                    {
                        MessageBoxExButton cancel = _buttons.Find(delegate(MessageBoxExButton b) { return b.IsCancelButton; });
                        if (cancel != null) _result = cancel.Value;
                    }
                };
                form.Shown += delegate
                {
                    _watch.Start();
                    if (PlayAlsertSound && Environment.OSVersion.Platform == PlatformID.Win32NT) (Icon == MessageBoxExIcon.Question ? SystemSounds.Question : SystemSounds.Exclamation).Play();
                    if (Timeout > 0)
                    {
                        timer.Interval = Math.Min(TickInterval, Timeout);
                        timer.Start();
                    }
                };
                timer.Tick += delegate
                {
                    int elapsed = TimeElasped;
                    if (elapsed >= Timeout)
                    {
                        _result = TimeoutResult.ToString();
                        form.Close();
                        return;
                    }
                    if (TimeoutTick != null) TimeoutTick(this, EventArgs.Empty);
                    timer.Interval = Math.Max(1, Math.Min(TickInterval, Timeout - TimeElasped));
                };

                _form = form;
                try
                {
                    ArrangeControls();
                    form.ShowDialog(owner);
                }
                finally
                {
                    _watch.Stop();
                    _form = null;
                    _label = null;
                    _formButtons = null;
                }
            }
            return _result;
        }

        /// <summary>Sizes the text, places the buttons in a row under it and fits the window.</summary>
        private void ArrangeControls()
        {
            int left = Icon != MessageBoxExIcon.None ? Margin * 2 + IconSize : Margin;
            Size textSize = TextRenderer.MeasureText(_text, _form.Font, new Size(MaxTextWidth, Int32.MaxValue), TextFormatFlags.WordBreak);
            _label.Text = _text;
            _label.Bounds = new Rectangle(left, Margin, textSize.Width + 4, textSize.Height + 4);

            int buttonsTop = Math.Max(_label.Bottom, Margin + IconSize) + Margin;
            int buttonsWidth = 0;
            foreach (Button button in _formButtons)
            {
                button.Size = new Size(Math.Max(75, TextRenderer.MeasureText(button.Text, _form.Font).Width + 16), 23);
                buttonsWidth += button.Width + 6;
            }
            int width = Math.Max(_label.Right + Margin, buttonsWidth + 2 * Margin);
            int x = width - Margin - buttonsWidth + 6;
            foreach (Button button in _formButtons)
            {
                button.Location = new Point(x, buttonsTop);
                x += button.Width + 6;
            }
            _form.ClientSize = new Size(width, buttonsTop + 23 + Margin);
        }
    }
}
