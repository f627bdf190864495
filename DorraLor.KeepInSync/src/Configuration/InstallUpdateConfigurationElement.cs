/*
 * Maps the installation settings onto six optional attributes of a configuration element, each
 * with a default for when the attribute is absent. The defaults are manual installation, not
 * silent, don't kill running applications, restart closed ones, no reboot, and exit after a
 * KeepInSync upgrade. Copy and Clone make value copies, so the settings can be edited on a copy
 * and then put back.
 */
namespace DorraLor.KeepInSync.Configuration
{
    using System.Configuration;

    using DorraLor.KeepInSync.Enumerations;
    using DorraLor.KeepInSync.Interfaces;

    /// <summary>
    /// Installation settings: manual, automatic or no installation, silent setup, what to do with
    /// running applications, reboot, and whether KeepInSync exits after upgrading itself.
    /// </summary>
    public class InstallUpdateConfigurationElement : ConfigurationElement, IConfigurationElement
    {
        /// <summary>
        /// A missing attribute reads as Manual; the section's Normalize overwrites this value
        /// whenever the update type is Automatic or Manual.
        /// </summary>
        [ConfigurationProperty("type", DefaultValue = UpdateInstallationType.Manual, IsRequired = false)]
        public UpdateInstallationType Type
        {
            get { return (UpdateInstallationType)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("silently", DefaultValue = false, IsRequired = false)]
        public bool Silently
        {
            get { return (bool)this["silently"]; }
            set { this["silently"] = value; }
        }

        [ConfigurationProperty("killrunningapplication", DefaultValue = false, IsRequired = false)]
        public bool KillRunningApplication
        {
            get { return (bool)this["killrunningapplication"]; }
            set { this["killrunningapplication"] = value; }
        }

        /// <summary>
        /// Defaults to true, unlike the kill and reboot flags, so an absent attribute still
        /// restarts the applications that were closed.
        /// </summary>
        [ConfigurationProperty("restartclosedapplication", DefaultValue = true, IsRequired = false)]
        public bool RestartClosedApplication
        {
            get { return (bool)this["restartclosedapplication"]; }
            set { this["restartclosedapplication"] = value; }
        }

        [ConfigurationProperty("rebootsystem", DefaultValue = false, IsRequired = false)]
        public bool RebootSystem
        {
            get { return (bool)this["rebootsystem"]; }
            set { this["rebootsystem"] = value; }
        }

        [ConfigurationProperty("exitapplicationafterkeepinsyncupgrade", DefaultValue = true, IsRequired = false)]
        public bool ExitApplicationAfterKeepInSyncUpgrade
        {
            get { return (bool)this["exitapplicationafterkeepinsyncupgrade"]; }
            set { this["exitapplicationafterkeepinsyncupgrade"] = value; }
        }

        /// <summary>
        /// Holds no state of its own to prepare before saving, so this method does nothing.
        /// </summary>
        public void Save()
        {
        }

        public void Copy(IConfigurationElement configuration)
        {
            // Any argument of another type, null included, is ignored and leaves every setting
            // unchanged.
            InstallUpdateConfigurationElement element = configuration as InstallUpdateConfigurationElement;
            if (element != null)
            {
                this.Type = element.Type;
                this.Silently = element.Silently;
                this.KillRunningApplication = element.KillRunningApplication;
                this.RestartClosedApplication = element.RestartClosedApplication;
                this.RebootSystem = element.RebootSystem;
                this.ExitApplicationAfterKeepInSyncUpgrade = element.ExitApplicationAfterKeepInSyncUpgrade;
            }
        }

        public IConfigurationElement Clone()
        {
            // The new element starts at the defaults and then takes all six values, so it shares
            // no state with this one.
            InstallUpdateConfigurationElement element = new InstallUpdateConfigurationElement();
            element.Copy(this);
            return element;
        }
    }
}
