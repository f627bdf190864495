/*
 * Holds the trace level and an optional custom trace folder as configuration properties stored
 * through the base element's indexer, and works out the folder actually used. GetLocation falls
 * back to Program.ApplicationTraceFolder when the custom location is empty. IsChanged compares the
 * resolved folders rather than the raw text, so an empty location and an explicit path to the
 * default folder count as the same.
 */
namespace DorraLor.KeepInSync.Configuration
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;

    using DorraLor.KeepInSync.Interfaces;

    /// <summary>
    /// Trace settings: the level and the folder of the trace files. An empty custom location
    /// means the program's default trace folder.
    /// </summary>
    public class TraceConfigurationElement : ConfigurationElement, IConfigurationElement
    {
        [ConfigurationProperty("level", DefaultValue = SourceLevels.Off, IsRequired = false)]
        public SourceLevels Level
        {
            get { return (SourceLevels)this["level"]; }
            set { this["level"] = value; }
        }

        [ConfigurationProperty("customlocation", DefaultValue = "", IsRequired = false)]
        public string Location
        {
            get { return (string)this["customlocation"]; }
            // Null is stored as an empty string, matching the property's empty default.
            set { this["customlocation"] = value ?? string.Empty; }
        }

        public bool UseDefaultLocation
        {
            get { return string.IsNullOrEmpty(Location); }
        }

        public DirectoryInfo GetLocation()
        {
            return new DirectoryInfo(UseDefaultLocation ? Program.ApplicationTraceFolder : Location);
        }

        /// <summary>
        /// True when the other settings trace at another level or into another folder.
        /// </summary>
        public bool IsChanged(TraceConfigurationElement other)
        {
            // Trailing separators are trimmed and case is ignored, so "C:\Trace\" and "c:\trace"
            // name the same folder; other must not be null, since its Level is read directly.
            return Level != other.Level ||
                string.Compare(GetLocation().FullName.TrimEnd(Path.DirectorySeparatorChar), other.GetLocation().FullName.TrimEnd(Path.DirectorySeparatorChar), true) != 0;
        }

        public void Save()
        {
        }

        public void Copy(IConfigurationElement configuration)
        {
            // Anything that is not a TraceConfigurationElement, including null, is ignored and
            // leaves this instance unchanged.
            TraceConfigurationElement other = configuration as TraceConfigurationElement;
            if (other != null)
            {
                Level = other.Level;
                Location = other.Location;
            }
        }

        public IConfigurationElement Clone()
        {
            TraceConfigurationElement conf = new TraceConfigurationElement();
            conf.Copy(this);
            return conf;
        }
    }
}
