/*
 * End-to-end tests that run KeepInSync's tray form against a temporary World built on disk and
 * check what each upgrade run leaves behind. Each test places setups, descriptors and *.inst.ini
 * files, writes the signed configuration, shows the tray and waits for its daemon. It then starts
 * a sync from the tray menu, a double-click, the daemon's own search or a window message. Handlers
 * registered with Answer must exist before the dialog they answer opens, because World's timer
 * only answers windows whose name it already knows. Results are read from the .inst.ini versions,
 * the cache and distribution folders, and private form fields reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorraLor.Core.Win32;
using DorraLor.KeepInSync;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Forms;
using DorraLor.KeepInSync.Globalization;
using Utils.MessageBoxExLib;
using Xunit;
using Status = DorraLor.KeepInSync.Forms.KeepInSyncForm.KeepInSyncFormStatus.StatusType;

namespace KeepInSyncUpgrade.Tests
{
	/// <summary>
	/// The upgrade flow of the tray program: search, sync run, download with MD5 check, distribution,
	/// installation, cache cleanup and report, from a folder and an FTP repository, for applications and
	/// for KeepInSync itself; the sync request by window message and the once mode.
	/// </summary>
	public class UpgradeTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own temp folders and
		/// environment variables, and World's constructor first clears the static daemon and
		/// listeners left by an earlier test.
		/// </summary>
		readonly World _w = new World();

		/// <summary>
		/// Closes all open forms, stops the daemon, kills SampleApp's processes and deletes the
		/// world's folder unless KISUPG_TRACE is set.
		/// </summary>
		public void Dispose() { _w.Dispose(); }

		/// <summary>Sync now from the tray menu, every application ticked in the list.</summary>
		void SyncNow()
		{
			// Registered before the click because the list form opens from that click, and the
			// timer answers each form only once.
			_w.Answer( "ApplicationListForm", f => World.Click( f, "_btnOk" ) );
			_w.Menu( "_synchronizationNotifierFullMenuItem" );
		}

		void UntilCompleted()
		{
			// Busy reads the daemon's Locked flag, so this returns once the daemon has released it
			// at the end of a run, within Until's default 60 s.
			_w.Until( () => !_w.Busy );
		}

		static List<ApplicationUpgradeResultDataSource> Rows( Form resultForm )
		{
			// Find searches nested controls, and index 0 throws if the form has no grid of that
			// name.
			DataGridView grid = (DataGridView)resultForm.Controls.Find( "_dgvUpgrades", true )[ 0 ];
			return ( (BindingSource)grid.DataSource ).Cast<ApplicationUpgradeResultDataSource>().ToList();
		}

		[Fact]
		public void ManualUpgradeFromTheFolderRepositoryAsksAtEachStepAndReports()
		{
			// Both applications go from installed 1.0/0 to a newer version; OtherApp's descriptor
			// gets the MD5 string passed here instead of the setup's own, and the test expects
			// that download to fail.
			World.AddUpgrade( _w.Repository, "SampleApp", "1.1.0", "1.0/0" );
			World.AddUpgrade( _w.Repository, "OtherApp", "2.0.0", "1.0/0", "AAAAAAAAAAAAAAAAAAAAAA==" );
			// Only SampleApp gets a process entry, started through the launcher run-SampleApp, so
			// only it can be found running and started again.
			_w.Install( "SampleApp", "1.0/0", "SampleApp", "run-SampleApp" );
			_w.Install( "OtherApp", "1.0/0" );
			_w.StartApp( "SampleApp" );
			// Manual download and installation make each step wait for a double-click, and
			// killrunningapplication=false leaves closing the application to the user.
			_w.Configure( "Update/Download:type=Manual", "Update/Installation:type=Manual", "Update/Installation:killrunningapplication=false" );
			// Configure comes first so the loaded configuration is in place when the form and its
			// daemon start; Tray waits up to 20 s for the daemon.
			_w.Tray();

			SyncNow();
			_w.Until( () => _w.Status == Status.ApplicationsAvailable );
			List<string> offered = null;
			_w.Answer( "DownloadUpgradeManagerForm", f =>
			{
				// The offered rows are captured inside the answer, before the click that goes on
				// from this dialog.
				offered = ( (BindingSource)( (DataGridView)f.Controls.Find( "_dgvUpgrades", true )[ 0 ] ).DataSource ).Cast<ApplicationUpgradeEntryDataSource>().Select( r => r.Description ).ToList();
				World.Click( f, "_btnUpgrades" );
			} );
			// The double-click opens the pending download dialog, which the answer above handles.
			_w.DoubleClick();
			_w.Until( () => _w.Status == Status.ApplicationsInstallable );
			// Sorted because the grid's order is not asserted; 8 KB is the setup's length divided
			// by 1024 plus one, as AddUpgrade writes it into the descriptor.
			Assert.Equal( new[] { "OtherApp 2.0/0 [8 KB]", "SampleApp 1.1/0 [8 KB]" }, offered.OrderBy( s => s ) );
			Assert.True( File.Exists( Path.Combine( _w.Cache, "SampleApp", "SampleApp V1.1.0.EXE" ) ) );
			// OtherApp's setup, which failed its MD5 check, is not kept in the cache.
			Assert.False( File.Exists( Path.Combine( _w.Cache, "OtherApp", "OtherApp V2.0.0.EXE" ) ) );

			// The user closes the running application when asked, then goes on.
			_w.Answer( "InstallUpgradeManagerForm", f => World.Click( f, "_btnUpgrades" ) );
			// RUNNINGAPPLICATION is the name of the message box; the process is killed before OK
			// is clicked so the installation does not find it running.
			_w.Answer( "RUNNINGAPPLICATION", f => { _w.CloseApp( "SampleApp" ); World.ClickText( f, Translator.TranslateMessageBoxButtonOnOk() ); } );
			_w.DoubleClick();
			UntilCompleted();

			Assert.Equal( "1.1/0", _w.InstalledVersion( "SampleApp" ) );
			Assert.Equal( "1.0/0", _w.InstalledVersion( "OtherApp" ) );
			// KeepInSync starts the application again through its launcher, and 10 s gives the
			// shell time to start it.
			_w.Until( () => _w.RunningApps( "SampleApp" ).Any(), 10 );
			List<ApplicationUpgradeResultDataSource> rows = null;
			_w.Answer( "UpgradeResultForm", f => { rows = Rows( f ); f.Close(); } );
			_w.DoubleClick();
			// Single throws unless each application has exactly one result row.
			ApplicationUpgradeEntry sample = rows.Single( r => r.Source.Name == "SampleApp" ).Source, other = rows.Single( r => r.Source.Name == "OtherApp" ).Source;
			Assert.True( sample.Installed && !sample.IsFailed );
			Assert.True( other.IsDownloadFailed && !other.Installed );
		}

		[Fact]
		public void AutomaticModeFoundByTheDaemonUpgradesWithoutAskingKillsAndRestartsTheApplicationAndReboots()
		{
			World.AddUpgrade( _w.Repository, "SampleApp", "1.1.0", "1.0/0" );
			_w.Install( "SampleApp", "1.0/0", "SampleApp", "run-SampleApp" );
			_w.StartApp( "SampleApp" );
			// The id from before the upgrade, used below to show that a new process replaced it.
			int first = _w.RunningApps( "SampleApp" ).Single();
			// With the daemon enabled, a SystemStartup search and duetime=1, the daemon searches
			// by itself after the tray starts, with no menu click; Automatic mode downloads and
			// installs without dialogs.
			_w.Configure( ":enable=true", "Search:type=SystemStartup", "Search:duetime=1", "Update:type=Automatic",
				"Update/Installation:killrunningapplication=true", "Update/Installation:rebootsystem=true" );
			// Nobody answers: both countdowns run out (shortened here from their 15 s).
			_w.Answer( "RUNNINGAPPLICATION", f => MessageBoxExManager.GetMessageBox( "RUNNINGAPPLICATION" ).Timeout = 1 );
			_w.Answer( "REBOOTSYSTEM", f => MessageBoxExManager.GetMessageBox( "REBOOTSYSTEM" ).Timeout = 1 );
			_w.Tray();

			// The test takes the shutdown.log in the common folder as the sign that the reboot
			// command ran, and waits for the daemon to finish as well.
			_w.Until( () => File.Exists( Path.Combine( _w.Common, "shutdown.log" ) ) && !_w.Busy );
			Assert.Equal( "1.1/0", _w.InstalledVersion( "SampleApp" ) );
			Assert.Contains( "shutdown /r /t 10 /d p:4:5", File.ReadAllText( Path.Combine( _w.Common, "shutdown.log" ) ) );
			// A new id together with the old one's absence shows the application was killed and
			// restarted.
			_w.Until( () => _w.RunningApps( "SampleApp" ).Any( id => id != first ), 10 );
			Assert.DoesNotContain( first, _w.RunningApps( "SampleApp" ) );
			Assert.Equal( Status.Normal, _w.Status );
			Assert.NotNull( Application.OpenForms[ "NotifyWindow" ] );
		}

		[Fact]
		public void KeepInSyncOwnUpgradeIsFoundDownloadedWithItsMd5AndInstalledOnConfirmation()
		{
			// The repository offers 1.0.1, while the cache holds an older KeepInSync setup that
			// the final listing of the cache expects to be gone.
			World.AddKeepInSync( _w.Repository, "1.0.1" );
			World.AddKeepInSync( _w.Cache, "1.0.0R12" );
			World.AddUpgrade( _w.Repository, "SampleApp", "1.1.0", "1.0/0" );
			_w.Install( "SampleApp", "1.0/0" );
			// silently=true is what puts /SILENT into the setup's logged command line checked
			// below.
			_w.Configure( "Update/Download:type=Manual", "Update/Installation:type=Manual", "Update/Installation:silently=true" );
			_w.Tray();

			SyncNow();
			_w.Until( () => _w.Status == Status.KeepInSyncAvailable );
			_w.Answer( "KEEPINSYNCKAVAILABLE", f => World.ClickText( f, Translator.TranslateMessageBoxButtonOnYes() ) );
			_w.DoubleClick();
			_w.Until( () => _w.Status == Status.KeepInSyncInstallable );
			// The .MD5 file in the cache must hold the Base64 MD5 that World.Md5 computes for the
			// setup.
			Assert.Equal( World.Md5( World.SetupExe ), File.ReadAllText( Path.Combine( _w.Cache, "SP KIS V1.0.1.EXE.MD5" ) ) );
			_w.Answer( "KEEPINSYNCINSTALLABLE", f => World.ClickText( f, Translator.TranslateMessageBoxButtonOnYes() ) );
			_w.DoubleClick();
			string log = Path.Combine( _w.Common, "KeepInSyncSetup.log" );
			// Waiting for !Busy as well makes sure the cache cleanup has finished before the cache
			// is listed.
			_w.Until( () => !_w.Busy && File.Exists( log ) );

			Assert.Contains( "KeepInSync V1.0.1 setup /SILENT /SP-", File.ReadAllText( log ) );
			Assert.Equal( new[] { "SP KIS V1.0.1.EXE", "SP KIS V1.0.1.EXE.MD5" }, Directory.GetFiles( _w.Cache ).Select( Path.GetFileName ).OrderBy( n => n ) );
			// SampleApp's upgrade, also in the repository, is not installed by this run.
			Assert.Equal( "1.0/0", _w.InstalledVersion( "SampleApp" ) );
		}

		[Fact]
		public void DistributionCopiesTheDownloadedUpgradeAndADisabledCacheIsEmptiedAfterwards()
		{
			World.AddUpgrade( _w.Repository, "SampleApp", "1.1.0", "1.0/0" );
			_w.Install( "SampleApp", "1.0/0" );
			// With the cache disabled, its contents are removed after the run; distribution copies
			// each upgrade into the distribution folder.
			_w.Configure( "Update:type=Automatic", "Update/Download:enablecache=false", "Update/Distribution:enable=true", "Update/Distribution:repository=" + _w.Distribution );
			_w.Tray();

			SyncNow();
			_w.Until( () => !_w.Busy );
			Assert.Equal( "1.1/0", _w.InstalledVersion( "SampleApp" ) );
			// Equal MD5s show that the distributed setup is a full copy.
			Assert.Equal( World.Md5( World.SetupExe ), World.Md5( Path.Combine( _w.Distribution, "SampleApp", "SampleApp V1.1.0.EXE" ) ) );
			Assert.Contains( "<kis:version upgradable=\"1.0/0\">1.1/0</kis:version>", File.ReadAllText( Path.Combine( _w.Distribution, "SampleApp V1.1.0.kis.xml" ) ) );
			Assert.Empty( Directory.GetFiles( _w.Cache, "*", SearchOption.AllDirectories ) );
		}

		[Fact]
		public void TheCacheKeepsTheNewUpgradesReusesThoseAlreadyThereAndLosesOlderVersions()
		{
			World.AddUpgrade( _w.Repository, "SampleApp", "1.1.0", "1.0/0" );
			World.AddUpgrade( _w.Repository, "OtherApp", "2.0.0", "1.0/0" );
			// The cache holds an older SampleApp 1.0.5 and the same OtherApp 2.0.0 as the
			// repository.
			World.AddUpgrade( _w.Cache, "SampleApp", "1.0.5", "1.0/0" );
			World.AddUpgrade( _w.Cache, "OtherApp", "2.0.0", "1.0/0" );
			string cached = Path.Combine( _w.Cache, "OtherApp", "OtherApp V2.0.0.EXE" );
			// A fixed old date would change if the file were downloaded again.
			File.SetLastWriteTime( cached, new DateTime( 2000, 1, 1 ) );
			_w.Install( "SampleApp", "1.0/0" );
			_w.Install( "OtherApp", "1.0/0" );
			_w.Configure( "Update:type=Automatic" );
			_w.Tray();

			SyncNow();
			_w.Until( () => !_w.Busy );
			Assert.Equal( "1.1/0", _w.InstalledVersion( "SampleApp" ) );
			Assert.Equal( "2.0/0", _w.InstalledVersion( "OtherApp" ) );
			// The year is still 2000, so the cached OtherApp setup was reused rather than
			// downloaded again.
			Assert.Equal( 2000, File.GetLastWriteTime( cached ).Year );
			// Paths are made relative by dropping the cache path and its separator; SampleApp
			// 1.0.5's files must be gone. The comparison is ordinal, with '/' separators.
			Assert.Equal( new[] { "OtherApp V2.0.0.kis.xml", "OtherApp/OtherApp V2.0.0.EXE", "SampleApp V1.1.0.kis.xml", "SampleApp/SampleApp V1.1.0.EXE" },
				Directory.GetFiles( _w.Cache, "*", SearchOption.AllDirectories ).Select( f => f.Substring( _w.Cache.Length + 1 ) ).OrderBy( f => f, StringComparer.Ordinal ) );
		}

		[Fact]
		public void TheSameSyncWorksFromAnFtpRepository()
		{
			using( FtpServer ftp = new FtpServer() )
			{
				World.AddUpgrade( ftp.Root, "SampleApp", "1.1.0", "1.0/0" );
				_w.Install( "SampleApp", "1.0/0" );
				// EncryptPassword is non-public, so it is called by reflection to turn "sync", the
				// password FtpServer starts with, into the form the configuration stores.
				string password = (string)typeof( WebRepositoryConfigurationElement ).GetMethod( "EncryptPassword", BindingFlags.NonPublic | BindingFlags.Instance )
					.Invoke( new WebRepositoryConfigurationElement(), new object[] { "sync" } );
				// The host points at the server's free loopback port, and user kis matches the
				// server.
				_w.Configure( "Update:type=Automatic", "Repository:type=Web", "Repository/Web:host=ftp://127.0.0.1:" + ftp.Port + "/",
					"Repository/Web:username=kis", "Repository/Web:password=" + password );
				_w.Tray();

				SyncNow();
				_w.Until( () => !_w.Busy );
				Assert.Equal( "1.1/0", _w.InstalledVersion( "SampleApp" ) );
				Assert.Equal( World.Md5( World.SetupExe ), World.Md5( Path.Combine( _w.Cache, "SampleApp", "SampleApp V1.1.0.EXE" ) ) );
			}
		}

		[Fact]
		public void ASetupLeavingAnotherVersionAndAKeepInSyncSetupFailingItsMd5AreReportedAsFailures()
		{
			World.AddUpgrade( _w.Repository, "SampleApp", "1.1.0", "1.0/0" );
			string descriptor = Path.Combine( _w.Repository, "SampleApp V1.1.0.kis.xml" );
			// The descriptor now announces 1.2/0, while the test expects the installed version to
			// end at 1.1/0 and the difference to be reported as an installation error.
			File.WriteAllText( descriptor, File.ReadAllText( descriptor ).Replace( ">1.1/0<", ">1.2/0<" ) );
			_w.Install( "SampleApp", "1.0/0" );
			_w.Configure( "Update:type=Automatic" );
			_w.Tray();

			SyncNow();
			_w.Until( () => !_w.Busy );
			// The result comes from the form's private status, and Single requires exactly one
			// entry.
			ApplicationUpgradeEntry upgrade = ( (KeepInSyncForm.KeepInSyncFormStatus)World.Field( _w.Form, "_status" ) ).Result.Single().Source;
			Assert.True( upgrade.Downloaded && !upgrade.Installed && upgrade.IsInstallationFailed );
			Assert.Contains( "1.2/0", upgrade.InstallationError.Message );
			Assert.Equal( "1.1/0", _w.InstalledVersion( "SampleApp" ) );

			// Removing the descriptor leaves only KeepInSync's setup for the second run, and its
			// .MD5 is then overwritten with a string other than the file's hash.
			File.Delete( descriptor );
			World.AddKeepInSync( _w.Repository, "1.0.1" );
			File.WriteAllText( Path.Combine( _w.Repository, "SP KIS V1.0.1.EXE.MD5" ), "AAAAAAAAAAAAAAAAAAAAAA==" );
			SyncNow();
			_w.Until( () => !_w.Busy );
			Assert.Equal( Status.Error, _w.Status );
			Assert.Contains( "SP KIS V1.0.1.EXE", ( (KeepInSyncForm.KeepInSyncFormStatus)World.Field( _w.Form, "_status" ) ).Error.Message );
			// The setup that failed its check is not kept in the cache and is never run.
			Assert.Empty( Directory.GetFiles( _w.Cache, "SP KIS*" ) );
			Assert.False( File.Exists( Path.Combine( _w.Common, "KeepInSyncSetup.log" ) ) );
		}

		/// <summary>The window of an application asking KeepInSync for a sync; it keeps the replies.</summary>
		class Requester : Form
		{
			/// <summary>
			/// Each reply holds the message's wParam, the event code, and its lParam.
			/// </summary>
			public readonly List<int[]> Replies = new List<int[]>();

			protected override void WndProc( ref Message m )
			{
				// Only messages with code 0x8002 are recorded; the base call keeps normal window
				// handling.
				if( m.Msg == 0x8002 ) Replies.Add( new[] { m.WParam.ToInt32(), m.LParam.ToInt32() } );
				base.WndProc( ref m );
			}
		}

		[Fact]
		public void ASyncRequestMessageSyncsTheRequestersApplicationsAndIsAnsweredWithTheEventCodes()
		{
			World.AddUpgrade( _w.Repository, "SampleApp", "1.1.0", "1.0/0" );
			World.AddUpgrade( _w.Repository, "OtherApp", "2.0.0", "1.0/0" );
			// Naming this test's own process as SampleApp's process makes KeepInSync find it
			// running.
			_w.Install( "SampleApp", "1.0/0", Process.GetCurrentProcess().ProcessName );
			_w.Install( "OtherApp", "1.0/0" );
			_w.Configure( "Update:type=Manual" );
			_w.Tray();
			using( Requester requester = new Requester() )
			{
				// The requester is the running application: the user keeps it open.
				_w.Answer( "RUNNINGAPPLICATION", f => World.ClickText( f, Translator.TranslateMessageBoxButtonOnCancel() ) );
				// WM_APP+1 with AutomaticDownload: automatic silent installation, no kill, no distribution.
				User32.PostMessage( new WindowHandle( _w.Form.Handle ), new WindowMessage( 0x8001, 1, requester.Handle.ToInt32() ) );
				// Replies are awaited until code 6 arrives, the last code of the run.
				_w.Until( () => requester.Replies.Any( r => r[ 0 ] == 6 ) );

				// Runs of the same code are collapsed, so repeated Downloading replies 3, 3, 3
				// become one 3 and each step appears once.
				int[] codes = requester.Replies.Select( r => r[ 0 ] ).Where( ( c, i ) => i == 0 || c != requester.Replies[ i - 1 ][ 0 ] ).ToArray();
				// StartUpgrade, Connecting, ApplicationUpgradeFounded, Downloading, Installing, Cancelled, Completed: the
				// tray form, listening before the reply window, installs at once when the download ends, so the
				// run is complete before ApplicationUpgradeDownloaded reaches the reply window.
				Assert.Equal( new[] { 1, 2, 12, 3, 4, 5, 6 }, codes );
				// The lParam of code 12 must be 1, and the last code 3 reply must carry 100.
				Assert.Equal( 1, requester.Replies.First( r => r[ 0 ] == 12 )[ 1 ] );
				Assert.Equal( 100, requester.Replies.Last( r => r[ 0 ] == 3 )[ 1 ] );
				Assert.True( File.Exists( Path.Combine( _w.Cache, "SampleApp", "SampleApp V1.1.0.EXE" ) ) );
				// OtherApp is not downloaded by this request, and the user's Cancel leaves
				// SampleApp at 1.0/0.
				Assert.False( Directory.Exists( Path.Combine( _w.Cache, "OtherApp" ) ) );
				Assert.Equal( "1.0/0", _w.InstalledVersion( "SampleApp" ) );
			}
		}

		[Fact]
		public void TheDaemonShowingTheBalloonWhileTheUserStopsItDoesNotDeadlockTheTray()
		{
			_w.Configure();
			_w.Tray();
			// The notifier manager and its two timers are private fields; each timer object also
			// serves as its lock.
			object manager = World.Field( _w.Form, "_notifierManager" ), balloonLock = World.Field( manager, "_balloonTimer" ), iconLock = World.Field( manager, "_iconTimer" );
			// The daemon's thread starts the "upgrade found" balloon (not shown at once) while the UI thread is busy; the
			// user's double-click then stops it on the UI thread, taking the balloon's lock. Were that lock held by the
			// daemon's thread waiting for the UI thread, the tray would hang: so the lock is tried first. The same for
			// the icon's animation and its lock, taken by each tick of its timer on the UI thread.
			Thread daemon = new Thread( () => manager.GetType().GetMethod( "StartBalloonAnimation", new[] { typeof( string ), typeof( string ), typeof( bool ), typeof( bool ) } )
				.Invoke( manager, new object[] { "KeepInSync", "Upgrade", false, false } ) );
			Thread icon = new Thread( () => manager.GetType().GetMethod( "StartIconAnimation" ).Invoke( manager, new object[] { new[] { _w.Form.Icon } } ) );
			daemon.Start();
			icon.Start();
			// Half a second lets both threads reach the point where they wait for the UI thread.
			Thread.Sleep( 500 );
			// TryEnter does not block, so a held lock shows up as false rather than hanging the
			// test, and a lock that is taken is released at once.
			bool free = Monitor.TryEnter( balloonLock ), iconFree = Monitor.TryEnter( iconLock );
			if( iconFree ) Monitor.Exit( iconLock );
			// Stop is only called when the lock was free, since otherwise it would block on that
			// lock.
			if( free ) { Monitor.Exit( balloonLock ); manager.GetType().GetMethod( "StopBalloonAnimation" ).Invoke( manager, null ); }
			// Until pumps the UI, so the threads' calls waiting on the UI thread can complete.
			_w.Until( () => !daemon.IsAlive && !icon.IsAlive, 10 );
			Assert.True( free, "The daemon's thread holds the balloon's lock while it waits for the UI thread" );
			Assert.True( iconFree, "The daemon's thread holds the icon's lock while it waits for the UI thread" );
			Assert.True( ( (System.Windows.Forms.Timer)balloonLock ).Enabled );
		}

		[Fact]
		public void TheOnceModeSyncsTheNamedApplicationsReportsAndExits()
		{
			World.AddUpgrade( _w.Repository, "SampleApp", "1.1.0", "1.0/0" );
			World.AddUpgrade( _w.Repository, "OtherApp", "2.0.0", "1.0/0" );
			_w.Install( "SampleApp", "1.0/0" );
			_w.Install( "OtherApp", "1.0/0" );
			_w.Configure( "Update:type=Automatic" );
			List<ApplicationUpgradeResultDataSource> rows = null;
			_w.Answer( "UpgradeResultForm", f => { rows = Rows( f ); f.Close(); } );

			// -once with an application name builds the once form instead of the tray form.
			using( KeepInSyncForm once = Program.CreateForm( new[] { "-once", "SampleApp" } ) )
			{
				Assert.IsType<KeepInSyncOnceForm>( once );
				// Application.Run returns when the once form closes; the report form is answered
				// by the handler registered above.
				Application.Run( once );
			}
			Assert.Equal( "1.1/0", _w.InstalledVersion( "SampleApp" ) );
			Assert.Equal( "1.0/0", _w.InstalledVersion( "OtherApp" ) );
			// Only the named application appears in the report.
			Assert.Equal( "SampleApp", rows.Single().Source.Name );
		}
	}
}
