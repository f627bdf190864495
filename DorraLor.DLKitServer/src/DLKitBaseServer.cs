using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using DorraLor.DLKitServer.Data;
namespace DorraLor.DLKitServer
{
	/// <summary>
	/// Remoting base: deriving from MarshalByRefObject makes clients get a proxy, so calls run in
	/// the server process. Each instance keeps the domain that was current when it was constructed.
	/// </summary>
	public abstract class DLKitBaseServer : MarshalByRefObject, IDLKitServer
	{
		#region Private Fields

		DLKitDomainServer _domain;

		#endregion

		#region Public Static Properties

		/// <summary>
		/// Used by BuildServerUri, so clients and server must agree on it.
		/// </summary>
		public static string ServerPath { get { return "DLKit.rem"; } }

		public static bool EnsureChannelSecurity { get { return false; } }

		#endregion

		#region Protected First Level Properties

		protected DLKitDomainServer Domain { get { return _domain; } }

		#endregion

		#region IDLKitServer Members

		public virtual bool Test() { return true; }

		/// <summary>
		/// All four load and unload methods return false until a derived server overrides them.
		/// </summary>
		public virtual bool LoadStockProfiles( string jobName, StockProfileData[] profiles )
		{
			return false;
		}

		public virtual bool UnloadStockProfiles( string jobName, StockProfileData[] profiles )
		{
			return false;
		}

		public virtual bool LoadStockFittings( string jobName, StockFittingData[] fittings )
		{
			return false;
		}

		public virtual bool UnloadStockFittings( string jobName, StockFittingData[] fittings )
		{
			return false;
		}

		#endregion

		#region Protected Tools

		/// <summary>
		/// Writes a message into the ServerLogger if it exists.
		/// </summary>
		/// <param name="type">The type of the event log entry to write</param>
		/// <param name="message">The message to write</param>
		/// <remarks>
		/// This method must not throw errors
		/// </remarks>
		protected void TraceEventLog( EventLogEntryType type, string message )
		{
			try
			{
				if( _domain != null && _domain.ServerLogger != null )
				{
					_domain.ServerLogger.WriteEntry( message, type );
				}
			}
			catch { }
		}
		/// <summary>
		/// Writes a message into the ServerLogger if it exists.
		/// </summary>
		/// <param name="type">The type of the event log entry to write</param>
		/// <param name="message">The message to write</param>
		/// <param name="args">An optional array of arguments used for formatting</param>
		/// <remarks>
		/// This method must not throw errors
		/// </remarks>
		protected void TraceEventLog( EventLogEntryType type, string message, params object[] args )
		{
			try
			{
				if( _domain != null && _domain.ServerLogger != null )
				{
					// string.Format throws on placeholders that do not match args; the catch drops
					// the entry so logging never throws.
					_domain.ServerLogger.WriteEntry( string.Format( message, args ), type );
				}
			}
			catch { }
		}

		/// <summary>
		/// Writes an exception into the ServerLogger if it exists.
		/// </summary>
		/// <param name="type">The type of the event log entry to write</param>
		/// <param name="ex">The exception to log</param>
		/// <remarks>
		/// This method must not throw errors
		/// </remarks>
		protected void TraceEventLog( EventLogEntryType type, Exception ex )
		{
			try
			{
				if( _domain != null && _domain.ServerLogger != null )
				{
					_domain.ServerLogger.WriteEntry( ex.ToString(), type );
				}
			}
			catch { }
		}
		#endregion

		#region Object Model

		public DLKitBaseServer()
		{
			// Read once here and never refreshed: an instance built before InitServer keeps null,
			// and its TraceEventLog calls then write nothing.
			_domain = DLKitDomainServer.ServerCurrentDomain;
		}

		#endregion

		#region Public Static Tools

		public static IChannel CreateClientChannel()
		{
			return new TcpClientChannel();
		}

		public static IChannel CreateServerChannel( int port )
		{
			return new TcpServerChannel( port );
		}

		public static string BuildServerUri( string host, int port )
		{
			return string.Format( "tcp://{0}:{1}/{2}", host, port, ServerPath );
		}

		#endregion
	}
}
