/*
 * Shows a caption, an operation text, a progress bar and an animated icon, with the text and bar
 * accessors callable from a worker thread. Each private invoker checks InvokeRequired and, off the
 * UI thread, re-runs itself on the UI thread through a blocking Invoke. Progress is set either as
 * a fraction of the whole bar (ProgressValue) or as a step index plus a fraction within that step
 * (ProgressStep, then ProgressPosition). Both write the same bar value, so the one set last wins.
 * A timer cycles the image list into the picture box between StartAnimation and StopAnimation.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DorraLor.DLKDrv.Controls {
    internal partial class ProgressControl : UserControl {
        #region Fields

        /// <summary>
        /// Number of equal slices the bar is split into; starting at 1 means one step spans the
        /// whole bar.
        /// </summary>
        private int _progressSteps = 1;
        /// <summary>
        /// Bar units per step: with the designer maximum of 100000 and 4 steps, each window is
        /// 25000.
        /// </summary>
        private double _progressStepWindow;
        /// <summary>
        /// Setting this alone does not move the bar; it takes effect the next time ProgressPosition
        /// is set.
        /// </summary>
        private int _progressStep;
        private double _progressPosition;
        /// <summary>
        /// A Windows Forms timer, so each tick runs on the UI thread and can touch the picture box
        /// directly.
        /// </summary>
        private Timer _progressTimer = new Timer();
        private int _progressImage;

        #endregion

        #region Properties

        public String Title {
            get { return this.GetTitleText(); }
            set { this.SetTitleText(value); }
        }
        
        public String Operation {
            get { return this.GetOperationText(); }
            set { this.SetOperationText(value); }
        }

        public double ProgressValue {
            get { return this.GetProgressBarValue(); }
            set {
                // Fractions outside 0.0 to 1.0 are dropped silently. The getter returns the bar's
                // raw integer value, not a fraction.
                if ((value >= 0.0) && (value <= 1.0)) this.SetProgressBarValue(value);
            }
        }

        public int ProgressMaximum {
            get { return this.GetProgressBarMaximum(); }
        }

        public int ProgressSteps {
            get { return _progressSteps; }
            set {
                // Zero or negative counts are ignored, keeping the old count and window.
                if (value > 0) {
                    _progressSteps = value;
                    // For example, 100000 / 3 = 33333.33, so the last step ends at the maximum.
                    _progressStepWindow = ((double)this.ProgressMaximum) / ((double)_progressSteps);
                }
            }
        }
        
        public int ProgressStep {
            get { return _progressStep; }
            set {
                // Accepts only 0 to ProgressSteps-1, so set ProgressSteps first; an out-of-range
                // index leaves the step unchanged.
                if ((value >= 0) && (value < _progressSteps)) {
                    _progressStep = value;
                }
            }
        }
        
        public double ProgressPosition {
            get { return _progressPosition; }
            set {
                // An accepted fraction is stored and redraws the bar at once from the current step
                // and this offset.
                if ((value >= 0.0) && (value <= 1.0)) {
                    _progressPosition = value;
                    this.SetProgressBarPosition(value);
                }
            }
        }
        #endregion

        #region Methods

        public ProgressControl() {
            InitializeComponent();
            // Disposed with the control's components, which stops it.
            components.Add(_progressTimer);
            _progressStepWindow = ((double)pbProgress.Maximum) / ((double)_progressSteps);
            // Four frames a second; with the seven designer images, one full cycle takes 1.75 s.
            _progressTimer.Interval = 250;
            _progressTimer.Tick += new EventHandler(this.AnimationTick);
        }

        public void StartAnimation() {
            _progressTimer.Start();
        }
        
        /// <summary>
        /// The last frame stays visible and the image index is kept, so a restart continues the
        /// cycle.
        /// </summary>
        public void StopAnimation() {
            _progressTimer.Stop();
        }

        private void AnimationTick(object sender, EventArgs e) {
            pbxProgress.Image = progressImageList.Images[_progressImage];
            _progressImage = (_progressImage + 1) % (progressImageList.Images.Count);
        }

        #region Private invokers

        private delegate void SetProgressBarInvoker(double value);
        private void SetProgressBarValue(double value) {
            if (this.InvokeRequired) {
                // The worker blocks until the UI thread has run this same method, which then takes
                // the else branch.
                this.Invoke(new SetProgressBarInvoker(this.SetProgressBarValue), value);
            }
            else {
                // The cast truncates: 0.333339 * 100000 gives 33333.
                pbProgress.Value = (int)(value * pbProgress.Maximum);
            }
        }

        private delegate int GetProgressBarInvoker();
        private int GetProgressBarValue() {
            if (this.InvokeRequired) {
                return (Int32)this.Invoke(new GetProgressBarInvoker(this.GetProgressBarValue));
            }
            else {
                return pbProgress.Value;
            }
        }

        private void SetProgressBarPosition(double value) {
            if (this.InvokeRequired) {
                this.Invoke(new SetProgressBarInvoker(this.SetProgressBarPosition), value);
            }
            else {
                // With 4 steps, step 2 and position 0.5 this is (2 + 0.5) * 25000 = 62500.
                pbProgress.Value = (int)((_progressStep + value) * _progressStepWindow);
            }
        }

        private int GetProgressBarMaximum() {
            if (this.InvokeRequired) {
                return (Int32)this.Invoke(new GetProgressBarInvoker(this.GetProgressBarMaximum));
            }
            else {
                return pbProgress.Maximum;
            }
        }

        private delegate void SetTextInvoker(String text);
        private void SetTitleText(string text) {
            if (this.InvokeRequired) {
                this.Invoke(new SetTextInvoker(this.SetTitleText), text);
            }
            else {
                // Null and empty input both end up as String.Empty.
                lCaption.Text = string.IsNullOrEmpty(text) ? String.Empty : text;
            }
        }

        private delegate String GetTextInvoker();
        private String GetTitleText() {
            if (this.InvokeRequired) {
                return (String)this.Invoke(new GetTextInvoker(this.GetTitleText));
            }
            else {
                return lCaption.Text;
            }
        }

        private void SetOperationText(string text) {
            if (this.InvokeRequired) {
                this.Invoke(new SetTextInvoker(this.SetOperationText), text);
            }
            else {
                lProgress.Text = string.IsNullOrEmpty(text) ? String.Empty : text;
            }
        }

        private String GetOperationText() {
            if (this.InvokeRequired) {
                return (String)this.Invoke(new GetTextInvoker(this.GetOperationText));
            }
            else {
                return lProgress.Text;
            }
        }
        #endregion
        #endregion
    }
}
