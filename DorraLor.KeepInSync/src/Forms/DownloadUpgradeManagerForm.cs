/*
 * Specializes the upgrade manager form for the download step: the upgrades collection goes to the
 * base form, and the overridden Translate fills caption, title, button text and button image from
 * download-specific translation keys.
 */
namespace DorraLor.KeepInSync.Forms
{
    using DorraLor.KeepInSync.Data;
    using DorraLor.KeepInSync.Globalization;
    using DorraLor.KeepInSync.Properties;

    public class DownloadUpgradeManagerForm : UpgradeManagerForm
    {
        public DownloadUpgradeManagerForm(ApplicationUpgradeEntryDataSourceCollection upgrades)
            : base(upgrades)
        {
            this.Name = "DownloadUpgradeManagerForm";
        }

        protected override void Translate(int upgradesCount, long upgradesSize)
        {
            // Runs before the assignments below, so their values win over anything this prefix
            // pass sets on the same properties.
            Translator.Translate("UPGRADEMANAGERFORM_", this, true);
            this.Text = Translator.Translate("UPGRADEMANAGERFORM_DOWNLOADCAPTION");
            // The upgrade count is passed as the UPGRADE argument so the title can reflect how
            // many upgrades are listed.
            this.TitleText = Translator.Translate("UPGRADEMANAGERFORM_DOWNLOADTITLE", new Core.Globalization.FENLERENTranslator.Argument("UPGRADE", upgradesCount));
            this.UpgradeButtonText = Translator.Translate("UPGRADEMANAGERFORM_DOWNLOADBTNUPGRADES");
            this.UpgradeButtonImage = Resources.download;
        }
    }
}
