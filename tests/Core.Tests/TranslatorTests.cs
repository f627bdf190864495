/*
 * Tests a message-file translator. Each test writes a key=value text file into a per-instance temp
 * folder, registers a translator for it under a fresh resource name through Load, and checks what
 * the static Translate overloads return. The checks cover plain keys, prefixed keys, placeholder
 * arguments and whole Windows Forms control trees. xUnit builds a new instance for each test, so
 * the constructor creates the folder and Dispose deletes it for every test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DorraLor.Core.Globalization;
using Xunit;

namespace DorraLor.Core.Tests
{
    public class TranslatorTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps each test instance's files apart from any other run's.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "coretr_" + Guid.NewGuid().ToString("N"));

        public TranslatorTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The recursive delete removes test.msg, bad.msg and anything else a test wrote into
            // the folder.
            Directory.Delete(_dir, true);
        }

        string Load(string text, bool ignoreCase = false)
        {
            string file = Path.Combine(_dir, "test.msg");
            File.WriteAllText(file, text);
            // The static Load and Translate calls are keyed by this name. A new GUID-based name on
            // every call keeps each loaded translator separate, even though every call rewrites
            // the same test.msg.
            string resource = "RES" + Guid.NewGuid().ToString("N");
            FENLERENTranslator.Load(resource, new FENLERENTranslator(file, ignoreCase));
            return resource;
        }

        [Fact]
        public void FileIsReadWithCommentsEscapesAndLastDuplicateWinning()
        {
            // The input has a leading BOM, '#' and ';' comment lines, a blank line, spaces around
            // key and value, escapes, a value holding '=' and a repeated key. The expectations:
            // the key is trimmed but the value keeps its spaces. \n and \t become newline and tab.
            // A doubled backslash becomes one, so \\n stays a literal backslash-n, and the unknown
            // escape \q is kept as written. Only the first '=' splits the line, and the later DUP
            // overrides the earlier one.
            string r = Load("\uFEFF# comment\n; other comment\n\n  TITLE = Hello world \nMULTI=one\\ntwo\\tx\\\\n\\q\nEQ=a=b\nDUP=first\nDUP=second\n");
            Assert.Equal(" Hello world ", FENLERENTranslator.Translate(r, "TITLE"));
            Assert.Equal("one\ntwo\tx\\n\\q", FENLERENTranslator.Translate(r, "MULTI"));
            Assert.Equal("a=b", FENLERENTranslator.Translate(r, "EQ"));
            Assert.Equal("second", FENLERENTranslator.Translate(r, "DUP"));
        }

        [Fact]
        public void MissingKeyOrResourceGivesTheKeyAndKeysAreCaseSensitiveUnlessAsked()
        {
            string r = Load("TITLE=Hello\n");
            // A missing key comes back as the key itself. With case-sensitive loading, 'title'
            // does not find TITLE, and a resource name never loaded also returns the key instead
            // of throwing.
            Assert.Equal("NOPE", FENLERENTranslator.Translate(r, "NOPE"));
            Assert.Equal("title", FENLERENTranslator.Translate(r, "title"));
            Assert.Equal("TITLE", FENLERENTranslator.Translate("NEVERLOADED", "TITLE"));
            // Loading with ignoreCase true lets the lowercase key find TITLE.
            Assert.Equal("Hello", FENLERENTranslator.Translate(Load("TITLE=Hello\n", true), "title"));
        }

        [Fact]
        public void BadLineOrMissingFileFailsTheLoad()
        {
            string file = Path.Combine(_dir, "bad.msg");
            // The second line has no '=', so the constructor rejects the whole file. The message
            // is expected to carry '(2)', the number of the offending line.
            File.WriteAllText(file, "OK=1\nno equals sign\n");
            var ex = Assert.Throws<FormatException>(() => new FENLERENTranslator(file));
            Assert.Contains("(2)", ex.Message);
            // A path that does not exist surfaces from the constructor as FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => new FENLERENTranslator(Path.Combine(_dir, "none.msg"), false));
        }

        [Fact]
        public void PrefixIsAddedOnlyWhenTheKeyLacksIt()
        {
            string r = Load("FORM_OK=Fine\nFORM_NAME=Name {USER}\n");
            // With prefix FORM_, 'OK' is looked up as FORM_OK. 'FORM_OK' already starts with the
            // prefix and is not turned into FORM_FORM_OK.
            Assert.Equal("Fine", FENLERENTranslator.Translate(r, "FORM_", "OK"));
            Assert.Equal("Fine", FENLERENTranslator.Translate(r, "FORM_", "FORM_OK"));
            // Arguments work with the prefixed overload too: {USER} becomes ann.
            Assert.Equal("Name ann", FENLERENTranslator.Translate(r, "FORM_", "NAME", new FENLERENTranslator.Argument("USER", "ann")));
        }

        [Fact]
        public void ArgumentsReplaceTheirPlaceholdersWithFormatAndProvider()
        {
            // Placeholders match argument names without regard to case, so {Count}, {COUNT} and
            // {pct} match COUNT and PCT. Every occurrence is replaced, and {UNKNOWN}, which has no
            // argument, is left as it is.
            string r = Load("MSG={Count} of {TOTAL} ({pct}) {UNKNOWN} {COUNT}\n");
            string text = FENLERENTranslator.Translate(r, "MSG",
                new FENLERENTranslator.Argument("COUNT", 3),
                new FENLERENTranslator.Argument("Total", 1234.5, CultureInfo.InvariantCulture, "N1"),
                new FENLERENTranslator.Argument("PCT", 0.25, CultureInfo.InvariantCulture, "P00"));
            // 1234.5 with N1 in the invariant culture gives 1,234.5. 0.25 with P00 gives 25 %,
            // because the invariant percent pattern puts a space before the sign.
            Assert.Equal("3 of 1,234.5 (25 %) {UNKNOWN} 3", text);
            // A missing key is returned unchanged even when arguments are supplied.
            Assert.Equal("MISSING", FENLERENTranslator.Translate(r, "MISSING", new FENLERENTranslator.Argument("A", 1)));
        }

        [Fact]
        public void ControlTreeIsTranslatedByPrefixAndDesignerText()
        {
            // Keys are the designer texts with the F_ prefix. BTNCANCEL and COLOTHER have no
            // entry, so those texts should stay as they are.
            string r = Load("F_CAPTION=Logon\nF_BTNOK=Ok\nF_LBL=Password\nF_COLNAME=Name\nF_COLSIZE=Size\nF_MENU=File\nF_EXIT=Exit\nF_GVC=Job\n");
            using (var form = new Form { Text = "CAPTION" })
            {
                var panel = new Panel();
                var label = new Label { Text = "LBL" };
                var untranslated = new Button { Text = "BTNCANCEL" };
                panel.Controls.Add(label);
                panel.Controls.Add(untranslated);
                form.Controls.Add(panel);
                form.Controls.Add(new Button { Text = "BTNOK" });
                var list = new ListView();
                list.Columns.Add("COLNAME");
                list.Columns.Add("COLOTHER");
                form.Controls.Add(list);
                var grid = new DataGridView();
                grid.Columns.Add("c1", "GVC");
                form.Controls.Add(grid);
                var strip = new MenuStrip();
                var file = new ToolStripMenuItem("MENU");
                file.DropDownItems.Add(new ToolStripMenuItem("EXIT"));
                file.DropDownItems.Add(new ToolStripSeparator());
                strip.Items.Add(file);
                form.Controls.Add(strip);

                // With the last argument false, only the form's own Text is translated and the
                // nested label keeps LBL.
                FENLERENTranslator.Translate(r, "F_", form, false);
                Assert.Equal("Logon", form.Text);
                Assert.Equal("LBL", label.Text);

                // With true, the walk reaches nested panels, ListView columns, DataGridView header
                // texts, and menu strip items with their drop-down items. A text-less separator
                // sits among those drop-down items.
                FENLERENTranslator.Translate(r, "F_", form, true);
                Assert.Equal("Password", label.Text);
                Assert.Equal("BTNCANCEL", untranslated.Text);
                // Controls[1] is the button added straight to the form after the panel.
                Assert.Equal("Ok", form.Controls[1].Text);
                Assert.Equal("Name", list.Columns[0].Text);
                Assert.Equal("COLOTHER", list.Columns[1].Text);
                Assert.Equal("Job", grid.Columns[0].HeaderText);
                Assert.Equal("File", file.Text);
                Assert.Equal("Exit", file.DropDownItems[0].Text);
            }
        }

        [Fact]
        public void StandaloneListGridAndContextMenuAreTranslated()
        {
            // These overloads take a ContextMenuStrip, DataGridView or ListView directly, with no
            // containing form.
            string r = Load("M_COPY=Copy\nM_ALL=Select all\nM_GVC=Job\nM_COL=Column\n");
            using (var menu = new ContextMenuStrip())
            using (var grid = new DataGridView())
            using (var list = new ListView())
            {
                menu.Items.Add("COPY");
                menu.Items.Add("ALL");
                // The empty menu text and the empty column header are expected to come back empty.
                menu.Items.Add("");
                grid.Columns.Add("a", "GVC");
                grid.Columns.Add("b", "");
                list.Columns.Add("COL");
                FENLERENTranslator.Translate(r, "M_", menu);
                FENLERENTranslator.Translate(r, "M_", grid);
                FENLERENTranslator.Translate(r, "M_", list);
                Assert.Equal(new[] { "Copy", "Select all", "" }, new[] { menu.Items[0].Text, menu.Items[1].Text, menu.Items[2].Text });
                Assert.Equal("Job", grid.Columns[0].HeaderText);
                Assert.Equal("", grid.Columns[1].HeaderText);
                Assert.Equal("Column", list.Columns[0].Text);
            }
        }
    }
}
