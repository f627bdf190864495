/*
 * Runs a subclass's OnWork against the given client on a BackgroundWorker while a 25 ms timer
 * cycles the progress bar. On completion it stops the bar, stores any exception in Error and
 * closes itself. Work starts inside this base constructor, so OnWork can run before a subclass's
 * own constructor body has finished.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DorraLor.KeepInSync.Repositories;
namespace DorraLor.KeepInSync.Forms
{
    public abstract partial class RepositoryClientForm : Form
    {
        private readonly RepositoryClient _client;
        private Exception _error;
        private readonly BackgroundWorker _worker = new BackgroundWorker();
        private readonly Timer _progress = new Timer();
        protected abstract void OnWork(RepositoryClient client);
        public Exception Error
        {
            get
            {
                return _error;
            }
        }
        public RepositoryClientForm(RepositoryClient client)
        {
            InitializeComponent();

            _client = client;

            _worker.DoWork += Work;
            _worker.RunWorkerCompleted += WorkCompleted;

            _progress.Interval = 25;
            _progress.Tick += OnProgressTick;

            _worker.RunWorkerAsync();

            _progress.Start();
        }

        private void OnProgressTick(object sender, EventArgs e)
        {
            // Wraps to 0 at Maximum, so the bar fills and then restarts; with the default Maximum
            // of 100, one sweep takes about 2.5 s.
            if (_prbConnection.Value == _prbConnection.Maximum)
                _prbConnection.Value = 0;
            else
                _prbConnection.Value += 1;
        }

        private void Work(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so OnWork must not touch controls; an exception it throws
            // reaches WorkCompleted as e.Error.
            OnWork(_client);
        }

        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _progress.Stop();

            _prbConnection.Value = 0;

            // Null when OnWork finished normally; callers check Error after the form closes.
            _error = e.Error;

            Close();
        }
    }
}
