/*
 * Wraps a control as a tab in the FarsiLibrary tab strip. The caption and control go to the base
 * item, and the control is also kept with a TabStripItemType, so callers can read back what kind
 * of tab this is.
 */
#region

using System.Windows.Forms;
using FarsiLibrary.Win;
using DorraLor.FPQuality.Enumerations;

#endregion

namespace DorraLor.FPQuality.Components
{
    public partial class TabStripItem : FATabStripItem
    {
        private readonly Control _displayControl;
        private readonly TabStripItemType _type;

        public TabStripItemType Type
        {
            get { return _type; }
        }

        public Control DisplayControl
        {
            get { return _displayControl; }
        }


        public TabStripItem(string caption, TabStripItemType type, Control displayControl)
            : base(caption, displayControl)
        {
            InitializeComponent();
            _type = type;
            _displayControl = displayControl;
        }
    }
}
