/*
 * Exercises two notification forms against a live Windows Forms message loop. One is a named
 * message box that closes itself after a timeout while a tick handler rewrites its text. The other
 * is a pop-up window near the bottom-right of the primary screen's working area that raises a
 * click event and then closes. Both tests look the forms up by name in Application.OpenForms, to
 * see them while shown and to confirm they are gone afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using Utils.MessageBoxExLib;
using Xunit;

namespace CoreNet.Tests
{
	public class FormsTests
	{
		[Fact]
		public void MessageBoxTimesOutWithItsTimeoutResultUpdatingItsTextOnEachTick()
		{
			MessageBoxEx box = MessageBoxExManager.CreateMessageBox( "TIMEOUTTEST" );
			try
			{
				// CreateMessageBox registers the box under its name, so GetMessageBox returns the
				// same instance and a second create with that name throws.
				Assert.Same( box, MessageBoxExManager.GetMessageBox( "TIMEOUTTEST" ) );
				Assert.Throws<ArgumentException>( () => MessageBoxExManager.CreateMessageBox( "TIMEOUTTEST" ) );
				box.Caption = "Reboot";
				box.Text = "Rebooting in 3 s";
				box.Icon = MessageBoxExIcon.Warning;
				box.Timeout = 3000;
				box.TimeoutResult = TimeoutResult.Timeout;
				List<string> shown = new List<string>();
				box.TimeoutTick += ( sender, e ) =>
				{
					MessageBoxEx ex = (MessageBoxEx)sender;
					// The remaining seconds are integer-divided. With Timeout 3000 and about 2000
					// ms elapsed the text reads 'Rebooting in 1 s'; at 3000 ms it reads 'Rebooting
					// in 0 s'.
					ex.Text = string.Format( "Rebooting in {0} s", ( ex.Timeout - ex.TimeElasped ) / 1000 );
					// Reads the label of the form actually on screen, proving the new Text reaches
					// the shown dialog.
					shown.Add( Application.OpenForms[ "TIMEOUTTEST" ].Controls.OfType<Label>().Single().Text );
				};
				box.AddButton( new MessageBoxExButton { Text = "OK", Value = "OK" } );
				box.AddButton( new MessageBoxExButton { Text = "Cancel", Value = "CANCEL", IsCancelButton = true, IsDefaultButton = true } );

				// No button is pressed, so Show returns the name of the TimeoutResult rather than
				// a button value, even though Cancel is both the default and the cancel button.
				Assert.Equal( "Timeout", box.Show( null ) );

				// The upper bound of twice the timeout leaves slack for timer delays.
				Assert.InRange( box.TimeElasped, 3000, 6000 );
				Assert.Contains( "Rebooting in 1 s", shown );
				Assert.Equal( "Rebooting in 0 s", shown.Last() );
				Assert.Null( Application.OpenForms[ "TIMEOUTTEST" ] );
			}
			finally
			{
				// Deleting in finally keeps a failed assertion from leaving TIMEOUTTEST registered
				// for later tests.
				MessageBoxExManager.DeleteMessageBox( "TIMEOUTTEST" );
			}
			Assert.Null( MessageBoxExManager.GetMessageBox( "TIMEOUTTEST" ) );
		}

		[Fact]
		public void NotifyWindowRaisesTheClickThenClosesAtTheBottomRight()
		{
			NotifyWindow window = new NotifyWindow( "KeepInSync", "An upgrade is available" );
			List<string> events = new List<string>();
			window.TextClicked += delegate { events.Add( "text" ); };
			window.TitleClicked += delegate { events.Add( "title" ); };
			window.WindowClosed += delegate { events.Add( "closed" ); };

			window.Notify();
			Assert.Same( window, Application.OpenForms[ "NotifyWindow" ] );
			System.Drawing.Rectangle area = Screen.PrimaryScreen.WorkingArea;
			Assert.True( window.Right <= area.Right && window.Right > area.Right - 50 && window.Bottom > area.Bottom - 50 );

			Label text = window.Controls.OfType<Label>().Single( l => l.Text == "An upgrade is available" );
			// Control.OnClick is protected, so reflection raises the label's Click as a user click
			// would. DoEvents then pumps pending messages before the checks.
			typeof( Control ).GetMethod( "OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic ).Invoke( text, new object[] { EventArgs.Empty } );
			Application.DoEvents();

			// The text click is reported before the close, and the title event is not raised.
			Assert.Equal( new[] { "text", "closed" }, events );
			Assert.Null( Application.OpenForms[ "NotifyWindow" ] );
		}
	}
}
