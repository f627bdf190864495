/*
 * Sums the setup file sizes of all queued upgrades into a long and returns zero for an empty
 * collection.
 */
using System.Collections.Generic;

namespace DorraLor.KeepInSync.Data
{
	public class ApplicationUpgradeEntryDataSourceCollection : List<ApplicationUpgradeEntryDataSource>
	{
		public long TotalUpgradeSize
		{
			get
			{
				long totalSize = 0;
				foreach (ApplicationUpgradeEntryDataSource upgradeDataSource in this)
				{
					totalSize += upgradeDataSource.Source.SetupFileSize;
				}
				return totalSize;
			}
		}
	}
}
