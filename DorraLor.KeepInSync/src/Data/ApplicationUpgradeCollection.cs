/*
 * Splits the repository's upgrades into the subsets to download, distribute and install, counts
 * progress through those phases, and builds sorted row collections for the download, installation
 * and result dialogs. Distribution and installation take only entries that are downloaded and
 * whose download did not fail, so recording download results changes what the later filters
 * return. The error setters mark every entry of the collection they are called on, so calling them
 * on a filtered result touches only that subset.
 */
namespace DorraLor.KeepInSync.Data
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Upgrades found in the repository. The filters return new lists holding the same entries,
    /// so flags set on a filtered entry are seen through this collection too.
    /// </summary>
    public class ApplicationUpgradeCollection : List<ApplicationUpgradeEntry>
    {
        /// <summary>
        /// FindAll returns a plain List; copying it into a new ApplicationUpgradeCollection gives
        /// callers this type's filters and setters on the result.
        /// </summary>
        private ApplicationUpgradeCollection Filter(Predicate<ApplicationUpgradeEntry> match)
        {
            ApplicationUpgradeCollection result = new ApplicationUpgradeCollection();
            result.AddRange(FindAll(match));
            return result;
        }

        public ApplicationUpgradeCollection FilterToDownload()
        {
            return Filter(e => e.ToDownload);
        }

        public ApplicationUpgradeCollection FilterToDistribute()
        {
            return Filter(e => e.ToDistribute && e.Downloaded && !e.IsDownloadFailed);
        }

        public ApplicationUpgradeCollection FilterToInstall()
        {
            return Filter(e => e.ToInstall && e.Downloaded && !e.IsDownloadFailed);
        }

        public void SetDownloadError(Exception error)
        {
            // Overwrites any earlier error on each entry; passing null clears them all.
            ForEach(e => e.DownloadError = error);
        }

        public void SetDistributionError(Exception error)
        {
            ForEach(e => e.DistributionError = error);
        }

        public int CountUpgradeToDownload
        {
            get { return FindAll(e => e.ToDownload).Count; }
        }

        public int CountUpgradeDownloaded
        {
            get { return FindAll(e => e.ToDownload && e.Downloaded && !e.IsDownloadFailed).Count; }
        }

        public int CountUpgradeToInstall
        {
            // Builds a whole filtered list only to take its count.
            get { return FilterToInstall().Count; }
        }

        public int CountUpgradeInstalled
        {
            // Unlike CountUpgradeToInstall, this does not check Downloaded, only that installation
            // happened and did not fail.
            get { return FindAll(e => e.ToInstall && e.Installed && !e.IsInstallationFailed).Count; }
        }

        /// <summary>
        /// Rows of the download dialog: the upgrades to download, sorted.
        /// </summary>
        public ApplicationUpgradeEntryDataSourceCollection CreateDataSourceToDownload()
        {
            ApplicationUpgradeEntryDataSourceCollection rows = new ApplicationUpgradeEntryDataSourceCollection();
            foreach (ApplicationUpgradeEntry entry in FilterToDownload())
                rows.Add(new ApplicationDownloadUpgradeEntryDataSource(entry));
            // The order comes from the row collection's Sort, not from this list's order.
            rows.Sort();
            return rows;
        }

        /// <summary>
        /// Rows of the installation dialog: the downloaded upgrades to install, sorted.
        /// </summary>
        public ApplicationUpgradeEntryDataSourceCollection CreateDataSourceToInstall()
        {
            ApplicationUpgradeEntryDataSourceCollection rows = new ApplicationUpgradeEntryDataSourceCollection();
            foreach (ApplicationUpgradeEntry entry in FilterToInstall())
                rows.Add(new ApplicationInstallUpgradeEntryDataSource(entry));
            rows.Sort();
            return rows;
        }

        public ApplicationUpgradeResultDataSourceCollection CreateResultDataSource()
        {
            ApplicationUpgradeResultDataSourceCollection rows = new ApplicationUpgradeResultDataSourceCollection();
            // Every entry gets a result row, whatever phases it was selected for.
            foreach (ApplicationUpgradeEntry entry in this)
                rows.Add(new ApplicationUpgradeResultDataSource(entry));
            rows.Sort();
            return rows;
        }
    }
}
