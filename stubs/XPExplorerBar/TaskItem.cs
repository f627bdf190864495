// Stand-in for XPExplorerBar's TaskItem (third-party link-style task button, not available
// here): a flat Button drawn as a link in LinkColor, HotLinkColor under the mouse.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XPExplorerBar
{
    public class TaskItem : Button
    {
        private readonly TaskItemInfo _customSettings = new TaskItemInfo();

        public TaskItem()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            Cursor = Cursors.Hand;
        }

        public TaskItemInfo CustomSettings
        {
            get { return _customSettings; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ForeColor = _customSettings.LinkColor;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ForeColor = _customSettings.HotLinkColor;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ForeColor = _customSettings.LinkColor;
        }
    }

    /// <summary>Link colours of a TaskItem.</summary>
    public class TaskItemInfo
    {
        public Color LinkColor { get; set; } = Color.Blue;
        public Color HotLinkColor { get; set; } = Color.Blue;
    }
}
