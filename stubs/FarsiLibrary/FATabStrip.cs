// Stand-in for FarsiLibrary.Win's FATabStrip (third-party tab strip, not available here):
// a plain WinForms control with a header row of tab buttons, a close button for the selected
// tab and a content area that shows the selected item. Only the members FPQuality calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public class FATabStrip : Control, ISupportInitialize
    {
        private readonly List<FATabStripItem> _items = new List<FATabStripItem>();
        private readonly Dictionary<FATabStripItem, ToolStripButton> _buttons = new Dictionary<FATabStripItem, ToolStripButton>();
        private readonly ToolStrip _header = new ToolStrip();
        private readonly ToolStripButton _close = new ToolStripButton("x");
        private readonly Panel _content = new Panel();
        private FATabStripItem _selected;

        public FATabStrip()
        {
            _header.Dock = DockStyle.Top;
            _header.GripStyle = ToolStripGripStyle.Hidden;
            _close.Alignment = ToolStripItemAlignment.Right;
            _close.Enabled = false;
            _close.Click += delegate { if (_selected != null) RemoveTab(_selected); };
            _header.Items.Add(_close);
            _content.Dock = DockStyle.Fill;
            Controls.Add(_content);
            Controls.Add(_header);
        }

        /// <summary>The tabs in strip order (a snapshot, so callers may remove while looping).</summary>
        public IEnumerable<FATabStripItem> Items
        {
            get { return _items.ToArray(); }
        }

        /// <summary>The tab whose content is shown; null when the strip is empty.</summary>
        public FATabStripItem SelectedItem
        {
            get { return _selected; }
            set
            {
                if (value != null && !_items.Contains(value)) return;
                _selected = value;
                foreach (FATabStripItem item in _items)
                {
                    item.Visible = item == value;
                    _buttons[item].Checked = item == value;
                }
                _close.Enabled = value != null;
            }
        }

        public void AddTab(FATabStripItem item)
        {
            if (_items.Contains(item)) return;
            _items.Add(item);
            ToolStripButton button = new ToolStripButton(item.Title, item.Image);
            button.Click += delegate { SelectedItem = item; };
            item.TitleChanged += delegate { button.Text = item.Title; button.Image = item.Image; };
            _buttons[item] = button;
            _header.Items.Insert(_header.Items.Count - 1, button);
            item.Dock = DockStyle.Fill;
            item.Visible = false;
            _content.Controls.Add(item);
            if (_selected == null) SelectedItem = item;
        }

        /// <summary>Removes and disposes the tab; the neighbouring tab becomes selected.</summary>
        public void RemoveTab(FATabStripItem item)
        {
            int index = _items.IndexOf(item);
            if (index < 0) return;
            _items.RemoveAt(index);
            _header.Items.Remove(_buttons[item]);
            _buttons[item].Dispose();
            _buttons.Remove(item);
            _content.Controls.Remove(item);
            if (_selected == item)
            {
                _selected = null;
                SelectedItem = _items.Count == 0 ? null : _items[Math.Min(index, _items.Count - 1)];
            }
            item.Dispose();
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (FATabStripItem item in _items.ToArray()) item.Dispose();
            base.Dispose(disposing);
        }
    }
}
