/*
 * Gives the program one shared publish and subscribe hub, reached through the Manager property,
 * for notifications about configuration, connecting, downloading, distributing, installing,
 * upgrading, closing and rebooting. Every notification follows the same pattern. A private
 * delegate field holds its subscribers, and a custom event with synchronized add and remove
 * accessors edits that field. A private Begin method copies the field and calls it. A public Raise
 * method calls that Begin method either directly on the caller's thread or through BeginInvoke on
 * a thread-pool thread, and a private End method completes the asynchronous call. Raising one
 * notification never invokes another's handlers, and nothing here orders the notifications.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DorraLor.Core.Diagnostics;

namespace DorraLor.KeepInSync.Events
{
    /// <summary>
    /// Holds one subscriber list per notification on a single shared instance; publishers call a
    /// Raise method and subscribers attach through the matching event, so neither side needs a
    /// reference to the other.
    /// </summary>
    public class EventManager {

        /// <summary>
        /// Created by the static initializer before Manager first returns it; the runtime runs type
        /// initialization once even when several threads touch the type together, so exactly one
        /// instance exists.
        /// </summary>
        private static readonly EventManager _manager = new EventManager();
       
        /// <summary>
        /// Private so no other code can build a second instance; a second one would hold separate
        /// subscriber lists, and handlers attached to it would never see events raised through
        /// Manager.
        /// </summary>
        private EventManager() {
        }

        /// <summary>
        /// Entry point for both subscribing and raising; every notification in this class is
        /// reached as EventManager.Manager followed by the event or the Raise method.
        /// </summary>
        public static EventManager Manager
        {
            // Return the singleton value
            get
            {
                // Returns the same reference on every call, so handlers attached through one use
                // of Manager are the ones invoked by a Raise made through any other.
                return _manager;
            }
        }

        #region Events

        /// <summary>
        /// Null while nobody is subscribed. Each add or remove stores a newly built combined
        /// delegate instead of changing the old one, so a copy already taken by a Begin method
        /// keeps a fixed list of handlers.
        /// </summary>
        private KeepInSyncEventHandler _configurationChanged;

        /// <summary>
        /// Explicit accessors instead of a field-like event, so the locking attribute can be placed
        /// on add and remove while the Begin method reads the backing field directly.
        /// </summary>
        public event KeepInSyncEventHandler ConfigurationChanged
        {
            // Synchronized on an instance accessor holds the lock of this EventManager for the
            // call, so two threads adding at once cannot both read the old list and lose one
            // handler. Every add and remove accessor in the class shares that single lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _configurationChanged += value; }
            // Delegate removal drops the last matching occurrence, so a handler added twice needs
            // two removes; removing one that is not subscribed leaves the list as it is, and
            // removing the only one sets the field back to null.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _configurationChanged -= value; }
        }

        #region ConfigurationChanged event
        /// <summary>
        /// Runs every handler one after another in subscription order, on whichever thread calls
        /// it. If a handler throws, the handlers after it are skipped and the exception leaves this
        /// method.
        /// </summary>
        private void BeginConfigurationChanged(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _configurationChanged;
            // Tests the local copy, not the field: if another thread removes the last handler
            // after the read, the field turns null but this call still invokes the copied list,
            // which may include the handler just removed.
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// With async false, the default, this returns only after all handlers have finished and
        /// any handler exception reaches the caller; with async true it returns at once and handler
        /// exceptions are only traced by EndConfigurationChanged.
        /// </summary>
        public void RaiseConfigurationChanged(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            // Example: RaiseConfigurationChanged(this, args) runs the handlers before returning;
            // RaiseConfigurationChanged(this, args, true) queues them and the caller continues
            // straight away.
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginConfigurationChanged);
                // The delegate wraps the Begin method, not the subscriber field, so the subscriber
                // list is read when the pool thread starts the call, not when Raise runs; handlers
                // added in between are included. The delegate itself is passed as the state object
                // so the callback can finish the call on the very instance that started it.
                eh.BeginInvoke(sender, e, this.EndConfigurationChanged, eh);
            }
            else
            {
                // Synchronous call
                this.BeginConfigurationChanged(sender, e);
            }
        }

        /// <summary>
        /// Callback given to BeginInvoke; it runs on the pool thread once BeginConfigurationChanged
        /// has returned or thrown, so it is where that asynchronous call ends.
        /// </summary>
        private void EndConfigurationChanged(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            // AsyncState is always the delegate that RaiseConfigurationChanged passed, so the cast
            // succeeds here; the null test only skips completion if some other state object ever
            // arrived.
            if (eh != null)
            {
                // Every BeginInvoke needs a matching EndInvoke so the call's resources are
                // released. EndInvoke also rethrows any exception a listener threw. That rethrow
                // happens inside this callback on the pool thread, after the Raise method has
                // already returned, so it never reaches the code that raised the event: it is
                // traced here, as nothing else would handle it and the process would end.
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Subscriber list for StartUpgrade, kept apart from every other list; null while no
        /// handler is attached.
        /// </summary>
        private KeepInSyncEventHandler _startUpgrade;

        public event KeepInSyncEventHandler StartUpgrade
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _startUpgrade += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _startUpgrade -= value; }
        }

        #region StartUpgrade event

        /// <summary>
        /// Same snapshot-then-call pattern as BeginConfigurationChanged; a handler that subscribes
        /// or unsubscribes from StartUpgrade while running changes only later raises, not this one.
        /// </summary>
        private void BeginStartUpgrade(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _startUpgrade;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseStartUpgrade(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginStartUpgrade);
                // Each asynchronous raise is a separate pool work item, so two raises made back to
                // back may run at the same time or in the opposite order; handlers must not assume
                // the first finished before the second began.
                eh.BeginInvoke(sender, e, this.EndStartUpgrade, eh);
            }
            else
            {
                // Synchronous call
                this.BeginStartUpgrade(sender, e);
            }
        }

        private void EndStartUpgrade(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                // EndInvoke pairs with the BeginInvoke in RaiseStartUpgrade and rethrows what a
                // handler threw; catching it here keeps that exception off the pool thread, where
                // nothing else would observe it.
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private KeepInSyncEventHandler _notConnected;

        public event KeepInSyncEventHandler NotConnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _notConnected += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _notConnected -= value; }
        }

        #region NotConnected event

        /// <summary>
        /// Each handler receives the same sender and e objects, so anything one handler changes in
        /// e is visible to the handlers after it.
        /// </summary>
        private void BeginNotConnected(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _notConnected;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// A synchronous raise made from inside another event's handler runs these handlers nested
        /// on that same thread before the outer handler continues.
        /// </summary>
        public void RaiseNotConnected(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginNotConnected);
                eh.BeginInvoke(sender, e, this.EndNotConnected, eh);
            }
            else
            {
                // Synchronous call
                this.BeginNotConnected(sender, e);
            }
        }

        private void EndNotConnected(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                // Completes the asynchronous NotConnected call; an exception traced here has
                // already stopped the remaining NotConnected handlers for that raise.
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Subscriber list for Connecting; written only inside the synchronized accessors and read
        /// without the lock by BeginConnecting.
        /// </summary>
        private KeepInSyncEventHandler _connecting;

        public event KeepInSyncEventHandler Connecting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _connecting += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _connecting -= value; }
        }

        #region Connecting event

        private void BeginConnecting(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _connecting;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseConnecting(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            // The flag is the only switch between the two paths; the sender and e reach the
            // handlers unchanged in both.
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginConnecting);
                // In this path the caller keeps its own reference to e while the pool thread hands
                // the same object to the handlers, so both may touch it at the same time.
                eh.BeginInvoke(sender, e, this.EndConnecting, eh);
            }
            else
            {
                // Synchronous call
                this.BeginConnecting(sender, e);
            }
        }

        /// <summary>
        /// Same completion as EndConfigurationChanged; the result carries the delegate created in
        /// RaiseConnecting.
        /// </summary>
        private void EndConnecting(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Subscriber list for Downloading; a handler added twice appears twice here and is called
        /// twice per raise.
        /// </summary>
        private KeepInSyncEventHandler _downloading;

        public event KeepInSyncEventHandler Downloading
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloading += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloading -= value; }
        }

        #region Downloading event

        /// <summary>
        /// With no subscribers the handler copy is null and the method returns without doing
        /// anything, so raising Downloading before anyone listens simply has no effect.
        /// </summary>
        private void BeginDownloading(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _downloading;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseDownloading(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginDownloading);
                // Returns before any Downloading handler runs; the caller gets no signal when they
                // finish, because the only completion step is EndDownloading.
                eh.BeginInvoke(sender, e, this.EndDownloading, eh);
            }
            else
            {
                // Synchronous call
                this.BeginDownloading(sender, e);
            }
        }

        private void EndDownloading(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Uses DownloadingProgressEventHandler rather than KeepInSyncEventHandler, so its handlers
        /// receive DownloadingProgressEventArgs; the locking and raising are otherwise the same as
        /// for the other events.
        /// </summary>
        private DownloadingProgressEventHandler _downloadingProgress;

        public event DownloadingProgressEventHandler DownloadingProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadingProgress += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadingProgress -= value; }
        }

        #region DownloadingProgress event

        private void BeginDownloadingProgress(object sender, DownloadingProgressEventArgs e)
        {
            // Effectively raising the application event
            DownloadingProgressEventHandler handler = _downloadingProgress;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// When this is raised repeatedly with async true, each raise is queued separately: raising
        /// progress report A and then B can deliver B to the handlers before A, and both can run at
        /// once.
        /// </summary>
        public void RaiseDownloadingProgress(object sender, DownloadingProgressEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                DownloadingProgressEventHandler eh = new DownloadingProgressEventHandler(this.BeginDownloadingProgress);
                // The wrapper delegate is a DownloadingProgressEventHandler too, matching both
                // BeginDownloadingProgress and the type EndDownloadingProgress casts the state
                // back to; a different type there would make that cast yield null and skip
                // EndInvoke.
                eh.BeginInvoke(sender, e, this.EndDownloadingProgress, eh);
            }
            else
            {
                // Synchronous call
                this.BeginDownloadingProgress(sender, e);
            }
        }

        private void EndDownloadingProgress(IAsyncResult result)
        {
            // End invoke
            DownloadingProgressEventHandler eh = result.AsyncState as DownloadingProgressEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Subscriber list for Distributing; it shares nothing with the other lists except the lock
        /// taken by the accessors.
        /// </summary>
        private KeepInSyncEventHandler _distributing;

        public event KeepInSyncEventHandler Distributing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _distributing += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _distributing -= value; }
        }

        #region Distributing event

        /// <summary>
        /// Handlers run on the thread that calls this method: the raising thread in the synchronous
        /// path, a thread-pool thread in the asynchronous one.
        /// </summary>
        private void BeginDistributing(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _distributing;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseDistributing(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginDistributing);
                eh.BeginInvoke(sender, e, this.EndDistributing, eh);
            }
            else
            {
                // Synchronous call
                this.BeginDistributing(sender, e);
            }
        }

        private void EndDistributing(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                // An exception caught here is traced through FENLERENTracer at Error level and
                // then dropped; RaiseDistributing has already returned and gives the raiser no
                // sign of it.
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private KeepInSyncEventHandler _installing;

        /// <summary>
        /// Subscribing takes the instance lock only while the combine runs, not during a raise, so
        /// a handler may subscribe or unsubscribe while Installing is being raised without
        /// blocking.
        /// </summary>
        public event KeepInSyncEventHandler Installing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _installing += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _installing -= value; }
        }

        #region Installing event

        private void BeginInstalling(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _installing;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// In the synchronous path an exception from an Installing handler leaves this method, so
        /// code after the call does not run unless the caller catches it.
        /// </summary>
        public void RaiseInstalling(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginInstalling);
                eh.BeginInvoke(sender, e, this.EndInstalling, eh);
            }
            else
            {
                // Synchronous call
                this.BeginInstalling(sender, e);
            }
        }

        /// <summary>
        /// Ends the pooled Installing call started by RaiseInstalling.
        /// </summary>
        private void EndInstalling(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Uses KeepInSyncUpgradeEventHandler, the delegate type shared by the five events in this
        /// group, so one handler method taking KeepInSyncUpgradeEventArgs can be attached to any of
        /// them.
        /// </summary>
        private KeepInSyncUpgradeEventHandler _keepInSyncUpgradeFoundNotified;

        public event KeepInSyncUpgradeEventHandler KeepInSyncUpgradeFoundNotified
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _keepInSyncUpgradeFoundNotified += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _keepInSyncUpgradeFoundNotified -= value; }
        }

        #region KeepInSyncUpgradeFoundNotified event

        private void BeginKeepInSyncUpgradeFoundNotified(object sender, KeepInSyncUpgradeEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncUpgradeEventHandler handler = _keepInSyncUpgradeFoundNotified;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raising this does not raise KeepInSyncUpgradeFound or any other event; callers that want
        /// both must call both Raise methods.
        /// </summary>
        public void RaiseKeepInSyncUpgradeFoundNotified(object sender, KeepInSyncUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncUpgradeEventHandler eh = new KeepInSyncUpgradeEventHandler(this.BeginKeepInSyncUpgradeFoundNotified);
                eh.BeginInvoke(sender, e, this.EndKeepInSyncUpgradeFoundNotified, eh);
            }
            else
            {
                // Synchronous call
                this.BeginKeepInSyncUpgradeFoundNotified(sender, e);
            }
        }

        /// <summary>
        /// Casts AsyncState back to KeepInSyncUpgradeEventHandler, the type
        /// RaiseKeepInSyncUpgradeFoundNotified stored there.
        /// </summary>
        private void EndKeepInSyncUpgradeFoundNotified(IAsyncResult result)
        {
            // End invoke
            KeepInSyncUpgradeEventHandler eh = result.AsyncState as KeepInSyncUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private KeepInSyncUpgradeEventHandler _keepInSyncUpgradeFound;

        public event KeepInSyncUpgradeEventHandler KeepInSyncUpgradeFound
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _keepInSyncUpgradeFound += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _keepInSyncUpgradeFound -= value; }
        }

        #region KeepInSyncUpgradeFound event

        /// <summary>
        /// Reads _keepInSyncUpgradeFound exactly once, so every handler in this raise comes from
        /// the same list even if the field changes while they run.
        /// </summary>
        private void BeginKeepInSyncUpgradeFound(object sender, KeepInSyncUpgradeEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncUpgradeEventHandler handler = _keepInSyncUpgradeFound;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseKeepInSyncUpgradeFound(object sender, KeepInSyncUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncUpgradeEventHandler eh = new KeepInSyncUpgradeEventHandler(this.BeginKeepInSyncUpgradeFound);
                // As in every asynchronous raise here, the IAsyncResult returned by BeginInvoke is
                // discarded, so the call is ended only through EndKeepInSyncUpgradeFound.
                eh.BeginInvoke(sender, e, this.EndKeepInSyncUpgradeFound, eh);
            }
            else
            {
                // Synchronous call
                this.BeginKeepInSyncUpgradeFound(sender, e);
            }
        }

        private void EndKeepInSyncUpgradeFound(IAsyncResult result)
        {
            // End invoke
            KeepInSyncUpgradeEventHandler eh = result.AsyncState as KeepInSyncUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private KeepInSyncUpgradeEventHandler _downloadKeepInSyncUpgrade;

        /// <summary>
        /// Handlers attached here receive KeepInSyncUpgradeEventArgs; the accessors take the same
        /// instance lock as every other event's.
        /// </summary>
        public event KeepInSyncUpgradeEventHandler DownloadKeepInSyncUpgrade
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadKeepInSyncUpgrade += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadKeepInSyncUpgrade -= value; }
        }

        #region DownloadKeepInSyncUpgrade event

        private void BeginDownloadKeepInSyncUpgrade(object sender, KeepInSyncUpgradeEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncUpgradeEventHandler handler = _downloadKeepInSyncUpgrade;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// Example of the two paths: RaiseDownloadKeepInSyncUpgrade(sender, args) blocks until
        /// every handler returns; adding true as the third argument returns immediately and the
        /// handlers run later on a pool thread.
        /// </summary>
        public void RaiseDownloadKeepInSyncUpgrade(object sender, KeepInSyncUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncUpgradeEventHandler eh = new KeepInSyncUpgradeEventHandler(this.BeginDownloadKeepInSyncUpgrade);
                eh.BeginInvoke(sender, e, this.EndDownloadKeepInSyncUpgrade, eh);
            }
            else
            {
                // Synchronous call
                this.BeginDownloadKeepInSyncUpgrade(sender, e);
            }
        }

        private void EndDownloadKeepInSyncUpgrade(IAsyncResult result)
        {
            // End invoke
            KeepInSyncUpgradeEventHandler eh = result.AsyncState as KeepInSyncUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Subscriber list for KeepInSyncUpgradeDownloaded; null when empty, which
        /// BeginKeepInSyncUpgradeDownloaded treats as nothing to do.
        /// </summary>
        private KeepInSyncUpgradeEventHandler _keepInSyncUpgradeDownloaded;

        public event KeepInSyncUpgradeEventHandler KeepInSyncUpgradeDownloaded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _keepInSyncUpgradeDownloaded += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _keepInSyncUpgradeDownloaded -= value; }
        }

        #region KeepInSyncUpgradeDownloaded event

        private void BeginKeepInSyncUpgradeDownloaded(object sender, KeepInSyncUpgradeEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncUpgradeEventHandler handler = _keepInSyncUpgradeDownloaded;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseKeepInSyncUpgradeDownloaded(object sender, KeepInSyncUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncUpgradeEventHandler eh = new KeepInSyncUpgradeEventHandler(this.BeginKeepInSyncUpgradeDownloaded);
                // BeginInvoke takes the sender and e, then the callback and the state; the state
                // is the wrapper delegate so EndKeepInSyncUpgradeDownloaded can call EndInvoke on
                // it.
                eh.BeginInvoke(sender, e, this.EndKeepInSyncUpgradeDownloaded, eh);
            }
            else
            {
                // Synchronous call
                this.BeginKeepInSyncUpgradeDownloaded(sender, e);
            }
        }

        private void EndKeepInSyncUpgradeDownloaded(IAsyncResult result)
        {
            // End invoke
            KeepInSyncUpgradeEventHandler eh = result.AsyncState as KeepInSyncUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private KeepInSyncUpgradeEventHandler _installKeepInSyncUpgrade;

        public event KeepInSyncUpgradeEventHandler InstallKeepInSyncUpgrade
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _installKeepInSyncUpgrade += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _installKeepInSyncUpgrade -= value; }
        }

        #region InstallKeepInSyncUpgrade event

        /// <summary>
        /// An exception from an earlier handler stops the rest; with two handlers attached and the
        /// first throwing, the second never sees this raise.
        /// </summary>
        private void BeginInstallKeepInSyncUpgrade(object sender, KeepInSyncUpgradeEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncUpgradeEventHandler handler = _installKeepInSyncUpgrade;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseInstallKeepInSyncUpgrade(object sender, KeepInSyncUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncUpgradeEventHandler eh = new KeepInSyncUpgradeEventHandler(this.BeginInstallKeepInSyncUpgrade);
                eh.BeginInvoke(sender, e, this.EndInstallKeepInSyncUpgrade, eh);
            }
            else
            {
                // Synchronous call
                this.BeginInstallKeepInSyncUpgrade(sender, e);
            }
        }

        private void EndInstallKeepInSyncUpgrade(IAsyncResult result)
        {
            // End invoke
            KeepInSyncUpgradeEventHandler eh = result.AsyncState as KeepInSyncUpgradeEventHandler;

            if (eh != null)
            {
                // Traces and swallows whatever an InstallKeepInSyncUpgrade handler threw during an
                // asynchronous raise.
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// First of the ApplicationUpgradeEventHandler events; it and the four after it pass
        /// ApplicationUpgradeEventArgs to their handlers and otherwise follow the same pattern.
        /// </summary>
        private ApplicationUpgradeEventHandler _applicationUpgradeFoundNotified;

        public event ApplicationUpgradeEventHandler ApplicationUpgradeFoundNotified
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _applicationUpgradeFoundNotified += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _applicationUpgradeFoundNotified -= value; }
        }

        #region ApplicationUpgradeFoundNotified event

        private void BeginApplicationUpgradeFoundNotified(object sender, ApplicationUpgradeEventArgs e)
        {
            // Effectively raising the application event
            ApplicationUpgradeEventHandler handler = _applicationUpgradeFoundNotified;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// The sender argument is not checked or replaced; handlers receive whatever the raiser
        /// passes, including null.
        /// </summary>
        public void RaiseApplicationUpgradeFoundNotified(object sender, ApplicationUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                ApplicationUpgradeEventHandler eh = new ApplicationUpgradeEventHandler(this.BeginApplicationUpgradeFoundNotified);
                eh.BeginInvoke(sender, e, this.EndApplicationUpgradeFoundNotified, eh);
            }
            else
            {
                // Synchronous call
                this.BeginApplicationUpgradeFoundNotified(sender, e);
            }
        }

        private void EndApplicationUpgradeFoundNotified(IAsyncResult result)
        {
            // End invoke
            ApplicationUpgradeEventHandler eh = result.AsyncState as ApplicationUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private ApplicationUpgradeEventHandler _applicationUpgradeFound;

        public event ApplicationUpgradeEventHandler ApplicationUpgradeFound
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _applicationUpgradeFound += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _applicationUpgradeFound -= value; }
        }

        #region ApplicationUpgradeFound event

        /// <summary>
        /// Invokes the copied list synchronously on the current thread; the choice between paths
        /// was already made by RaiseApplicationUpgradeFound before this runs.
        /// </summary>
        private void BeginApplicationUpgradeFound(object sender, ApplicationUpgradeEventArgs e)
        {
            // Effectively raising the application event
            ApplicationUpgradeEventHandler handler = _applicationUpgradeFound;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseApplicationUpgradeFound(object sender, ApplicationUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                ApplicationUpgradeEventHandler eh = new ApplicationUpgradeEventHandler(this.BeginApplicationUpgradeFound);
                // Queues BeginApplicationUpgradeFound to the thread pool; the callback
                // EndApplicationUpgradeFound runs on a pool thread after it.
                eh.BeginInvoke(sender, e, this.EndApplicationUpgradeFound, eh);
            }
            else
            {
                // Synchronous call
                this.BeginApplicationUpgradeFound(sender, e);
            }
        }

        private void EndApplicationUpgradeFound(IAsyncResult result)
        {
            // End invoke
            ApplicationUpgradeEventHandler eh = result.AsyncState as ApplicationUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private ApplicationUpgradeEventHandler _downloadApplicationUpgrade;

        public event ApplicationUpgradeEventHandler DownloadApplicationUpgrade
        {
            // The instance lock is held only long enough to build the new combined delegate and
            // store it.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadApplicationUpgrade += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadApplicationUpgrade -= value; }
        }

        #region DownloadApplicationUpgrade event

        private void BeginDownloadApplicationUpgrade(object sender, ApplicationUpgradeEventArgs e)
        {
            // Effectively raising the application event
            ApplicationUpgradeEventHandler handler = _downloadApplicationUpgrade;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// Nothing here waits for or counts outstanding asynchronous raises; several
        /// DownloadApplicationUpgrade raises may be in flight at once.
        /// </summary>
        public void RaiseDownloadApplicationUpgrade(object sender, ApplicationUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                ApplicationUpgradeEventHandler eh = new ApplicationUpgradeEventHandler(this.BeginDownloadApplicationUpgrade);
                eh.BeginInvoke(sender, e, this.EndDownloadApplicationUpgrade, eh);
            }
            else
            {
                // Synchronous call
                this.BeginDownloadApplicationUpgrade(sender, e);
            }
        }

        private void EndDownloadApplicationUpgrade(IAsyncResult result)
        {
            // End invoke
            ApplicationUpgradeEventHandler eh = result.AsyncState as ApplicationUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private ApplicationUpgradeEventHandler _applicationUpgradeDownloaded;

        public event ApplicationUpgradeEventHandler ApplicationUpgradeDownloaded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _applicationUpgradeDownloaded += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _applicationUpgradeDownloaded -= value; }
        }

        #region ApplicationUpgradeDownloaded event

        /// <summary>
        /// A handler that raises ApplicationUpgradeDownloaded again synchronously re-enters this
        /// method and runs the whole list again before the outer loop continues.
        /// </summary>
        private void BeginApplicationUpgradeDownloaded(object sender, ApplicationUpgradeEventArgs e)
        {
            // Effectively raising the application event
            ApplicationUpgradeEventHandler handler = _applicationUpgradeDownloaded;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseApplicationUpgradeDownloaded(object sender, ApplicationUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                ApplicationUpgradeEventHandler eh = new ApplicationUpgradeEventHandler(this.BeginApplicationUpgradeDownloaded);
                eh.BeginInvoke(sender, e, this.EndApplicationUpgradeDownloaded, eh);
            }
            else
            {
                // Synchronous call
                this.BeginApplicationUpgradeDownloaded(sender, e);
            }
        }

        /// <summary>
        /// Same completion as the other End methods; only the delegate type in the cast differs.
        /// </summary>
        private void EndApplicationUpgradeDownloaded(IAsyncResult result)
        {
            // End invoke
            ApplicationUpgradeEventHandler eh = result.AsyncState as ApplicationUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private ApplicationUpgradeEventHandler _installApplicationUpgrade;

        public event ApplicationUpgradeEventHandler InstallApplicationUpgrade
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _installApplicationUpgrade += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _installApplicationUpgrade -= value; }
        }

        #region InstallApplicationUpgrade event

        private void BeginInstallApplicationUpgrade(object sender, ApplicationUpgradeEventArgs e)
        {
            // Effectively raising the application event
            ApplicationUpgradeEventHandler handler = _installApplicationUpgrade;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// The async argument defaults to false, so calls with two arguments stay synchronous.
        /// </summary>
        public void RaiseInstallApplicationUpgrade(object sender, ApplicationUpgradeEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                ApplicationUpgradeEventHandler eh = new ApplicationUpgradeEventHandler(this.BeginInstallApplicationUpgrade);
                eh.BeginInvoke(sender, e, this.EndInstallApplicationUpgrade, eh);
            }
            else
            {
                // Synchronous call
                this.BeginInstallApplicationUpgrade(sender, e);
            }
        }

        private void EndInstallApplicationUpgrade(IAsyncResult result)
        {
            // End invoke
            ApplicationUpgradeEventHandler eh = result.AsyncState as ApplicationUpgradeEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Uses ApplicationEventHandler with ApplicationEventArgs, a delegate type no other event
        /// in this class uses.
        /// </summary>
        private ApplicationEventHandler _closeApplication;

        public event ApplicationEventHandler CloseApplication
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _closeApplication += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _closeApplication -= value; }
        }

        #region CloseApplication event

        private void BeginCloseApplication(object sender, ApplicationEventArgs e)
        {
            // Effectively raising the application event
            ApplicationEventHandler handler = _closeApplication;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// With async false the caller's thread runs every CloseApplication handler and returns
        /// only after they all finish; with true the caller continues while they run on a pool
        /// thread.
        /// </summary>
        public void RaiseCloseApplication(object sender, ApplicationEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                ApplicationEventHandler eh = new ApplicationEventHandler(this.BeginCloseApplication);
                eh.BeginInvoke(sender, e, this.EndCloseApplication, eh);
            }
            else
            {
                // Synchronous call
                this.BeginCloseApplication(sender, e);
            }
        }

        private void EndCloseApplication(IAsyncResult result)
        {
            // End invoke
            ApplicationEventHandler eh = result.AsyncState as ApplicationEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Uses RebootEventHandler with RebootEventArgs, a delegate type no other event here uses.
        /// </summary>
        private RebootEventHandler _rebootSystem;

        public event RebootEventHandler RebootSystem
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _rebootSystem += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _rebootSystem -= value; }
        }

        #region RebootSystem event

        /// <summary>
        /// Does nothing when no handler is attached; raising RebootSystem without subscribers is
        /// silently ignored.
        /// </summary>
        private void BeginRebootSystem(object sender, RebootEventArgs e)
        {
            // Effectively raising the application event
            RebootEventHandler handler = _rebootSystem;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseRebootSystem(object sender, RebootEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                RebootEventHandler eh = new RebootEventHandler(this.BeginRebootSystem);
                eh.BeginInvoke(sender, e, this.EndRebootSystem, eh);
            }
            else
            {
                // Synchronous call
                this.BeginRebootSystem(sender, e);
            }
        }

        private void EndRebootSystem(IAsyncResult result)
        {
            // End invoke
            RebootEventHandler eh = result.AsyncState as RebootEventHandler;

            if (eh != null)
            {
                // An exception from an asynchronous RebootSystem handler is traced here and not
                // reported to the raiser.
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Uses KeepInSyncEventHandler, the same delegate type as ConfigurationChanged and
        /// StartUpgrade, so handlers written for those can also be attached here.
        /// </summary>
        private KeepInSyncEventHandler _completeUpgrade;

        public event KeepInSyncEventHandler CompleteUpgrade
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _completeUpgrade += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _completeUpgrade -= value; }
        }

        #region CompleteUpgrade event

        private void BeginCompleteUpgrade(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _completeUpgrade;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raising this does not raise UpgradeCompleting or UpgradeCompleted; each of the three has
        /// its own list and Raise method.
        /// </summary>
        public void RaiseCompleteUpgrade(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginCompleteUpgrade);
                eh.BeginInvoke(sender, e, this.EndCompleteUpgrade, eh);
            }
            else
            {
                // Synchronous call
                this.BeginCompleteUpgrade(sender, e);
            }
        }

        private void EndCompleteUpgrade(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        private KeepInSyncEventHandler _upgradeCompleting;

        public event KeepInSyncEventHandler UpgradeCompleting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _upgradeCompleting += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _upgradeCompleting -= value; }
        }

        #region UpgradeCompleting event

        /// <summary>
        /// Snapshot of _upgradeCompleting taken once; handlers removed after this read still
        /// receive the current raise.
        /// </summary>
        private void BeginUpgradeCompleting(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _upgradeCompleting;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        public void RaiseUpgradeCompleting(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginUpgradeCompleting);
                // If UpgradeCompleting and UpgradeCompleted are both raised with async true,
                // nothing guarantees the Completing handlers run first; only synchronous raises
                // made in sequence keep that order.
                eh.BeginInvoke(sender, e, this.EndUpgradeCompleting, eh);
            }
            else
            {
                // Synchronous call
                this.BeginUpgradeCompleting(sender, e);
            }
        }

        private void EndUpgradeCompleting(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        /// <summary>
        /// Last subscriber list in the class, managed the same way as the others.
        /// </summary>
        private KeepInSyncEventHandler _upgradeCompleted;

        public event KeepInSyncEventHandler UpgradeCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _upgradeCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _upgradeCompleted -= value; }
        }

        #region UpgradeCompleted event

        private void BeginUpgradeCompleted(object sender, KeepInSyncEventArgs e)
        {
            // Effectively raising the application event
            KeepInSyncEventHandler handler = _upgradeCompleted;
            if (handler != null)
            {
                // Raise the event
                handler(sender, e);
            }
        }

        /// <summary>
        /// Example: a raiser that calls RaiseUpgradeCompleting(this, args) and then
        /// RaiseUpgradeCompleted(this, args) without the flag gets every Completing handler
        /// finished before any Completed handler starts.
        /// </summary>
        public void RaiseUpgradeCompleted(object sender, KeepInSyncEventArgs e, bool async = false)
        {
            if (async)
            {
                // Asynchronous call
                KeepInSyncEventHandler eh = new KeepInSyncEventHandler(this.BeginUpgradeCompleted);
                eh.BeginInvoke(sender, e, this.EndUpgradeCompleted, eh);
            }
            else
            {
                // Synchronous call
                this.BeginUpgradeCompleted(sender, e);
            }
        }

        private void EndUpgradeCompleted(IAsyncResult result)
        {
            // End invoke
            KeepInSyncEventHandler eh = result.AsyncState as KeepInSyncEventHandler;

            if (eh != null)
            {
                // Final completion callback; like the others it traces at Error level and returns
                // normally, so the handler's exception does not end the pool thread.
                try { eh.EndInvoke(result); } catch (Exception ex) { FENLERENTracer.TraceEvent(TraceEventType.Error, ex); }
            }
        }

        #endregion

        #endregion

    }

}
