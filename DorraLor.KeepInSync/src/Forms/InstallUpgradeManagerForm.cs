/*
 * Specializes the upgrade manager form for the install step: the upgrades collection goes to the
 * base form, and the overridden Translate sets install-specific caption, title, button text and
 * image, plus a size label scaled by the total size it receives.
 */
namespace DorraLor.KeepInSync.Forms
{
    using DorraLor.KeepInSync.Data;
    using DorraLor.KeepInSync.Globalization;
    using DorraLor.KeepInSync.Properties;

    public class InstallUpgradeManagerForm : UpgradeManagerForm
    {
        public InstallUpgradeManagerForm(ApplicationUpgradeEntryDataSourceCollection upgrades)
            : base(upgrades)
        {
            this.Name = "InstallUpgradeManagerForm";
        }

        protected override void Translate(int upgradesCount, long upgradesSize)
        {
            // Runs before the specific assignments so those take precedence over anything this
            // prefix pass sets.
            Translator.Translate("UPGRADEMANAGERFORM_", this, true);
            this.Text = Translator.Translate("UPGRADEMANAGERFORM_INSTALLCAPTION");
            this.TitleText = Translator.Translate("UPGRADEMANAGERFORM_INSTALLTITLE", new Core.Globalization.FENLERENTranslator.Argument("UPGRADE", upgradesCount));
            this.UpgradeButtonText = Translator.Translate("UPGRADEMANAGERFORM_INSTALLBTNUPGRADES");
            this.UpgradeButtonImage = Resources.install;
            // The labels treat the size as kilobytes: 2560 becomes 2560 / 1024 = 2.50 shown with
            // MB, while 700 stays 700 with KB. F2 formatting uses the current culture's decimal
            // separator.
            if (upgradesSize >= 1024)
            {
                this.UpgradeSizeText = Translator.Translate("UPGRADEMANAGERFORM_LBLSIZE", new Core.Globalization.FENLERENTranslator.Argument("SIZE", (upgradesSize / 1024d).ToString("F2")), new Core.Globalization.FENLERENTranslator.Argument("UM", "MB"));
            }
            else
            {
                this.UpgradeSizeText = Translator.Translate("UPGRADEMANAGERFORM_LBLSIZE", new Core.Globalization.FENLERENTranslator.Argument("SIZE", upgradesSize), new Core.Globalization.FENLERENTranslator.Argument("UM", "KB"));
            }
        }
    }
}
