namespace FppUI_cs
{
    /// <summary>The wizard control of WizardMRX_Form.</summary>
    public class MyWizardControl : DevExpress.XtraWizard.WizardControl
    {
    }
}
