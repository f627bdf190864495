/*
 * Tests an FTP client against a real local server. A class fixture starts a Python FTP server
 * process on a free loopback port. The server serves a temp folder holding a random 300,000-byte
 * file, a small XML file and an empty subfolder. xUnit creates the fixture once for the class and
 * disposes it after the last test, which stops the server and deletes the folder; each test builds
 * its clients through the fixture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DorraLor.Core.Net.Ftp;
using Xunit;

namespace CoreNet.Tests
{
	/// <summary>A pyftpdlib server on a free port of 127.0.0.1 serving a temp folder (user/pass, writable).</summary>
	public class FtpServerFixture : IDisposable
	{
		public readonly string Root = Path.Combine( Path.GetTempPath(), "corenet-ftp-" + Guid.NewGuid().ToString( "N" ) );
		public readonly int Port;
		readonly Process _server;

		public FtpServerFixture()
		{
			Directory.CreateDirectory( Path.Combine( Root, "pub", "sub" ) );
			// Seed 5 gives the same file contents on every run, and the size is large enough for a
			// download to report progress several times.
			byte[] setup = new byte[ 300000 ];
			new Random( 5 ).NextBytes( setup );
			// A name with spaces and several dots checks that listing and download keep such names
			// intact.
			File.WriteAllBytes( Path.Combine( Root, "pub", "SP KIS V1.2.EXE" ), setup );
			File.WriteAllText( Path.Combine( Root, "pub", "app.kis.xml" ), "<upgrade/>" );

			// Port 0 lets the OS choose a free port, which is read and then released so the server
			// can bind it.
			TcpListener probe = new TcpListener( IPAddress.Loopback, 0 );
			probe.Start();
			Port = ( (IPEndPoint)probe.LocalEndpoint ).Port;
			probe.Stop();

			// Debian's python3-pyftpdlib belongs to the system interpreter, which another python3 on PATH may hide.
			string python = File.Exists( "/usr/bin/python3" ) ? "/usr/bin/python3" : "python3";
			// For pyftpdlib, -i binds the loopback address, -p the chosen port and -d the served
			// root. -u and -P set the single login, and -w allows writes.
			_server = Process.Start( new ProcessStartInfo( python, string.Format( "-m pyftpdlib -i 127.0.0.1 -p {0} -d \"{1}\" -u user -P pass -w", Port, Root ) )
			{ UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true } );
			// Both output streams are redirected and drained asynchronously with empty handlers,
			// so the server does not stall writing to an unread pipe.
			_server.ErrorDataReceived += delegate { };
			_server.OutputDataReceived += delegate { };
			_server.BeginErrorReadLine();
			_server.BeginOutputReadLine();

			// Polls every 100 ms until a TCP connect succeeds. It gives up after 15 seconds, or at
			// once if the server process has exited.
			for( DateTime end = DateTime.Now.AddSeconds( 15 ); ; Thread.Sleep( 100 ) )
			{
				try { using( new TcpClient( "127.0.0.1", Port ) ) return; }
				catch( SocketException ) { if( DateTime.Now > end || _server.HasExited ) throw new InvalidOperationException( "pyftpdlib did not start" ); }
			}
		}

		public FtpClient Client()
		{
			FtpClient client = new FtpClient( "ftp://127.0.0.1:" + Port, "user", "pass", string.Empty );
			// Clearing Proxy keeps the connection direct to 127.0.0.1.
			client.Proxy = null;
			return client;
		}

		public void Dispose()
		{
			// Kill runs only while the process is alive. The bounded wait lets it exit before the
			// folder is deleted.
			if( !_server.HasExited ) _server.Kill();
			_server.WaitForExit( 5000 );
			Directory.Delete( Root, true );
		}
	}

	public class FtpClientTests : IClassFixture<FtpServerFixture>
	{
		readonly FtpServerFixture _ftp;

		public FtpClientTests( FtpServerFixture ftp ) { _ftp = ftp; }

		[Fact]
		public void ListsTheFolderWithNamesFullNamesAndKinds()
		{
			// The server's listing order is not relied on. Ordinal sorting puts the uppercase 'SP'
			// name before the lowercase ones.
			FtpFileInfo[] entries = _ftp.Client().ListDirectoryDetail( "/pub" ).OrderBy( e => e.Name, StringComparer.Ordinal ).ToArray();

			Assert.Equal( new[] { "SP KIS V1.2.EXE", "app.kis.xml", "sub" }, entries.Select( e => e.Name ) );
			Assert.Equal( new[] { "/pub/SP KIS V1.2.EXE", "/pub/app.kis.xml", "/pub/sub" }, entries.Select( e => e.FullName ) );
			Assert.Equal( "File File Directory", string.Join( " ", entries.Select( e => e.Type ) ) );
			// A trailing slash on the folder path must yield the same names as without it.
			Assert.Equal( new[] { "SP KIS V1.2.EXE", "app.kis.xml", "sub" }, _ftp.Client().ListDirectory( "/pub/" ).OrderBy( n => n, StringComparer.Ordinal ) );
			// Host keeps the URI string exactly as passed to the constructor.
			Assert.Equal( "ftp://127.0.0.1:" + _ftp.Port, _ftp.Client().Host.OriginalString );
		}

		[Fact]
		public void DownloadCopiesTheFileAndReportsItsProgress()
		{
			// The download lands in the served root, which the fixture's Dispose removes.
			string local = Path.Combine( _ftp.Root, "downloaded.exe" );
			FtpClient client = _ftp.Client();
			List<FtpProgressEventArgs> progress = new List<FtpProgressEventArgs>();
			client.TransferInProgress += ( sender, e ) => progress.Add( e );

			client.Download( "/pub/SP KIS V1.2.EXE", local );

			Assert.Equal( File.ReadAllBytes( Path.Combine( _ftp.Root, "pub", "SP KIS V1.2.EXE" ) ), File.ReadAllBytes( local ) );
			// Progress must come in more than two reports, each with Size equal to the file
			// length. Transferred starts at 0, rises strictly and ends at all 300,000 bytes.
			Assert.True( progress.Count > 2 );
			Assert.All( progress, p => Assert.Equal( 300000, p.Size ) );
			Assert.Equal( 0, progress.First().Transferred );
			Assert.Equal( 300000, progress.Last().Transferred );
			Assert.True( progress.Zip( progress.Skip( 1 ), ( a, b ) => a.Transferred < b.Transferred ).All( x => x ) );
		}

		[Fact]
		public void MissingFileOrWrongPasswordFails()
		{
			// A missing remote file and a rejected password both surface from the client as
			// WebException.
			Assert.Throws<WebException>( () => _ftp.Client().Download( "/pub/nothere.exe", Path.Combine( _ftp.Root, "x" ) ) );
			Assert.Throws<WebException>( () => new FtpClient( "ftp://127.0.0.1:" + _ftp.Port, "user", "wrong", string.Empty ) { Proxy = null }.ListDirectory( "/pub" ) );
		}
	}
}
