using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using FppUI_cs;

namespace FppUIcs.Tests
{
	/// <summary>Drives the dialogs as a user would: finds controls by name, clicks, answers modal dialogs.</summary>
	static class UI
	{
		public static T Find<T>( Control root, string name ) where T : Control
		{
			Control[] found = root.Controls.Find( name, true );
			if( found.Length == 0 ) throw new InvalidOperationException( "no control " + name );
			return (T)found[ 0 ];
		}

		public static void Pump()
		{
			for( int i = 0; i < 5; i++ ) Application.DoEvents();
		}

		/// <summary>Clicks a button (nothing happens when it is disabled, as for a user).</summary>
		public static void Click( Control root, string name )
		{
			Find<Button>( root, name ).PerformClick();
			Pump();
		}

		public static void Select( Control root, string name, string text )
		{
			Control c = Find<Control>( root, name );
			if( c is ListView )
			{
				ListView lv = (ListView)c;
				lv.Items.Cast<ListViewItem>().First( i => i.Text.Trim() == text ).Selected = true;
			}
			else if( c is ListBox )
				( (ListBox)c ).SelectedIndex = ( (ListBox)c ).FindStringExact( text );
			else
				( (ComboBox)c ).SelectedIndex = ( (ComboBox)c ).FindStringExact( text );
			Pump();
		}

		public static string[] Texts( Control root, string name )
		{
			Control c = Find<Control>( root, name );
			if( c is ListView )
				return ( (ListView)c ).Items.Cast<ListViewItem>().Select( i => i.Text.Trim() + ( i.SubItems.Count > 1 ? "=" + i.SubItems[ 1 ].Text.Trim() : "" ) ).ToArray();
			return ( (ListBox)c ).Items.Cast<object>().Select( o => o.ToString() ).ToArray();
		}

		// answers for the modal dialogs
		public static Action<Form> Yes = f => f.Controls.OfType<Button>().First( b => b.Text.Replace( "&", "" ) == "Yes" ).PerformClick();

		public static Action<Form> Input( string text )
		{
			return f => { Find<TextBox>( f, "textBox_Input" ).Text = text; Click( f, "button_Ok" ); };
		}

		public static Action<Form> Input2( string code, string descr )
		{
			return f => { Find<TextBox>( f, "textBox_Input1" ).Text = code; Find<TextBox>( f, "textBox_Input2" ).Text = descr; Click( f, "button_Ok" ); };
		}

		/// <summary>Picks an entry of a selection dialog's list, optionally types a text, then Ok.</summary>
		public static Action<Form> Pick( string list, string item, string textBox = null, string text = null )
		{
			return f =>
			{
				Select( f, list, item );
				if( textBox != null ) Find<TextBox>( f, textBox ).Text = text;
				Click( f, "button_Ok" );
			};
		}
	}

	/// <summary>
	/// Answers the next modal dialogs in order from a timer running inside their modal loops. Dispose
	/// checks that each was answered; a dialog left open past the time limit is closed.
	/// </summary>
	sealed class Answers : IDisposable
	{
		readonly Queue<Action<Form>> queue;
		readonly HashSet<Form> done = new HashSet<Form>();
		readonly Timer timer = new Timer { Interval = 40 };
		readonly Stopwatch clock = Stopwatch.StartNew();

		public Answers( params Action<Form>[] answers )
		{
			queue = new Queue<Action<Form>>( answers );
			timer.Tick += Tick;
			timer.Start();
		}

		void Tick( object sender, EventArgs e )
		{
			Form top = Application.OpenForms.Cast<Form>().LastOrDefault( f => f.Modal && f.Visible && !done.Contains( f ) );
			if( top == null ) return;
			done.Add( top );
			if( queue.Count > 0 && clock.Elapsed.TotalSeconds < 20 )
				queue.Dequeue()( top );
			else
				top.DialogResult = DialogResult.Cancel;
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
			if( queue.Count > 0 ) throw new InvalidOperationException( queue.Count + " dialog(s) not shown" );
		}
	}

	/// <summary>A fresh copy of the sample FP Pro folder for each test.</summary>
	public abstract class FPProFolderTest : IDisposable
	{
		protected readonly string Home = Path.Combine( Path.GetTempPath(), "fppro-" + Guid.NewGuid().ToString( "N" ) );
		protected readonly string Machines;

		protected FPProFolderTest()
		{
			Copy( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "fppro" ), Home );
			FPProHome.Folder = Home;
			Machines = Path.Combine( Home, "MACHINES" );
		}

		static void Copy( string from, string to )
		{
			Directory.CreateDirectory( to );
			foreach( string f in Directory.GetFiles( from ) ) File.Copy( f, Path.Combine( to, Path.GetFileName( f ) ) );
			foreach( string d in Directory.GetDirectories( from ) ) Copy( d, Path.Combine( to, Path.GetFileName( d ) ) );
		}

		protected static WizardControl Wizard( Form form )
		{
			return UI.Find<WizardControl>( form, "wizardControl1" );
		}

		protected static void Next( Form form )
		{
			UI.Click( form, "buttonNext" );
		}

		public void Dispose()
		{
			using( new Answers() )
				foreach( Form f in Application.OpenForms.Cast<Form>().ToArray() ) f.Dispose();
			Database.dalCloseDatabase();
			Directory.Delete( Home, true );
		}
	}
}
