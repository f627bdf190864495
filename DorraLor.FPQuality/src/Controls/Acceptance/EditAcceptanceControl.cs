/*
 * Edits the description of one production acceptance inside a tab. The text box starts from the
 * acceptance's description, and the accept button is enabled only while the text is non-empty.
 * Accepting saves, raises an accepted event and closes the tab. The control also closes itself
 * when an acceptance-deleted event names this acceptance, and it removes that handler when
 * disposed.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.DLKData.Reporting;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

#endregion

namespace DorraLor.FPQuality.Controls.Acceptance
{
    public partial class EditAcceptanceControl : TabStripControl
    {
        private const string ControlLabelPrefix = "TSIEDITACCEPTANCE_";
        private readonly IJobQualityProductionAcceptance _acceptance;

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        public EditAcceptanceControl(TabStrip container, DLKitDataSource dataSource,
                                     IJobQualityProductionAcceptance acceptance)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);
            _acceptance = acceptance;
            tbDescription.Text = _acceptance.Description;
            EventsProxy.Manager.AcceptanceDeleted += OnAcceptanceDeleted;
            // Removing the handler on dispose stops the shared event manager from holding this
            // control and calling OnAcceptanceDeleted after the tab is gone.
            Disposed += delegate { EventsProxy.Manager.AcceptanceDeleted -= OnAcceptanceDeleted; };
        }

        private void OnAcceptanceDeleted(object sender, JobQualityAcceptanceEventArgs e)
        {
            // Uses Equals rather than reference identity, so the tab closes for any acceptance the
            // acceptance type treats as equal.
            if (e.Acceptance.Equals(_acceptance)) TabStrip.CloseTab(this);
        }

        private void tbDescription_TextChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbDescription.Text.Length > 0);
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            // This repeats the button's enabled rule, so an empty description is not written by
            // this control.
            if (tbDescription.Text.Length > 0)
            {
                _acceptance.Description = tbDescription.Text;
                Cursor = Cursors.WaitCursor;
                try
                {
                    // If Save throws, the new description stays set on the acceptance object, the
                    // error is shown, no event is raised and the tab stays open.
                    _acceptance.Save();
                    EventsProxy.Manager.RaiseAcceptanceAccepted(this,
                                                                new JobQualityAcceptanceEventArgs(_acceptance));
                    TabStrip.CloseTab(this);
                }
                catch (Exception err)
                {
                    FENLERENMessageBox.Show(err);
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
