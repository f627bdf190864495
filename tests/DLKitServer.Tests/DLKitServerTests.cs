/*
 * Stands up a DLKit remoting server in a second AppDomain and checks that calls sent through the
 * channel helpers reach it, and that its trace output lands in the domain's event log. TestDomain
 * names ProfileServer as its server type, and ProfileServer answers only LoadStockProfiles. The
 * remote test passes the port into the new domain, where Serve initialises the domain and
 * registers the server channel and a singleton ProfileServer at ServerPath. The client then
 * registers its own channel and reaches that object through the address from BuildServerUri. The
 * logging test runs InitServer in the current domain and calls ProfileServer directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using DorraLor.DLKitServer;
using DorraLor.DLKitServer.Data;
using Xunit;

namespace DorraLor.DLKitServer.Tests
{
	public class TestDomain : DLKitDomainServer
	{
		/// <summary>
		/// The fixed name, version, event log name and server type are the values the tests run
		/// this domain with.
		/// </summary>
		public override string ServerName { get { return "test"; } }
		public override Version ServerVersion { get { return new Version( 1, 0 ); } }
		public override DateTime ServerTimeStamp { get { return DateTime.Today; } }
		public override Type ServerType { get { return typeof( ProfileServer ); } }
		protected override string EventLogName { get { return "DLKitTests"; } }
	}

	/// <summary>Loads profiles, counting them; logs each load.</summary>
	public class ProfileServer : DLKitBaseServer
	{
		public override bool LoadStockProfiles( string jobName, StockProfileData[] profiles )
		{
			TraceEventLog( EventLogEntryType.Information, "load {0} {1}", jobName, profiles.Length );
			// Returns true only for exactly two profiles whose second code is "P2": the remote
			// test's P1 and P2 give true, while the logging test's single profile gives false
			// after writing "load JOB7 1".
			return profiles.Length == 2 && profiles[ 1 ].Code == "P2";
		}
	}

	public class DLKitServerTests
	{
		static void Serve()
		{
			// DoCallBack takes a static method with no arguments, so the port travels through the
			// domain's data slot, which the test fills before the callback.
			int port = (int)AppDomain.CurrentDomain.GetData( "port" );
			new TestDomain().InitServer();
			ChannelServices.RegisterChannel( DLKitBaseServer.CreateServerChannel( port ), DLKitBaseServer.EnsureChannelSecurity );
			// Singleton mode makes one ProfileServer instance answer every client call.
			RemotingConfiguration.RegisterWellKnownServiceType( typeof( ProfileServer ), DLKitBaseServer.ServerPath, WellKnownObjectMode.Singleton );
		}

		[Fact]
		public void RemoteServerAnswersThroughTheChannelHelpers()
		{
			// Random.Next excludes its upper bound, so the port falls between 20000 and 29999.
			int port = new Random().Next( 20000, 30000 );
			// client and server channels are both named "tcp": the server lives in its own domain
			AppDomain server = AppDomain.CreateDomain( "server", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory } );
			try
			{
				server.SetData( "port", port );
				// Serve runs inside the server domain, so the server channel and service
				// registration belong to that domain and not to the test's.
				server.DoCallBack( Serve );
				ChannelServices.RegisterChannel( DLKitBaseServer.CreateClientChannel(), DLKitBaseServer.EnsureChannelSecurity );
				IDLKitServer remote = (IDLKitServer)Activator.GetObject( typeof( IDLKitServer ), DLKitBaseServer.BuildServerUri( "127.0.0.1", port ) );

				StockProfileCollection profiles = new StockProfileCollection();
				profiles.Add( new StockProfile { Code = "P1", Length = 6000 } );
				profiles.Add( new StockProfile { Code = "P2", Length = 3000 } );

				Assert.True( remote.Test() );
				Assert.True( remote.LoadStockProfiles( "JOB1", profiles.ToArrayData() ) );
				// ProfileServer overrides only LoadStockProfiles, so the test expects false from
				// the fitting load and the profile unload.
				Assert.False( remote.LoadStockFittings( "JOB1", new StockFittingCollection().ToArrayData() ) );
				Assert.False( remote.UnloadStockProfiles( "JOB1", profiles.ToArrayData() ) );
			}
			finally
			{
				// Unloading the domain discards the server and the registrations made inside it.
				AppDomain.Unload( server );
			}
		}

		[Fact]
		public void TraceEventLogWritesThroughTheDomainLogger()
		{
			// Mono's event log writes entries to files only when told where
			string logs = Path.Combine( Path.GetTempPath(), "dlkit-eventlog-" + Guid.NewGuid().ToString( "N" ) );
			Environment.SetEnvironmentVariable( "MONO_EVENTLOG_TYPE", "local:" + logs );
			TestDomain domain = new TestDomain();
			domain.InitServer();
			Assert.Same( domain, DLKitDomainServer.ServerCurrentDomain );
			Assert.NotNull( domain.ServerLogger );

			new ProfileServer().LoadStockProfiles( "JOB7", new StockProfileData[ 1 ] { new StockProfileData() } );

			// The message is built from TraceEventLog's format with the job name and a count of 1.
			Assert.Contains( domain.ServerLogger.Entries.Cast<EventLogEntry>(), e => e.Message == "load JOB7 1" );
		}
	}
}
