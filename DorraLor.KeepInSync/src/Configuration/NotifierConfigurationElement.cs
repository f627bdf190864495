/*
 * Configuration element for balloon notifications: an optional enable flag that defaults to true
 * and an optional period that defaults to 120. Copy and Clone move both values between elements.
 * Save has nothing to write because no state lives outside the attributes.
 */
namespace DorraLor.KeepInSync.Configuration
{
    using System;
    using System.Configuration;

    using DorraLor.KeepInSync.Interfaces;

    public class NotifierConfigurationElement : ConfigurationElement, IConfigurationElement
    {

        #region Properties

        [ConfigurationProperty("enableballoon", DefaultValue = true, IsRequired = false)]
        public Boolean EnableBalloon
        {
            get { return (Boolean)this["enableballoon"]; }
            set { this["enableballoon"] = value; }
        }

        [ConfigurationProperty("balloonperiodtime", DefaultValue = 120, IsRequired = false)]
        public Int32 BalloonPeriodTime
        {
            get { return (Int32)this["balloonperiodtime"]; }
            set { this["balloonperiodtime"] = value; }
        }

        #endregion

        #region Methods

        public void Save()
        {
        }

        /// <summary>
        /// Ignores null or an element of another type, leaving both values unchanged.
        /// </summary>
        public void Copy(IConfigurationElement configuration)
        {
            NotifierConfigurationElement other = configuration as NotifierConfigurationElement;
            if (other != null)
            {
                EnableBalloon = other.EnableBalloon;
                BalloonPeriodTime = other.BalloonPeriodTime;
            }
        }

        /// <summary>
        /// Returns a new element whose two attributes equal this one's, set explicitly rather than
        /// left at their defaults.
        /// </summary>
        public IConfigurationElement Clone()
        {
            NotifierConfigurationElement conf = new NotifierConfigurationElement();
            conf.EnableBalloon = EnableBalloon;
            conf.BalloonPeriodTime = BalloonPeriodTime;
            return conf;
        }

        #endregion

    }
}
