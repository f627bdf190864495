using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Globalization;
using DorraLor.KeepInSync.Properties;

namespace DorraLor.KeepInSync.Forms
{
    /// <summary>
    /// Product, version ("1.0/13" form), build date and copyright of KeepInSync.
    /// </summary>
    public class AboutBoxForm : Form
    {
        private readonly Label _lblProduct = new Label();
        private readonly Label _lblTimestamp = new Label();
        private readonly Label _lblCopyright = new Label();
        private readonly Button _btnOk = new Button();

        public AboutBoxForm()
        {
            Name = "AboutBoxForm";
            Text = "CAPTION";
            Icon = Resources.keepinsync;
            ClientSize = new Size(320, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;

            Assembly assembly = Assembly.GetExecutingAssembly();
            _lblProduct.Name = "_lblProduct";
            _lblProduct.Font = new Font(Font.FontFamily, 10F, FontStyle.Bold);
            _lblProduct.TextAlign = ContentAlignment.MiddleCenter;
            _lblProduct.Text = string.Format("{0} {1}", GetAttribute<AssemblyProductAttribute>(assembly).Product, ApplicationVersion.Create(Program.AssemblyVersion));
            _lblProduct.SetBounds(10, 10, 300, 25);

            _lblTimestamp.Name = "_lblTimestamp";
            _lblTimestamp.TextAlign = ContentAlignment.MiddleCenter;
            _lblTimestamp.SetBounds(10, 35, 300, 20);
            try
            {
                // Any failure reading the file time leaves the label blank rather than stopping
                // the dialog.
                _lblTimestamp.Text = string.Format("({0})", File.GetLastWriteTime(assembly.Location));
            }
            catch
            {
                _lblTimestamp.Text = string.Empty;
            }

            _lblCopyright.Name = "_lblCopyright";
            _lblCopyright.TextAlign = ContentAlignment.MiddleCenter;
            _lblCopyright.Text = GetAttribute<AssemblyCopyrightAttribute>(assembly).Copyright;
            _lblCopyright.SetBounds(10, 60, 300, 25);

            _btnOk.Name = "_btnOk";
            _btnOk.Text = "BTNOK";
            _btnOk.DialogResult = DialogResult.OK;
            _btnOk.SetBounds(105, 95, 110, 23);

            Controls.AddRange(new Control[] { _lblProduct, _lblTimestamp, _lblCopyright, _btnOk });
            // OK is both the Enter and the Escape button, so either key closes the dialog with
            // DialogResult.OK.
            AcceptButton = CancelButton = _btnOk;

            Text = Translator.Translate("ABOUTBOXFORM_CAPTION");
            _btnOk.Text = Translator.Translate("ABOUTBOXFORM_BTNOK");
        }

        private static T GetAttribute<T>(Assembly assembly) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
        }
    }
}
