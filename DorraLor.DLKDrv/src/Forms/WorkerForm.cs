/*
 * Base form that runs one BackgroundWorker job and lets subclasses react to events from up to two
 * data providers. Subclasses override DoWork for the job and RunWorkerStarting for setup. They
 * also override the On* hooks, which are bound to the events of whichever providers are currently
 * assigned. Work starts the sequence, and RunWorkerCompleted records and shows any error. DoWork
 * runs off the UI thread, so Activate, Visible and both ShowMessageBox overloads send themselves
 * onto the UI thread with Invoke and block until it is done.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using DorraLor.Core.Diagnostics;
using DorraLor.Core.Forms;
using DorraLor.DLKData;

namespace DorraLor.DLKDrv.Forms
{
    public class WorkerForm : Form
    {
        /// <summary>
        /// Its DoWork and completion events are wired once, in the constructor, to the virtual
        /// methods below.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker();
        /// <summary>
        /// Translated when the form is built; subclasses can replace it through the protected
        /// ErrorCaption setter.
        /// </summary>
        private string _errorCaption = Translator.TranslateMessageBoxCaptionOnError();
        private DLKitDataSource _dataProvider;
        private Exception _error;
        private DLKitDataSource _sourceProvider;

        public WorkerForm()
        {
            InitializeComponent();

            _worker.DoWork += DoWork;
            _worker.RunWorkerCompleted += RunWorkerCompleted;
        }

        public DLKitDataSource SourceProvider
        {
            get { return _sourceProvider; }
            // Detaches all six hooks from the previous provider before attaching them to the new
            // one, so assigning the same provider again still binds each hook only once; assigning
            // null simply detaches. If the same object is assigned to both SourceProvider and
            // DataProvider, each hook is attached twice and runs twice per event.
            set
            {
                if (_sourceProvider != null)
                {
                    _sourceProvider.EventManager.ProcessBegin -= OnProcessBegin;
                    _sourceProvider.EventManager.ProcessProgress -= OnProcessProgress;
                    _sourceProvider.EventManager.ProcessComplete -= OnProcessComplete;
                    _sourceProvider.EventManager.InsertJob -= OnInsertJob;
                    _sourceProvider.EventManager.ExportJob -= OnExportJob;
                    _sourceProvider.EventManager.UpgradeSaveBackupError -= OnUpgradeSaveBackupError;
                }

                _sourceProvider = value;

                if (_sourceProvider != null)
                {
                    _sourceProvider.EventManager.ProcessBegin += OnProcessBegin;
                    _sourceProvider.EventManager.ProcessProgress += OnProcessProgress;
                    _sourceProvider.EventManager.ProcessComplete += OnProcessComplete;
                    _sourceProvider.EventManager.InsertJob += OnInsertJob;
                    _sourceProvider.EventManager.ExportJob += OnExportJob;
                    _sourceProvider.EventManager.UpgradeSaveBackupError += OnUpgradeSaveBackupError;
                }
            }
        }

        public DLKitDataSource DataProvider
        {
            get { return _dataProvider; }
            // Follows the same detach-then-attach rule as SourceProvider.
            set
            {
                if (_dataProvider != null)
                {
                    _dataProvider.EventManager.ProcessBegin -= OnProcessBegin;
                    _dataProvider.EventManager.ProcessProgress -= OnProcessProgress;
                    _dataProvider.EventManager.ProcessComplete -= OnProcessComplete;
                    _dataProvider.EventManager.InsertJob -= OnInsertJob;
                    _dataProvider.EventManager.ExportJob -= OnExportJob;
                    _dataProvider.EventManager.UpgradeSaveBackupError -= OnUpgradeSaveBackupError;
                }

                _dataProvider = value;

                if (_dataProvider != null)
                {
                    _dataProvider.EventManager.ProcessBegin += OnProcessBegin;
                    _dataProvider.EventManager.ProcessProgress += OnProcessProgress;
                    _dataProvider.EventManager.ProcessComplete += OnProcessComplete;
                    _dataProvider.EventManager.InsertJob += OnInsertJob;
                    _dataProvider.EventManager.ExportJob += OnExportJob;
                    _dataProvider.EventManager.UpgradeSaveBackupError += OnUpgradeSaveBackupError;
                }
            }
        }

        /// <summary>
        /// Copied from the last completion. It is null before the worker finishes and when DoWork
        /// returned normally.
        /// </summary>
        public Exception Error
        {
            get { return _error; }
        }

        public string ErrorCaption
        {
            get { return _errorCaption; }
            protected set { _errorCaption = value; }
        }

        /// <summary>
        /// Declared without override, so it hides Control.Visible. Only calls made through a
        /// WorkerForm-typed reference take this marshalled path; calls through Form or Control go
        /// straight to the base property.
        /// </summary>
        public bool Visible
        {
            get { return GetVisibleValueForm(); }
            set { SetVisibleValueForm(value); }
        }

        public bool IsBusy
        {
            get { return _worker.IsBusy; }
        }

        /// <summary>
        /// Invoke takes a Delegate, so each marshalled helper needs a delegate type matching its
        /// own signature in order to call itself again on the UI thread.
        /// </summary>
        private delegate void ActivateInvoker();

        private delegate bool GetVisibleValueInvoker();

        private delegate void SetVisibleValueInvoker(bool visible);

        private delegate DialogResult ShowMessageBoxExceptionInvoker(
            IWin32Window owner, 
            string caption, 
            Exception ex);

        private delegate DialogResult ShowMessageBoxInvoker(
            IWin32Window owner, 
            string caption, 
            string message,
            MessageBoxButtons buttons, 
            MessageBoxIcon icon, 
            MessageBoxDefaultButton defaultButton);

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // WorkerForm
            // 
            ClientSize = new System.Drawing.Size(292, 66);
            Name = "WorkerForm";
            ResumeLayout(false);
        }

        public void Work()
        {
            // Runs on the calling thread before the worker starts. RunWorkerAsync throws
            // InvalidOperationException if the worker is already busy.
            RunWorkerStarting();
            _worker.RunWorkerAsync();
        }

        protected virtual void OnProcessBegin(object sender, JobEventArgs e)
        {
        }

        protected virtual void OnProcessProgress(object sender, JobEventProgressArgs e)
        {
        }

        protected virtual void OnProcessComplete(object sender, JobEventCompleteArgs e)
        {
        }

        protected virtual void OnInsertJob(object sender, JobEventInsertJobArgs e)
        {
        }

        protected virtual void OnExportJob(object sender, JobEventExportJobArgs e)
        {
        }

        protected virtual void OnUpgradeSaveBackupError(object sender, JobEventUpgradeSaveBackupErrorArgs e)
        {
        }

        protected virtual void RunWorkerStarting()
        {
        }

        protected virtual void DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that called RunWorkerAsync when that thread
        /// has a synchronization context, as the UI thread does when Work is called from OnShown.
        /// e.Error holds any exception that escaped DoWork.
        /// </summary>
        protected virtual void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _error = e.Error;

            Activate();

            if (e.Error != null)
            {
                FENLERENTracer.TraceEvent(TraceEventType.Error, e.Error);

                FENLERENMessageBox.Show(
                    this,
                    _errorCaption,
                    e.Error);
            }
        }

        /// <summary>
        /// The providers outlive the form (the next form of the chain uses them), so a closed form
        /// stops handling their events.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            SourceProvider = null;
            DataProvider = null;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// When called off the UI thread, this calls itself again through Invoke. Invoke waits for
        /// the UI thread, so the caller blocks until Visible has actually changed.
        /// </summary>
        private void SetVisibleValueForm(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new SetVisibleValueInvoker(SetVisibleValueForm), visible);
            }
            else
            {
                base.Visible = visible;
            }
        }

        private bool GetVisibleValueForm()
        {
            if (InvokeRequired)
            {
                return (bool)Invoke(new GetVisibleValueInvoker(GetVisibleValueForm));
            }
            else
            {
                return base.Visible;
            }
        }

        /// <summary>
        /// Also hides the Form method of the same name, so worker-side calls made through this type
        /// are moved onto the UI thread.
        /// </summary>
        public void Activate()
        {
            if (InvokeRequired)
            {
                Invoke(new ActivateInvoker(Activate));
            }
            else
            {
                base.Activate();
            }
        }

        public DialogResult ShowMessageBox(
            IWin32Window owner,
            string caption,
            string message,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            // Invoke returns the DialogResult boxed as an object, which is cast back here. The
            // calling thread waits until the user closes the box, so the answer can decide what it
            // does next.
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new ShowMessageBoxInvoker(ShowMessageBox), 
                    owner, 
                    caption, 
                    message,
                    buttons,
                    icon,
                    defaultButton);
            }
            else
            {
                return FENLERENMessageBox.Show(
                    owner, 
                    caption, 
                    message, 
                    buttons, 
                    icon, 
                    defaultButton);
            }
        }

        public DialogResult ShowMessageBox(
            IWin32Window owner,
            string caption,
            Exception ex)
        {
            // Same marshalling as the overload above, for showing an exception instead of a text
            // message.
            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new ShowMessageBoxExceptionInvoker(ShowMessageBox),
                    owner,
                    caption,
                    ex);
            }
            else
            {
                return FENLERENMessageBox.Show(
                    owner,
                    caption,
                    ex);
            }
        }
    }
}
