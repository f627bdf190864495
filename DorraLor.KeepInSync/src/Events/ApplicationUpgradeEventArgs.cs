/*
 * Event data that carries the upgrade collection, passed alongside the configuration that the base
 * event args take.
 */
namespace DorraLor.KeepInSync.Events
{
	using DorraLor.KeepInSync.Data;
	using DorraLor.KeepInSync.Configuration;

	public class ApplicationUpgradeEventArgs : KeepInSyncEventArgs
	{
		private readonly ApplicationUpgradeCollection _upgrades;

		public ApplicationUpgradeCollection Upgrades
		{
			get { return this._upgrades; }
		}

		public ApplicationUpgradeEventArgs(KeepInSyncConfigurationSection configuration, ApplicationUpgradeCollection upgrades)
			: base(configuration)
		{
            this._upgrades = upgrades;
		}
	}
}
