/*
 * Extends a setup entry with per-run state for one upgrade. The To* flags mark the steps chosen
 * (download, install, distribute), the past-tense flags record completed steps, and one exception
 * per step records its failure. All flags start false and all errors null. IsFailed combines the
 * three error checks. The copy constructor takes every setup field from an existing entry.
 */
namespace DorraLor.KeepInSync.Data
{
	using System;

    public class ApplicationUpgradeEntry : ApplicationSetupEntry
    {
        /// <summary>
        /// The process collection stays null until it is assigned; nothing here fills it.
        /// </summary>
        private ApplicationProcessCollection _processes;
        private bool _toDownload = false;
        private bool _toInstall = false;
        private bool _toDistribute = false;
        private bool _downloaded = false;
        private bool _installed = false;
        private bool _distributed = false;
        private Exception _downloadError;
        private Exception _distributionError;
        private Exception _installationError;

        public ApplicationProcessCollection Processes
        {
            get { return this._processes; }
            set { this._processes = value; }
        }

        public bool ToDownload
        {
            get { return this._toDownload; }
            set { this._toDownload = value; }
        }

        public bool ToInstall
        {
            get { return this._toInstall; }
            set { this._toInstall = value; }
        }

        public bool ToDistribute
        {
            get { return this._toDistribute; }
            set { this._toDistribute = value; }
        }

        public bool Downloaded
        {
            get { return this._downloaded; }
            set { this._downloaded = value; }
        }

        public bool Installed
        {
            get { return this._installed; }
            set { this._installed = value; }
        }

		public bool Distributed
		{
			get { return this._distributed; }
			set { this._distributed = value; }
		}

        public Exception DownloadError
        {
            get { return this._downloadError; }
            set { this._downloadError = value; }
        }

        /// <summary>
        /// Failure is derived only from whether an error is stored, so setting the error back to
        /// null clears the failure, whatever Downloaded says.
        /// </summary>
        public bool IsDownloadFailed
        {
            get { return (this._downloadError != null); }
        }

		public Exception DistributionError
		{
			get { return this._distributionError; }
			set { this._distributionError = value; }
		}

		public bool IsDistributeFailed
		{
			get { return (this._distributionError != null); }
		}

        public Exception InstallationError
        {
            get { return this._installationError; }
            set { this._installationError = value; }
        }

        public bool IsInstallationFailed
        {
            get { return (this._installationError != null); }
        }

		public bool IsFailed
		{
            // True when any one of the three step errors is set, for example a failed download
            // with a successful install.
            get { return this.IsDownloadFailed || this.IsDistributeFailed || this.IsInstallationFailed; }
		}

        /// <summary>
        /// This constructor leaves every setup field at its base default, including null versions.
        /// </summary>
        public ApplicationUpgradeEntry()
            : base()
        {
        }

        public ApplicationUpgradeEntry(ApplicationSetupEntry setup)
            : base()
        {
            // CopyTo fills the protected setup fields, including the descriptor file name. The
            // upgrade flags keep their false defaults.
            setup.CopyTo(this);
        }
    }
}
