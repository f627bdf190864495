// Stand-in for XPExplorerBar's TaskPane (third-party explorer bar, not available here): a
// scrollable pane with a gradient background that stacks its visible Expandos top to bottom.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class TaskPane : ScrollableControl, ISupportInitialize
    {
        private readonly ExpandoCollection _expandos;
        private readonly TaskPaneInfo _customSettings = new TaskPaneInfo();

        public TaskPane()
        {
            _expandos = new ExpandoCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ExpandoCollection Expandos
        {
            get { return _expandos; }
        }

        public TaskPaneInfo CustomSettings
        {
            get { return _customSettings; }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            DoLayout();
        }

        /// <summary>Places the visible expandos one under the other, 12 pixels apart.</summary>
        internal void DoLayout()
        {
            int margin = AutoScrollMargin.Height > 0 ? AutoScrollMargin.Height : 12;
            int top = margin + AutoScrollPosition.Y;
            foreach (Expando expando in _expandos)
            {
                if (!expando.Visible) continue;
                expando.SetBounds(margin, top, ClientSize.Width - 2 * margin, expando.Height);
                top += expando.Height + margin;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            DoLayout();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle,
                _customSettings.GradientStartColor, _customSettings.GradientEndColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        public class ExpandoCollection : Collection<Expando>
        {
            private readonly TaskPane _owner;

            internal ExpandoCollection(TaskPane owner)
            {
                _owner = owner;
            }

            public void AddRange(Expando[] expandos)
            {
                foreach (Expando expando in expandos) Add(expando);
            }

            protected override void InsertItem(int index, Expando item)
            {
                base.InsertItem(index, item);
                _owner.Controls.Add(item);
                item.SizeChanged += delegate { _owner.DoLayout(); };
                item.VisibleChanged += delegate { _owner.DoLayout(); };
                _owner.DoLayout();
            }
        }
    }

    /// <summary>Colours of the pane background.</summary>
    public class TaskPaneInfo
    {
        public Color GradientStartColor { get; set; } = Color.White;
        public Color GradientEndColor { get; set; } = Color.White;
    }
}
