using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DorraLor.Core.Globalization;
using DorraLor.Core.Win32;
using DorraLor.KeepInSync;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Daemons;
using DorraLor.KeepInSync.Events;
using DorraLor.KeepInSync.Forms;
using DorraLor.KeepInSync.Globalization;

namespace KeepInSyncUpgrade.Tests
{
	/// <summary>
	/// One KeepInSync world in a temp folder: a folder repository, the download cache, the folder of the
	/// *.inst.ini files, a distribution folder and the applications' own folder, with the environment
	/// pointing KeepInSync at them and the stand-in setups and shutdown reached as the README says.
	/// Drives the tray form as a user would: menu items, icon double-clicks, dialogs answered by a timer.
	/// </summary>
	public sealed class World : IDisposable
	{
		public static readonly string Root = Path.GetFullPath( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".." ) );
		public static readonly string SetupExe = Path.Combine( Root, "stubs", "KeepInSyncSetup", "bin", "Debug", "KeepInSyncSetup.exe" );

		public readonly string Dir = Path.Combine( Path.GetTempPath(), "kisupg-" + Guid.NewGuid().ToString( "N" ) );
		public readonly string Repository, Cache, Common, Distribution, Apps;
		public KeepInSyncForm Form;

		readonly Dictionary<string, Action<Form>> _answers = new Dictionary<string, Action<Form>>();
		readonly HashSet<Form> _answered = new HashSet<Form>();
		readonly List<Process> _shells = new List<Process>();
		readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };

		public World()
		{
			Repository = Make( "repository" ); Cache = Make( "cache" ); Common = Make( "common" );
			Distribution = Make( "distribution" ); Apps = Make( "apps" );
			Environment.SetEnvironmentVariable( "KEEPINSYNC_CACHE", Cache );
			Environment.SetEnvironmentVariable( "KEEPINSYNC_COMMONDATA", Common );
			Environment.SetEnvironmentVariable( "KEEPINSYNC_TRACE", Make( "trace" ) );
			Environment.SetEnvironmentVariable( "KEEPINSYNC_USERDATA", Make( "user" ) );
			string stubs = Path.Combine( Root, "stubs", "KeepInSyncSetup" );
			string path = Environment.GetEnvironmentVariable( "PATH" );
			if( !path.StartsWith( stubs + ":" ) ) Environment.SetEnvironmentVariable( "PATH", stubs + ":" + path );
			ResetStatics();
			FENLERENTranslator.Load( Translator.Resource, new FENLERENTranslator( Path.Combine( Root, "DorraLor.KeepInSync", "KeepInSync.msg" ), false ) );
			_timer.Tick += OnTick;
			_timer.Start();
		}

		string Make( string name )
		{
			string dir = Path.Combine( Dir, name );
			Directory.CreateDirectory( dir );
			return dir;
		}

		#region Configuration

		/// <summary>
		/// Writes and loads the signed configuration: the shipped one, pointed at this repository, with
		/// no timer search, no trace and no exit after KeepInSync's own setup, then the given
		/// "Element/Path:attribute=value" settings. With KISUPG_TRACE=Verbose (a trace level) the runs are
		/// traced in the world's folder, which is then kept.
		/// </summary>
		public void Configure( params string[] settings )
		{
			XmlDocument doc = new XmlDocument();
			doc.Load( Path.Combine( Root, "DorraLor.KeepInSync", "setup", "KeepInSync.exe.config" ) );
			XmlElement kis = doc.DocumentElement[ "KeepInSync" ];
			string[] defaults = { ":enable=false", "Update:type=Custom", "Repository/Folder:path=" + Repository, "Update/Installation:exitapplicationafterkeepinsyncupgrade=false", "Trace:level=" + ( Environment.GetEnvironmentVariable( "KISUPG_TRACE" ) ?? "Off" ) };
			foreach( string setting in defaults.Concat( settings ) )
			{
				int colon = setting.IndexOf( ':' ), equal = setting.IndexOf( '=', colon );
				XmlElement element = colon == 0 ? kis : (XmlElement)kis.SelectSingleNode( setting.Substring( 0, colon ) );
				element.SetAttribute( setting.Substring( colon + 1, equal - colon - 1 ), setting.Substring( equal + 1 ) );
			}
			kis.SetAttribute( "signature", "" );
			using( SHA1 sha1 = SHA1.Create() )
				kis.SetAttribute( "signature", Convert.ToBase64String( sha1.ComputeHash( Encoding.UTF8.GetBytes( doc.OuterXml ) ) ) );
			Directory.CreateDirectory( Path.GetDirectoryName( ConfigurationManager.ConfigFileFullPath ) );
			doc.Save( ConfigurationManager.ConfigFileFullPath );
			ConfigurationManager.Load();
			if( Environment.GetEnvironmentVariable( "KISUPG_TRACE" ) != null ) { Program.LoadTracer(); Console.WriteLine( "trace in " + Dir ); }
		}

		#endregion

		#region Repository and installed applications

		public static string Md5( string file )
		{
			using( MD5 md5 = MD5.Create() ) return Convert.ToBase64String( md5.ComputeHash( File.ReadAllBytes( file ) ) );
		}

		/// <summary>"1.1.0" as KeepInSync shows versions, "1.1/0".</summary>
		public static string Shown( string version )
		{
			string[] parts = version.Split( '.' );
			return parts[ 0 ] + "." + parts[ 1 ] + "/" + parts[ 2 ];
		}

		/// <summary>
		/// An application upgrade in a repository folder: the setup stand-in as "{app}\{app} V{version}.EXE"
		/// and its descriptor "{app} V{version}.kis.xml", with the setup's MD5 unless another is given.
		/// </summary>
		public static void AddUpgrade( string repository, string app, string version, string upgradable, string md5 = null )
		{
			string setup = string.Format( "{0} V{1}.EXE", app, version );
			Directory.CreateDirectory( Path.Combine( repository, app ) );
			File.Copy( SetupExe, Path.Combine( repository, app, setup ), true );
			File.WriteAllText( Path.Combine( repository, Path.ChangeExtension( setup, ".kis.xml" ) ), string.Format(
				"<?xml version=\"1.0\"?>\n<kis:upgrade xmlns:kis=\"urn:schemas-dorralor-com:xml-kisupg-V1_0\">\n" +
				"  <kis:application>{0}</kis:application>\n  <kis:version upgradable=\"{1}\">{2}</kis:version>\n" +
				"  <kis:description>{0} {2}</kis:description>\n  <kis:folder>{0}</kis:folder>\n" +
				"  <kis:setup size=\"{3}\">{4}</kis:setup>\n  <kis:MD5>{5}</kis:MD5>\n  <kis:notes>Sample upgrade</kis:notes>\n</kis:upgrade>\n",
				app, upgradable, Shown( version ), new FileInfo( SetupExe ).Length / 1024 + 1, setup, md5 ?? Md5( SetupExe ) ) );
		}

		/// <summary>KeepInSync's own setup "SP KIS V{version}.EXE" and its .MD5 in a repository folder.</summary>
		public static void AddKeepInSync( string repository, string version )
		{
			string setup = Path.Combine( repository, "SP KIS V" + version + ".EXE" );
			File.Copy( SetupExe, setup, true );
			File.WriteAllText( setup + ".MD5", Md5( setup ) );
		}

		/// <summary>{app}.inst.ini as the application's setup leaves it, with its processes if any.</summary>
		public void Install( string app, string version, string process = null, string executable = null )
		{
			StringBuilder ini = new StringBuilder( "[INFO]\nVERSION=1.0\n[APPLICATION]\nNAME=" + app + "\nVERSION=" + version + "\n" );
			if( process != null )
				ini.AppendFormat( "PROCESSES={0}\n[PROCESS.{0}]\nAPPLICATION={1}\nSTARTPATH={2}\nEXECUTABLE={3}\n", process, app, Apps, executable ?? process );
			File.WriteAllText( Path.Combine( Common, app + ".inst.ini" ), ini.ToString() );
		}

		public string InstalledVersion( string app )
		{
			return Kernel32.GetPrivateProfileString( "APPLICATION", "VERSION", Path.Combine( Common, app + ".inst.ini" ) );
		}

		/// <summary>
		/// Starts the application's process: a native program named as the process (a copy of sleep, since
		/// a process is known by its program's name), through the launcher "run-{name}" that the *.inst.ini
		/// names as its executable, so that a restart by KeepInSync starts the same process again.
		/// </summary>
		public void StartApp( string name )
		{
			File.Copy( "/bin/sleep", Path.Combine( Apps, name ), true );
			string launcher = Path.Combine( Apps, "run-" + name );
			File.WriteAllText( launcher, "#!/bin/sh\nexec \"$(dirname \"$0\")/" + name + "\" 600\n" );
			Process.Start( "chmod", string.Format( "+x \"{0}\" \"{1}\"", launcher, Path.Combine( Apps, name ) ) ).WaitForExit();
			// Run by a shell that waits for it, so that this process (like KeepInSync, another process outside
			// the tests) knows it only from the system's process list, and the shell reaps it when it ends.
			_shells.Add( Process.Start( new ProcessStartInfo( "/bin/sh", string.Format( "-c '\"{0}\"; true'", launcher ) ) { UseShellExecute = false } ) );
			Until( () => RunningApps( name ).Any(), 10 );
		}

		/// <summary>Ids of the running processes of that name started from this world's folder.</summary>
		public IEnumerable<int> RunningApps( string name )
		{
			List<int> ids = new List<int>();
			foreach( string proc in Directory.GetDirectories( "/proc" ) )
			{
				int id;
				if( !int.TryParse( Path.GetFileName( proc ), out id ) ) continue;
				try
				{
					if( File.ReadAllText( proc + "/comm" ).Trim() == name && File.ReadAllText( proc + "/cmdline" ).Contains( Dir ) ) ids.Add( id );
				}
				catch( IOException ) { }
			}
			return ids;
		}

		/// <summary>Ends the application's processes, as its user closing it would.</summary>
		public void CloseApp( string name )
		{
			foreach( int id in RunningApps( name ) )
				try { Process p = Process.GetProcessById( id ); p.Kill(); p.WaitForExit( 5000 ); } catch( ArgumentException ) { } catch( InvalidOperationException ) { }
		}

		#endregion

		#region Tray

		/// <summary>Shows the tray form (by default the full one) and waits for its daemon.</summary>
		public KeepInSyncForm Tray( KeepInSyncForm form = null )
		{
			Form = form ?? new KeepInSyncForm();
			Form.Show();
			Until( () => DaemonField.GetValue( null ) != null, 20 );
			return Form;
		}

		static readonly FieldInfo DaemonField = typeof( KeepInSyncDaemon ).GetField( "_daemon", BindingFlags.NonPublic | BindingFlags.Static );

		public static object Field( object o, string name )
		{
			for( Type t = o.GetType(); t != null; t = t.BaseType )
			{
				FieldInfo f = t.GetField( name, BindingFlags.NonPublic | BindingFlags.Instance );
				if( f != null ) return f.GetValue( o );
			}
			throw new MissingFieldException( name );
		}

		public KeepInSyncForm.KeepInSyncFormStatus.StatusType Status
		{
			get { return ( (KeepInSyncForm.KeepInSyncFormStatus)Field( Form, "_status" ) ).Status; }
		}

		public bool Busy
		{
			get { return KeepInSyncDaemon.Daemon.Locked; }
		}

		/// <summary>Clicks an item of the tray icon's menu, e.g. "_synchronizationNotifierFullMenuItem".</summary>
		public void Menu( string item )
		{
			( (ToolStripMenuItem)Field( Form, item ) ).PerformClick();
		}

		/// <summary>A left double-click on the tray icon (or a click on its balloon).</summary>
		public void DoubleClick()
		{
			typeof( KeepInSyncForm ).GetMethod( "OnNotifierMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance )
				.Invoke( Form, new object[] { Form, new MouseEventArgs( MouseButtons.Left, 2, 0, 0, 0 ) } );
		}

		/// <summary>Waits, pumping the UI, until done; on timeout fails naming the open windows.</summary>
		public void Until( Func<bool> done, int seconds = 60 )
		{
			for( DateTime end = DateTime.Now.AddSeconds( seconds ); !done(); Thread.Sleep( 20 ) )
			{
				if( _stuck != null ) throw new TimeoutException( _stuck );
				if( DateTime.Now > end )
					throw new TimeoutException( "Open windows: " + string.Join( ", ", Application.OpenForms.Cast<Form>().Select( f => f.Name + " \"" + f.Text + "\"" ) ) );
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Answers the window of that name (a form or a MessageBoxEx box) whenever it opens; the answer
		/// runs from the message loop, so it may itself open a modal window.
		/// </summary>
		public void Answer( string name, Action<Form> answer )
		{
			_answers[ name ] = answer;
		}

		/// <summary>Past it, the open windows are closed (a test waiting in a dialog nobody answers would never end).</summary>
		readonly DateTime _deadline = DateTime.Now.AddSeconds( 150 );
		string _stuck;

		void OnTick( object sender, EventArgs e )
		{
			if( DateTime.Now > _deadline && _stuck == null )
			{
				_stuck = "Stuck with open windows: " + string.Join( ", ", Application.OpenForms.Cast<Form>().Select( f => f.Name + " \"" + f.Text + "\"" ) );
				foreach( Form f in Application.OpenForms.Cast<Form>().Where( f => f != Form ).ToList() ) f.Close();
				Application.ExitThread();
			}
			foreach( Form f in Application.OpenForms.Cast<Form>().ToList() )
			{
				Action<Form> answer;
				if( f.Visible && !_answered.Contains( f ) && _answers.TryGetValue( f.Name, out answer ) )
				{
					_answered.Add( f );
					f.BeginInvoke( answer, f );
				}
			}
		}

		public static void Click( Form form, string button )
		{
			( (Button)form.Controls.Find( button, true )[ 0 ] ).PerformClick();
		}

		/// <summary>Clicks the button with that text, as in the MessageBoxEx boxes.</summary>
		public static void ClickText( Form form, string text )
		{
			Descendants( form ).OfType<Button>().Single( b => b.Text == text ).PerformClick();
		}

		static IEnumerable<Control> Descendants( Control c )
		{
			foreach( Control child in c.Controls )
			{
				yield return child;
				foreach( Control d in Descendants( child ) ) yield return d;
			}
		}

		#endregion

		/// <summary>Forgets the listeners, daemon and reply window of an earlier world in this process.</summary>
		static void ResetStatics()
		{
			foreach( FieldInfo f in typeof( EventManager ).GetFields( BindingFlags.NonPublic | BindingFlags.Instance ) )
				if( typeof( Delegate ).IsAssignableFrom( f.FieldType ) ) f.SetValue( EventManager.Manager, null );
			KeepInSyncDaemon daemon = (KeepInSyncDaemon)DaemonField.GetValue( null );
			if( daemon != null ) typeof( KeepInSyncDaemon ).GetMethod( "Stop", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( daemon, null );
			DaemonField.SetValue( null, null );
			typeof( KeepInSyncForm ).GetNestedType( "ApplicationEventDispatcher", BindingFlags.NonPublic )
				.GetField( "_instance", BindingFlags.NonPublic | BindingFlags.Static ).SetValue( null, null );
		}

		public void Dispose()
		{
			_timer.Dispose();
			foreach( Form f in Application.OpenForms.Cast<Form>().ToList() ) f.Close();
			if( Form != null ) Form.Dispose();
			ResetStatics();
			CloseApp( "SampleApp" );
			foreach( Process shell in _shells ) shell.WaitForExit( 5000 );
			if( Environment.GetEnvironmentVariable( "KISUPG_TRACE" ) == null ) try { Directory.Delete( Dir, true ); } catch( IOException ) { }
		}
	}

	/// <summary>A pyftpdlib server on a free port of 127.0.0.1 serving a temp folder with user "kis", password "sync".</summary>
	public sealed class FtpServer : IDisposable
	{
		public readonly string Root = Path.Combine( Path.GetTempPath(), "kisupg-ftp-" + Guid.NewGuid().ToString( "N" ) );
		public readonly int Port;
		readonly Process _server;

		public FtpServer()
		{
			Directory.CreateDirectory( Root );
			TcpListener probe = new TcpListener( IPAddress.Loopback, 0 );
			probe.Start();
			Port = ( (IPEndPoint)probe.LocalEndpoint ).Port;
			probe.Stop();
			string python = File.Exists( "/usr/bin/python3" ) ? "/usr/bin/python3" : "python3";
			_server = Process.Start( new ProcessStartInfo( python, string.Format( "-m pyftpdlib -i 127.0.0.1 -p {0} -d \"{1}\" -u kis -P sync -w", Port, Root ) )
			{ UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true } );
			_server.ErrorDataReceived += delegate { };
			_server.OutputDataReceived += delegate { };
			_server.BeginErrorReadLine();
			_server.BeginOutputReadLine();
			for( DateTime end = DateTime.Now.AddSeconds( 15 ); ; Thread.Sleep( 100 ) )
			{
				try { using( new TcpClient( "127.0.0.1", Port ) ) return; }
				catch( SocketException ) { if( DateTime.Now > end || _server.HasExited ) throw new InvalidOperationException( "pyftpdlib did not start" ); }
			}
		}

		public void Dispose()
		{
			if( !_server.HasExited ) _server.Kill();
			_server.WaitForExit( 5000 );
			Directory.Delete( Root, true );
		}
	}
}
