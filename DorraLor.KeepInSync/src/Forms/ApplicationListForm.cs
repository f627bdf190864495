/*
 * Builds a dialog with a sorted check list and OK/Cancel buttons, and lets callers tick names and
 * read them back through a case-insensitive indexer. Callers fill the list by setting the indexer
 * before showing the form and read the ticks after it closes; Applications lists every item,
 * ticked or not. The placeholder texts, chosen by mode, are handed to Translator with the
 * APPLICATIONLISTFORM_ prefix once the controls exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DorraLor.KeepInSync.Globalization;
using DorraLor.KeepInSync.Properties;

namespace DorraLor.KeepInSync.Forms
{
    /// <summary>
    /// Check list of application names. The tray opens it to choose the applications to
    /// synchronize now; the advanced configuration (through ApplicationListChildForm) to choose
    /// the custom applications among those in the repository.
    /// </summary>
    public class ApplicationListForm : Form
    {
        private readonly CheckedListBox _clbApplications = new CheckedListBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        /// <summary>
        /// The parameterless constructor opens the form in synchronization mode.
        /// </summary>
        public ApplicationListForm()
            : this(true)
        {
        }

        /// <param name="synchronization">True to synchronize the ticked applications, false to
        /// pick them.</param>
        public ApplicationListForm(bool synchronization)
        {
            Name = "ApplicationListForm";
            Text = synchronization ? "CAPTIONSYNCHRONIZATION" : "CAPTIONSELECTION";
            Icon = Resources.keepinsync;
            ClientSize = new Size(320, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;

            _clbApplications.Name = "_clbApplications";
            _clbApplications.CheckOnClick = true;
            // With Sorted on, indices shift as items are added, so lookups go by name through
            // IndexOf and no index is kept.
            _clbApplications.Sorted = true;
            _clbApplications.SetBounds(10, 10, 300, 245);

            _btnOk.Name = "_btnOk";
            _btnOk.Text = synchronization ? "BTNSYNCHRONIZE" : "BTNOK";
            _btnOk.DialogResult = DialogResult.OK;
            _btnOk.SetBounds(80, 265, 110, 23);

            _btnCancel.Name = "_btnCancel";
            _btnCancel.Text = "BTNCANCEL";
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.SetBounds(200, 265, 110, 23);

            Controls.AddRange(new Control[] { _clbApplications, _btnOk, _btnCancel });
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;

            Translator.Translate("APPLICATIONLISTFORM_", this, true);
        }

        private int IndexOf(string application)
        {
            // Linear, case-insensitive scan; the setter only adds a name when no match exists, so
            // it never creates two items differing only in case.
            for (int i = 0; i < _clbApplications.Items.Count; i++)
                if (string.Compare((string)_clbApplications.Items[i], application, true) == 0)
                    return i;
            return -1;
        }

        /// <summary>
        /// Whether the application is ticked; setting it adds the application when not listed.
        /// </summary>
        public bool this[string application]
        {
            get
            {
                int index = IndexOf(application);
                // An unknown name reads as unticked rather than throwing.
                return index >= 0 && _clbApplications.GetItemChecked(index);
            }
            set
            {
                int index = IndexOf(application);
                // Items.Add returns the position the item took in the sorted list, and that
                // position is the one ticked below.
                if (index < 0)
                    index = _clbApplications.Items.Add(application);
                _clbApplications.SetItemChecked(index, value);
            }
        }

        public IEnumerable<string> Applications
        {
            get
            {
                // The names are copied into a new list, so the result does not change when items
                // are added later.
                List<string> applications = new List<string>();
                foreach (object item in _clbApplications.Items)
                    applications.Add((string)item);
                return applications;
            }
        }
    }
}
