// Stand-in for XPExplorerBar's Expando (third-party collapsible group, not available here):
// a panel with a title bar (image, text, arrow) that collapses to the bar or expands to
// ExpandedHeight (scaled with the form's font, as its items are) when the bar is clicked, showing
// the items placed below it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class Expando : Panel, ISupportInitialize
    {
        public const int HeaderHeight = 25;

        private readonly ItemCollection _items;
        private readonly HeaderInfo _header = new HeaderInfo();
        private readonly ExpandoInfo _customSettings = new ExpandoInfo();
        private bool _collapsed;
        private int _expandedHeight = 100;
        private Image _titleImage;
        private bool _hot;

        public Expando()
        {
            _items = new ItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// In this stub, Animate is only stored and Collapsed resizes the group at once;
        /// XPExplorerBar's Expando animates collapsing and expanding when Animate is true.
        /// </summary>
        public bool Animate { get; set; }

        /// <summary>
        /// AutoLayout is only stored here, so items keep the bounds they were given;
        /// XPExplorerBar's Expando lays out its items itself when AutoLayout is true.
        /// </summary>
        public bool AutoLayout { get; set; }

        public HeaderInfo CustomHeaderSettings
        {
            get { return _header; }
        }

        public ExpandoInfo CustomSettings
        {
            get { return _customSettings; }
        }

        public ItemCollection Items
        {
            get { return _items; }
        }

        /// <summary>The height the group takes when it is expanded.</summary>
        public int ExpandedHeight
        {
            get { return _expandedHeight; }
            set { _expandedHeight = value; ApplyState(); }
        }

        public bool Collapsed
        {
            get { return _collapsed; }
            set { _collapsed = value; ApplyState(); }
        }

        public Image TitleImage
        {
            get { return _titleImage; }
            set { _titleImage = value; Invalidate(); }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            ApplyState();
        }

        /// <summary>Scales ExpandedHeight with the items when the form's font scaling moves them.</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Height) != 0)
                _expandedHeight = (int)Math.Round(_expandedHeight * factor.Height);
            base.ScaleControl(factor, specified);
            ApplyState();
        }

        private void ApplyState()
        {
            Height = _collapsed ? HeaderHeight : _expandedHeight;
            foreach (Control item in _items) item.Visible = !_collapsed;
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight) Collapsed = !Collapsed;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool hot = e.Y < HeaderHeight;
            if (hot != _hot) { _hot = hot; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hot = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bar = new Rectangle(0, 0, Width, HeaderHeight);
            using (SolidBrush back = new SolidBrush(_customSettings.NormalBackColor))
                e.Graphics.FillRectangle(back, 0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight));
            if (_header.TitleGradient && bar.Width > 0)
                using (LinearGradientBrush brush = new LinearGradientBrush(bar, _header.NormalGradientStartColor, _header.NormalGradientEndColor, LinearGradientMode.Horizontal))
                    e.Graphics.FillRectangle(brush, bar);
            else
                using (SolidBrush brush = new SolidBrush(_header.NormalBackColor))
                    e.Graphics.FillRectangle(brush, bar);
            int x = 4;
            if (_titleImage != null)
            {
                e.Graphics.DrawImage(_titleImage, x, (HeaderHeight - 16) / 2, 16, 16);
                x += 20;
            }
            Color title = _hot ? _header.NormalTitleHotColor : _header.NormalTitleColor;
            TextRenderer.DrawText(e.Graphics, Text, new Font(Font, FontStyle.Bold), new Rectangle(x, 0, Width - x - 24, HeaderHeight), title,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            Image arrow = _collapsed ? (_hot ? _header.NormalArrowDownHot : _header.NormalArrowDown)
                                     : (_hot ? _header.NormalArrowUpHot : _header.NormalArrowUp);
            if (arrow != null) e.Graphics.DrawImage(arrow, Width - 20, (HeaderHeight - 16) / 2, 16, 16);
        }

        public class ItemCollection : System.Collections.ObjectModel.Collection<Control>
        {
            private readonly Expando _owner;

            internal ItemCollection(Expando owner)
            {
                _owner = owner;
            }

            public void AddRange(Control[] controls)
            {
                foreach (Control control in controls) Add(control);
            }

            protected override void InsertItem(int index, Control item)
            {
                base.InsertItem(index, item);
                _owner.Controls.Add(item);
                item.Visible = !_owner.Collapsed;
            }
        }
    }

    /// <summary>Colours and arrow images of an Expando's title bar.</summary>
    public class HeaderInfo
    {
        public Image NormalArrowDown { get; set; }
        public Image NormalArrowDownHot { get; set; }
        public Image NormalArrowUp { get; set; }
        public Image NormalArrowUpHot { get; set; }
        /// <summary>
        /// The Special images and colours, and both border colours, are stored but never drawn in
        /// this stub; XPExplorerBar's Expando uses the Special ones to draw a special group.
        /// </summary>
        public Image SpecialArrowDown { get; set; }
        public Image SpecialArrowDownHot { get; set; }
        public Image SpecialArrowUp { get; set; }
        public Image SpecialArrowUpHot { get; set; }
        public Color NormalBackColor { get; set; } = Color.White;
        public Color NormalBorderColor { get; set; } = Color.White;
        public Color NormalGradientStartColor { get; set; } = Color.White;
        public Color NormalGradientEndColor { get; set; } = Color.White;
        public Color NormalTitleColor { get; set; } = Color.Black;
        public Color NormalTitleHotColor { get; set; } = Color.Blue;
        public Color SpecialBackColor { get; set; } = Color.White;
        public Color SpecialBorderColor { get; set; } = Color.White;
        public Color SpecialGradientStartColor { get; set; } = Color.White;
        public Color SpecialGradientEndColor { get; set; } = Color.White;
        public Color SpecialTitleColor { get; set; } = Color.Black;
        public Color SpecialTitleHotColor { get; set; } = Color.Blue;
        public bool TitleGradient { get; set; }
    }

    /// <summary>Colours of an Expando's body.</summary>
    public class ExpandoInfo
    {
        public Color NormalBackColor { get; set; } = Color.White;
        public Color NormalBorderColor { get; set; } = Color.White;
        public Color SpecialBackColor { get; set; } = Color.White;
        public Color SpecialBorderColor { get; set; } = Color.White;
    }
}
