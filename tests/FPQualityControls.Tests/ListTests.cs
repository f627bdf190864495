/*
 * Every test builds a new Desk and drives one list through ListJob, a fixed script that takes the
 * list's task names, its delete question, a reader for the stored records, the key property and
 * two delegates that fill the editor. The first delegate fills a new record. The second runs on
 * the reopened record, so it can assert what the first save stored before it sets the edited
 * values. Some tests store phases, features or nonconformities in desk.Store first, so that the
 * editor's combos have entries to choose. Value, Choose, Check and Number let the delegates reach
 * rows and editor controls by name.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Controls.Acceptance;
using DorraLor.FPQuality.Controls.Account;
using DorraLor.FPQuality.Controls.Check;
using DorraLor.FPQuality.Controls.Conformity;
using DorraLor.FPQuality.Controls.Feature;
using DorraLor.FPQuality.Controls.Phase;
using DorraLor.FPQuality.Controls.Plan;
using DorraLor.FPQuality.Controls.Reference;
using DorraLor.FPQuality.Controls.Sampling;
using DorraLor.FPQuality.Controls.Utensil;
using Xunit;

namespace DorraLor.FPQuality.Tests
{
    /// <summary>
    /// Each quality list of the main window, driven from its task items against a new DLKit store.
    /// </summary>
    public class ListTests
    {
        /// <summary>
        /// Reads a property of any row or record by reflection and turns it into a string, so
        /// ListJob can compare keys whatever the record type is. A null object gives null. A
        /// property name the type lacks makes GetProperty return null, and the GetValue call then
        /// throws.
        /// </summary>
        static string Value(object o, string property)
        {
            return o == null ? null : Convert.ToString(o.GetType().GetProperty(property).GetValue(o, null));
        }

        /// <summary>
        /// Selects the first item whose text, as GetItemText formats it, equals the given text.
        /// First throws when nothing matches, which fails the test. An empty text picks the item
        /// shown blank, as the Checks test does to clear a feature.
        /// </summary>
        static void Choose(Control edit, string combo, string text)
        {
            ComboBox box = Desk.Find<ComboBox>(edit, combo);
            box.SelectedItem = box.Items.Cast<object>().First(i => box.GetItemText(i) == text);
        }

        /// <summary>
        /// Works for a CheckBox or a RadioButton found by name; any other control type fails on the
        /// cast.
        /// </summary>
        static void Check(Control edit, string name, bool value)
        {
            Control c = Desk.Find<Control>(edit, name);
            if (c is CheckBox) ((CheckBox)c).Checked = value;
            else ((RadioButton)c).Checked = value;
        }

        /// <summary>
        /// NumericUpDown throws for a value outside its Minimum and Maximum, so the numbers the
        /// tests pass must lie in the editor's range.
        /// </summary>
        static void Number(Control edit, string name, decimal value)
        {
            Desk.Find<NumericUpDown>(edit, name).Value = value;
        }

        /// <summary>
        /// The job of one list: the list task shows the stored records, its navigator's position
        /// and count with their tooltips; the group's create task
        /// opens an editor whose save adds the record to the list and the store; the list's Add
        /// opens an editor that Cancel closes; the list's Edit opens the record, whose save
        /// replaces its row; Delete, after its question, removes the row and the record and
        /// closes an editor of it still open. No closed editor stays on the shared events.
        /// </summary>
        static void ListJob<TEdit>(Desk desk, string viewTask, string createTask, string question, Func<IList> stored, string key,
                                      Action<Control> fillNew, string newKey, Action<Control> fillEdit, string editKey)
        {
            Control list = desk.Task(viewTask);
            // Before anything is added, the list must show exactly as many rows as the store
            // holds.
            Assert.Equal(stored().Count, Desk.Rows(list).Count);
            Assert.Equal("Position", Desk.Tool(list, "bindingNavigatorPositionItem").ToolTipText);
            Assert.Equal("Number of items", Desk.Tool(list, "bindingNavigatorCountItem").ToolTipText);
            // count is the number of records before the run, and every later count check is
            // relative to it, so the script also works on a store that already holds seeded
            // records.
            int count = stored().Count;

            // The create task belongs to the task group rather than to the list, yet its save must
            // still reach the open list.
            Control edit = desk.Task(createTask);
            Assert.IsType<TEdit>(edit);
            fillNew(edit);
            Desk.Press(edit, "bAccept");
            // A valid save closes the editor and shows no message box; a refused save would keep
            // the editor open and add a box.
            Assert.True(edit.IsDisposed);
            Assert.Empty(desk.Boxes);
            // The new key is looked for both in the list rows and in the store, so a row that was
            // never stored, or a record the list missed, fails here.
            Assert.Contains(newKey, Desk.Rows(list).Select(r => Value(r, key)));
            Assert.Contains(newKey, stored().Cast<object>().Select(r => Value(r, key)));

            // The navigator is used with the list's own tab selected, as a user would see it.
            desk.Tabs.SelectedItem = desk.Tabs.FindTab(list);
            Control added = desk.Click(list, "bindingNavigatorAddNewItem");
            Assert.IsType<TEdit>(added);
            // Cancel closes the editor that Add opened without saving, so the rows stay at count
            // plus the one record created above.
            Desk.Press(added, "bCancel");
            Assert.True(added.IsDisposed);
            Assert.Equal(count + 1, Desk.Rows(list).Count);

            // Edit opens the selected row, so the new record is selected by its key first.
            Desk.Select(list, r => Value(r, key) == newKey);
            Control editor = desk.Click(list, "bindingNavigatorEditItem");
            Assert.IsType<TEdit>(editor);
            fillEdit(editor);
            Desk.Press(editor, "bAccept");
            // An edit replaces its row: the count stays at count plus one and the old key leaves
            // the store, so an edit that inserted a second record fails.
            Assert.Equal(count + 1, Desk.Rows(list).Count);
            Assert.Contains(editKey, Desk.Rows(list).Select(r => Value(r, key)));
            Assert.DoesNotContain(newKey, stored().Cast<object>().Select(r => Value(r, key)));

            // An editor is opened on the edited record and left open, so the deletion can be
            // checked to close it.
            Desk.Select(list, r => Value(r, key) == editKey);
            editor = desk.Click(list, "bindingNavigatorEditItem");
            desk.Tabs.SelectedItem = desk.Tabs.FindTab(list);
            // With No as the answer, Delete must leave the store untouched; count plus one still
            // includes the record.
            desk.Answer = DialogResult.No;
            desk.Click(list, "bindingNavigatorDeleteItem");
            Assert.Equal(count + 1, stored().Count);
            desk.Answer = DialogResult.Yes;
            desk.Click(list, "bindingNavigatorDeleteItem");
            // Each Delete asked the same question once, so exactly two identical boxes are
            // expected.
            Assert.Equal(new[] { Desk.Box("QUESTION_MSGBOXCAPTION", question), Desk.Box("QUESTION_MSGBOXCAPTION", question) }, desk.Boxes);
            // Cleared because a later ListJob on the same desk expects no boxes after its first
            // save; two tests run two lists in a row.
            desk.Boxes.Clear();
            Assert.Equal(count, Desk.Rows(list).Count);
            Assert.Equal(count, stored().Count);
            // Deleting the record also closes the editor that was still open on it.
            Assert.True(editor.IsDisposed);
            // By now every editor of the run has closed, and none of them may remain subscribed to
            // the shared events.
            Assert.Empty(Desk.ClosedSubscribers());
        }

        /// <summary>
        /// Accounts, with the password rule: password and confirmation must match, a new account
        /// must have one, and an existing account saved with both left empty keeps its own.
        /// </summary>
        [Fact]
        public void Accounts()
        {
            using (Desk desk = new Desk())
            {
                Control edit = desk.Task("tiCreateAccount");
                // The editor is tried on its own first: a name with no password, then two
                // different passwords.
                Desk.Set(edit, "tbName", "nopass");
                Desk.Press(edit, "bAccept");
                Desk.Set(edit, "tbPassword", "a");
                Desk.Set(edit, "tbConfirm", "b");
                Desk.Press(edit, "bAccept");
                // Each refused Accept shows the same password error, one for the missing password
                // of a new account and one for the mismatch, giving two boxes.
                Assert.Equal(new[] { Desk.Box("ERROR_MSGBOXCAPTION", "ERROR_ACCOUNTPASSWORD"), Desk.Box("ERROR_MSGBOXCAPTION", "ERROR_ACCOUNTPASSWORD") }, desk.Boxes);
                Assert.False(edit.IsDisposed);
                Assert.Empty(desk.Store.GetJobQualityAccount());
                // The boxes are cleared before ListJob, whose first save expects none; Cancel then
                // closes this editor.
                desk.Boxes.Clear();
                Desk.Press(edit, "bCancel");

                ListJob<EditAccountControl>(desk, "tiViewAccount", "tiCreateAccount", "QUESTION_DELETEACCOUNT", () => desk.Store.GetJobQualityAccount(), "Name",
                    e =>
                        {
                            Desk.Set(e, "tbName", "mario");
                            Desk.Set(e, "tbDescription", "Mario Rossi");
                            Desk.Set(e, "tbPassword", "secret");
                            Desk.Set(e, "tbConfirm", "secret");
                        }, "mario",
                    e =>
                        {
                            // The reopened editor shows the stored description but an empty
                            // password box; only the name changes, so both password boxes are
                            // empty when it is saved.
                            Assert.Equal("Mario Rossi", Desk.Find<TextBox>(e, "tbDescription").Text);
                            Assert.Equal("", Desk.Find<TextBox>(e, "tbPassword").Text);
                            Desk.Set(e, "tbName", "mrossi");
                            // The store holds the password exactly as it was typed when the
                            // account was created.
                            Assert.Equal("secret", desk.Store.GetJobQualityAccount().Single().Password);
                        }, "mrossi");
            }
        }

        /// <summary>
        /// Checks, with their phase (required), item type and the feature they use (or none); the
        /// list shows the phase's name.
        /// </summary>
        [Fact]
        public void Checks()
        {
            using (Desk desk = new Desk())
            {
                // The phase and the feature are stored before the list opens, so the editor's
                // combos offer them by name.
                IJobQualityProductionPhase phase = desk.Store.CreateJobQualityPhase();
                phase.Name = "Welding";
                phase.Save();
                IJobQualityProductionFeature feature = desk.Store.CreateJobQualityFeature();
                feature.Description = "Bead";
                feature.Save();

                ListJob<EditCheckControl>(desk, "tiViewCheck", "tiCreateCheck", "QUESTION_DELETECHECK", () => desk.Store.GetJobQualityCheck(), "Name",
                    e =>
                        {
                            Desk.Set(e, "tbName", "Visual");
                            // A name alone cannot be saved; Accept stays disabled until a phase is
                            // chosen.
                            Assert.False(Desk.Find<Button>(e, "bAccept").Enabled);
                            Choose(e, "cbPhase", "Welding");
                            Choose(e, "cbTypology", "Pipe");
                            Choose(e, "cbFeature", "Bead");
                        }, "Visual",
                    e =>
                        {
                            // Single holds because the store has no other check at this point.
                            IJobQualityProductionCheck saved = desk.Store.GetJobQualityCheck().Single();
                            Assert.Equal(phase, saved.Phase);
                            Assert.Equal(feature, saved.Feature);
                            Assert.Equal(JobItemType.Pipe, saved.JobItemType);
                            Assert.Equal("Bead", Desk.Find<ComboBox>(e, "cbFeature").Text);
                            // The check list's grid writes the phase's name, not the phase object,
                            // in the phase column of its one row.
                            Assert.Equal("Welding", Desk.Grid(desk.Tabs.FindFirstTab(Enumerations.TabStripItemType.ViewCheck).DisplayControl).Rows[0].Cells["dgvtbcPhase"].FormattedValue);
                            Desk.Set(e, "tbName", "Dimensional");
                            // Choosing the blank feature entry saves the edited check with no
                            // feature.
                            Choose(e, "cbFeature", "");
                        }, "Dimensional");
            }
        }

        /// <summary>
        /// Phases: position and questionnaire type; a phase that still has checks cannot be
        /// deleted. Its checks open in a tab of their own (one per phase), where a new check starts
        /// in that phase and a check moved to another phase leaves the list.
        /// </summary>
        [Fact]
        public void PhasesAndTheirChecks()
        {
            using (Desk desk = new Desk())
            {
                ListJob<EditPhaseControl>(desk, "tiViewPhase", "tiCreatePhase", "QUESTION_DELETEPHASE", () => desk.Store.GetJobQualityPhase(), "Name",
                    e =>
                        {
                            Desk.Set(e, "tbName", "Cutting");
                            // Position 2 and the item questionnaire type are read back from the
                            // store in the edit step.
                            Number(e, "nudPosition", 2);
                            Check(e, "rbQuestionnaireForItem", true);
                        }, "Cutting",
                    e =>
                        {
                            IJobQualityProductionPhase saved = desk.Store.GetJobQualityPhase().Single();
                            Assert.Equal(2, saved.Position);
                            Assert.Equal(JobQualityPhaseType.QuestionnaireForItem, saved.PhaseType);
                            Assert.True(Desk.Find<RadioButton>(e, "rbQuestionnaireForItem").Checked);
                            Desk.Set(e, "tbName", "Sawing");
                        }, "Sawing");

                // Two phases, Phase0 at position 1 and Phase1 at position 2, are stored directly,
                // and one check is tied to Phase0 only.
                IJobQualityProductionPhase[] phases = new IJobQualityProductionPhase[2];
                for (int i = 0; i < 2; i++)
                {
                    phases[i] = desk.Store.CreateJobQualityPhase();
                    phases[i].Name = "Phase" + i;
                    phases[i].Position = i + 1;
                    phases[i].Save();
                }
                IJobQualityProductionCheck check = desk.Store.CreateJobQualityCheck();
                check.Name = "Length";
                check.Phase = phases[0];
                check.Save();

                // The list is read again once its tab is closed and its task clicked.
                desk.Tabs.CloseTab(desk.Tabs.FindFirstTab(Enumerations.TabStripItemType.ViewPhase).DisplayControl);
                Control list = desk.Task("tiViewPhase");
                Desk.Select(list, r => Value(r, "Name") == "Phase1");
                // Delete follows the selected phase: it is enabled for Phase1, which has no
                // checks, and disabled for Phase0, which holds Length.
                Assert.True(Desk.Tool(list, "bindingNavigatorDeleteItem").Enabled);
                Desk.Select(list, r => Value(r, "Name") == "Phase0");
                Assert.False(Desk.Tool(list, "bindingNavigatorDeleteItem").Enabled);

                // The checks item opens the checks of the selected phase in a list of their own.
                Control checks = desk.Click(list, "bindingNavigatorChecksItem");
                ViewCheckByPhaseControl byPhase = Assert.IsType<ViewCheckByPhaseControl>(checks);
                Assert.Equal(phases[0], byPhase.Phase);
                Assert.Equal(new object[] { check }, Desk.Rows(byPhase));
                desk.Tabs.SelectedItem = desk.Tabs.FindTab(list);
                // A second click for the same phase returns the same control instead of opening
                // another tab. The tab count taken here must hold to the end.
                Assert.Same(byPhase, desk.Click(list, "bindingNavigatorChecksItem"));
                int tabs = desk.TabCount;

                // Add from the by-phase list starts the new check in that list's phase, so a name
                // is enough to save it.
                Control edit = desk.Click(byPhase, "bindingNavigatorAddNewItem");
                Assert.Equal("Phase0", Desk.Find<ComboBox>(edit, "cbPhase").Text);
                Desk.Set(edit, "tbName", "Width");
                Desk.Press(edit, "bAccept");
                Assert.Equal(new[] { "Length", "Width" }, Desk.Rows(byPhase).Select(r => Value(r, "Name")));

                Desk.Select(byPhase, r => Value(r, "Name") == "Length");
                edit = desk.Click(byPhase, "bindingNavigatorEditItem");
                // Moving Length to Phase1 takes it out of Phase0's list without opening or closing
                // a tab, and Phase1 then owns it.
                Choose(edit, "cbPhase", "Phase1");
                Desk.Press(edit, "bAccept");
                Assert.Equal(new[] { "Width" }, Desk.Rows(byPhase).Select(r => Value(r, "Name")));
                Assert.Equal(tabs, desk.TabCount);
                Assert.Equal(new[] { "Length" }, phases[1].Checks.Select(c => c.Name));
                Assert.Empty(desk.Boxes);
            }
        }

        /// <summary>
        /// Documents (references): the file is kept relative to the folder of quality files.
        /// </summary>
        [Fact]
        public void Documents()
        {
            using (Desk desk = new Desk())
            {
                ListJob<EditDocumentControl>(desk, "tiViewDocument", "tiCreateDocument", "QUESTION_DELETEDOCUMENT", () => desk.Store.GetJobQualityDocument(), "Name",
                    e =>
                        {
                            Desk.Set(e, "tbName", "WPS-1");
                            Desk.Set(e, "tbFileName", "wps1.pdf");
                        }, "WPS-1",
                    e =>
                        {
                            IJobQualityProductionDocument saved = desk.Store.GetJobQualityDocument().Single();
                            // The store keeps the full path under the quality files folder, while
                            // the editor shows only the relative name that was typed.
                            Assert.Equal(System.IO.Path.Combine(desk.Store.QualityRoot, "wps1.pdf"), saved.FullFileName);
                            Assert.Equal("wps1.pdf", Desk.Find<TextBox>(e, "tbFileName").Text);
                            Desk.Set(e, "tbName", "WPS-2");
                        }, "WPS-2");
            }
        }

        /// <summary>
        /// Samplings: the list shows each sampling, whose editor stores the percentage as a share.
        /// </summary>
        [Fact]
        public void Samplings()
        {
            using (Desk desk = new Desk())
            {
                // No description is typed, yet the expected key is "29%", so a sampling without a
                // description is listed under its percentage.
                ListJob<EditSamplingControl>(desk, "tiViewSampling", "tiCreateSampling", "QUESTION_DELETESAMPLING", () => desk.Store.GetJobQualitySampling(), "Description",
                    e => Number(e, "nudFrequency", 29), "29%",
                    e =>
                        {
                            // The 29 typed in the editor is stored as the share 0.29 and shown
                            // again as 29 when the record is reopened.
                            Assert.Equal(0.29, desk.Store.GetJobQualitySampling().Single().Frequency);
                            Assert.Equal(29, Desk.Find<NumericUpDown>(e, "nudFrequency").Value);
                            Desk.Set(e, "tbDescription", "One in two");
                            // The edit changes both the description and the frequency; the key
                            // checked afterwards is the new description.
                            Number(e, "nudFrequency", 50);
                        }, "One in two");
            }
        }

        /// <summary>
        /// Features and acceptances, each a description.
        /// </summary>
        [Fact]
        public void FeaturesAndAcceptances()
        {
            using (Desk desk = new Desk())
            {
                // Both lists run on one desk; the second depends on the first having cleared its
                // boxes.
                ListJob<EditFeatureControl>(desk, "tiViewFeature", "tiCreateFeature", "QUESTION_DELETEFEATURE", () => desk.Store.GetJobQualityFeature(), "Description",
                    e => Desk.Set(e, "tbDescription", "Bead"), "Bead",
                    e => Desk.Set(e, "tbDescription", "Root"), "Root");
                ListJob<EditAcceptanceControl>(desk, "tiViewAcceptance", "tiCreateAcceptance", "QUESTION_DELETEACCEPTANCE", () => desk.Store.GetJobQualityAcceptance(), "Description",
                    e => Desk.Set(e, "tbDescription", "Visual"), "Visual",
                    e => Desk.Set(e, "tbDescription", "X-ray"), "X-ray");
            }
        }

        /// <summary>
        /// Utensils: the list writes the expiration date, or the no-expiration label for a utensil
        /// that does not expire.
        /// </summary>
        [Fact]
        public void Utensils()
        {
            using (Desk desk = new Desk())
            {
                // The same expiration value is compared with the list cell and with the store.
                DateTime expiration = new DateTime(2030, 1, 31);
                ListJob<EditUtensilControl>(desk, "tiViewUtensil", "tiCreateUtensil", "QUESTION_DELETEUTENSIL", () => desk.Store.GetJobQualityUtensil(), "Name",
                    e =>
                        {
                            Desk.Set(e, "tbName", "Gauge");
                            Check(e, "cExpiration", true);
                            Desk.Find<DateTimePicker>(e, "dtpExpiration").Value = expiration;
                        }, "Gauge",
                    e =>
                        {
                            Control view = desk.Tabs.FindFirstTab(Enumerations.TabStripItemType.ViewUtensil).DisplayControl;
                            // The cell holds the date as ToShortDateString writes it, so the
                            // expected text follows the current culture.
                            Assert.Equal(expiration.ToShortDateString(), Value(Desk.Rows(view).Single(), "Expiration"));
                            Assert.Equal(expiration, desk.Store.GetJobQualityUtensil().Single().Expiration);
                            // The date picker is enabled because the expiration box is checked.
                            Assert.True(Desk.Find<DateTimePicker>(e, "dtpExpiration").Enabled);
                            Desk.Set(e, "tbName", "Caliper");
                            // Unchecking the expiration box makes the edited utensil one that does
                            // not expire.
                            Check(e, "cExpiration", false);
                        }, "Caliper");
            }
        }

        /// <summary>
        /// Plans: the list of plans, whose editor is EditPlanControl.
        /// </summary>
        [Fact]
        public void Plans()
        {
            using (Desk desk = new Desk())
            {
                ListJob<EditPlanControl>(desk, "tiViewPlan", "tiCreatePlan", "QUESTION_DELETEPLAN", () => desk.Store.GetJobQualityPlan(), "Name",
                    e =>
                        {
                            Desk.Set(e, "tbName", "Standard");
                            Choose(e, "cbTypology", "Spool");
                        }, "Standard",
                    e =>
                        {
                            Control view = desk.Tabs.FindFirstTab(Enumerations.TabStripItemType.ViewPlan).DisplayControl;
                            // The typology column shows the chosen type's text rather than a raw
                            // value.
                            Assert.Equal("Spool", Desk.Grid(view).Rows[0].Cells["dgvtbcTypology"].FormattedValue);
                            Desk.Set(e, "tbName", "Reduced");
                        }, "Reduced");
            }
        }

        /// <summary>
        /// Nonconformities, then their solutions, each solution naming the nonconformity it solves.
        /// </summary>
        [Fact]
        public void NonconformitiesAndSolutions()
        {
            using (Desk desk = new Desk())
            {
                ListJob<EditNonconformityControl>(desk, "tiViewNonconfomity", "tiCreateNonconformity", "QUESTION_DELETENONCONFORMITY", () => desk.Store.GetJobQualityNonconformity(), "Name",
                    e => Desk.Set(e, "tbName", "Porosity"), "Porosity",
                    e => Desk.Set(e, "tbName", "Crack"), "Crack");

                // The first ListJob deleted its edited record, also named Crack, so a new Crack is
                // stored for the solutions to point at.
                IJobQualityProductionNonconformity crack = desk.Store.CreateJobQualityNonconformity();
                crack.Name = "Crack";
                crack.Save();
                ListJob<EditNonconformitySolutionControl>(desk, "tiViewSolution", "tiCreateSolution", "QUESTION_DELETENONCONFORMITYSOLUTION", () => desk.Store.GetJobQualityNonconformitySolution(), "Name",
                    e =>
                        {
                            Desk.Set(e, "tbName", "Grind");
                            // The solution is tied to the stored Crack, which the edit step checks
                            // by identity in the store and by name in the grid.
                            Choose(e, "cbNonconformity", "Crack");
                        }, "Grind",
                    e =>
                        {
                            Assert.Equal(crack, desk.Store.GetJobQualityNonconformitySolution().Single().Nonconformity);
                            Control view = desk.Tabs.FindFirstTab(Enumerations.TabStripItemType.ViewNonconformitySolution).DisplayControl;
                            Assert.Equal("Crack", Desk.Grid(view).Rows[0].Cells["dgvtbcNonconformity"].FormattedValue);
                            Desk.Set(e, "tbName", "Reweld");
                        }, "Reweld");
            }
        }
    }
}
