using System;
using System.Diagnostics;
namespace DorraLor.DLKitServer
{
	/// <summary>
	/// Per-process server description; InitServer publishes it as ServerCurrentDomain for servers
	/// to pick up.
	/// </summary>
	public abstract class DLKitDomainServer
	{
		#region Private Static Fields

		/// <summary>
		/// Static and overwritten by every InitServer call, so the last initialized domain wins.
		/// </summary>
		static DLKitDomainServer _serverCurrentDomain;

		#endregion

		#region Private Fields

		private string _bin;
		private string _home;
		private string _configuration;

		private EventLog _serverLogger;

		#endregion

		#region Public Static Properties

		/// <summary>
		/// Gets the current domain available
		/// </summary>
		public static DLKitDomainServer ServerCurrentDomain { get { return _serverCurrentDomain; } }
		
		#endregion

		#region Public First Level Properties

		/// <summary>
		/// If it is possible to determine, it gets the folder of where the server is installed, otherwise an empty string
		/// </summary>
		public string Bin
		{
			get { return _bin; }
			set { _bin = value; }
		}

		/// <summary>
		/// Gets the folder where the installation files are placed, such as configuration files, if the property IsConfigurable is true, otherwise an empty string.
		/// This folder is not the place where databases and removable information are stored.
		/// The home folder could be shared among using common machines.
		/// </summary>
		public string Home
		{
			get { return _home; }
			set { _home = value; }
		}

		/// <summary>
		/// The folder where configuration files are stored, others than the installation configuration files
		/// </summary>
		public string Configuration
		{
			get { return _configuration; }
			set { _configuration = value; }
		}

		/// <summary>
		/// Gets the name of the server as defined in public protected fields
		/// </summary>
		public abstract string ServerName { get;  }

		/// <summary>
		/// Gets the version of the server as defined in public protected fields
		/// </summary>
		public abstract Version ServerVersion { get; }

		/// <summary>
		/// Gets the time stamp of the build the server
		/// </summary>
		/// <value>The server time stamp.</value>
		public abstract DateTime ServerTimeStamp { get; }

		/// <summary>
		/// Gets the type of the server as defined in public protected fields
		/// </summary>
		public abstract Type ServerType { get; }
		
		/// <summary>
		/// A value indicating whether the server has a configuration interface
		/// </summary>
		public virtual bool IsConfigurable { get { return false; } }

		/// <summary>
		/// Null when EventLogName is null or empty, or when logger setup failed; callers must check
		/// before use.
		/// </summary>
		public EventLog ServerLogger { get { return _serverLogger;} }
		protected virtual string EventLogName { get { return null; } }
		#endregion

		#region Object Model

		/// <summary>
		/// Main constructor
		/// </summary>
		protected DLKitDomainServer() { }

		/// <summary>
		/// Initializes the current domain
		/// </summary>
		public void InitServer()
		{
            try
            {
                // With the default null EventLogName, no event source is touched and no logger is
                // created.
                if (!string.IsNullOrEmpty(EventLogName))
                {
                    if (!EventLog.SourceExists(EventLogName))
                    {
                        // A null log name puts the source in the Application log; creating a
                        // source may throw when the process lacks the rights, which the catch
                        // below handles.
                        EventLog.CreateEventSource(EventLogName, null);
                    }
                    _serverLogger = new EventLog();
                    _serverLogger.Source = EventLogName;
                }
            }
            catch
            {
                // Any setup failure leaves the server without a logger instead of aborting
                // initialization.
                _serverLogger = null;
            }
			
			// Set before OnInitServer so overrides, and any server constructed from them, already
			// see this domain.
			_serverCurrentDomain = this;

			OnInitServer();
		}

		/// <summary>
		/// Called when initializing the current domain
		/// </summary>
		/// <remarks>
		/// Use this method to add custom logic to the server initialization
		/// </remarks>
		protected virtual void OnInitServer() { }

		/// <summary>
		/// Shows the configuration userinterface used to set firewalling rules, registration options or no other options at all.
		/// Configuration options are stored in the Configuration folder.
		/// </summary>
		/// <remarks>
		/// Use this method to add further configuration options to the server
		/// </remarks>
		public virtual void ShowConfiguration() { }

		/// <summary>
		/// Called to starts the server according to its own configuration in the Configuration folder.
		/// </summary>
		/// <remarks>
		/// Use this method to perform configuration procedures just before the server load and start.
		/// (e.g. update configuration files, or setup the server according to .whatever logic)
		/// </remarks>
		public virtual void Load() { }
		#endregion
	}
}
