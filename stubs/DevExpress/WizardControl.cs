// Stand-in for DevExpress.XtraWizard (the DevExpress wizard control: WizardControl, its pages and
// events), with only the members WizardMRX_Form uses. Written from the callers: a plain WinForms
// control that shows one page at a time with Back, Next/Finish and Cancel buttons.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// DevExpress's own arguments carry Valid and ErrorText, with which a handler keeps the wizard
    /// on the page; this stub has no members, so GoNext moves on whatever the handler does.
    /// </summary>
    public class WizardPageValidatingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// DevExpress's arguments carry Handled, with which a handler suppresses the button's default
    /// move; this stub has none, so NextClick and PrevClick handlers cannot stop the move.
    /// </summary>
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
    }

    /// <summary>
    /// DevExpress's arguments also carry Cancel, with which a handler stops the page change; this
    /// stub has none, so a handler can only redirect the move through Page.
    /// </summary>
    public class WizardPageChangingEventArgs : EventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage page) { Page = page; }
        /// <summary>The page about to be shown; a handler may put another page (or the same one) here.</summary>
        public BaseWizardPage Page { get; set; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    /// <summary>One page of the wizard: a panel with a title, a description and the Next permission.</summary>
    public class BaseWizardPage : Panel
    {
        private bool allowNext = true;
        private string descriptionText = "";

        public event WizardPageValidatingEventHandler PageValidating;
        public event EventHandler PageCommit;
        public event EventHandler PageRollback;

        public BaseWizardPage() { Visible = false; }

        internal WizardControl Owner { get { return Parent as WizardControl; } }

        public bool AllowNext
        {
            get { return allowNext; }
            set { allowNext = value; if (Owner != null) Owner.UpdateButtons(); }
        }

        public string DescriptionText
        {
            get { return descriptionText; }
            set { descriptionText = value ?? ""; if (Owner != null) Owner.UpdateButtons(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; if (Owner != null) Owner.UpdateButtons(); }
        }

        internal void RaiseValidating()
        {
            if (PageValidating != null) PageValidating(this, new WizardPageValidatingEventArgs());
        }
        internal void RaiseCommit() { if (PageCommit != null) PageCommit(this, EventArgs.Empty); }
        internal void RaiseRollback() { if (PageRollback != null) PageRollback(this, EventArgs.Empty); }
    }

    public class WizardPage : BaseWizardPage
    {
    }

    public class WizardPageCollection : CollectionBase
    {
        private readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }

        public BaseWizardPage this[int index] { get { return (BaseWizardPage)List[index]; } }
        public int IndexOf(BaseWizardPage page) { return List.IndexOf(page); }

        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages)
            {
                List.Add(page);
                if (page.Parent != owner) owner.Controls.Add(page);
            }
            if (owner.SelectedPage == null && Count > 0) owner.ShowPage(this[0]);
        }
    }

    /// <summary>
    /// The wizard. Next runs NextClick, the page's PageValidating, SelectedPageChanging (whose handler may
    /// redirect the move, even to the page being left: it is shown again), then shows the page and commits
    /// the page left.
    /// Back runs PrevClick, SelectedPageChanging and rolls the page left back. Next follows the shown
    /// page's AllowNext; the last page shows Finish. Finish and Cancel close the form that holds the wizard.
    /// </summary>
    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Label labelTitle = new Label();
        private readonly Label labelDescription = new Label();
        private readonly Button buttonPrev = new Button();
        private readonly Button buttonNext = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private readonly WizardPageCollection pages;
        private BaseWizardPage selectedPage;
        private string nextText = "Next >";
        private string finishText = "Finish";

        public event WizardCommandButtonClickEventHandler PrevClick;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public WizardControl()
        {
            pages = new WizardPageCollection(this);
            Dock = DockStyle.Fill;
            labelTitle.Font = new Font(Font.FontFamily, 11f, FontStyle.Bold);
            labelTitle.SetBounds(12, 6, 600, 24);
            labelDescription.SetBounds(24, 30, 590, 18);
            buttonPrev.Name = "buttonPrev"; buttonPrev.Text = "< Back";
            buttonNext.Name = "buttonNext";
            buttonCancel.Name = "buttonCancel"; buttonCancel.Text = "Cancel";
            Button[] buttons = { buttonPrev, buttonNext, buttonCancel };
            foreach (Button b in buttons) b.Size = new Size(100, 30);
            buttonPrev.Click += delegate { GoBack(); };
            buttonNext.Click += delegate { if (IsLastPage) Finish(); else GoNext(); };
            buttonCancel.Click += delegate { CancelWizard(); };
            Controls.AddRange(new Control[] { labelTitle, labelDescription, buttonPrev, buttonNext, buttonCancel });
            UpdateButtons();
        }

        public WizardPageCollection Pages { get { return pages; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public BaseWizardPage SelectedPage { get { return selectedPage; } }

        public string PreviousText { get { return buttonPrev.Text; } set { buttonPrev.Text = value; } }
        public string NextText { get { return nextText; } set { nextText = value; UpdateButtons(); } }
        public string CancelText { get { return buttonCancel.Text; } set { buttonCancel.Text = value; } }
        public string FinishText { get { return finishText; } set { finishText = value; UpdateButtons(); } }

        private bool IsLastPage { get { return pages.IndexOf(selectedPage) == pages.Count - 1; } }

        public void BeginInit() { }
        public void EndInit()
        {
            foreach (BaseWizardPage page in pages)
            {
                page.BorderStyle = !lookAndFeel.UseDefaultLookAndFeel && lookAndFeel.Style == LookAndFeelStyle.Style3D ? BorderStyle.Fixed3D : BorderStyle.None;
            }
            if (selectedPage == null && pages.Count > 0) ShowPage(pages[0]);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            buttonPrev.Location = new Point(ClientSize.Width - 340, ClientSize.Height - 42);
            buttonNext.Location = new Point(ClientSize.Width - 230, ClientSize.Height - 42);
            buttonCancel.Location = new Point(ClientSize.Width - 115, ClientSize.Height - 42);
        }

        /// <summary>
        /// Pages that are not shown get their handles too, so their lists raise selection events
        /// when the form fills them before they are shown.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (Control c in Controls) CreateHandles(c);
        }

        private static void CreateHandles(Control c)
        {
            IntPtr h = c.Handle;
            foreach (Control child in c.Controls) CreateHandles(child);
        }

        internal void ShowPage(BaseWizardPage page)
        {
            page.Location = new Point(16, 56);
            page.Visible = true;
            if (selectedPage != null && selectedPage != page) selectedPage.Visible = false;
            selectedPage = page;
            Relayout(page);
            UpdateButtons();
        }

        /// <summary>Lists filled while their page was hidden lay out their columns again once shown.</summary>
        private static void Relayout(Control c)
        {
            ListView list = c as ListView;
            if (list != null) { list.BeginUpdate(); list.EndUpdate(); }
            foreach (Control child in c.Controls) Relayout(child);
        }

        internal void UpdateButtons()
        {
            if (selectedPage == null) { buttonPrev.Enabled = buttonNext.Enabled = false; return; }
            labelTitle.Text = selectedPage.Text;
            labelDescription.Text = selectedPage.DescriptionText;
            buttonPrev.Enabled = pages.IndexOf(selectedPage) > 0;
            buttonNext.Text = IsLastPage ? finishText : nextText;
            buttonNext.Enabled = selectedPage.AllowNext;
        }

        private void ChangePage(BaseWizardPage target, bool forward)
        {
            WizardPageChangingEventArgs e = new WizardPageChangingEventArgs(target);
            if (SelectedPageChanging != null) SelectedPageChanging(this, e);
            BaseWizardPage left = selectedPage;
            ShowPage(e.Page);
            if (forward) left.RaiseCommit(); else left.RaiseRollback();
        }

        private void GoNext()
        {
            int index = pages.IndexOf(selectedPage);
            if (!selectedPage.AllowNext || index >= pages.Count - 1) return;
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(selectedPage);
            if (NextClick != null) NextClick(this, e);
            selectedPage.RaiseValidating();
            ChangePage(pages[index + 1], true);
        }

        private void GoBack()
        {
            int index = pages.IndexOf(selectedPage);
            if (index <= 0) return;
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(selectedPage);
            if (PrevClick != null) PrevClick(this, e);
            ChangePage(pages[index - 1], false);
        }

        private void Finish()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (FinishClick != null) FinishClick(this, e);
            if (!e.Cancel) CloseForm(DialogResult.OK);
        }

        private void CancelWizard()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (CancelClick != null) CancelClick(this, e);
            if (!e.Cancel) CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            if (!form.Modal) form.Close();
        }
    }
}
