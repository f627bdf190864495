// Stand-in for DevExpress.LookAndFeel (the look-and-feel settings of the DevExpress wizard control),
// with only the members WizardMRX_Form sets. Written from the callers.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Style3D }

    /// <summary>Look-and-feel settings of a control; the wizard stand-in gives its pages a 3D frame for Style3D unless the default look is used.</summary>
    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style;
        public bool UseDefaultLookAndFeel = true;
        public bool UseWindowsXPTheme;
    }
}
