using System.Windows.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;

namespace DorraLor.FPQuality.Controls
{
    /// <summary>
    /// Base of every control docked in a tab: it keeps the TabStrip that holds it and the data
    /// source it works on.
    /// </summary>
    public class TabStripControl : UserControl
    {
        private readonly TabStrip _tabStrip;
        private readonly DLKitDataSource _dataSource;

        /// <summary>
        /// The TabStrip that contains this control.
        /// </summary>
        public TabStrip TabStrip
        {
            get { return _tabStrip; }
        }

        /// <summary>
        /// The data source this control works on.
        /// </summary>
        public DLKitDataSource DataSource
        {
            get { return _dataSource; }
        }

        /// <summary>
        /// For the designer only.
        /// </summary>
        public TabStripControl()
        {
        }

        public TabStripControl(TabStrip container, DLKitDataSource dataSource)
        {
            _tabStrip = container;
            _dataSource = dataSource;
        }
    }
}
