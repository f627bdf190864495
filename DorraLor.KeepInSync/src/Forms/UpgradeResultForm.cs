using System.Windows.Forms;

namespace DorraLor.KeepInSync.Forms
{
    /// <summary>
    /// Report of the last upgrade: its constructor, handlers and layout are in the designer half.
    /// </summary>
    public partial class UpgradeResultForm : Form
    {
    }
}
