using System;
using System.Collections;
using System.Windows.Forms;
using DorraLor.Core.Forms;
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Check
{
    /// <summary>
    /// This control provides a UI suitable for editing a check: its name, description, phase and
    /// position in it, the item type it applies to, and the feature, document, acceptance, sampling
    /// and utensil it uses (each may be left empty).
    /// This control is designed to be docked in a tab.
    /// </summary>
    public partial class EditCheckControl : TabStripControl
    {
        //label prefix constant
        private const string ControlLabelPrefix = "TSIEDITCHECK_";

        readonly IJobQualityProductionCheck _check;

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
        /// <param name="check">The check to be edited.</param>
        public EditCheckControl(TabStrip container, DLKitDataSource dataSource, IJobQualityProductionCheck check)
            : base(container, dataSource)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            Translator.Run(ControlLabelPrefix, this, true);

            _check = check;
            tbName.Text = _check.Name;
            tbDescription.Text = _check.Description;
            nudPosition.Value = _check.Position;

            // A phase is required; the other lists start with an empty entry for "none".
            Fill(cbPhase, DataSource.GetJobQualityPhase(), _check.Phase, "Name", false);
            Fill(cbTypology, JobProductionItemInfo.GetTypesDescription(), null, "Description", false);
            foreach (JobItemTypeDescriptor type in cbTypology.Items)
            {
                if (type.Type == _check.JobItemType) cbTypology.SelectedItem = type;
            }
            Fill(cbFeature, DataSource.GetJobQualityFeature(), _check.Feature, "Description", true);
            Fill(cbDocument, DataSource.GetJobQualityDocument(), _check.Document, "Name", true);
            Fill(cbAcceptance, DataSource.GetJobQualityAcceptance(), _check.Acceptance, "Description", true);
            Fill(cbSampling, DataSource.GetJobQualitySampling(), _check.Sampling, "Description", true);
            Fill(cbUtensil, DataSource.GetJobQualityUtensil(), _check.Utensil, "Name", true);

            EventsProxy.Manager.CheckDeleted += OnCheckDeleted;
            Disposed += delegate { EventsProxy.Manager.CheckDeleted -= OnCheckDeleted; };
        }

        /// <summary>
        /// Lists the items, showing the given member, and selects the one equal to the current
        /// value (the empty entry when there is none).
        /// </summary>
        private static void Fill(ComboBox comboBox, IEnumerable items, object current, string displayMember, bool allowEmpty)
        {
            comboBox.DisplayMember = displayMember;
            if (allowEmpty) comboBox.Items.Add(string.Empty);
            foreach (object item in items)
            {
                comboBox.Items.Add(item);
                if (item.Equals(current)) comboBox.SelectedItem = item;
            }
            if (comboBox.SelectedIndex < 0 && allowEmpty) comboBox.SelectedIndex = 0;
        }

        private void OnCheckDeleted(object sender, JobQualityCheckEventArgs e)
        {
            if (e.Check.Equals(_check))
            {
                TabStrip.CloseTab(this);
            }
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbName.Text.Length > 0 && cbPhase.SelectedItem != null);
        }

        private void cbPhase_SelectedIndexChanged(object sender, EventArgs e)
        {
            bAccept.Enabled = (tbName.Text.Length > 0 && cbPhase.SelectedItem != null);
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            if (tbName.Text.Length > 0 && cbPhase.SelectedItem != null)
            {
                _check.Name = tbName.Text;
                _check.Description = tbDescription.Text;
                _check.Phase = (IJobQualityProductionPhase)cbPhase.SelectedItem;
                _check.Position = (int)nudPosition.Value;
                JobItemTypeDescriptor type = cbTypology.SelectedItem as JobItemTypeDescriptor;
                _check.JobItemType = (type == null ? JobItemType.Undefined : type.Type);
                // The empty entry is a string, so "as" gives null for it.
                _check.Feature = cbFeature.SelectedItem as IJobQualityProductionFeature;
                _check.Document = cbDocument.SelectedItem as IJobQualityProductionDocument;
                _check.Acceptance = cbAcceptance.SelectedItem as IJobQualityProductionAcceptance;
                _check.Sampling = cbSampling.SelectedItem as IJobQualityProductionSampling;
                _check.Utensil = cbUtensil.SelectedItem as IJobQualityProductionUtensil;

                Cursor = Cursors.WaitCursor;
                try
                {
                    // Save runs before the event and the close. If it throws, nothing is announced
                    // and the tab stays open.
                    _check.Save();
                    EventsProxy.Manager.RaiseCheckAccepted(this, new JobQualityCheckEventArgs(_check));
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
