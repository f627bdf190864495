/*
 * Tests the MRX wizard by walking its pages with Next and buttonPrev, while Answers fills the
 * dialogs that each button opens. After each step the tests check the page shown, the state of its
 * controls and the summary page. A saved file is checked with ReadBack through the FileMRX calls
 * rather than by reading its text. Page 4 repeats once for each symmetry variant chosen on page 3,
 * which is why Next can land on the same page with a different title.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FppUI_cs;
using Xunit;

namespace FppUIcs.Tests
{
	public class WizardMRXTests : FPProFolderTest
	{
		WizardMRX_Form Open()
		{
			WizardMRX_Form form = new WizardMRX_Form();
			form.Show();
			UI.Pump();
			return form;
		}

		static string Page( Form form )
		{
			return Wizard( form ).SelectedPage.Name;
		}

		static bool NextEnabled( Form form )
		{
			return UI.Find<Button>( form, "buttonNext" ).Enabled;
		}

		/// <summary>The MRX file as FP Pro's API reads it: info, profiles, then each variant's rows.</summary>
		static string[] ReadBack( string machine, string serie, string name )
		{
			List<string> r = new List<string>();
			// The same four buffers and counters are reused for every call, so each row is joined
			// before the next call overwrites them.
			StringBuilder a = new StringBuilder( 256 ), b = new StringBuilder( 256 ), c = new StringBuilder( 256 ), d = new StringBuilder( 256 );
			int quote = 0, type = 0, code = 0, symmetry = 0, start = 0;
			// Open, the reads and Close form one session, and the rows come back in file order so
			// a test can compare the whole file as one array.
			FileMRX.MRX_Edit_Open( machine, serie, name );
			FileMRX.MRX_Edit_GetMachiningInfo( a, ref quote, ref type, ref code, ref symmetry );
			r.Add( string.Join( "|", a, quote, type, code, symmetry ) );
			// First and Next return 1 while an entry was read; any other value ends the loop.
			for( int k = FileMRX.MRX_Edit_GetProfileInfo_First( a, b, c ); k == 1; k = FileMRX.MRX_Edit_GetProfileInfo_Next( a, b, c ) )
				r.Add( string.Join( "|", a, b, c ) );
			// All four variant names are asked for, and a variant with no rows adds nothing.
			foreach( string v in new[] { "standard", "symmetry_x", "symmetry_v", "symmetry_xv" } )
				for( int k = FileMRX.MRX_Edit_GetSymmetryInfo_First( v, ref start, a, b, c, d ); k == 1; k = FileMRX.MRX_Edit_GetSymmetryInfo_Next( ref start, a, b, c, d ) )
					r.Add( string.Join( "|", v, start, a, b, c, d ) );
			FileMRX.MRX_Edit_Close();
			return r.ToArray();
		}

		[Fact]
		public void NewMrxFileIsBuiltThroughAllPagesAndSaved()
		{
			WizardMRX_Form form = Open();
			// The machine and series start on CNC500 and S70, the same ones that ReadBack uses
			// later.
			Assert.Equal( "CNC500", UI.Find<ComboBox>( form, "comboBox1_Machine" ).SelectedItem );
			Assert.Equal( "S70", UI.Find<ComboBox>( form, "comboBox1_Serie" ).SelectedItem );
			using( new Answers( UI.Input( "door.1" ) ) )
				UI.Click( form, "button1_FileNew" );
			// The typed "door.1" is listed as DOOR_1, beside the sample FRAME file.
			Assert.Equal( new[] { "DOOR_1", "FRAME" }, UI.Texts( form, "listBox1_File" ) );
			UI.Find<TextBox>( form, "textBox1_FileDescr" ).Text = "Door";
			Next( form );

			Assert.Equal( "wizardPage2", Page( form ) );
			// The pick dialog chooses a profile code and types its description; the chosen
			// profile's drawing is then loaded into the picture box.
			using( new Answers( UI.Pick( "listBox_ProfileCode", "P7002", "textBox_Descr", "Sash" ) ) )
				UI.Click( form, "button2_ProfileCodeAdd" );
			Assert.Equal( new[] { "P7002=Sash" }, UI.Texts( form, "listView2_ProfileCodeDescr" ) );
			Assert.NotNull( UI.Find<PictureBox>( form, "pictureBox2_ProfileDXF" ).Image );
			Next( form );

			Assert.Equal( "wizardPage3", Page( form ) );
			UI.Find<RadioButton>( form, "radioButton3_Relativa" ).Checked = true;
			UI.Select( form, "comboBox3_TipiLav", "Milling" );
			UI.Select( form, "listBox3_CodeLav", "0011 : Hinge milling" );
			Assert.True( UI.Find<RadioButton>( form, "radioButton3_XV" ).Enabled );
			// This machining code enables XV, but X is chosen, so page 4 runs once for the
			// standard operations and once for the mirrored X ones.
			UI.Find<RadioButton>( form, "radioButton3_X" ).Checked = true;
			Next( form );

			// symmetry X: page 4 once for the standard operations, once for the mirrored ones
			Assert.Equal( "Definizione Operazione e Parametri (Standard)", Wizard( form ).SelectedPage.Text );
			using( new Answers( UI.Pick( "listView_Operation", "MILL" ) ) )
				UI.Click( form, "button4_OperationAdd" );
			using( new Answers( UI.Pick( "listBox_Parameter", "Depth", "textBox_Value", "12" ) ) )
				UI.Click( form, "button4_ParameterAdd" );
			Assert.Equal( new[] { "Depth=12" }, UI.Texts( form, "listView4_Parameter" ) );
			Next( form );

			Assert.Equal( "Definizione Operazione e Parametri (Ribaltamento in X)", Wizard( form ).SelectedPage.Text );
			Assert.Empty( UI.Texts( form, "listView4_Operation" ) );
			// The mirrored page starts empty; confirming the copy brings MILL over from the
			// previous variant, and DRILL is added after it.
			using( new Answers( UI.Yes ) )
				UI.Click( form, "button4_CopiaPrecedente" );
			using( new Answers( UI.Pick( "listView_Operation", "DRILL" ) ) )
				UI.Click( form, "button4_OperationAdd" );
			Assert.Equal( new[] { "MILL=Milling", "DRILL=Drilling" }, UI.Texts( form, "listView4_Operation" ) );
			Next( form );

			Assert.Equal( "wizardPage5", Page( form ) );
			Assert.Equal( "Mirrored in X", UI.Find<TextBox>( form, "textBox5_Symmetry" ).Text );
			Assert.Equal( "Relative", UI.Find<TextBox>( form, "textBox5_LavRelAbs" ).Text );
			Assert.Equal( "0011 : Hinge milling", UI.Find<TextBox>( form, "textBox5_LavCode" ).Text );
			// Finish asks whether to save, and Yes saves the file and hides the form.
			using( new Answers( UI.Yes ) )
				Next( form ); // Finish, then "save?"
			Assert.False( form.Visible );

			// The expected rows are the info line in ReadBack's join order, the series with its
			// profile code and description, and then one row per operation of each variant. DRILL
			// has no parameter, so its last two fields are empty.
			Assert.Equal( new[] {
				"Door|1|2|11|2",
				"S70|P7002|Sash",
				"standard|1|MILL|Milling|Depth|12",
				"symmetry_x|1|MILL|Milling|Depth|12",
				"symmetry_x|1|DRILL|Drilling||" }, ReadBack( "CNC500", "S70", "DOOR_1" ) );
		}

		[Fact]
		public void ExistingMrxFileIsReadBackIntoEveryPage()
		{
			string file = Path.Combine( Machines, "CNC500/S70/FRAME.MRX" );
			// The file's text is kept so the test can show that leaving through Cancel writes
			// nothing.
			string before = File.ReadAllText( file );
			WizardMRX_Form form = Open();
			UI.Select( form, "listBox1_File", "FRAME" );
			Assert.Equal( "Frame drainage", UI.Find<TextBox>( form, "textBox1_FileDescr" ).Text );
			Next( form );

			Assert.Equal( new[] { "P7001=Frame" }, UI.Texts( form, "listView2_ProfileCodeDescr" ) );
			Next( form );

			Assert.True( UI.Find<RadioButton>( form, "radioButton3_Relativa" ).Checked );
			Assert.Equal( "Milling", UI.Find<ComboBox>( form, "comboBox3_TipiLav" ).Text );
			Assert.Equal( "0010 : Lock milling", UI.Find<ListBox>( form, "listBox3_CodeLav" ).Text );
			Assert.True( UI.Find<RadioButton>( form, "radioButton3_X" ).Checked );
			Assert.False( UI.Find<RadioButton>( form, "radioButton3_V" ).Enabled );
			Next( form );

			Assert.Equal( new[] { "MILL=Milling" }, UI.Texts( form, "listView4_Operation" ) );
			Assert.Equal( new[] { "Depth=12", "Speed=3000" }, UI.Texts( form, "listView4_Parameter" ) );
			// With X symmetry, Next moves from the standard operations to the mirrored ones on the
			// same page.
			Next( form );
			Assert.Equal( new[] { "DRILL=Drilling" }, UI.Texts( form, "listView4_Operation" ) );
			Assert.Equal( new[] { "Diameter=8" }, UI.Texts( form, "listView4_Parameter" ) );
			// Back steps through the variants too
			UI.Click( form, "buttonPrev" );
			Assert.Equal( new[] { "MILL=Milling" }, UI.Texts( form, "listView4_Operation" ) );
			Next( form );
			Next( form );

			Assert.Equal( "wizardPage5", Page( form ) );
			Assert.Equal( new[] { "P7001" }, UI.Texts( form, "listBox5_ProfileCode" ) );
			Assert.Equal( "Frame drainage", UI.Find<TextBox>( form, "textBox5_FileDescr" ).Text );
			// Cancel asks whether to leave the wizard, and Yes closes it without saving.
			using( new Answers( UI.Yes ) )
				UI.Click( form, "buttonCancel" ); // "leave the wizard?"
			Assert.False( form.Visible );
			Assert.Equal( before, File.ReadAllText( file ) );
		}

		[Fact]
		public void NextIsRefusedWhileAPageIsIncomplete()
		{
			WizardMRX_Form form = Open();
			// page 1: no file chosen
			Assert.False( NextEnabled( form ) );
			// Clicking a disabled Next does nothing, so the wizard stays on the same page.
			Next( form );
			Assert.Equal( "wizardPage1", Page( form ) );
			using( new Answers( UI.Input( "n1" ) ) )
				UI.Click( form, "button1_FileNew" );
			Assert.True( NextEnabled( form ) );
			Next( form );

			// page 2: no profile code
			Assert.False( NextEnabled( form ) );
			Next( form );
			Assert.Equal( "wizardPage2", Page( form ) );
			using( new Answers( UI.Pick( "listBox_ProfileCode", "P7001" ) ) )
				UI.Click( form, "button2_ProfileCodeAdd" );
			Assert.True( NextEnabled( form ) );
			Next( form );

			// page 3: a type, and a code when the type has codes
			Assert.False( NextEnabled( form ) );
			// Milling has codes, so Next waits for one; Undefined needs no code; Slots needs one
			// again until a code is selected.
			UI.Select( form, "comboBox3_TipiLav", "Milling" );
			Assert.False( NextEnabled( form ) );
			UI.Select( form, "comboBox3_TipiLav", "Undefined" );
			Assert.True( NextEnabled( form ) );
			UI.Select( form, "comboBox3_TipiLav", "Slots" );
			Assert.False( NextEnabled( form ) );
			Next( form );
			Assert.Equal( "wizardPage3", Page( form ) );
			UI.Select( form, "listBox3_CodeLav", "0020 : Drain slot" );
			Assert.True( NextEnabled( form ) );
			Next( form );

			// page 4: no operation
			Assert.Equal( "wizardPage4", Page( form ) );
			Assert.False( NextEnabled( form ) );
			Next( form );
			Assert.Equal( "wizardPage4", Page( form ) );
			// Adding any one operation completes page 4.
			using( new Answers( UI.Pick( "listView_Operation", "SAW" ) ) )
				UI.Click( form, "button4_OperationAdd" );
			Assert.True( NextEnabled( form ) );
		}

		[Fact]
		public void SymmetryChoicesFollowTheMachiningCodeAndXVRepeatsPageFourPerVariant()
		{
			WizardMRX_Form form = Open();
			using( new Answers( UI.Input( "n2" ) ) )
				UI.Click( form, "button1_FileNew" );
			Next( form );
			using( new Answers( UI.Pick( "listBox_ProfileCode", "P7001" ) ) )
				UI.Click( form, "button2_ProfileCodeAdd" );
			Next( form );

			string[] radios = { "radioButton3_S", "radioButton3_AA", "radioButton3_X", "radioButton3_V", "radioButton3_XV" };
			// The enabled states of the five radios are joined in array order, so "11000" means
			// only S and AA are enabled.
			System.Func<string> enabled = () => string.Concat( radios.Select( r => UI.Find<RadioButton>( form, r ).Enabled ? "1" : "0" ) );
			UI.Find<RadioButton>( form, "radioButton3_Relativa" ).Checked = true;
			UI.Select( form, "comboBox3_TipiLav", "Drilling" );
			UI.Select( form, "listBox3_CodeLav", "0001 : Hole D8" );
			Assert.Equal( "11000", enabled() ); // mano 0: automatic
			UI.Select( form, "comboBox3_TipiLav", "Slots" );
			UI.Select( form, "listBox3_CodeLav", "0020 : Drain slot" );
			Assert.Equal( "10010", enabled() ); // mano 3: V
			UI.Select( form, "comboBox3_TipiLav", "Milling" );
			UI.Select( form, "listBox3_CodeLav", "0011 : Hinge milling" );
			Assert.Equal( "10111", enabled() ); // mano 5: X, V and XV
			// Absolute machining leaves only S enabled, whatever the code allows.
			UI.Find<RadioButton>( form, "radioButton3_Assoluta" ).Checked = true;
			Assert.Equal( "10000", enabled() );
			UI.Find<RadioButton>( form, "radioButton3_Relativa" ).Checked = true;
			// XV makes page 4 come back for X, V and XV after the standard page, and each of those
			// pages copies the previous variant.
			UI.Find<RadioButton>( form, "radioButton3_XV" ).Checked = true;
			Next( form );

			using( new Answers( UI.Pick( "listView_Operation", "SAW" ) ) )
				UI.Click( form, "button4_OperationAdd" );
			foreach( string variant in new[] { "X", "V", "XV" } )
			{
				Next( form );
				Assert.Equal( "Definizione Operazione e Parametri (Ribaltamento in " + variant + ")", Wizard( form ).SelectedPage.Text );
				using( new Answers( UI.Yes ) )
					UI.Click( form, "button4_CopiaPrecedente" );
			}
			Next( form );
			Assert.Equal( "wizardPage5", Page( form ) );
			using( new Answers( UI.Yes ) )
				Next( form );
			// No description was typed, so the info line starts empty, and each of the four
			// variants holds the copied SAW operation with no parameters.
			Assert.Equal( new[] {
				"|1|2|11|4",
				"S70|P7001|",
				"standard|1|SAW|Sawing||",
				"symmetry_x|1|SAW|Sawing||",
				"symmetry_v|1|SAW|Sawing||",
				"symmetry_xv|1|SAW|Sawing||" }, ReadBack( "CNC500", "S70", "N2" ) );
		}
	}
}
