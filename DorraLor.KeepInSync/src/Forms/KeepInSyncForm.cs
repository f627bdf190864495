/*
 * Runs a hidden main window whose only visible part is a tray icon that reports the state of each
 * upgrade run and drives its interactive steps. EventManager events update the shared
 * KeepInSyncFormStatus, and KeepInSyncNotifierManager moves every icon, title, animation and
 * balloon change onto the window's thread. When a run stops to wait for the user, the status keeps
 * the waiting event args; a double-click on the tray icon opens the matching dialog, whose answer
 * is raised back through EventManager as a download, install or completion. Other processes start
 * a run by posting request messages to this window, and ApplicationEventDispatcher posts each
 * stage of that run back to the requesting window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DorraLor.Core.Diagnostics;
using DorraLor.Core.Forms;
using DorraLor.Core.Win32;
using DorraLor.KeepInSync.Configuration;
using DorraLor.KeepInSync.Data;
using DorraLor.KeepInSync.Daemons;
using DorraLor.KeepInSync.Enumerations;
using DorraLor.KeepInSync.Events;
using DorraLor.KeepInSync.Globalization;
using DorraLor.KeepInSync.Interfaces;
using DorraLor.KeepInSync.Properties;

using Utils.MessageBoxExLib;
using MessageBoxExLib = Utils.MessageBoxExLib;

namespace DorraLor.KeepInSync.Forms
{
  /// <summary>
  /// This is the main form showing in the notify bar the KeepInSync status.
  /// </summary>
  public class KeepInSyncForm : Form
  {
    /// <summary>
    /// WM_APP is the Win32 value at which the range of application-private messages starts. The
    /// three messages below are fixed offsets from it, so any client process must post and expect
    /// exactly these numbers.
    /// </summary>
    private const int WM_APP = 0x8000;
    /// <summary>
    /// Plain request: LParam carries the requester's window handle, and the run uses the current
    /// configuration unchanged.
    /// </summary>
    private const int WM_SYNCRONIZATIONREQUEST = WM_APP + 0x0000;
    /// <summary>
    /// Customized request: same as the plain request, but WParam also carries
    /// SyncronizationRequetFlags bits that override the update settings for this one run.
    /// </summary>
    private const int WM_SYNCRONIZATIONREQUESTCUSTOMIZED = WM_APP + 0x0001;
    /// <summary>
    /// Response posted back to the requester by ApplicationEventDispatcher: WParam is an
    /// ApplicationEventType value and LParam a count or percentage that depends on the event.
    /// </summary>
    private const int WM_SYNCRONIZATIONRESPONSE = WM_APP + 0x0002;

    /// <summary>
    /// Bits of the WParam of a customized request. A clear bit picks the opposite setting, so a
    /// request with 0 gets manual download, automatic silent installation, no killing, restart of
    /// closed applications and no reboot.
    /// </summary>
    [Flags]
    private enum SyncronizationRequetFlags
    {
      None = 0,
      AutomaticDownload = 1,
      ManualInstallation = 2,
      InteractiveInstallation = 4,
      KillRunningApplication = 8,
      DoNotStartClosedApplication = 16,
      RebootAfterInstallation = 32
    }

    #region Nested Classes
    /// <summary>
    /// Relays the EventManager events of one run to a single external window by posting messages to
    /// it. At most one instance is current at a time; it unsubscribes itself and clears the static
    /// instance when the run completes.
    /// </summary>
    private class ApplicationEventDispatcher
    {
      #region Nested Enumerations

      /// <summary>
      /// These values travel as numbers in WParam: Error is 0, StartUpgrade 1, and so on up to
      /// ApplicationUpgradeFounded at 12. Reordering or inserting members changes the numbers every
      /// receiving process sees.
      /// </summary>
      private enum ApplicationEventType
      {
        Error = 0,
        StartUpgrade,
        Connecting,
        Downloading,
        Installing,
        Cancelled,
        Completed,
        KeepInSyncUpgradeDownloaded,
        KeepInSyncUpgradeInstalled,
        ApplicationUpgradeDownloaded,
        ApplicationUpgradeInstalled,
        KeepInSyncUpgradeFounded,
        ApplicationUpgradeFounded,
      }

      #endregion

      #region Constructors

      /// <summary>
      /// Only Create calls this. The handle is stored before any subscription, so the first event
      /// already has a target window.
      /// </summary>
      private ApplicationEventDispatcher(IntPtr handle)
      {
        _handle = handle;

        EventManager.Manager.StartUpgrade += OnStartUpgrade;
        EventManager.Manager.Connecting += OnConnecting;
        EventManager.Manager.Downloading += OnDownloading;
        EventManager.Manager.DownloadingProgress += OnDownloadingProgress;
        EventManager.Manager.Installing += OnInstalling;
        EventManager.Manager.UpgradeCompleting += OnUpgradeCompleting;
        
        EventManager.Manager.KeepInSyncUpgradeFoundNotified += OnKeepInSyncUpgradeFounded;
        EventManager.Manager.KeepInSyncUpgradeDownloaded += OnKeepInSyncUpgradeDownloaded;
        EventManager.Manager.ApplicationUpgradeDownloaded += OnApplicationUpgradeDownloaded;
        EventManager.Manager.ApplicationUpgradeFoundNotified += OnApplicationUpgradeFounded;
      }

      #endregion

      #region Static Methods

      /// <summary>
      /// Makes a new dispatcher for the given window the current one. If the constructor throws,
      /// _instance is left null and the exception goes to the caller, which in Synchronize is
      /// traced and does not stop the run.
      /// </summary>
      public static void Create(IntPtr handle)
      {
        lock (_instanceMutex)
        {
          try
          {
            // Zeroing the old instance's handle under its own lock makes its SendApplicationEvent
            // post nothing further to the previous requester.
            if (_instance != null)
            {
              lock (_instance._handleMutex)
              {
                _instance._handle = IntPtr.Zero;
              }
            }

            _instance = new ApplicationEventDispatcher(handle);
          }
          catch
          {
            _instance = null;

            throw;
          }
        }
      }

      /// <summary>
      /// Detaches the current instance from its window and forgets it. Subscriptions are not
      /// removed here, so its handlers may still run, but with a zero handle they post nothing.
      /// </summary>
      public static void Dispose()
      {
        lock (_instanceMutex)
        {
          if (_instance != null)
          {
            lock (_instance._handleMutex)
            {
              _instance._handle = IntPtr.Zero;
            }
          }

          _instance = null;
        }
      }
      #endregion

      #region Private Methods

      /// <summary>
      /// Reads the handle under its lock, then posts outside the lock; PostMessage queues the
      /// message and returns without waiting for the receiver. A zero handle means no requester, so
      /// nothing is posted. Failures are traced rather than thrown, so a window that has gone away
      /// does not disturb the event being raised.
      /// </summary>
      private void SendApplicationEvent(ApplicationEventType status, int info)
      {
        try
        {
          IntPtr ptr = IntPtr.Zero;
          // Reading under _handleMutex pairs with the writes in Create, Dispose and
          // OnUpgradeCompleting, so a handle cleared there is not used here afterwards.
          lock (_handleMutex) ptr = _handle;

          if (ptr != IntPtr.Zero)
          {
            // The event type becomes WParam and the info value becomes LParam of the response
            // message.
            User32.PostMessage(new WindowHandle(ptr), new WindowMessage(WM_SYNCRONIZATIONRESPONSE, (uint)status, info));
          }
        }
        catch (Exception ex)
        {
          FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Error, ex);
        }
      }

      #region EventManager Handlings
      private void OnStartUpgrade(Object sender, KeepInSyncEventArgs e)
      {
        SendApplicationEvent(ApplicationEventType.StartUpgrade, 0);
      }

      private void OnConnecting(Object sender, KeepInSyncEventArgs e)
      {
        SendApplicationEvent(ApplicationEventType.Connecting, 0);
      }

      private void OnDownloading(Object sender, KeepInSyncEventArgs e)
      {
        SendApplicationEvent(ApplicationEventType.Downloading, 0);
      }

      /// <summary>
      /// Reuses the Downloading code; only the info value differs from OnDownloading, carrying the
      /// progress percentage instead of 0.
      /// </summary>
      private void OnDownloadingProgress(Object sender, DownloadingProgressEventArgs e)
      {
        SendApplicationEvent(ApplicationEventType.Downloading, e.ProgressPercentage);
      }

      private void OnInstalling(Object sender, KeepInSyncEventArgs e)
      {
        SendApplicationEvent(ApplicationEventType.Installing, 0);
      }

      /// <summary>
      /// Reports one outcome, checked in this order: error, cancelled, the program's own upgrade,
      /// then an application upgrade; Completed follows in every case. For example an application
      /// run with 3 installed upgrades posts (ApplicationUpgradeInstalled, 3) then (Completed, 0);
      /// a null e posts only Completed.
      /// </summary>
      private void OnUpgradeCompleting(Object sender, KeepInSyncEventArgs e)
      {
        if (e != null)
        {
          if (e.Error != null)
          {
            SendApplicationEvent(ApplicationEventType.Error, 0);
          }
          else if (e.Cancelled)
          {
            SendApplicationEvent(ApplicationEventType.Cancelled, 0);
          }
          else if (e is KeepInSyncUpgradeEventArgs)
          {
            // The program's own upgrade is reported as a count of 1.
            SendApplicationEvent(ApplicationEventType.KeepInSyncUpgradeInstalled, 1);
          }
          else if (e is ApplicationUpgradeEventArgs)
          {
            ApplicationUpgradeEventArgs upgradeArgs = e as ApplicationUpgradeEventArgs;
            int count = 0;

            // The count stays 0 unless the as-cast succeeds, which the type test above already
            // ensures.
            if (upgradeArgs != null) count = upgradeArgs.Upgrades.CountUpgradeInstalled;

            SendApplicationEvent(ApplicationEventType.ApplicationUpgradeInstalled, count);
          }
        }

        // Completed is posted even for null args, so the requester always learns that the run has
        // ended.
        SendApplicationEvent(ApplicationEventType.Completed, 0);
        // Clearing the handle after the final post stops any later event from reaching the
        // requester.
        lock (_handleMutex) _handle = IntPtr.Zero;
        lock (_instanceMutex)
        {
          // The identity check stops this instance from clearing a newer dispatcher that Create
          // installed after this run began.
          if (_instance == this)
          {
            EventManager.Manager.StartUpgrade -= OnStartUpgrade;
            EventManager.Manager.Connecting -= OnConnecting;
            EventManager.Manager.Downloading -= OnDownloading;
            EventManager.Manager.DownloadingProgress -= OnDownloadingProgress;
            EventManager.Manager.Installing -= OnInstalling;
            EventManager.Manager.UpgradeCompleting -= OnUpgradeCompleting;

            EventManager.Manager.KeepInSyncUpgradeFoundNotified -= OnKeepInSyncUpgradeFounded;
            EventManager.Manager.KeepInSyncUpgradeDownloaded -= OnKeepInSyncUpgradeDownloaded;
            EventManager.Manager.ApplicationUpgradeDownloaded -= OnApplicationUpgradeDownloaded;
            EventManager.Manager.ApplicationUpgradeFoundNotified -= OnApplicationUpgradeFounded;

            _instance = null;
          }
        }
      }

      private void OnKeepInSyncUpgradeFounded(Object sender, KeepInSyncUpgradeEventArgs e)
      {
        SendApplicationEvent(ApplicationEventType.KeepInSyncUpgradeFounded, 1);
      }

      private void OnKeepInSyncUpgradeDownloaded(Object sender, KeepInSyncUpgradeEventArgs e)
      {
        SendApplicationEvent(ApplicationEventType.KeepInSyncUpgradeDownloaded, 1);
      }

      private void OnApplicationUpgradeFounded(Object sender, ApplicationUpgradeEventArgs e)
      {
        // Info is the number of upgrades waiting to be downloaded.
        SendApplicationEvent(ApplicationEventType.ApplicationUpgradeFounded, e.Upgrades.CountUpgradeToDownload);
      }

      private void OnApplicationUpgradeDownloaded(Object sender, ApplicationUpgradeEventArgs e)
      {
        // Info is the number of upgrades that were downloaded.
        SendApplicationEvent(ApplicationEventType.ApplicationUpgradeDownloaded, e.Upgrades.CountUpgradeDownloaded);
      }
      #endregion

      #endregion

      #region Fields

      /// <summary>
      /// _handleMutex guards this instance's _handle; the static _instanceMutex guards which
      /// instance is current. Create and Dispose take the instance lock first and the handle lock
      /// inside it.
      /// </summary>
      private object _handleMutex = new object();
      private IntPtr _handle = IntPtr.Zero;

      private static ApplicationEventDispatcher _instance = null;
      private static object _instanceMutex = new object();

      #endregion
    }

    /// <summary>
    /// Holds what the form knows about the current and the last run. The form keeps a single
    /// instance: event handlers write it and the double-click and menu handlers read it to decide
    /// what to show.
    /// </summary>
    public class KeepInSyncFormStatus
    {
      #region Nested Enumerations
      /// <summary>
      /// The status picks the tray title through Translator.Translate and selects the action in
      /// OnNotifierMouseDoubleClick.
      /// </summary>
      public enum StatusType
      {
        Normal = 0,
        Error,
        NotConnected,
        Connecting,
        Downloading,
        Distributing,
        Installing,
        KeepInSyncAvailable,
        KeepInSyncInstallable,
        ApplicationsAvailable,
        ApplicationsInstallable,
      }
      #endregion

      #region Constructors
      public KeepInSyncFormStatus()
      {
      }
      #endregion

      #region Public Properties
      public StatusType Status
      {
        get { return _status; }
        // Traces only real transitions, so setting the same status again leaves the log untouched.
        set
        {
          if (_status != value)
          {
            FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Information, "Status changed from {0} to {1}", _status, value);
            _status = value;
          }
        }
      }
      /// <summary>
      /// Starts true, is cleared by OnNotConnected and set again by OnStartUpgrade; at completion
      /// it chooses the NotConnected icon over Normal or Error.
      /// </summary>
      public bool IsConnected
      {
        get { return _isConnected; }
        set { _isConnected = value; }
      }

      /// <summary>
      /// The args of the stage that is waiting for the user; the double-click handler casts them
      /// back to the type it expects and treats a failed cast as missing args.
      /// </summary>
      public KeepInSyncEventArgs EventArgs
      {
        get { return _eventArgs; }
        set { _eventArgs = value; }
      }

      /// <summary>
      /// The last error is kept across runs: OnStartUpgrade does not clear it, so the last-error
      /// menu item stays usable.
      /// </summary>
      public Exception Error
      {
        get { return _error; }
        set { _error = value; }
      }

      public DateTime ErrorTimestamp
      {
        get { return _errorTimestamp; }
        set { _errorTimestamp = value; }
      }

      /// <summary>
      /// Only a non-empty result replaces this, and ResultTimestamp identifies which result an open
      /// UpgradeResultForm is already showing.
      /// </summary>
      public ApplicationUpgradeResultDataSourceCollection Result
      {
        get { return _result; }
        set { _result = value; }
      }

      public DateTime ResultTimestamp
      {
        get { return _resultTimestamp; }
        set { _resultTimestamp = value; }
      }
      #endregion

      #region Fields
      private StatusType _status;
      private bool _isConnected = true;
      private KeepInSyncEventArgs _eventArgs;
      private Exception _error;
      /// <summary>
      /// Stays at MinValue until the first error is stored.
      /// </summary>
      private DateTime _errorTimestamp = DateTime.MinValue;
      private ApplicationUpgradeResultDataSourceCollection _result;
      private DateTime _resultTimestamp = DateTime.Now;

      #endregion
    }

    /// <summary>
    /// Owns the tray icon's visible state: title, icon, frame animation and a repeating balloon
    /// window. Each public member re-invokes itself on the owner form's thread when called from
    /// another thread, because WinForms controls and timers must be used on the thread that created
    /// them; Invoke waits until the call there has finished.
    /// </summary>
    private class KeepInSyncNotifierManager
    {
      #region INternal Types Declaration
      /// <summary>
      /// Delegate types used to re-invoke the methods below on the owner's thread.
      /// </summary>
      private delegate void BalloonTimerEnableInvoker(Boolean enable, Boolean showNow, Boolean showOnce);
      private delegate System.Drawing.Icon GetIconInvoker();
      private delegate String GetTitleInvoker();
      private delegate void IconTimerEnableInvoker(Boolean enable);
      private delegate void MenuItemEnableInvoker(ToolStripMenuItem item, Boolean enable);
      private delegate void SetIconInvoker(System.Drawing.Icon icon);
      private delegate void SetTitleInvoker(String title);
      private delegate void ShowBalloonTipInvoker();
      #endregion

      #region Events
      /// <summary>
      /// BalloonClicked is raised when the title or the text of the balloon window is clicked;
      /// BalloonClosed when that window closes.
      /// </summary>
      public event EventHandler BalloonClicked;
      public event EventHandler BalloonClosed;
      #endregion

      #region Constructors
      public KeepInSyncNotifierManager(Form owner, NotifyIcon notifier)
      {
        _owner = owner;
        _notifier = notifier;

        // Each animation frame stays for 500 ms.
        _iconTimer.Interval = 500;
        _iconTimer.Tick += OnIconTimerTick;
        // Timer.Interval is in milliseconds, so the configured period is multiplied by 1000; a
        // setting of 30 gives a balloon every 30000 ms.
        _balloonTimer.Interval = ConfigurationManager.NotifierBalloonPeriodTime * 1000;
        _balloonTimer.Tick += OnBalloonTimerTick;
      }
      #endregion

      #region Event Handling Methods
      private void OnNotifyWindowTitleClicked(Object sender, EventArgs e)
      {
        if (BalloonClicked != null) BalloonClicked(sender, e);
      }

      private void OnNotifyWindowTextClicked(Object sender, EventArgs e)
      {
        if (BalloonClicked != null) BalloonClicked(sender, e);
      }

      private void OnNotifyWindowClosed(Object sender, EventArgs e)
      {
        if (BalloonClosed != null) BalloonClosed(sender, e);
      }

      /// <summary>
      /// Re-shows whatever caption and text are current; StartBalloonAnimation changes them under
      /// the same lock, so the most recent message is the one that repeats.
      /// </summary>
      private void OnBalloonTimerTick(Object sender, EventArgs e)
      {
        lock (_balloonTimer)
        {
          ShowBalloonTip(_balloonCaption, _balloonText);
        }
      }

      /// <summary>
      /// The index is advanced before use, so with 3 frames it runs 0, 1, 2, 0 and the first tick
      /// after a start shows frame 1. A null or empty frame array leaves the icon as it is.
      /// </summary>
      private void OnIconTimerTick(Object sender, EventArgs e)
      {
        lock (_iconTimer)
        {
          if (_animationIcons != null && _animationIcons.Length > 0)
          {
            _currentAnimationIcon = (_currentAnimationIcon + 1) % _animationIcons.Length;
            _notifier.Icon = _animationIcons[_currentAnimationIcon];
          }
        }
      }
      #endregion

      #region Private Control Timers
      private void IconTimerEnable(bool enable)
      {
        if (_owner.InvokeRequired)
        {
          IconTimerEnableInvoker InvokerMethod = new IconTimerEnableInvoker(IconTimerEnable);
          Object[] Args = new Object[] { enable};

          _owner.Invoke(InvokerMethod, Args);
        }
        else
        {
          _iconTimer.Enabled = enable;
        }
      }

      /// <summary>
      /// Closes any open form named NotifyWindow first, so at most one balloon is on screen; the
      /// new window gets this class's click and close handlers before it is shown.
      /// </summary>
      private void ShowBalloonTip(String caption, String text)
      {
        NotifyWindow Window = Application.OpenForms["NotifyWindow"] as NotifyWindow;

        if (Window != null) Window.Close();

        Window = new NotifyWindow(caption, text);
        Window.WindowClosed += new EventHandler(OnNotifyWindowClosed);
        Window.TextClicked += new EventHandler(OnNotifyWindowTextClicked);
        Window.TitleClicked += new EventHandler(OnNotifyWindowTitleClicked);
        Window.Notify();
      }

      /// <summary>
      /// The timer runs only when enable is true and showOnce is false; showNow shows the balloon
      /// at once. So (true, true, false) shows now and every period, (true, false, false) shows
      /// first after one period, (true, true, true) shows once, and false stops the timer without
      /// closing an open window.
      /// </summary>
      private void BalloonTimerEnable(bool enable, bool showNow, bool showOnce)
      {
        if (_owner.InvokeRequired)
        {
          BalloonTimerEnableInvoker InvokerMethod = new BalloonTimerEnableInvoker(BalloonTimerEnable);
          Object[] Args = new Object[] { enable, showNow, showOnce };

          _owner.Invoke(InvokerMethod, Args);
        }
        else
        {
          _balloonTimer.Enabled = enable && !showOnce;

          if (enable)
          {
            if (showNow)
            {
              ShowBalloonTip(_balloonCaption, _balloonText);
            }
          }
        }
      }

      /// <summary>
      /// Used by StopBalloonAnimation; with enable false the other two flags have no effect.
      /// </summary>
      private void BalloonTimerEnable(bool enable)
      {
        BalloonTimerEnable(enable, false, false);
      }
      #endregion

      #region Private NotifyIcon Access Methods
      private void SetIcon(System.Drawing.Icon icon)
      {
        if (_owner.InvokeRequired)
        {
          SetIconInvoker InvokerMethod = new SetIconInvoker(SetIcon);
          Object[] Args = new Object[] { icon };

          _owner.Invoke(InvokerMethod, Args);
        }
        else
        {
          _notifier.Icon = icon;
        }
      }

      /// <summary>
      /// Returns the value from the owner's thread through Invoke's return value.
      /// </summary>
      private System.Drawing.Icon GetIcon()
      {
        if (_owner.InvokeRequired)
        {
          return (System.Drawing.Icon)_owner.Invoke(new GetIconInvoker(GetIcon));
        }
        else
        {
          return _notifier.Icon;
        }
      }

      private void SetTitle(String title)
      {
        if (_owner.InvokeRequired)
        {
          SetTitleInvoker InvokerMethod = new SetTitleInvoker(SetTitle);
          Object[] Args = new Object[] { title };

          _owner.Invoke(InvokerMethod, Args);
        }
        else
        {
          // NotifyIcon.Text rejects text of 64 characters or more, so longer titles are cut: a
          // 70-character title becomes its first 60 characters plus "...", 63 in all. The title
          // must not be null, since its Length is read.
          if (title.Length >= 64)
          {
            title = title.Substring(0, 60) + "...";
          }

          _notifier.Text = title;
        }
      }

      private String GetTitle()
      {
        if (_owner.InvokeRequired)
        {
          return (String)_owner.Invoke(new GetTitleInvoker(GetTitle));
        }
        else
        {
          return _notifier.Text;
        }
      }
      #endregion

      #region Public Control Icon Methods
      /// <summary>
      /// Replaces the frame set and restarts from index 0; the previous frames are dropped. Callers
      /// stop the old animation first, then set the title, then start the new frames.
      /// </summary>
      public void StartIconAnimation(System.Drawing.Icon[] icons)
      {
        if (_owner.InvokeRequired) { _owner.Invoke(new Action<System.Drawing.Icon[]>(StartIconAnimation), new Object[] { icons }); return; }
        lock (_iconTimer)
        {
          _animationIcons = icons;
          _currentAnimationIcon = 0;

          IconTimerEnable(true);
        }
      }

      /// <summary>
      /// Stops the timer and forgets the frames; the icon stays on whatever frame was shown last,
      /// so callers that want a fixed icon set it afterwards.
      /// </summary>
      public void StopIconAnimation()
      {
        if (_owner.InvokeRequired) { _owner.Invoke(new MethodInvoker(StopIconAnimation)); return; }
        lock (_iconTimer)
        {
          IconTimerEnable(false);
          _animationIcons = null;
          _currentAnimationIcon = 0;
        }
      }
      #endregion

      #region Public Control Broadcast Methods
      /// <summary>
      /// The default form shows the balloon now and then again every period.
      /// </summary>
      public void StartBalloonAnimation(String caption, String text)
      {
        StartBalloonAnimation(caption, text, true, false);
      }

      public void StartBalloonAnimation(String caption, String text, Boolean showNow)
      {
        StartBalloonAnimation(caption, text, showNow, false);
      }

      /// <summary>
      /// An empty or null caption or text is replaced by a default, so the balloon window always
      /// has something to show.
      /// </summary>
      public void StartBalloonAnimation(String caption, String text, Boolean showNow, Boolean showOnce)
      {
        if (_owner.InvokeRequired) { _owner.Invoke(new Action<String, String, Boolean, Boolean>(StartBalloonAnimation), caption, text, showNow, showOnce); return; }
        lock (_balloonTimer)
        {
          if (String.IsNullOrEmpty(caption)) caption = "KeepInSync";
          if (String.IsNullOrEmpty(text)) text = "Information not available";

          _balloonCaption = caption;
          _balloonText = text;

          BalloonTimerEnable(true, showNow, showOnce);
        }
      }

      /// <summary>
      /// Stops the repeat and resets the defaults; a balloon window already on screen is not
      /// closed.
      /// </summary>
      public void StopBalloonAnimation()
      {
        if (_owner.InvokeRequired) { _owner.Invoke(new MethodInvoker(StopBalloonAnimation)); return; }
        lock (_balloonTimer)
        {
          BalloonTimerEnable(false);
          _balloonCaption = "KeepInSync";
          _balloonText = "Information not available";
        }
      }
      #endregion

      #region Public Control MenuItem Methods
      /// <summary>
      /// Menu items belong to the form, so their Enabled state is changed on the owner's thread.
      /// </summary>
      public void MenuItemEnable(ToolStripMenuItem item, Boolean enable)
      {
        if (_owner.InvokeRequired)
        {
          MenuItemEnableInvoker InvokerMethod = new MenuItemEnableInvoker(MenuItemEnable);
          Object[] Args = new Object[] { item, enable };

          _owner.Invoke(InvokerMethod, Args);
        }
        else
        {
          item.Enabled = enable;
        }
      }
      #endregion

      #region Public Properties
      /// <summary>
      /// Reads and writes go through the marshalling GetIcon and SetIcon, so they can be used from
      /// any thread.
      /// </summary>
      public System.Drawing.Icon Icon
      {
        get { return GetIcon(); }
        set { SetIcon(value); }
      }

      public String Title
      {
        get { return GetTitle(); }
        set { SetTitle(value); }
      }

      /// <summary>
      /// Records which completion balloon was last raised; in the Normal state a double-click opens
      /// the error or result it announced. OnNotifierBalloonClosed clears both flags.
      /// </summary>
      public Boolean IsShowingResultBalloon
      {
        get { return _isShowingResultBalloon; }
        set { _isShowingResultBalloon = value; }
      }

      public Boolean IsShowingErrorBalloon
      {
        get { return _isShowingErrorBalloon; }
        set { _isShowingErrorBalloon = value; }
      }
      #endregion

      #region Fields
      private readonly Form _owner;
      private readonly NotifyIcon _notifier;
      /// <summary>
      /// WinForms timers tick on the UI thread, the same thread the public methods switch to, and
      /// the locks on the timer objects keep a tick from interleaving with a start or stop.
      /// </summary>
      private readonly System.Windows.Forms.Timer _iconTimer = new System.Windows.Forms.Timer();
      private readonly System.Windows.Forms.Timer _balloonTimer = new System.Windows.Forms.Timer();
      private System.Drawing.Icon[] _animationIcons = null;
      private Int32 _currentAnimationIcon = 0;
      private String _balloonCaption = null;
      private String _balloonText = null;
      private Boolean _isShowingResultBalloon = false;
      private Boolean _isShowingErrorBalloon = false;
      #endregion
    }
    #endregion

    #region Nested Invoker Methods
    /// <summary>
    /// Delegate types used by the form's own methods to re-invoke themselves on the UI thread.
    /// </summary>
    private delegate void ShowExceptionInvoker(Exception ex);
    private delegate void ShowRebootWarningInvoker(RebootEventArgs e);
    private delegate void ShowRunningApplicationWarningInvoker(ApplicationEventArgs e);
    private delegate void ShowUpgradeCompletionInvoker();
    #endregion

    #region Constructors
    /// <summary>
    /// Constructor for KeepInSyncForm
    /// </summary>
    public KeepInSyncForm()
    {
      InitializeComponent();

      // ShowContextFullMenu is virtual, so a derived form can get the three-item simple menu;
      // later handlers enable items of whichever menu was chosen here.
      _notifier.ContextMenuStrip = (ShowContextFullMenu ? _notifierFullMenu : _notifierSimpleMenu);

      // The menu items carry upper-case keys as Text, which are passed through
      // Translator.Translate with the MENU_ prefix.
      Translator.Translate("MENU_", _notifier.ContextMenuStrip);

      // Must follow InitializeComponent, because the manager needs the already-created _notifier.
      _notifierManager = new KeepInSyncNotifierManager(this, _notifier);

      // The initial title comes from the default status, Normal.
      _notifierManager.Title = Translator.Translate(_status.Status);
      _notifierManager.BalloonClicked += OnNotifierBalloonClicked;
      _notifierManager.BalloonClosed += OnNotifierBalloonClosed;

      _notifier.MouseDoubleClick += OnNotifierMouseDoubleClick;
      _synchronizationNotifierFullMenuItem.Click += OnSynchronizationNotifierMenuItemClick;
      _configurationNotifierFullMenuItem.Click += OnConfigurationNotifierMenuItemClick;
      _lastResultNotifierFullMenuItem.Click += OnLastResultNotifierMenuItemClick;
      _lastErrorNotifierFullMenuItem.Click += OnLastErrorNotifierMenuItemClick;
      _languageSetupNotifierFullMenuItem.Click += OnLanguageSetupNotifierMenuItemClick;
      _aboutNotifierFullMenuItem.Click += OnAboutNotifierMenuItemClick;
      _restartNotifierFullMenuItem.Click += OnRestartNotifierMenuItemClick;
      _exitNotifierFullMenuItem.Click += OnExitNotifierMenuItemClick;
      _languageSetupNotifierSimpleMenuItem.Click += OnLanguageSetupNotifierMenuItemClick;
      _aboutNotifierSimpleMenuItem.Click += OnAboutNotifierMenuItemClick;
      _exitNotifierSimpleMenuItem.Click += OnExitNotifierMenuItemClick;

      // Both language-setup items follow whether the setup executable exists; this is checked
      // once, at construction.
      _languageSetupNotifierFullMenuItem.Enabled = _languageSetupNotifierSimpleMenuItem.Enabled = IsLanguageSetupInstalled();

      // These subscriptions drive the tray display; every run passes through StartUpgrade, one or
      // more stage events, and ends with UpgradeCompleting.
      EventManager.Manager.StartUpgrade += OnStartUpgrade;
      EventManager.Manager.NotConnected += OnNotConnected;
      EventManager.Manager.Connecting += OnConnecting;
      EventManager.Manager.Downloading += OnDownloading;
      EventManager.Manager.DownloadingProgress += OnDownloadingProgress;
      EventManager.Manager.Distributing += OnDistributing;
      EventManager.Manager.Installing += OnInstalling;

      // The program's own upgrade and application upgrades follow parallel paths: found, then
      // downloaded, then installed, each step either automatic or waiting for the user.
      EventManager.Manager.KeepInSyncUpgradeFound += OnKeepInSyncUpgradeFound;
      EventManager.Manager.KeepInSyncUpgradeDownloaded += OnKeepInSyncUpgradeDownloaded;
      EventManager.Manager.ApplicationUpgradeFound += OnApplicationUpgradeFound;
      EventManager.Manager.ApplicationUpgradeDownloaded += OnApplicationUpgradeDownloaded;

      // These two ask the user and write the answer back into the event args.
      EventManager.Manager.CloseApplication += OnCloseApplication;
      EventManager.Manager.RebootSystem += OnRebootSystem;

      EventManager.Manager.UpgradeCompleting += OnUpgradeCompleting;
    }
    #endregion

    #region Disposing Methods
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // components holds the menus and the notify icon, so disposing it also removes the tray
      // icon.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Any exception from the file check is treated as not installed.
    /// </summary>
    private Boolean IsLanguageSetupInstalled()
    {
      try
      {
        return File.Exists(LanguageSetupFileFullName);
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Shows a modal warning about a running application. When raised from another thread, Invoke
    /// blocks that thread until the user answers, so the answer written into e is seen by the
    /// raiser. OK sets nothing, Timeout (only for killable applications) sets ToKill, Cancel sets
    /// ToCancel.
    /// </summary>
    private void ShowRunningApplicationWarning(ApplicationEventArgs e)
    {
      if (InvokeRequired)
      {
        ShowRunningApplicationWarningInvoker InvokerMethod = new ShowRunningApplicationWarningInvoker(ShowRunningApplicationWarning);
        Object[] Args = new Object[] { e };

        this.Invoke(InvokerMethod, Args);
      }
      else
      {
        try
        {

          // The box is registered under a fixed name and deleted in the finally block, so the name
          // can be reused by the next warning.
          MessageBoxEx Ex = MessageBoxExLib.MessageBoxExManager.CreateMessageBox("RUNNINGAPPLICATION");
          Ex.Tag = e;
          Ex.Caption = Translator.TranslateMessageBoxCaptionOnRunningApplication(e.Name);

          // For a killable application the box counts down 15 seconds; the 15 in the text matches
          // the 15000 ms timeout, and OnRunningApplicationTimeoutTick rewrites the text with the
          // seconds left.
          if (e.Killable)
          {
            Ex.Text = Translator.TranslateMessageBoxTextOnKillApplication(e.Name, e.Version, e.Process.Application, e.Process.Name, 15);
            Ex.Timeout = 15000;
            // When the countdown ends, Show returns the string Timeout, which the switch below
            // maps to ToKill.
            Ex.TimeoutResult = MessageBoxExLib.TimeoutResult.Timeout;
            Ex.TimeoutTick += OnRunningApplicationTimeoutTick;
          }
          else
          {
            // A non-killable application gets no timeout, so the box waits for the user.
            Ex.Text = Translator.TranslateMessageBoxTextOnCloseApplication(e.Name, e.Version, e.Process.Application, e.Process.Name);
          }
          Ex.TopMost = true;
          Ex.Icon = MessageBoxExLib.MessageBoxExIcon.Warning;
          Ex.PlayAlsertSound = true;

          MessageBoxExLib.MessageBoxExButton Button = null;

          Button = new MessageBoxExLib.MessageBoxExButton();
          Button.Text = Translator.TranslateMessageBoxButtonOnOk();
          Button.Value = "OK";
          Ex.AddButton(Button);

          Button = new MessageBoxExLib.MessageBoxExButton();
          Button.Text = Translator.TranslateMessageBoxButtonOnCancel();
          Button.Value = "CANCEL";
          Button.IsCancelButton = true;
          // Cancel is both the cancel and the default button, so Enter and Escape both cancel.
          Button.IsDefaultButton = true; 
          Ex.AddButton(Button);

          switch (Ex.Show(this))
          {
            case "OK":
              break;
            case "Timeout":
              e.ToKill = true;
              break;
            case "CANCEL":
              e.ToCancel = true;
              break;
          }
        }
        finally
        {
          // Deletion errors are ignored so they cannot replace an exception already leaving the
          // try block.
          try
          {
            MessageBoxExLib.MessageBoxExManager.DeleteMessageBox("RUNNINGAPPLICATION");
          }
          catch
          {
          }
        }
      }
    }

    /// <summary>
    /// Same pattern as the running-application warning, but always with a 15 second countdown. Only
    /// Cancel sets e.Cancel; OK and Timeout leave it unset.
    /// </summary>
    private void ShowRebootWarning(RebootEventArgs e)
    {
      if (InvokeRequired)
      {
        ShowRebootWarningInvoker InvokerMethod = new ShowRebootWarningInvoker(ShowRebootWarning);
        Object[] Args = new Object[] { e };

        this.Invoke(InvokerMethod, Args);
      }
      else
      {
        try
        {
          MessageBoxExLib.MessageBoxEx Ex = MessageBoxExLib.MessageBoxExManager.CreateMessageBox("REBOOTSYSTEM");
          Ex.Tag = e;
          Ex.Caption = Translator.TranslateMessageBoxCaptionOnRebootSystem();
          Ex.Text = Translator.TranslateMessageBoxTextOnRebootSystem(15);

          Ex.TopMost = true;
          Ex.Icon = MessageBoxExLib.MessageBoxExIcon.Warning;
          Ex.PlayAlsertSound = true;
          Ex.Timeout = 15000;
          Ex.TimeoutResult = MessageBoxExLib.TimeoutResult.Timeout;
          Ex.TimeoutTick += OnRebootSystemTimeoutTick;

          MessageBoxExLib.MessageBoxExButton Button = null;

          Button = new MessageBoxExLib.MessageBoxExButton();
          Button.Text = Translator.TranslateMessageBoxButtonOnOk();
          Button.Value = "OK";
          Ex.AddButton(Button);

          Button = new MessageBoxExLib.MessageBoxExButton();
          Button.Text = Translator.TranslateMessageBoxButtonOnCancel();
          Button.Value = "CANCEL";
          Button.IsCancelButton = true;
          Button.IsDefaultButton = true;
          Ex.AddButton(Button);

          switch (Ex.Show(this))
          {
            case "OK":
              break;
            case "Timeout":
              break;
            case "CANCEL":
              e.Cancel = true;
              break;
          }
        }
        finally
        {
          try
          {
            MessageBoxExLib.MessageBoxExManager.DeleteMessageBox("REBOOTSYSTEM");
          }
          catch
          {
          }
        }
      }
    }

    /// <summary>
    /// Shows the stored last error with its timestamp, or nothing when no error has been stored.
    /// Used at completion when balloons are off, from the last-error menu item and from a
    /// double-click.
    /// </summary>
    private void ShowUpgradeCompletionWithError()
    {
      if (InvokeRequired)
      {
        this.Invoke(new ShowUpgradeCompletionInvoker(this.ShowUpgradeCompletionWithError));
        return;
      }

      if (_status.Error != null)
      {
        FENLERENMessageBox.Show
        (
          Translator.TranslateMessageBoxCaptionOnError(),
          Translator.TranslateMessageBoxSummaryOnUpgradeError(_status.ErrorTimestamp),
          _status.Error
        );
      }
    }

    /// <summary>
    /// Shows the stored result, or nothing when there is none.
    /// </summary>
    private void ShowUpgradeCompletionWithResult()
    {
      if (InvokeRequired)
      {
        this.Invoke(new ShowUpgradeCompletionInvoker(this.ShowUpgradeCompletionWithResult));
        return;
      }
      if (_status.Result != null)
      {
        UpgradeResultForm ResultForm = Application.OpenForms["UpgradeResultForm"] as UpgradeResultForm;

        // Matching timestamps mean the open form already shows this result, so it is only brought
        // to the front; a form showing an older result does not match, and a second form opens for
        // the newer one.
        if (ResultForm != null && ResultForm.ResultTimestamp == _status.ResultTimestamp)
        {
          User32.SetForegroundWindow(ResultForm);
        }
        else
        {
          using (ResultForm = new UpgradeResultForm(_status.Result, _status.ResultTimestamp))
          {
            ResultForm.ShowDialog();
          }
        }
      }
    }

    /// <summary>
    /// Looks up an open About box by form name so a second one is not opened.
    /// </summary>
    private void ShowAbout()
    {
      AboutBoxForm AboutForm = Application.OpenForms["AboutBoxForm"] as AboutBoxForm;

      if (AboutForm != null)
      {
        User32.SetForegroundWindow(AboutForm);
      }
      else
      {
        using (AboutForm = new AboutBoxForm())
        {
          AboutForm.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Starts a run for applications the user picks. All configured applications start checked;
    /// those still checked after OK become SynchronizableApplications. Cancelling or unchecking
    /// everything starts nothing. No dispatcher is created, so no response messages are posted for
    /// this run.
    /// </summary>
    private void ShowApplicationListToSynchronize()
    {
      ApplicationListForm ListForm = Application.OpenForms["ApplicationListForm"] as ApplicationListForm;

      if (ListForm != null)
      {
        User32.SetForegroundWindow(ListForm);
      }
      else
      {
        // The selection is stored on the object returned by ConfigurationManager.Clone, which is
        // what the synchronizer is created from.
        KeepInSyncConfigurationSection Configuration = ConfigurationManager.Clone();
        StringCollection Results = new StringCollection();

        using (ListForm = new ApplicationListForm())
        {
          foreach (String s in Configuration.Application.GetApplications())
          {
            ListForm[s] = true;
          }

          if (ListForm.ShowDialog() == DialogResult.OK)
          {
            foreach (String s in ListForm.Applications)
            {
              if (ListForm[s]) Results.Add(s);
            }
          }
        }

        if (Results.Count > 0)
        {
          Configuration.Application.SynchronizableApplications = Results;

          // A null synchronizer is treated as a run already in progress, and only a message is
          // shown.
          IKeepInSyncDaemonSynchronization Sync = KeepInSyncDaemon.Daemon.CreateSynchronizer(Configuration);

          if (Sync != null)
          {
            Sync.Start();
          }
          else
          {
            FENLERENMessageBox.Show
            (
              Translator.TranslateMessageBoxCaptionOnInfo(),
              Translator.TranslateMessageBoxTextOnSyncAlreadyRunning(),
              MessageBoxButtons.OK,
              MessageBoxIcon.Hand
            );
          }
        }
      }
    }

    /// <summary>
    /// Shows the exception on the UI thread, blocking the calling thread until the box is closed.
    /// </summary>
    private void ShowException(Exception ex)
    {
      if (InvokeRequired)
      {
        ShowExceptionInvoker InvokerMethod = new ShowExceptionInvoker(ShowException);
        Object[] Args = new Object[] { ex };

        this.Invoke(InvokerMethod, Args);
      }
      else
      {
        FENLERENMessageBox.Show(ex);
      }
    }

    /// <summary>
    /// Seconds left are (Timeout - TimeElasped) / 1000; with 5000 ms elapsed of 15000 this gives
    /// 10. The Tag check confirms the box belongs to a running-application warning before its args
    /// are used.
    /// </summary>
    private void OnRunningApplicationTimeoutTick(object sender, EventArgs e)
    {
      MessageBoxEx Ex = sender as MessageBoxEx;

      if (Ex != null)
      {
        ApplicationEventArgs applicationArgs = Ex.Tag as ApplicationEventArgs;

        if (applicationArgs != null)
        {
          Ex.Text = Translator.TranslateMessageBoxTextOnKillApplication(applicationArgs.Name, applicationArgs.Version, applicationArgs.Process.Application, applicationArgs.Process.Name, Convert.ToInt32((Ex.Timeout - Ex.TimeElasped) / 1000));
        }
      }
    }


    /// <summary>
    /// Same countdown rewrite for the reboot warning; the Tag check confirms the box belongs to it.
    /// </summary>
    private void OnRebootSystemTimeoutTick(object sender, EventArgs e)
    {
      MessageBoxEx Ex = sender as MessageBoxEx;

      if (Ex != null)
      {
        RebootEventArgs rebootArgs = Ex.Tag as RebootEventArgs;

        if (rebootArgs != null)
        {
          Ex.Text = Translator.TranslateMessageBoxTextOnRebootSystem(Convert.ToInt32((Ex.Timeout - Ex.TimeElasped) / 1000));
        }
      }
    }


    /// <summary>
    /// Starts the synchronization of the applications in the given configuration, optionally customized by the request options
    /// </summary>
    protected void Synchronize(KeepInSyncConfigurationSection configuration, IntPtr sender, Boolean useOptions, int options)
    {
      // Applies the request options to the given configuration if asked, creates a synchronizer
      // from it, attaches a dispatcher for the requesting window and starts the run; the finally
      // block traces the exit on every path.
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Verbose, "{0} applications requested synchronization",
          configuration.Application.CountSynchronizableApplications);

        // Only a customized request reaches this branch; a plain request keeps the configuration
        // as given.
        if (useOptions)
        {
          SyncronizationRequetFlags flags = SyncronizationRequetFlags.None;

          try
          {
            // Any integer is accepted by the cast; bits other than the six tested below have no
            // effect.
            flags = (SyncronizationRequetFlags)options;
          }
          catch (Exception ex)
          {
            FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
          }

          FENLERENTracer.TraceEvent(System.Diagnostics.TraceEventType.Verbose, "Customize configuration: {0} ({1})", flags, options);

          // Worked example: options 9 (1 + 8) gives automatic download, automatic silent
          // installation, killing of running applications, restart of closed ones and no reboot.
          // Options 0 gives manual download with the same installation defaults, without killing.
          configuration.Update.Download.Type = (((flags & SyncronizationRequetFlags.AutomaticDownload) == 0) ? UpdateDownloadType.Manual : UpdateDownloadType.Automatic);
          configuration.Update.Installation.Type = (((flags & SyncronizationRequetFlags.ManualInstallation) == 0) ? UpdateInstallationType.Automatic : UpdateInstallationType.Manual);
          configuration.Update.Installation.Silently = ((flags & SyncronizationRequetFlags.InteractiveInstallation) == 0 ? true : false);
          configuration.Update.Installation.KillRunningApplication = ((flags & SyncronizationRequetFlags.KillRunningApplication) == 0 ? false : true);
          configuration.Update.Installation.RestartClosedApplication = ((flags & SyncronizationRequetFlags.DoNotStartClosedApplication) == 0 ? true : false);
          configuration.Update.Installation.RebootSystem = ((flags & SyncronizationRequetFlags.RebootAfterInstallation) == 0 ? false : true);
          // Distribution is turned off for every customized request, whatever the flags.
          configuration.Update.Distribution.Enable = false;
        }

        IKeepInSyncDaemonSynchronization Sync = KeepInSyncDaemon.Daemon.CreateSynchronizer(configuration);

        if (Sync != null)
        {
          // A zero sender means no requester window, so no dispatcher is made; a dispatcher that
          // fails to build is traced and the run still starts without responses.
          if (sender != IntPtr.Zero)
          {
            try
            {
              FENLERENTracer.TraceEvent(TraceEventType.Information, "Creating ApplicationEventDispatcher for Handler {0}", sender);
              // Created before Start, so its handlers are subscribed before the synchronizer
              // raises its first event.
              ApplicationEventDispatcher.Create(sender);
            }
            catch (Exception ex)
            {
              FENLERENTracer.TraceEvent(TraceEventType.Error, "Error creating ApplicationEventDispatcher for Handler {0}", sender);
              FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
            }
          }

          Sync.Start();
        }
        else
        {
          // Nothing is started here; the request is dropped after the message is shown.
          FENLERENTracer.TraceEvent(TraceEventType.Warning, "Synchronization is already running");
          FENLERENMessageBox.Show
          (
            Translator.TranslateMessageBoxCaptionOnInfo(),
            Translator.TranslateMessageBoxTextOnSyncAlreadyRunning(),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand
          );
        }
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    #region EventManager Handlings
    /// <summary>
    /// Resets the per-run state at the start of a run; the stored Error and Result stay for the
    /// menu items. Exit and Restart are disabled until OnUpgradeCompleting enables them again.
    /// </summary>
    private void OnStartUpgrade(Object sender, KeepInSyncEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        _status.Status = KeepInSyncFormStatus.StatusType.Normal;
        _status.IsConnected = true;
        _status.EventArgs = null;
        _notifierManager.IsShowingErrorBalloon = false;
        _notifierManager.IsShowingResultBalloon = false;

        if (ShowContextFullMenu)
        {
          _notifierManager.MenuItemEnable(_exitNotifierFullMenuItem, false);
          _notifierManager.MenuItemEnable(_restartNotifierFullMenuItem, false);
        }
        else
        {
          _notifierManager.MenuItemEnable(_exitNotifierSimpleMenuItem, false);
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    private void OnNotConnected(Object sender, KeepInSyncEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        // The run goes on; this flag only decides the final icon and title at completion.
        _status.IsConnected = false;
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    /// <summary>
    /// Each stage handler follows the same order: stop the previous frames, set the status, keep
    /// the args, set the title, then start this stage's frames.
    /// </summary>
    private void OnConnecting(Object sender, KeepInSyncEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        _notifierManager.StopIconAnimation();
        _status.Status = KeepInSyncFormStatus.StatusType.Connecting;
        _status.EventArgs = e;
        _notifierManager.Title = Translator.Translate(_status.Status);
        _notifierManager.StartIconAnimation(new System.Drawing.Icon[] {
          Resources.keepinsync_connecting1,
          Resources.keepinsync_connecting2,
          Resources.keepinsync_connecting3,
        });
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    private void OnDownloading(Object sender, KeepInSyncEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        _notifierManager.StopIconAnimation();
        _status.Status = KeepInSyncFormStatus.StatusType.Downloading;
        _status.EventArgs = e;
        _notifierManager.Title = Translator.Translate(_status.Status);
        _notifierManager.StartIconAnimation(new System.Drawing.Icon[] {
          Resources.keepinsync_downloading1,
          Resources.keepinsync_downloading2,
          Resources.keepinsync_downloading3,
        });
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    /// <summary>
    /// Updates the title only while in the Downloading state, so a progress event arriving after a
    /// later stage has begun does not overwrite that stage's title.
    /// </summary>
    private void OnDownloadingProgress(Object sender, DownloadingProgressEventArgs e)
    {
      if (_status.Status == KeepInSyncFormStatus.StatusType.Downloading)
      {
        _notifierManager.Title = Translator.TranslateNotifyOnDownloadingProgress(e.Progress);
      }
    }

    private void OnDistributing(Object sender, KeepInSyncEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        _notifierManager.StopIconAnimation();
        _status.Status = KeepInSyncFormStatus.StatusType.Distributing;
        _status.EventArgs = e;
        _notifierManager.Title = Translator.Translate(_status.Status);
        _notifierManager.StartIconAnimation(new System.Drawing.Icon[] {
          Resources.keepinsync_distributing1,
          Resources.keepinsync_distributing2,
        });
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    private void OnInstalling(Object sender, KeepInSyncEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        _notifierManager.StopIconAnimation();
        _status.Status = KeepInSyncFormStatus.StatusType.Installing;
        _status.EventArgs = e;
        _notifierManager.Title = Translator.Translate(_status.Status);
        _notifierManager.StartIconAnimation(new System.Drawing.Icon[] {
          Resources.keepinsync_installing1,
          Resources.keepinsync_installing2,
        });
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    /// <summary>
    /// With automatic download the download is raised at once and the status is left unchanged.
    /// Otherwise the run waits: the status remembers the args, the icon turns static and, if
    /// enabled, a balloon repeats until the user double-clicks the tray icon.
    /// </summary>
    private void OnKeepInSyncUpgradeFound(Object sender, KeepInSyncUpgradeEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Download type: {0}", e.Configuration.Update.Download.Type);

        if (e.Configuration.Update.Download.Type == UpdateDownloadType.Automatic)
        {
          FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadKeepInSyncUpgrade");
          // The false argument is passed on every automatic continuation, while the double-click
          // handler passes true when the user confirms.
          EventManager.Manager.RaiseDownloadKeepInSyncUpgrade(this, e, false);
        }
        else
        {
          // The args stored here are what the KeepInSyncAvailable branch of
          // OnNotifierMouseDoubleClick uses to continue or cancel.
          _status.Status = KeepInSyncFormStatus.StatusType.KeepInSyncAvailable;
          _status.EventArgs = e;
          _notifierManager.Title = Translator.Translate(_status.Status);
          _notifierManager.StopIconAnimation();
          _notifierManager.Icon = Resources.keepinsync_update;

          if (e.Configuration.Notifier.EnableBalloon)
          {
            _notifierManager.StartBalloonAnimation
            (
              Translator.TranslateBalloonCaption(),
              Translator.TranslateBalloonTextOnKeepInSyncUpgradeAvailable()
            );
          }
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    private void OnKeepInSyncUpgradeDownloaded(Object sender, KeepInSyncUpgradeEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Installation type: {0}", e.Configuration.Update.Installation.Type);

        // Nothing is handled like Manual: the upgrade waits for the user.
        if (e.Configuration.Update.Installation.Type == UpdateInstallationType.Nothing ||
            e.Configuration.Update.Installation.Type == UpdateInstallationType.Manual)
        {
          // The args stored here are what the KeepInSyncInstallable branch of the double-click
          // handler installs or cancels.
          _status.Status = KeepInSyncFormStatus.StatusType.KeepInSyncInstallable;
          _status.EventArgs = e;
          _notifierManager.Title = Translator.Translate(_status.Status);
          _notifierManager.StopIconAnimation();
          _notifierManager.Icon = Resources.keepinsync_install;

          if (e.Configuration.Notifier.EnableBalloon)
          {
            _notifierManager.StartBalloonAnimation
            (
              Translator.TranslateBalloonCaption(),
              Translator.TranslateBalloonTextOnKeepInSyncUpgradeInstallable()
            );
          }
        }
        else
        {
          // Any other installation type installs at once without asking.
          FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseInstallKeepInSyncUpgrade");
          EventManager.Manager.RaiseInstallKeepInSyncUpgrade(this, e, false);
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    /// <summary>
    /// Same choice as for the program's own upgrade: automatic download continues at once;
    /// otherwise the run waits for the user with the ApplicationsAvailable status.
    /// </summary>
    private void OnApplicationUpgradeFound(Object sender, ApplicationUpgradeEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Download type: {0}", e.Configuration.Update.Download.Type);

        if (e.Configuration.Update.Download.Type == UpdateDownloadType.Automatic)
        {
          FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadApplicationUpgrade");
          EventManager.Manager.RaiseDownloadApplicationUpgrade(this, e, false);
        }
        else
        {
          _status.Status = KeepInSyncFormStatus.StatusType.ApplicationsAvailable;
          _status.EventArgs = e;
          _notifierManager.Title = Translator.Translate(_status.Status);
          _notifierManager.StopIconAnimation();
          _notifierManager.Icon = Resources.keepinsync_update;

          if (e.Configuration.Notifier.EnableBalloon)
          {
            _notifierManager.StartBalloonAnimation
            (
              Translator.TranslateBalloonCaption(),
              Translator.TranslateBalloonTextOnApplicationsUpgradeAvailable()
            );
          }
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    /// <summary>
    /// Waits for the user only when something is left to install and installation is Manual or
    /// Nothing. When nothing is left to install, install is raised even under Manual, so the run
    /// moves on without asking.
    /// </summary>
    private void OnApplicationUpgradeDownloaded(Object sender, ApplicationUpgradeEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");

        if (e.Upgrades.CountUpgradeToInstall > 0 &&
            (e.Configuration.Update.Installation.Type == UpdateInstallationType.Nothing ||
             e.Configuration.Update.Installation.Type == UpdateInstallationType.Manual))
        {
          _status.Status = KeepInSyncFormStatus.StatusType.ApplicationsInstallable;
          _status.EventArgs = e;
          _notifierManager.Title = Translator.Translate(_status.Status);
          _notifierManager.StopIconAnimation();
          _notifierManager.Icon = Resources.keepinsync_install;

          if (e.Configuration.Notifier.EnableBalloon)
          {
            _notifierManager.StartBalloonAnimation
            (
              Translator.TranslateBalloonCaption(),
              Translator.TranslateBalloonTextOnApplicationsUpgradeInstallable()
            );
          }
        }
        else
        {
          FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseInstallApplicationUpgrade");
          EventManager.Manager.RaiseInstallApplicationUpgrade(this, e, false);
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    private void OnCloseApplication(Object sender, ApplicationEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        // Blocks until the user answers or the countdown ends, because the warning is shown
        // through Invoke.
        ShowRunningApplicationWarning(e);
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    private void OnRebootSystem(Object sender, RebootEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        // Blocks until the user answers or the countdown ends, for the same reason.
        ShowRebootWarning(e);
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }

    /// <summary>
    /// Ends a run. The icon and status come from IsConnected and the error: connected without error
    /// gives Normal, connected with error gives Error, and not connected gives NotConnected even if
    /// there was an error, which is still stored. It then reports the error or result and enables
    /// the menu items again.
    /// </summary>
    private void OnUpgradeCompleting(Object sender, KeepInSyncEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        Boolean hasError = (e != null && e.Error != null);

        _notifierManager.StopIconAnimation();

        if (_status.IsConnected)
        {
          if (hasError == false)
          {
            _status.Status = KeepInSyncFormStatus.StatusType.Normal;
            _notifierManager.Icon = Resources.keepinsync;
          }
          else
          {
            _status.Status = KeepInSyncFormStatus.StatusType.Error;
            _notifierManager.Icon = Resources.keepinsync_error;
          }
        }
        else
        {
          _status.Status = KeepInSyncFormStatus.StatusType.NotConnected;
          _notifierManager.Icon = Resources.keepinsync_noconnection;
        }

        // Clearing the args means a later double-click no longer resumes a waiting stage.
        _status.EventArgs = null;
        _notifierManager.Title = Translator.Translate(_status.Status);

        // Null args skip all reporting; only the icon, title and menu items change.
        if (e != null)
        {
          if (e.Error != null)
          {
            _status.Error = e.Error;
            _status.ErrorTimestamp = DateTime.Now;

            // With balloons, the error is announced once and IsShowingErrorBalloon lets a later
            // double-click open it; without balloons the error dialog opens now.
            if (ShowMessageOnCompletionByBalloon)
            {
              // Missing configuration still shows the balloon; otherwise both NotifyError and
              // EnableBalloon must be set.
              if (e.Configuration == null ||
                (e.Configuration != null && e.Configuration.NotifyError && e.Configuration.Notifier.EnableBalloon))
              {
                _notifierManager.StartBalloonAnimation
                (
                  Translator.TranslateBalloonCaption(),
                  Translator.TranslateBalloonTextOnException(),
                  true, true
                );

                _notifierManager.IsShowingErrorBalloon = true;
              }
            }
            else
            {
              ShowUpgradeCompletionWithError();
            }
          }
          else if (e is ApplicationUpgradeEventArgs)
          {
            // Cancelled runs also reach this branch, so their results are built here as well.
            ApplicationUpgradeEventArgs upgradeArgs = e as ApplicationUpgradeEventArgs;
            if (upgradeArgs != null)
            {
              ApplicationUpgradeResultDataSourceCollection Results = upgradeArgs.Upgrades.CreateResultDataSource();

              FENLERENTracer.TraceEvent(TraceEventType.Information, "{0} applications upgraded", Results.Count);
              // An empty result set leaves the previous Result and its timestamp in place.
              if (Results.Count > 0)
              {
                _status.Result = Results;
                _status.ResultTimestamp = DateTime.Now;

                if (ShowMessageOnCompletionByBalloon)
                {
                  // Unlike the error balloon, a result balloon does not depend on NotifyError.
                  if (e.Configuration == null || (e.Configuration != null && e.Configuration.Notifier.EnableBalloon))
                  {
                    _notifierManager.StartBalloonAnimation
                    (
                      Translator.TranslateBalloonCaption(),
                      Translator.TranslateBalloonTextOnApplicationsUpgradeReport(),
                      true, true
                    );

                    _notifierManager.IsShowingResultBalloon = true;
                  }
                }
                else
                {
                  ShowUpgradeCompletionWithResult();
                }
              }
            }
          }
        }

        // The last-error and last-result items become available once something has been stored,
        // and stay so in later runs.
        if (ShowContextFullMenu)
        {
          _notifierManager.MenuItemEnable(_lastErrorNotifierFullMenuItem, (_status.Error != null));
          _notifierManager.MenuItemEnable(_lastResultNotifierFullMenuItem, (_status.Result != null));
          _notifierManager.MenuItemEnable(_restartNotifierFullMenuItem, true);
          _notifierManager.MenuItemEnable(_exitNotifierFullMenuItem, true);
        }
        else
        {
          _notifierManager.MenuItemEnable(_exitNotifierSimpleMenuItem, true);
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        ShowException(ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }
    #endregion

    #region ContextMenu Handlings
    private void OnRestartNotifierMenuItemClick(object sender, EventArgs e)
    {
      try
      {
        // Application.Restart closes the application and starts a new instance of it.
        Application.Restart();
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    private void OnLanguageSetupNotifierMenuItemClick(object sender, EventArgs e)
    {
      try
      {
        // The working directory is the application folder, where the executable is looked for.
        ProcessStartInfo ProcessInfo = new ProcessStartInfo(LanguageSetupFileFullName);
        ProcessInfo.WorkingDirectory = Application.StartupPath;
        Process.Start(ProcessInfo);
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    private void OnSynchronizationNotifierMenuItemClick(object sender, EventArgs e)
    {
      try
      {
        ShowApplicationListToSynchronize();
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    private void OnAboutNotifierMenuItemClick(object sender, EventArgs e)
    {
      try
      {
        ShowAbout();
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    private void OnLastErrorNotifierMenuItemClick(object sender, EventArgs e)
    {
      try
      {
        ShowUpgradeCompletionWithError();
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    private void OnLastResultNotifierMenuItemClick(object sender, EventArgs e)
    {
      try
      {
        ShowUpgradeCompletionWithResult();
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    /// <summary>
    /// Brings an already open logon or configuration form to the front. Otherwise a protected
    /// configuration asks for a logon first, and the configuration form opens only after a
    /// successful one.
    /// </summary>
    private void OnConfigurationNotifierMenuItemClick(object sender, EventArgs e)
    {
      try
      {
        Form openForm = null;

        openForm = Application.OpenForms["ConfigurationLogonForm"];

        if (openForm == null)
        {
          openForm = Application.OpenForms["BasicConfigurationForm"];
        }

        if (openForm != null)
        {
          User32.SetForegroundWindow(openForm);
        }
        else
        {
          Boolean isLogged = true;

          if (ConfigurationManager.IsProtected)
          {
            isLogged = false;

            using (ConfigurationLogonForm Login = new ConfigurationLogonForm())
            {
              Login.ShowDialog();
              if (Login.Logged)
              {
                isLogged = true;
              }
            }
          }

          if (isLogged)
          {
            using (BasicConfigurationForm Form = new BasicConfigurationForm())
            {
              openForm = Form;
              Form.ShowDialog();
            }
          }
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    private void OnExitNotifierMenuItemClick(object sender, EventArgs e)
    {
      try
      {
        // Closing this hidden main form is the only exit path offered by both menus.
        Close();
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }
    #endregion

    #region NotifierManager Handlings
    /// <summary>
    /// A click on the balloon acts as a left double-click on the tray icon, so both lead to the
    /// same action.
    /// </summary>
    private void OnNotifierBalloonClicked(Object sender, EventArgs e)
    {
      try
      {
        OnNotifierMouseDoubleClick(sender, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    /// <summary>
    /// Clearing both flags means a double-click after the balloon closes opens the About box
    /// instead of the error or result.
    /// </summary>
    private void OnNotifierBalloonClosed(Object sender, EventArgs e)
    {
      try
      {
        if (_notifierManager.IsShowingErrorBalloon)
        {
          _notifierManager.IsShowingErrorBalloon = false;
        }
        if (_notifierManager.IsShowingResultBalloon)
        {
          _notifierManager.IsShowingResultBalloon = false;
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
    }

    /// <summary>
    /// Acts on the current status, for the left button only. For a waiting stage it stops the
    /// balloon and asks the user: Yes or OK continues the run, Retry leaves the status as it is and
    /// restarts the balloon after one period, and any other answer marks the args cancelled and
    /// completes the run.
    /// </summary>
    private void OnNotifierMouseDoubleClick(object sender, MouseEventArgs e)
    {
      try
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Enter");
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Status {0}", _status.Status);

        if (e.Button == MouseButtons.Left)
        {
          switch (_status.Status)
          {
            // The program's own upgrade is available: Yes raises the download.
            case KeepInSyncForm.KeepInSyncFormStatus.StatusType.KeepInSyncAvailable:
              _notifierManager.StopBalloonAnimation();
              KeepInSyncUpgradeEventArgs keepInSyncAvailableArgs = _status.EventArgs as KeepInSyncUpgradeEventArgs;
              
              if (keepInSyncAvailableArgs != null)
              {
                // An existing box with this name is brought to the front and the break leaves the
                // switch before the try block, so the box that is still open is not deleted.
                MessageBoxExLib.MessageBoxEx Ex = MessageBoxExLib.MessageBoxExManager.GetMessageBox("KEEPINSYNCKAVAILABLE");

                if (Ex != null)
                {
                  User32.SetForegroundWindow(Ex);
                  break;
                }
                try
                {
                  Ex = MessageBoxExLib.MessageBoxExManager.CreateMessageBox("KEEPINSYNCKAVAILABLE");
                  Ex.Caption = Translator.TranslateMessageBoxCaptionOnKeepInSyncUpgradeAvailable();
                  Ex.Text = Translator.TranslateMessageBoxTextOnKeepInSyncUpgradeAvailable(keepInSyncAvailableArgs.Version);
                  Ex.Icon = MessageBoxExLib.MessageBoxExIcon.Question;

                  MessageBoxExLib.MessageBoxExButton Button = null;
                  Button = new MessageBoxExLib.MessageBoxExButton();
                  Button.Text = Translator.TranslateMessageBoxButtonOnRetry();
                  Button.Value = "RETRY";
                  // Retry is the default button, so Enter postpones the question rather than
                  // answering it.
                  Button.IsDefaultButton = true;
                  Ex.AddButton(Button);

                  Button = new MessageBoxExLib.MessageBoxExButton();
                  Button.Text = Translator.TranslateMessageBoxButtonOnYes();
                  Button.Value = "YES";
                  Ex.AddButton(Button);

                  Button = new MessageBoxExLib.MessageBoxExButton();
                  Button.Text = Translator.TranslateMessageBoxButtonOnNo();
                  Button.Value = "NO";
                  Button.IsCancelButton = true;
                  Ex.AddButton(Button);

                  switch (Ex.Show(this))
                  {
                    case "YES":
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadKeepInSyncUpgrade");
                      EventManager.Manager.RaiseDownloadKeepInSyncUpgrade(this, keepInSyncAvailableArgs, true);
                      break;
                    // The status is unchanged, so another double-click reopens the same question;
                    // showNow false lets the balloon return only after one period.
                    case "RETRY":
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSyncAvailable delayed");
                      if (keepInSyncAvailableArgs.Configuration.Notifier.EnableBalloon)
                      {
                        _notifierManager.StartBalloonAnimation
                        (
                          Translator.TranslateBalloonCaption(),
                          Translator.TranslateBalloonTextOnKeepInSyncUpgradeAvailable(),
                          false
                        );
                      }
                      break;
                    // No, and any other result such as closing the box, cancels the run.
                    default:
                      FENLERENTracer.TraceEvent(TraceEventType.Warning, "KeepInSyncAvailable cancelled");
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
                      // Cancelled is set before completion is raised, so OnUpgradeCompleting and
                      // any dispatcher report the run as cancelled.
                      keepInSyncAvailableArgs.Cancelled = true;
                      EventManager.Manager.RaiseCompleteUpgrade(this, keepInSyncAvailableArgs, true);
                      break;
                  }
                }
                finally
                {
                  try
                  {
                    MessageBoxExLib.MessageBoxExManager.DeleteMessageBox("KEEPINSYNCKAVAILABLE");
                  }
                  catch
                  {
                  }
                }
              }
              else
              {
                // Missing args still end the run, with null args; a dispatcher then posts only
                // Completed.
                FENLERENTracer.TraceEvent(TraceEventType.Warning, "KeepInSyncAvailable cancelled");
                FENLERENTracer.TraceEvent(TraceEventType.Warning, "KeepInSyncUpgradeEventArgs null");
                FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
                EventManager.Manager.RaiseCompleteUpgrade(this, null, true);
              }
              break;
            // Same flow as the available case, but Yes raises the installation of the program's
            // own upgrade.
            case KeepInSyncForm.KeepInSyncFormStatus.StatusType.KeepInSyncInstallable:
              _notifierManager.StopBalloonAnimation();
              KeepInSyncUpgradeEventArgs keepInSyncInstallableArgs = _status.EventArgs as KeepInSyncUpgradeEventArgs;

              if (keepInSyncInstallableArgs != null)
              {
                MessageBoxExLib.MessageBoxEx Ex = MessageBoxExLib.MessageBoxExManager.GetMessageBox("KEEPINSYNCINSTALLABLE");

                if (Ex != null)
                {
                  User32.SetForegroundWindow(Ex);
                  break;
                }
                try
                {
                  Ex = MessageBoxExLib.MessageBoxExManager.CreateMessageBox("KEEPINSYNCINSTALLABLE");
                  Ex.Caption = Translator.TranslateMessageBoxCaptionOnKeepInSyncUpgradeInstallable();
                  Ex.Text = Translator.TranslateMessageBoxTextOnKeepInSyncUpgradeInstallable(keepInSyncInstallableArgs.Version);
                  Ex.Icon = MessageBoxExLib.MessageBoxExIcon.Question;

                  MessageBoxExLib.MessageBoxExButton Button = null;
                  Button = new MessageBoxExLib.MessageBoxExButton();
                  Button.Text = Translator.TranslateMessageBoxButtonOnRetry();
                  Button.Value = "RETRY";
                  Button.IsDefaultButton = true;
                  Ex.AddButton(Button);

                  Button = new MessageBoxExLib.MessageBoxExButton();
                  Button.Text = Translator.TranslateMessageBoxButtonOnYes();
                  Button.Value = "YES";
                  Ex.AddButton(Button);

                  Button = new MessageBoxExLib.MessageBoxExButton();
                  Button.Text = Translator.TranslateMessageBoxButtonOnNo();
                  Button.Value = "NO";
                  Button.IsCancelButton = true;
                  Ex.AddButton(Button);

                  switch (Ex.Show(this))
                  {
                    case "YES":
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseInstallKeepInSyncUpgrade");
                      EventManager.Manager.RaiseInstallKeepInSyncUpgrade(this, keepInSyncInstallableArgs, true);
                      break;
                    case "RETRY":
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "KeepInSyncInstallable delayed");
                      if (keepInSyncInstallableArgs.Configuration.Notifier.EnableBalloon)
                      {
                        _notifierManager.StartBalloonAnimation
                        (
                          Translator.TranslateBalloonCaption(),
                          Translator.TranslateBalloonTextOnKeepInSyncUpgradeInstallable(),
                          false
                        );
                      }
                      break;
                    default:
                      FENLERENTracer.TraceEvent(TraceEventType.Warning, "KeepInSyncInstallable cancelled");
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
                      keepInSyncInstallableArgs.Cancelled = true;
                      EventManager.Manager.RaiseCompleteUpgrade(this, keepInSyncInstallableArgs, true);
                      break;
                  }
                }
                finally
                {
                  try
                  {
                    MessageBoxExLib.MessageBoxExManager.DeleteMessageBox("KEEPINSYNCINSTALLABLE");
                  }
                  catch
                  {
                  }
                }
              }
              else
              {
                FENLERENTracer.TraceEvent(TraceEventType.Warning, "KeepInSyncInstallable cancelled");
                FENLERENTracer.TraceEvent(TraceEventType.Warning, "KeepInSyncUpgradeEventArgs null");
                FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
                EventManager.Manager.RaiseCompleteUpgrade(this, null, true);
              }
              break;
            // Applications waiting for download: the download form gets the upgrades still to
            // download, and its dialog result picks continue, postpone or cancel.
            case KeepInSyncForm.KeepInSyncFormStatus.StatusType.ApplicationsAvailable:
              _notifierManager.StopBalloonAnimation();
              ApplicationUpgradeEventArgs applicationsAvailableArgs = _status.EventArgs as ApplicationUpgradeEventArgs;

              if (applicationsAvailableArgs != null)
              {
                // Looked up by form name, so at most one download form is open.
                DownloadUpgradeManagerForm DownloadForm = Application.OpenForms["DownloadUpgradeManagerForm"] as DownloadUpgradeManagerForm;

                if (DownloadForm != null)
                {
                  User32.SetForegroundWindow(DownloadForm);
                  break;
                }
                // The form is disposed when the using block ends, after its result has been acted
                // on.
                using (DownloadForm = new DownloadUpgradeManagerForm(applicationsAvailableArgs.Upgrades.CreateDataSourceToDownload()))
                {
                  switch (DownloadForm.ShowDialog())
                  {
                    case DialogResult.OK:
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseDownloadApplicationUpgrade");
                      EventManager.Manager.RaiseDownloadApplicationUpgrade(this, applicationsAvailableArgs, true);
                      break;
                    case DialogResult.Retry:
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "ApplicationsAvailable delayed");
                      if (applicationsAvailableArgs.Configuration.Notifier.EnableBalloon)
                      {
                        _notifierManager.StartBalloonAnimation
                        (
                          Translator.TranslateBalloonCaption(),
                          Translator.TranslateBalloonTextOnApplicationsUpgradeAvailable(),
                          false
                        );
                      }
                      break;
                    default:
                      FENLERENTracer.TraceEvent(TraceEventType.Warning, "ApplicationsAvailable cancelled");
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
                      applicationsAvailableArgs.Cancelled = true;
                      EventManager.Manager.RaiseCompleteUpgrade(this, applicationsAvailableArgs, true);
                      break;
                  }
                }
              }
              else
              {
                FENLERENTracer.TraceEvent(TraceEventType.Warning, "ApplicationsAvailable cancelled");
                FENLERENTracer.TraceEvent(TraceEventType.Warning, "ApplicationUpgradeEventArgs null");
                FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
                EventManager.Manager.RaiseCompleteUpgrade(this, null, true);
              }
              break;
            // Applications waiting for installation: same flow as the download case, with the
            // upgrades still to install.
            case KeepInSyncForm.KeepInSyncFormStatus.StatusType.ApplicationsInstallable:
              _notifierManager.StopBalloonAnimation();
              ApplicationUpgradeEventArgs applicationsInstallableArgs = _status.EventArgs as ApplicationUpgradeEventArgs;

              if (applicationsInstallableArgs != null)
              {
                InstallUpgradeManagerForm InstallForm = Application.OpenForms["InstallUpgradeManagerForm"] as InstallUpgradeManagerForm;

                if (InstallForm != null)
                {
                  User32.SetForegroundWindow(InstallForm);
                  break;
                }

                using (InstallForm = new InstallUpgradeManagerForm(applicationsInstallableArgs.Upgrades.CreateDataSourceToInstall()))
                {
                  switch (InstallForm.ShowDialog())
                  {
                    case DialogResult.OK:
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseInstallApplicationUpgrade");
                      EventManager.Manager.RaiseInstallApplicationUpgrade(this, applicationsInstallableArgs, true);
                      break;
                    case DialogResult.Retry:
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "ApplicationsInstallable delayed");
                      if (applicationsInstallableArgs.Configuration.Notifier.EnableBalloon)
                      {
                        _notifierManager.StartBalloonAnimation
                        (
                          Translator.TranslateBalloonCaption(),
                          Translator.TranslateBalloonTextOnApplicationsUpgradeInstallable(),
                          false
                        );
                      }
                      break;
                    default:
                      FENLERENTracer.TraceEvent(TraceEventType.Warning, "ApplicationsInstallable cancelled");
                      FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
                      applicationsInstallableArgs.Cancelled = true;
                      EventManager.Manager.RaiseCompleteUpgrade(this, applicationsInstallableArgs, true);
                      break;
                  }
                }
              }
              else
              {
                FENLERENTracer.TraceEvent(TraceEventType.Warning, "ApplicationsInstallable cancelled");
                FENLERENTracer.TraceEvent(TraceEventType.Warning, "ApplicationUpgradeEventArgs null");
                FENLERENTracer.TraceEvent(TraceEventType.Information, "RaiseCompleteUpgrade");
                EventManager.Manager.RaiseCompleteUpgrade(this, null, true);
              }
              break;
            // In the Error state the stored error is shown again.
            case KeepInSyncForm.KeepInSyncFormStatus.StatusType.Error:
              ShowUpgradeCompletionWithError();
              break;
            // After a completion balloon, the double-click opens what it announced; the flag is
            // cleared first, so the next double-click shows the About box.
            case KeepInSyncForm.KeepInSyncFormStatus.StatusType.Normal:
            default:
              if (_notifierManager.IsShowingErrorBalloon)
              {
                _notifierManager.IsShowingErrorBalloon = false;
                ShowUpgradeCompletionWithError();
              }
              else if (_notifierManager.IsShowingResultBalloon)
              {
                _notifierManager.IsShowingResultBalloon = false;
                ShowUpgradeCompletionWithResult();
              }
              else
              {
                ShowAbout();
              }
              break;
          }
        }
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
      }
      finally
      {
        FENLERENTracer.TraceEvent(TraceEventType.Verbose, "Exit");
      }
    }
    #endregion
    #endregion

    #region Protected Methods
    /// <summary>
    /// Override
    /// </summary>
    /// <param name="e"></param>
    protected override void OnShown(EventArgs e)
    {
      // The form is hidden as soon as it is shown, and the tray icon becomes visible only after
      // the daemon has been created. Any failure is shown and ends the application, since the
      // window has no purpose without a daemon.
      try
      {
        Hide();
        Cursor.Hide();
        // HasDaemonToStart follows the automatic-update setting and is passed to the daemon's
        // Create.
        KeepInSyncDaemon.Create(HasDaemonToStart);
        _notifier.Visible = true;
        Cursor.Show();
        base.OnShown(e);
      }
      catch (Exception ex)
      {
        FENLERENTracer.TraceEvent(TraceEventType.Critical, ex);
        FENLERENMessageBox.Show(Translator.TranslateMessageBoxCaptionOnError(), ex);
        Application.Exit();
      }
    }

    /// <summary>
    /// Override
    /// </summary>
    /// <param name="m"></param>
    protected override void WndProc(ref Message m)
    {
      #region WM_SYNCRONIZATIONREQUEST
      // Both request kinds are handled alike except for the options.
      if (m.Msg == WM_SYNCRONIZATIONREQUEST || m.Msg == WM_SYNCRONIZATIONREQUESTCUSTOMIZED)
      {
        try
        {
          FENLERENTracer.TraceEvent(TraceEventType.Verbose, "WM_SYNCRONIZATIONREQUEST received");

          uint processId = 0;
          // LParam is the requesting window's handle; its process is found through the owning
          // thread.
          User32.GetWindowThreadProcessId(new WindowHandle(m.LParam), out processId);

          // Throws if no process has that id, for example when the requester has already exited;
          // the catch below traces it.
          Process process = Process.GetProcessById((int)processId);

          FENLERENTracer.TraceEvent(TraceEventType.Information, "WM_SYNCRONIZATIONREQUEST received by application {0} in process {1}",
            process.MainWindowTitle, process.ProcessName);

          StringCollection ApplicationNames = new StringCollection();
          // Every installed application whose process list contains the requester's process name
          // is selected. With no match the empty list is still passed on to Synchronize.
          foreach (ApplicationInstallationEntry Installed in ApplicationInstallationCollection.LoadFromIniFolder())
          {
            if (Installed.Processes.Contains(process.ProcessName))
            {
              FENLERENTracer.TraceEvent(TraceEventType.Information, "Application {0} installed found with process {1}", Installed.Name, process.ProcessName);
              ApplicationNames.Add(Installed.Name);
            }
          }

          // Only the selected application names change on the object returned by Clone before the
          // run is started from it.
          KeepInSyncConfigurationSection config = ConfigurationManager.Clone();
          config.Application.SynchronizableApplications = ApplicationNames;

          // Responses go back to the same LParam window, and the options are read from WParam only
          // for a customized request.
          Synchronize(config, m.LParam, (m.Msg == WM_SYNCRONIZATIONREQUESTCUSTOMIZED), m.WParam.ToInt32());
        }
        catch (Exception ex)
        {
          // Errors are only traced; the requester gets no response message.
          FENLERENTracer.TraceEvent(TraceEventType.Error, ex);
        }
      }
      #endregion

      // Every message, including handled requests, still goes on to the base window procedure.
      base.WndProc(ref m);
    }
    #endregion

    #region Protected Properties
    /// <summary>
    /// Virtual so a derived form can decide whether the daemon starts at launch.
    /// </summary>
    protected virtual Boolean HasDaemonToStart
    {
      get { return KeepInSync.Configuration.ConfigurationManager.AutomaticUpdateEnabled; }
    }

    /// <summary>
    /// True announces completion by balloon; false opens the error or result dialog straight away.
    /// </summary>
    protected virtual Boolean ShowMessageOnCompletionByBalloon
    {
      get { return true; }
    }

    /// <summary>
    /// True selects the full menu and the item toggling that goes with it; false the three-item
    /// simple menu.
    /// </summary>
    protected virtual Boolean ShowContextFullMenu
    {
      get { return true; }
    }
    #endregion

    #region INitialize Components Methods
    /// <summary>
    /// Builds the two menus, the notify icon and a window that never appears: zero client size,
    /// opacity 0, no border, minimized and absent from the taskbar, so only the tray icon is seen.
    /// The last-result, last-error and language-setup items start disabled until later code enables
    /// them.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.Windows.Forms.ToolStripSeparator notifierMenuSeparator1;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeepInSyncForm));
      this._notifierFullMenu = new System.Windows.Forms.ContextMenuStrip(components);
      this._synchronizationNotifierFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.notifierMenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this._configurationNotifierFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._lastResultNotifierFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._lastErrorNotifierFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._languageSetupNotifierFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._aboutNotifierFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._restartNotifierFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._exitNotifierFullMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._notifier = new System.Windows.Forms.NotifyIcon(components);
      this._notifierSimpleMenu = new System.Windows.Forms.ContextMenuStrip(components);
      this._languageSetupNotifierSimpleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._aboutNotifierSimpleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this._exitNotifierSimpleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      notifierMenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this._notifierFullMenu.SuspendLayout();
      this._notifierSimpleMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // notifierMenuSeparator1
      // 
      notifierMenuSeparator1.Name = "notifierMenuSeparator1";
      notifierMenuSeparator1.Size = new System.Drawing.Size(156, 6);
      // 
      // _notifierFullMenu
      // 
      this._notifierFullMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._synchronizationNotifierFullMenuItem,
            this.notifierMenuSeparator2,
            this._configurationNotifierFullMenuItem,
            this._lastResultNotifierFullMenuItem,
            this._lastErrorNotifierFullMenuItem,
            this._languageSetupNotifierFullMenuItem,
            notifierMenuSeparator1,
            this._aboutNotifierFullMenuItem,
            this._restartNotifierFullMenuItem,
            this._exitNotifierFullMenuItem});
      this._notifierFullMenu.Name = "_notifierMenu";
      this._notifierFullMenu.ShowImageMargin = false;
      this._notifierFullMenu.ShowItemToolTips = false;
      this._notifierFullMenu.Size = new System.Drawing.Size(160, 192);
      // 
      // _synchronizationNotifierFullMenuItem
      // 
      this._synchronizationNotifierFullMenuItem.Name = "_synchronizationNotifierFullMenuItem";
      this._synchronizationNotifierFullMenuItem.Size = new System.Drawing.Size(159, 22);
      this._synchronizationNotifierFullMenuItem.Text = "SYNCHRONIZATION";
      // 
      // notifierMenuSeparator2
      // 
      this.notifierMenuSeparator2.Name = "notifierMenuSeparator2";
      this.notifierMenuSeparator2.Size = new System.Drawing.Size(156, 6);
      // 
      // _configurationNotifierFullMenuItem
      // 
      this._configurationNotifierFullMenuItem.Name = "_configurationNotifierFullMenuItem";
      this._configurationNotifierFullMenuItem.Size = new System.Drawing.Size(159, 22);
      this._configurationNotifierFullMenuItem.Text = "CONFIGURATION";
      // 
      // _lastResultNotifierFullMenuItem
      // 
      this._lastResultNotifierFullMenuItem.Enabled = false;
      this._lastResultNotifierFullMenuItem.Name = "_lastResultNotifierFullMenuItem";
      this._lastResultNotifierFullMenuItem.Size = new System.Drawing.Size(159, 22);
      this._lastResultNotifierFullMenuItem.Text = "LASTRESULT";
      // 
      // _lastErrorNotifierFullMenuItem
      // 
      this._lastErrorNotifierFullMenuItem.Enabled = false;
      this._lastErrorNotifierFullMenuItem.Name = "_lastErrorNotifierFullMenuItem";
      this._lastErrorNotifierFullMenuItem.Size = new System.Drawing.Size(159, 22);
      this._lastErrorNotifierFullMenuItem.Text = "LASTERROR";
      // 
      // _languageSetupNotifierFullMenuItem
      // 
      this._languageSetupNotifierFullMenuItem.Enabled = false;
      this._languageSetupNotifierFullMenuItem.Name = "_languageSetupNotifierFullMenuItem";
      this._languageSetupNotifierFullMenuItem.Size = new System.Drawing.Size(159, 22);
      this._languageSetupNotifierFullMenuItem.Text = "LANGUAGESETUP";
      // 
      // _aboutNotifierFullMenuItem
      // 
      this._aboutNotifierFullMenuItem.Name = "_aboutNotifierFullMenuItem";
      this._aboutNotifierFullMenuItem.Size = new System.Drawing.Size(159, 22);
      this._aboutNotifierFullMenuItem.Text = "ABOUT";
      // 
      // _restartNotifierFullMenuItem
      // 
      this._restartNotifierFullMenuItem.Name = "_restartNotifierFullMenuItem";
      this._restartNotifierFullMenuItem.Size = new System.Drawing.Size(159, 22);
      this._restartNotifierFullMenuItem.Text = "RESTART";
      // 
      // _exitNotifierFullMenuItem
      // 
      this._exitNotifierFullMenuItem.Name = "_exitNotifierFullMenuItem";
      this._exitNotifierFullMenuItem.Size = new System.Drawing.Size(159, 22);
      this._exitNotifierFullMenuItem.Text = "EXIT";
      // 
      // _notifier
      // 
      this._notifier.Icon = ((System.Drawing.Icon)(resources.GetObject("_notifier.Icon")));
      // 
      // _notifierSimpleMenu
      // 
      this._notifierSimpleMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._languageSetupNotifierSimpleMenuItem,
            this._aboutNotifierSimpleMenuItem,
            this._exitNotifierSimpleMenuItem});
      this._notifierSimpleMenu.Name = "_notifierMenu";
      this._notifierSimpleMenu.ShowImageMargin = false;
      this._notifierSimpleMenu.ShowItemToolTips = false;
      this._notifierSimpleMenu.Size = new System.Drawing.Size(145, 70);
      // 
      // _languageSetupNotifierSimpleMenuItem
      // 
      this._languageSetupNotifierSimpleMenuItem.Enabled = false;
      this._languageSetupNotifierSimpleMenuItem.Name = "_languageSetupNotifierSimpleMenuItem";
      this._languageSetupNotifierSimpleMenuItem.Size = new System.Drawing.Size(144, 22);
      this._languageSetupNotifierSimpleMenuItem.Text = "LANGUAGESETUP";
      // 
      // _aboutNotifierSimpleMenuItem
      // 
      this._aboutNotifierSimpleMenuItem.Name = "_aboutNotifierSimpleMenuItem";
      this._aboutNotifierSimpleMenuItem.Size = new System.Drawing.Size(144, 22);
      this._aboutNotifierSimpleMenuItem.Text = "ABOUT";
      // 
      // _exitNotifierSimpleMenuItem
      // 
      this._exitNotifierSimpleMenuItem.Name = "_exitNotifierSimpleMenuItem";
      this._exitNotifierSimpleMenuItem.Size = new System.Drawing.Size(144, 22);
      this._exitNotifierSimpleMenuItem.Text = "EXIT";
      // 
      // KeepInSyncForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(0, 0);
      this.ControlBox = false;
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "KeepInSyncForm";
      this.Opacity = 0;
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "DorraLor KeepInSync";
      this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
      this._notifierFullMenu.ResumeLayout(false);
      this._notifierSimpleMenu.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    
    #region Fields
    /// <summary>
    /// One status object is shared by every handler of this form for the whole process lifetime.
    /// </summary>
    private readonly KeepInSyncFormStatus _status = new KeepInSyncFormStatus();
    private IContainer components;

    /// <summary>
    /// The language setup executable is looked for in the application's startup folder.
    /// </summary>
    private readonly static String LanguageSetupFileFullName = Path.Combine(Application.StartupPath, "lngsetup.exe");

    private NotifyIcon _notifier;
    private ContextMenuStrip _notifierFullMenu;
    private ToolStripMenuItem _restartNotifierFullMenuItem;
    private ToolStripMenuItem _exitNotifierFullMenuItem;
    private ToolStripMenuItem _configurationNotifierFullMenuItem;
    private ToolStripMenuItem _aboutNotifierFullMenuItem;
    private ToolStripMenuItem _synchronizationNotifierFullMenuItem;
    private ToolStripSeparator notifierMenuSeparator2;
    private ToolStripMenuItem _lastResultNotifierFullMenuItem;
    private ToolStripMenuItem _lastErrorNotifierFullMenuItem;
    private ToolStripMenuItem _languageSetupNotifierFullMenuItem;

    private ContextMenuStrip _notifierSimpleMenu;
    private ToolStripMenuItem _languageSetupNotifierSimpleMenuItem;
    private ToolStripMenuItem _aboutNotifierSimpleMenuItem;
    private ToolStripMenuItem _exitNotifierSimpleMenuItem;

    /// <summary>
    /// Created in the constructor after InitializeComponent, because it needs the notify icon built
    /// there.
    /// </summary>
    private readonly KeepInSyncNotifierManager _notifierManager;
    #endregion
  }
}
