/*
 * Runs a DLKit server and a client against it over .NET Remoting on the loopback address. Main
 * registers a server channel on the port and publishes ExampleDomain's ServerType as a singleton
 * at DLKitBaseServer.ServerPath. It then starts this same program again with "client PORT" and
 * returns that child's exit code. The client process gets a proxy from BuildServerUri's address
 * and calls Test, LoadStockProfiles and LoadStockFittings through it.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using DorraLor.DLKitServer;
using DorraLor.DLKitServer.Data;

namespace DorraLor.DLKitServer.Example
{
	/// <summary>
	/// A DLKit server domain serving <see cref="ExampleServer"/>.
	/// </summary>
	public class ExampleDomain : DLKitDomainServer
	{
		public override string ServerName { get { return "DLKit example server"; } }
		public override Version ServerVersion { get { return new Version( 1, 0 ); } }
		public override DateTime ServerTimeStamp { get { return new DateTime( 2026, 1, 1 ); } }
		public override Type ServerType { get { return typeof( ExampleServer ); } }
	}

	/// <summary>
	/// Accepts profile loads; fittings keep the base class's refusal.
	/// </summary>
	public class ExampleServer : DLKitBaseServer
	{
		/// <summary>
		/// Prints the job and the number of profiles in the server's console, and returns false for
		/// an empty load.
		/// </summary>
		public override bool LoadStockProfiles( string jobName, StockProfileData[] profiles )
		{
			Console.WriteLine( "server: job {0} loads {1} profile(s)", jobName, profiles.Length );
			return profiles.Length > 0;
		}
	}

	/// <summary>
	/// Usage: DLKitServerExample PORT            serves on 127.0.0.1:PORT and runs the client in a second process
	///        DLKitServerExample client PORT     the client alone
	/// </summary>
	static class Program
	{
		static int Main( string[] args )
		{
			if( args.Length == 2 && args[ 0 ] == "client" )
				return Client( int.Parse( args[ 1 ] ) );

			// With no arguments the port is 9050; a non-numeric argument makes int.Parse throw.
			int port = args.Length > 0 ? int.Parse( args[ 0 ] ) : 9050;
			ExampleDomain domain = new ExampleDomain();
			domain.InitServer();
			ChannelServices.RegisterChannel( DLKitBaseServer.CreateServerChannel( port ), DLKitBaseServer.EnsureChannelSecurity );
			// In Singleton mode every client call reaches one ExampleServer instance, created on
			// the first call.
			RemotingConfiguration.RegisterWellKnownServiceType( domain.ServerType, DLKitBaseServer.ServerPath, WellKnownObjectMode.Singleton );
			Console.WriteLine( "server: {0} {1} on port {2}", domain.ServerName, domain.ServerVersion, port );

			// the client and server channels share the name "tcp": the client runs in its own process
			string self = typeof( Program ).Assembly.Location;
			// Under Mono the assembly is started through the mono launcher, with its path quoted;
			// elsewhere the executable is run directly.
			ProcessStartInfo start = Type.GetType( "Mono.Runtime" ) != null
				? new ProcessStartInfo( "mono", string.Format( "\"{0}\" client {1}", self, port ) )
				: new ProcessStartInfo( self, "client " + port );
			// Without shell execution and without redirection, the child writes to this console.
			start.UseShellExecute = false;
			using( Process client = Process.Start( start ) )
			{
				// Waiting keeps this process, and so the registered server, alive until the client
				// finishes.
				client.WaitForExit();
				return client.ExitCode;
			}
		}

		static int Client( int port )
		{
			ChannelServices.RegisterChannel( DLKitBaseServer.CreateClientChannel(), DLKitBaseServer.EnsureChannelSecurity );
			// Activator.GetObject only builds a proxy; nothing is contacted until server.Test()
			// runs, so an unreachable port surfaces as an exception there.
			IDLKitServer server = (IDLKitServer)Activator.GetObject( typeof( IDLKitServer ), DLKitBaseServer.BuildServerUri( "127.0.0.1", port ) );

			StockProfileCollection profiles = new StockProfileCollection();
			profiles.Add( new StockProfile { Series = "S60", Code = "P100", Length = 6000, Quantity = 12 } );
			Console.WriteLine( "client: Test() = {0}", server.Test() );
			Console.WriteLine( "client: LoadStockProfiles(\"JOB1\") = {0}", server.LoadStockProfiles( "JOB1", profiles.ToArrayData() ) );
			// An empty fittings collection goes to LoadStockFittings, which ExampleServer does not
			// override, so the base class answers.
			Console.WriteLine( "client: LoadStockFittings(\"JOB1\") = {0}", server.LoadStockFittings( "JOB1", new StockFittingCollection().ToArrayData() ) );
			return 0;
		}
	}
}
