namespace DorraLor.KeepInSync.Data
{
	using System;

	public abstract class ApplicationUpgradeEntryDataSource : IComparable<ApplicationUpgradeEntryDataSource>
	{
        private readonly ApplicationUpgradeEntry _source;

        public ApplicationUpgradeEntry Source
		{
            get { return this._source; }
		}

		public abstract bool ToUpgrade
		{
			get;
			set;
		}

        public string Description
        {
            // Shows the raw SetupFileSize in brackets with a "KB" label, for example "[2048 KB]".
            get { return string.Format("{0} [{1} KB]", this._source.Description, this._source.SetupFileSize); }
        }

        public ApplicationUpgradeEntryDataSource(ApplicationUpgradeEntry source)
		{
            this._source = source;
		}

        public int CompareTo(ApplicationUpgradeEntryDataSource other)
        {
            // Names are compared first, ignoring case. The version decides only for equal names,
            // so "app 1.0" sorts before "App 2.0".
            int result = String.Compare(this._source.Name, other._source.Name, true);

            if (result == 0)
            {
                result = ApplicationVersion.Compare(this._source.Version, other._source.Version);
            }

            return result;
        }
	}

    public class ApplicationDownloadUpgradeEntryDataSource : ApplicationUpgradeEntryDataSource
	{
		public override bool ToUpgrade
		{
            get { return this.Source.ToDownload; }
            // Writes through to the entry, so every wrapper over the same entry sees the change.
            set { this.Source.ToDownload = value; }
		}
        
        public ApplicationDownloadUpgradeEntryDataSource(ApplicationUpgradeEntry source)
            : base(source)
        {
        }
	}
    
    public class ApplicationInstallUpgradeEntryDataSource : ApplicationUpgradeEntryDataSource
	{
		public override bool ToUpgrade
		{
            get { return this.Source.ToInstall; }
            set { this.Source.ToInstall = value; }
		}
        
        public ApplicationInstallUpgradeEntryDataSource(ApplicationUpgradeEntry source)
            : base(source)
        {
        }
	}
}
