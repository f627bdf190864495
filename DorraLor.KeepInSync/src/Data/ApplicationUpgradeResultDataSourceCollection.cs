/*
 * A named list of ApplicationUpgradeResultDataSource items that adds no members of its own.
 */
namespace DorraLor.KeepInSync.Data
{
	using System.Collections.Generic;

	public class ApplicationUpgradeResultDataSourceCollection : List<ApplicationUpgradeResultDataSource>
	{
		public ApplicationUpgradeResultDataSourceCollection()
		{
		}
	}
}
