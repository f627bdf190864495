/*
 * Tests the machine setup form, each against its own copy of the sample folder. A test opens the
 * form, clicks its buttons while Answers fills the dialogs they raise, and then checks both the
 * form's lists and the per-machine folders with their Operations.txt and Parameters.txt. Answers
 * throws on Dispose when an answer was never used, so each using block also proves that the dialog
 * appeared.
 */
using System.IO;
using System.Windows.Forms;
using FppUI_cs;
using Xunit;

namespace FppUIcs.Tests
{
	/// <summary>
	/// The base class gives each test a fresh folder copy, so renaming or deleting machine folders
	/// cannot affect another test.
	/// </summary>
	public class SetupMRXTests : FPProFolderTest
	{
		/// <summary>
		/// The form is shown and pumped so its startup work runs before the test reads any list.
		/// </summary>
		SetupMRX_Form Open()
		{
			SetupMRX_Form form = new SetupMRX_Form();
			form.Show();
			UI.Pump();
			return form;
		}

		string MachineFile( string machine, string file )
		{
			return Path.Combine( Path.Combine( Machines, machine ), file );
		}

		[Fact]
		public void MachinesOfConfigurationAndFoldersAreListedWithThePresentOneSelected()
		{
			string ini = Path.Combine( Home, "fppro.ini" );
			// Appending lathe to ConfMachines adds a configured machine with no folder, while abc
			// is a folder with no configuration entry; both are listed uppercased and sorted.
			File.WriteAllText( ini, File.ReadAllText( ini ).Replace( "ConfMachines=CNC500", "ConfMachines=CNC500|lathe" ) );
			Directory.CreateDirectory( Path.Combine( Machines, "abc" ) );
			SetupMRX_Form form = Open();

			Assert.Equal( new[] { "ABC", "CNC500", "LATHE", "PVC200" }, UI.Texts( form, "listBox_Machine" ) );
			Assert.Equal( "CNC500", UI.Find<ListBox>( form, "listBox_Machine" ).SelectedItem );
			Assert.Equal( new[] { "DRILL=Drilling", "MILL=Milling", "SAW=Sawing" }, UI.Texts( form, "listView_Operation" ) );
			Assert.Equal( new[] { "Depth", "Diameter", "Speed" }, UI.Texts( form, "listView_Parameter" ) );
			// a machine of the configuration can't be renamed or deleted; a folder machine can
			Assert.False( UI.Find<Button>( form, "button_MachineEdit" ).Enabled );
			Assert.False( UI.Find<Button>( form, "button_MachineDel" ).Enabled );
			// Selecting PVC200, a folder machine, enables Edit and loads that machine's own
			// operations.
			UI.Select( form, "listBox_Machine", "PVC200" );
			Assert.True( UI.Find<Button>( form, "button_MachineEdit" ).Enabled );
			Assert.Equal( new[] { "DRILL=Drilling", "ROUTE=Routing" }, UI.Texts( form, "listView_Operation" ) );
			// texts starting with a message number come from fp_pro.msg
			Assert.Equal( "Machine", UI.Find<GroupBox>( form, "groupBox1" ).Text );
		}

		[Fact]
		public void NewMachineGetsItsFolder()
		{
			SetupMRX_Form form = Open();
			// The typed name is trimmed and uppercased, so " press1 " becomes the folder PRESS1,
			// which is selected with no operations.
			using( new Answers( UI.Input( " press1 " ) ) )
				UI.Click( form, "button_MachineNew" );

			Assert.True( Directory.Exists( Path.Combine( Machines, "PRESS1" ) ) );
			Assert.Equal( "PRESS1", UI.Find<ListBox>( form, "listBox_Machine" ).SelectedItem );
			Assert.Empty( UI.Texts( form, "listView_Operation" ) );
		}

		[Fact]
		public void RenamedMachineKeepsItsData()
		{
			SetupMRX_Form form = Open();
			UI.Select( form, "listBox_Machine", "PVC200" );
			using( new Answers( UI.Input( "pvc300" ) ) )
				UI.Click( form, "button_MachineEdit" );

			// Renaming moves the folder together with its files, so PVC300 holds Operations.txt
			// and PVC200 no longer exists.
			Assert.False( Directory.Exists( Path.Combine( Machines, "PVC200" ) ) );
			Assert.True( File.Exists( MachineFile( "PVC300", "Operations.txt" ) ) );
			Assert.Equal( new[] { "CNC500", "PVC300" }, UI.Texts( form, "listBox_Machine" ) );
			Assert.Equal( "PVC300", UI.Find<ListBox>( form, "listBox_Machine" ).SelectedItem );
		}

