/*
 * Tests FENLERENMessageBox.Show by answering its modal box from a Windows Forms timer. Answer
 * starts the timer before calling show, because show blocks until the box closes. The timer's
 * ticks still run inside the box's modal message loop. Each tick looks for a visible form with the
 * expected caption and copies the text the box displays. It then sets the form's DialogResult,
 * which closes the box, and show returns that value to the test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using Xunit;

namespace DorraLor.Core.Tests
{
    public class MessageBoxTests
    {
        /// <summary>
        /// Shows a box through show; a timer finds it by caption, keeps the text the user sees
        /// (Mono's message box form keeps it in msgbox_text) and answers it with the given button.
        /// </summary>
        static DialogResult Answer(string caption, DialogResult click, Func<DialogResult> show, out string seen)
        {
            string text = null;
            // A Windows Forms timer ticks on the UI thread, so the ticks run while show is inside
            // its modal loop, and the form it finds can be touched directly.
            var timer = new Timer { Interval = 100 };
            var started = DateTime.Now;
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible);
                if (box == null)
                {
                    // The timer stops looking after 20 seconds without a matching box, so an
                    // unmatched caption does not leave it ticking.
                    if ((DateTime.Now - started).TotalSeconds > 20)
                        timer.Stop();
                    return;
                }
                timer.Stop();
                // Reads a private field of Mono's message box form by reflection; on a runtime
                // whose form lacks msgbox_text, GetField gives null and this line throws.
                text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // Setting DialogResult on a modal form closes it, and ShowDialog returns that
                // value, which is how the result reaches show's caller.
                box.DialogResult = click;
            };
            timer.Start();
            DialogResult result = show();
            timer.Dispose();
            seen = text;
            return result;
        }

        [Fact]
        public void ExceptionBoxShowsTextMessageAndDetailsOfTheWholeChain()
        {
            Exception ex;
            try { throw new InvalidOperationException("Job not saved", new ArgumentException("bad name")); }
            catch (Exception e) { ex = e; }
            string seen;
            DialogResult result = Answer("Err1", DialogResult.OK, () => FENLERENMessageBox.Show("Err1", "Import failed", ex), out seen);
            Assert.Equal(DialogResult.OK, result);
            Assert.StartsWith("Import failed", seen);
            Assert.Contains("Job not saved", seen);
            Assert.Contains("System.InvalidOperationException: Job not saved", seen);
            // The stack trace of the thrown exception names this test method, so its presence
            // shows that the trace, not only the message, is in the details.
            Assert.Contains(nameof(ExceptionBoxShowsTextMessageAndDetailsOfTheWholeChain), seen);
            Assert.Contains("System.ArgumentException: bad name", seen);

            // With an empty text and false as the last argument, the box is expected to show the
            // exception's message alone, with no details.
            Answer("Err2", DialogResult.OK, () => FENLERENMessageBox.Show("Err2", "", ex, false), out seen);
            Assert.Equal("Job not saved", seen);
        }

        [Fact]
        public void QuestionBoxWithOwnerReturnsTheButtonPressed()
        {
            // The owner is shown first so the box opens over a visible owner window.
            using (var owner = new Form { Text = "owner" })
            {
                owner.Show();
                string seen;
                DialogResult result = Answer("Ask", DialogResult.No, () => FENLERENMessageBox.Show(owner, "Ask", "Replace job?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2), out seen);
                Assert.Equal(DialogResult.No, result);
                Assert.Equal("Replace job?", seen);
            }
        }
    }
}
