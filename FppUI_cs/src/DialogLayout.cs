/*
 * Gives the small FP Pro input dialogs their shared frame. Each dialog constructor places its own
 * controls with Add and then calls Finish last. Finish adds Ok and Cancel, fixes the size and
 * border, and runs every control text through the fp_pro.msg message table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FppUI_cs
{
    /// <summary>Common frame of the small input and selection dialogs.</summary>
    internal static class DialogLayout
    {
        /// <summary>
        /// Adds Ok and Cancel at "top", sizes the dialog to "width" and translates its numbered texts.
        /// Returns the Ok button.
        /// </summary>
        internal static Button Finish(Form form, int width, int top)
        {
            Button ok = new Button();
            ok.Name = "button_Ok";
            ok.Text = "1 Ok";
            ok.DialogResult = DialogResult.OK;
            // For width 320, Ok spans x 60 to 150 and Cancel 170 to 260, a 20-pixel gap centred on
            // 160.
            ok.SetBounds(width / 2 - 100, top, 90, 28);
            Button cancel = new Button();
            cancel.Name = "button_Cancel";
            cancel.Text = "2 Annulla";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(width / 2 + 10, top, 90, 28);
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            // The client area ends 40 pixels below the buttons' top, leaving 12 pixels under the
            // 28-pixel buttons.
            form.ClientSize = new Size(width, top + 40);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;

            // The table file is read again for each dialog; "1 Ok" shows message 1, or "Ok" when
            // the file or the entry is missing.
            CSLanguage language = new CSLanguage("fp_pro.msg", false);
            language.LoadStrings();
            language.CompileDialogStrings(form.Handle);
            return ok;
        }

        internal static T Add<T>(Form form, string name, int x, int y, int width, int height) where T : Control, new()
        {
            T control = new T();
            control.Name = name;
            control.SetBounds(x, y, width, height);
            form.Controls.Add(control);
            return control;
        }
    }
}
