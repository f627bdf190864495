// Stand-in for FarsiLibrary.Win's FATabStripItem (third-party tab page, not available here):
// a Panel holding the tab's display control, with a title and an image for the header.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public class FATabStripItem : Panel
    {
        private string _title;
        private Image _image;

        internal event EventHandler TitleChanged;

        public FATabStripItem()
        {
        }

        public FATabStripItem(string caption, Control displayControl)
        {
            _title = caption;
            if (displayControl != null)
            {
                displayControl.Dock = DockStyle.Fill;
                Controls.Add(displayControl);
            }
        }

        /// <summary>The text shown on the tab's header.</summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; TitleChanged?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>The image shown on the tab's header.</summary>
        public Image Image
        {
            get { return _image; }
            set { _image = value; TitleChanged?.Invoke(this, EventArgs.Empty); }
        }
    }
}
