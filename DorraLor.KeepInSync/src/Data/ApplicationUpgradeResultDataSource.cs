/*
 * Wraps an upgrade entry for display, exposing its description and one status icon for each stage:
 * download, distribute and install. For each stage the icon is the error image if the stage was
 * requested and failed, the ok image if requested and done, and otherwise a yellow bullet. Failure
 * is checked before success, so a stage flagged both ways shows the error. Instances sort by entry
 * name, ignoring case, then by version.
 */
using System;
using System.Drawing;

namespace DorraLor.KeepInSync.Data
{
    public class ApplicationUpgradeResultDataSource : IComparable<ApplicationUpgradeResultDataSource>
    {
        /// <summary>
        /// Each icon is scaled to 16x16 pixels.
        /// </summary>
        private const int ImageWidth = 16;
        private const int ImageHeight = 16;

        private readonly ApplicationUpgradeEntry _source;

        public ApplicationUpgradeEntry Source { get { return _source; } }

        public string Description { get { return _source.Description; } }

        public Image DownloadImage
        {
            get
            {
                // A stage that was not requested always shows the yellow bullet, whatever its
                // outcome flags say.
                if (_source.ToDownload)
                {
                    // A new Bitmap is created on every read of the property.
                    if (_source.IsDownloadFailed) return new Bitmap(DorraLor.KeepInSync.Properties.Resources.error, ImageWidth, ImageHeight);
                    if (_source.Downloaded) return new Bitmap(DorraLor.KeepInSync.Properties.Resources.ok, ImageWidth, ImageHeight);
                }
                return new Bitmap(DorraLor.KeepInSync.Properties.Resources.bullet_yellow, ImageWidth, ImageHeight);
            }
        }

        public Image DistributeImage
        {
            get
            {
                if (_source.ToDistribute)
                {
                    if (_source.IsDistributeFailed) return new Bitmap(DorraLor.KeepInSync.Properties.Resources.error, ImageWidth, ImageHeight);
                    if (_source.Distributed) return new Bitmap(DorraLor.KeepInSync.Properties.Resources.ok, ImageWidth, ImageHeight);
                }
                return new Bitmap(DorraLor.KeepInSync.Properties.Resources.bullet_yellow, ImageWidth, ImageHeight);
            }
        }

        public Image InstallImage
        {
            get
            {
                if (_source.ToInstall)
                {
                    if (_source.IsInstallationFailed) return new Bitmap(DorraLor.KeepInSync.Properties.Resources.error, ImageWidth, ImageHeight);
                    if (_source.Installed) return new Bitmap(DorraLor.KeepInSync.Properties.Resources.ok, ImageWidth, ImageHeight);
                }
                return new Bitmap(DorraLor.KeepInSync.Properties.Resources.bullet_yellow, ImageWidth, ImageHeight);
            }
        }

        public ApplicationUpgradeResultDataSource(ApplicationUpgradeEntry source)
        {
            _source = source;
        }

        public int CompareTo(ApplicationUpgradeResultDataSource other)
        {
            // For example, "app" 1.0 and "App" 2.0 compare equal by name, so
            // ApplicationVersion.Compare decides their order.
            int r = string.Compare(_source.Name, other._source.Name, true);
            if (r == 0) return ApplicationVersion.Compare(_source.Version, other._source.Version);
            return r;
        }

    }

}
