using System;
using System.IO;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Reference
{
    /// <summary>
    /// This control provides a UI suitable for editing a reference document: its name, description
    /// and file, kept relative to the store's folder of quality files.
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditDocumentControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITDOCUMENT_";

        readonly IJobQualityProductionDocument _document;

        /// <summary>
        /// Gets the caption for this control when it is docked in a TabStrip control.
        /// </summary>
        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="container">The TabStrip that will contain this control.</param>
        /// <param name="dataSource">The data source to be used.</param>
        /// <param name="document">The document to be edited.</param>
        public EditDocumentControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionDocument document)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _document = document;
            tbName.Text = _document.Name;
            tbDescription.Text = _document.Description;
            tbFileName.Text = _document.FileName;

            // Document events go by their reference names in the proxy.
            EventsProxy.Manager.ReferenceDeleted += OnReferenceDeleted;
            Disposed += delegate { EventsProxy.Manager.ReferenceDeleted -= OnReferenceDeleted; };
        }

        private void OnReferenceDeleted(object sender, JobQualityDocumentEventArgs e)
        {
            if (e.Document.Equals(_document))
            {
                TabStrip.CloseTab(this);
            }
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbName.Text.Length > 0);
        }

        /// <summary>
        /// Picks the file, starting in the folder of quality files; a file inside that folder is
        /// kept relative to it, any other with its full path.
        /// </summary>
        private void bBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    string root = DataSource.QualityRoot;
                    dialog.InitialDirectory = root;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        string file = dialog.FileName;
                        string folder = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        if (file.StartsWith(folder, StringComparison.OrdinalIgnoreCase)) file = file.Substring(folder.Length);
                        tbFileName.Text = file;
                    }
                }
            }
            catch (Exception ex)
            {
                FENLERENMessageBox.Show(ex);
            }
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Length > 0)
            {
                _document.Name = tbName.Text;
                _document.Description = tbDescription.Text;
                _document.FileName = tbFileName.Text;

                Cursor = Cursors.WaitCursor;
                try
                {
                    // Save runs before the event and the close. If it throws, nothing is announced
                    // and the tab stays open.
                    _document.Save();
                    EventsProxy.Manager.RaiseDocumentAccepted(this, new JobQualityDocumentEventArgs(_document));
                    TabStrip.CloseTab(this);
                }
                catch (Exception ex)
                {
                    FENLERENMessageBox.Show(ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            TabStrip.CloseTab(this);
        }
    }
}
