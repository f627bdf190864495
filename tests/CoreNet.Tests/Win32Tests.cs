/*
 * Tests native Windows wrappers: a chunked file copy with a progress routine and cancellation,
 * reading values from an INI file, and posting a message to a window of this process. Each test
 * instance has its own temp folder. Source writes a random file of the given size into it, always
 * under the same name, and Dispose removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DorraLor.Core.Win32;
using DorraLor.Core.Win32.Enumerations;
using Xunit;

namespace CoreNet.Tests
{
	public class Win32Tests : IDisposable
	{
		readonly string _dir = Path.Combine( Path.GetTempPath(), "corenet-" + Guid.NewGuid().ToString( "N" ) );

		public Win32Tests() { Directory.CreateDirectory( _dir ); }

		public void Dispose() { Directory.Delete( _dir, true ); }

		string Source( int size )
		{
			string file = Path.Combine( _dir, "source.bin" );
			byte[] data = new byte[ size ];
			// Seeding Random with the size makes the bytes repeatable for a given size.
			new Random( size ).NextBytes( data );
			File.WriteAllBytes( file, data );
			return file;
		}

		[Fact]
		public void CopyFileExCopiesInChunksReportingProgress()
		{
			string source = Source( 200000 ), target = Path.Combine( _dir, "target.bin" );
			// The target already exists with other content, so the copy must overwrite it under
			// CopyFileFlags.None.
			File.WriteAllText( target, "old content" );
			// The last-write time set here must show up on the target, which shows the copy
			// carries the file's timestamps.
			File.SetLastWriteTimeUtc( source, new DateTime( 2020, 1, 2, 3, 4, 5, DateTimeKind.Utc ) );
			List<long> transferred = new List<long>();
			List<CopyProgressCallbackReason> reasons = new List<CopyProgressCallbackReason>();
			bool cancel = false;

			// Each report passes the total size, the bytes done so far and the reason for the
			// call. Returning PROGRESS_CONTINUE keeps the copy going.
			Kernel32.CopyFileEx( source, target, ( total, done, s, sd, n, reason, h1, h2, data ) =>
			{
				Assert.Equal( 200000, total );
				transferred.Add( done );
				reasons.Add( reason );
				return CopyProgressResult.PROGRESS_CONTINUE;
			}, IntPtr.Zero, ref cancel, CopyFileFlags.None );

			Assert.Equal( File.ReadAllBytes( source ), File.ReadAllBytes( target ) );
			Assert.Equal( new DateTime( 2020, 1, 2, 3, 4, 5, DateTimeKind.Utc ), File.GetLastWriteTimeUtc( target ) );
			// The first report is a stream switch at 0 bytes, then chunk reports follow up to the
			// full 200,000. More than two reports show the data moved in several chunks.
			Assert.Equal( CopyProgressCallbackReason.CALLBACK_STREAM_SWITCH, reasons[ 0 ] );
			Assert.Equal( 0, transferred[ 0 ] );
			Assert.True( transferred.Count > 2 );
			Assert.Equal( 200000, transferred[ transferred.Count - 1 ] );
		}

		[Fact]
		public void CopyFileExStopsWhenCancelledAndThrowsOnFailure()
		{
			string source = Source( 200000 ), target = Path.Combine( _dir, "target.bin" );
			bool cancel = false;
			int calls = 0;

			// the routine cancels after the first chunk: the copy stops and the partial target goes
			Assert.Throws<OperationCanceledException>( () => Kernel32.CopyFileEx( source, target, ( t, d, s, sd, n, r, h1, h2, data ) =>
				++calls == 2 ? CopyProgressResult.PROGRESS_CANCEL : CopyProgressResult.PROGRESS_CONTINUE, IntPtr.Zero, ref cancel, CopyFileFlags.None ) );
			// The routine is not called again after it returns PROGRESS_CANCEL.
			Assert.Equal( 2, calls );
			Assert.False( File.Exists( target ) );

			// PROGRESS_STOP keeps what was copied
			Assert.Throws<OperationCanceledException>( () => Kernel32.CopyFileEx( source, target, ( t, d, s, sd, n, r, h1, h2, data ) =>
				r == CopyProgressCallbackReason.CALLBACK_CHUNK_FINISHED ? CopyProgressResult.PROGRESS_STOP : CopyProgressResult.PROGRESS_CONTINUE, IntPtr.Zero, ref cancel, CopyFileFlags.None ) );
			// The stop came at the first finished chunk, so the target holds at least one byte but
			// less than the whole source.
			Assert.InRange( new FileInfo( target ).Length, 1, 199999 );

			// With the cancel flag already set, the copy is cancelled even without a routine. The
			// target left by the previous step is gone afterwards too.
			cancel = true;
			Assert.Throws<OperationCanceledException>( () => Kernel32.CopyFileEx( source, target, null, IntPtr.Zero, ref cancel, CopyFileFlags.None ) );
			Assert.False( File.Exists( target ) );

			bool noCancel = false;
			// A missing source maps to FileNotFoundException, not to a general failure.
			Assert.Throws<FileNotFoundException>( () => Kernel32.CopyFileEx( Path.Combine( _dir, "missing.bin" ), target, null, IntPtr.Zero, ref noCancel, CopyFileFlags.None ) );
		}

		[Fact]
		public void GetPrivateProfileStringReadsTheKeyOfItsSection()
		{
			string ini = Path.Combine( _dir, "app.inst.ini" );
			// The file mixes a comment line, a blank line, a padded key and value, a quoted value,
			// and a commented-out VERSION under Application.
			File.WriteAllLines( ini, new[]
			{
				"; installed application", "[INFO]", "VERSION=1.0", "",
				"[Application]", " name = FPQuality ", "version=\"2.1/BR3\"", ";VERSION=9",
				"[PROCESS.fpquality]", "EXECUTABLE=FPQUALITY.EXE",
			} );

			Assert.Equal( "1.0", Kernel32.GetPrivateProfileString( "INFO", "VERSION", ini ) );
			// Section and key names match without regard to case, and the spaces around the name
			// and the value are trimmed.
			Assert.Equal( "FPQuality", Kernel32.GetPrivateProfileString( "APPLICATION", "NAME", ini ) );
			// The quotes around the value are stripped, and ';VERSION=9' is a comment, not a
			// second VERSION key.
			Assert.Equal( "2.1/BR3", Kernel32.GetPrivateProfileString( "APPLICATION", "VERSION", ini ) );
			Assert.Equal( "FPQUALITY.EXE", Kernel32.GetPrivateProfileString( "PROCESS.FPQuality", "executable", ini ) );
			// A missing key, a key from another section and a missing file each give an empty
			// string rather than an error.
			Assert.Equal( "", Kernel32.GetPrivateProfileString( "PROCESS.FPQuality", "STARTPATH", ini ) );
			Assert.Equal( "", Kernel32.GetPrivateProfileString( "INFO", "EXECUTABLE", ini ) );
			Assert.Equal( "", Kernel32.GetPrivateProfileString( "INFO", "VERSION", Path.Combine( _dir, "missing.ini" ) ) );
		}

		class Receiver : Form
		{
			public readonly List<Message> Received = new List<Message>();

			protected override void WndProc( ref Message m )
			{
				// Keeps only messages in the application-private range 0x8000 to 0xBFFF, which
				// starts at WM_APP, so the many system messages the form gets are ignored.
				if( m.Msg >= 0x8000 && m.Msg < 0xC000 ) Received.Add( m );
				base.WndProc( ref m );
			}
		}

		[Fact]
		public void PostMessageReachesTheWindowProcedureOfAFormOfThisProcess()
		{
			using( Receiver form = new Receiver() )
			{
				WindowHandle handle = new WindowHandle( form.Handle );

				Assert.True( User32.PostMessage( handle, new WindowMessage( 0x8002, 3, 42 ) ) );
				// PostMessage only queues the message, so nothing arrives until the loop below
				// pumps messages for up to five seconds.
				Assert.Empty( form.Received );
				for( DateTime end = DateTime.Now.AddSeconds( 5 ); form.Received.Count == 0 && DateTime.Now < end; ) Application.DoEvents();

				Assert.Single( form.Received );
				Assert.Equal( 0x8002, form.Received[ 0 ].Msg );
				Assert.Equal( 3, form.Received[ 0 ].WParam.ToInt32() );
				Assert.Equal( 42, form.Received[ 0 ].LParam.ToInt32() );

				uint pid;
				User32.GetWindowThreadProcessId( handle, out pid );
				// The form's window was created by this process, so its owner is the test process.
				Assert.Equal( (uint)Process.GetCurrentProcess().Id, pid );

				// a handle of no window of this process: nothing to post to, no owner
				Assert.False( User32.PostMessage( new WindowHandle( new IntPtr( 0x7fff0001 ) ), new WindowMessage( 0x8002, 0, 0 ) ) );
				User32.GetWindowThreadProcessId( new WindowHandle( new IntPtr( 0x7fff0001 ) ), out pid );
				// For a handle with no window, the returned process id is 0.
				Assert.Equal( 0u, pid );
			}
		}
	}
}
