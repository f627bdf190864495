/*
 * Lists the quality accounts in the grid inherited from ViewListControl and supplies the account
 * hooks that base class calls. Adding and editing open an edit tab through the TabStrip, and
 * deleting calls the account's own Delete. Deleted raises AccountDeleted, which an
 * EditAccountControl open on that account answers by closing its tab. AccountAccepted is passed on
 * to ItemAccepted.
 */
using DorraLor.DLKData;
using DorraLor.FPQuality.Components;
using DorraLor.FPQuality.Events;

namespace DorraLor.FPQuality.Controls.Account
{
    /// <summary>
    /// Tab page that lists the quality accounts and lets the user add, edit and delete them.
    /// </summary>
    public partial class ViewAccountControl : ViewListControl
    {
        private const string ControlLabelPrefix = "TSIVIEWACCOUNT_";

        public ViewAccountControl(TabStrip container, DLKitDataSource dataSource, JobQualityProductionAccountCollection accountCollection)
            : base(container, dataSource)
        {
            InitializeComponent();
            Bind(ControlLabelPrefix, accountCollection);
            EventsProxy.Manager.AccountAccepted += OnAccountAccepted;
            // The manager's event holds a reference to this control, so the handler is removed on
            // dispose to stop it calling a disposed control.
            Disposed += delegate { EventsProxy.Manager.AccountAccepted -= OnAccountAccepted; };
        }

        public string Caption
        {
            get { return Translator.Run(ControlLabelPrefix + "CAPTION"); }
        }

        protected override string DeleteQuestion
        {
            get { return Translator.QuestionLabelDELETEACCOUNT; }
        }

        private void OnAccountAccepted(object sender, JobQualityAccountEventArgs e)
        {
            ItemAccepted(e.Account);
        }

        protected override void AddNew()
        {
            // The account comes new from the data source and is not saved until the edit tab
            // accepts it.
            TabStrip.OpenEditAccount(DataSource, DataSource.CreateJobQualityAccount());
        }

        protected override void Edit(object item)
        {
            TabStrip.OpenEditAccount(DataSource, (IJobQualityProductionAccount)item, false);
        }

        protected override void Delete(object item)
        {
            ((IJobQualityProductionAccount)item).Delete();
        }

        protected override void Deleted(object item)
        {
            EventsProxy.Manager.RaiseAccountDeleted(this, new JobQualityAccountEventArgs((IJobQualityProductionAccount)item));
        }
    }
}
