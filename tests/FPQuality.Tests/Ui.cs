using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DorraLor.FPQuality.Components;
using Xunit;

namespace DorraLor.FPQuality.Tests
{
    /// <summary>Finding and pressing what a user sees, and answering modal dialogs.</summary>
    static class Ui
    {
        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T t in All<T>(c)) yield return t;
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return All<T>(root).Single(c => c.Name == name);
        }

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                var drop = i as ToolStripDropDownItem;
                if (drop != null) foreach (ToolStripItem d in Items(drop.DropDownItems)) yield return d;
            }
        }

        public static ToolStripItem Tool(Control root, string name)
        {
            return All<ToolStrip>(root).SelectMany(s => Items(s.Items)).Single(i => i.Name == name);
        }

        /// <summary>Clicks a toolbar button as a user can: only when it is shown and enabled.</summary>
        public static void Press(Control root, string name)
        {
            ToolStripItem item = Tool(root, name);
            Assert.True(item.Available && item.Enabled, name + " is not usable");
            item.PerformClick();
            Application.DoEvents();
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The control of the selected tab.</summary>
        public static T Selected<T>(TabStrip strip) where T : Control
        {
            return (T)((TabStripItem)strip.SelectedItem).DisplayControl;
        }

        /// <summary>Selects the grid row whose cell in the column shows the text.</summary>
        public static void SelectRow(Control root, string grid, string column, string text)
        {
            DataGridView dgv = Find<DataGridView>(root, grid);
            DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[column].Value) == text);
            dgv.CurrentCell = row.Cells[column];
            row.Selected = true;
            Application.DoEvents();
        }

        public static string[] Column(Control root, string grid, string column)
        {
            return Find<DataGridView>(root, grid).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        /// <summary>
        /// Runs the action that opens a modal window; when a visible form matching the test shows,
        /// hands it to answer (which closes it). Fails if none showed within 20 s.
        /// </summary>
        public static void Answer(Func<Form, bool> match, Action<Form> answer, Action open)
        {
            bool seen = false;
            DateTime start = DateTime.Now;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null)
                {
                    if ((DateTime.Now - start).TotalSeconds > 20) timer.Stop();
                    return;
                }
                timer.Stop();
                seen = true;
                answer(form);
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
            Application.DoEvents();
            Assert.True(seen, "the expected window did not show");
        }

        /// <summary>Answers the message box with that caption by the button.</summary>
        public static void AnswerBox(string caption, DialogResult button, Action open)
        {
            Answer(f => f.Text == caption, f => f.DialogResult = button, open);
        }
    }
}
