using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DorraLor.Core.Device;
using DorraLor.Core.Forms;

namespace DorraLor.FPQuality.Forms {
    public partial class AboutBoxForm : Form {
        #region Methods

        /// <summary>
        /// Builds the about box with the product version and the FP Pro licence read at start-up.
        /// </summary>
        public AboutBoxForm(AladdinHardLock.FPProVersion fpproHardLockVersion) {
            InitializeComponent();
            this.Text = Translator.Run("ABOUTBOXFORM_CAPTION");

            Assembly assembly = Assembly.GetExecutingAssembly();
            Version version = assembly.GetName().Version;
            if (version.Revision == 0) {
                lblProduct.Text = String.Format("FP Quality {0}.{1}/{2}", version.Major, version.Minor, version.Build);
            }
            else {
                lblProduct.Text = String.Format("FP Quality {0}.{1}/{2}R{3}", version.Major, version.Minor, version.Build, version.Revision);
            }

            // Any failure reading the assembly file leaves the timestamp empty.
            try {
                FileInfo assemblyFile = new FileInfo(assembly.Location);
                if (assemblyFile.Exists) {
                    lblProductTimestamp.Text = String.Format("({0})", assemblyFile.LastWriteTime);
                }
            }
            catch {
                lblProductTimestamp.Text = String.Empty;
            }

            lblHardLock.Text = String.Format("FPPRO - {0}", fpproHardLockVersion.ToString().ToUpper());

            lblDescription.Text = "Copyright© 1996-2008 Example Software s.r.l.\r\nAll rights reserved\r\nVia Example, 1\r\n00000 Example City Italy\r\nTel. +39 000000000 Fax. +39 000000001\r\nInternet: www.software.example\r\nE-mail: info@software.example";
            // Link offsets come from IndexOf on the text above. Any failure here only costs the
            // links, not the form.
            try {
                lblDescription.Links.Add(lblDescription.Text.IndexOf("www.software.example"), "www.software.example".Length, "www.software.example");
                lblDescription.Links.Add(lblDescription.Text.IndexOf("info@software.example"), "info@software.example".Length, "mailto:info@software.example");
                lblDescription.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkClicked);
            }
            catch { }
        }

        /// <summary>
        /// Opens the link's web address or mailto: string through the shell; errors are shown.
        /// </summary>
        private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                string target = e.Link.LinkData as string;
                if (target != null) {
                    Process.Start(target);
                }
                lblDescription.Links[lblDescription.Links.IndexOf(e.Link)].Visited = true;
            }
            catch (Exception ex) {
                FENLERENMessageBox.Show(Translator.ErrorMsgBoxCaption, ex);
            }
        }
        #endregion
    }
}