		[Fact]
		public void DeletedMachineLosesItsFolderAfterConfirmation()
		{
			SetupMRX_Form form = Open();
			UI.Select( form, "listBox_Machine", "PVC200" );
			using( new Answers( UI.Yes ) )
				UI.Click( form, "button_MachineDel" );

			Assert.False( Directory.Exists( Path.Combine( Machines, "PVC200" ) ) );
			Assert.Equal( new[] { "CNC500" }, UI.Texts( form, "listBox_Machine" ) );
			// After the selected machine is deleted, the selection falls on the first remaining
			// entry.
			Assert.Equal( 0, UI.Find<ListBox>( form, "listBox_Machine" ).SelectedIndex );
		}

		[Fact]
		public void OperationsAreAddedEditedAndDeletedPerMachine()
		{
			Directory.CreateDirectory( Path.Combine( Machines, "EMPTY" ) );
			SetupMRX_Form form = Open();
			// The code "cut|a " is stored as CUT:A and the description is trimmed, giving the file
			// line CUT:A|Cutting; the new entry sorts first and is selected.
			using( new Answers( UI.Input2( "cut|a ", " Cutting " ) ) )
				UI.Click( form, "button_OperationNew" );
			Assert.Contains( "CUT:A|Cutting", File.ReadAllLines( MachineFile( "CNC500", "Operations.txt" ) ) );
			Assert.True( UI.Find<ListView>( form, "listView_Operation" ).Items[ 0 ].Selected );

			// Edit acts on the selected entry, so CUT:A becomes CUT2 without a Select step.
			using( new Answers( UI.Input2( "cut2", "Cut two" ) ) )
				UI.Click( form, "button_OperationEdit" );
			Assert.Equal( new[] { "CUT2=Cut two", "DRILL=Drilling", "MILL=Milling", "SAW=Sawing" }, UI.Texts( form, "listView_Operation" ) );

			UI.Select( form, "listView_Operation", "MILL" );
			using( new Answers( UI.Yes ) )
				UI.Click( form, "button_OperationDel" );
			// The file keeps one code|description per line, while the list shows code=description.
			Assert.Equal( new[] { "CUT2|Cut two", "DRILL|Drilling", "SAW|Sawing" }, File.ReadAllLines( MachineFile( "CNC500", "Operations.txt" ) ) );

			// a machine without Operations.txt shows none of the previous machine's, and gets its own file
			UI.Select( form, "listBox_Machine", "EMPTY" );
			Assert.Empty( UI.Texts( form, "listView_Operation" ) );
			using( new Answers( UI.Input2( "DRILL", "Drilling" ) ) )
				UI.Click( form, "button_OperationNew" );
			Assert.Equal( new[] { "DRILL|Drilling" }, File.ReadAllLines( MachineFile( "EMPTY", "Operations.txt" ) ) );
			Assert.Equal( new[] { "DRILL=Drilling" }, UI.Texts( form, "listView_Operation" ) );
		}

		[Fact]
		public void ParametersAreAddedEditedAndDeletedPerMachine()
		{
			Directory.CreateDirectory( Path.Combine( Machines, "EMPTY" ) );
			SetupMRX_Form form = Open();
			// Parameters follow the same rules: " Angle " is trimmed and stays selected, so the
			// Edit below turns it into Tilt.
			using( new Answers( UI.Input( " Angle " ) ) )
				UI.Click( form, "button_ParameterNew" );
			Assert.Contains( "Angle", File.ReadAllLines( MachineFile( "CNC500", "Parameters.txt" ) ) );

			using( new Answers( UI.Input( "Tilt" ) ) )
				UI.Click( form, "button_ParameterEdit" );
			Assert.Equal( new[] { "Depth", "Diameter", "Speed", "Tilt" }, UI.Texts( form, "listView_Parameter" ) );

			UI.Select( form, "listView_Parameter", "Speed" );
			using( new Answers( UI.Yes ) )
				UI.Click( form, "button_ParameterDel" );
			Assert.Equal( new[] { "Depth", "Diameter", "Tilt" }, File.ReadAllLines( MachineFile( "CNC500", "Parameters.txt" ) ) );

			UI.Select( form, "listBox_Machine", "EMPTY" );
			Assert.Empty( UI.Texts( form, "listView_Parameter" ) );
			using( new Answers( UI.Input( "Depth" ) ) )
				UI.Click( form, "button_ParameterNew" );
			// EMPTY had no Parameters.txt, so its first parameter creates the file.
			Assert.Equal( new[] { "Depth" }, File.ReadAllLines( MachineFile( "EMPTY", "Parameters.txt" ) ) );
		}
	}
}
