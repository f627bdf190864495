/*
 * Gives the library one shared hub of events so that code changing a quality record and code
 * reacting to it need not reference each other. The hub has an Accepted and a Deleted event for
 * each kind of record, plus one driver event. Subscribers attach through Manager's events, and
 * producers call the matching Raise method, which calls the attached handlers immediately on the
 * producer's thread. Every add and remove takes a lock on the single instance, while the Raise
 * methods read their field without a lock. Because Manager is held in a static field, attached
 * handlers and the objects they reference stay reachable until they are removed.
 */
using System;
using System.Runtime.CompilerServices;
using DorraLor.DLKData;

namespace DorraLor.FPQuality.Events {
  /// <summary>
  /// Kept internal, so only code in this assembly can subscribe to these events or raise them.
  /// </summary>
  internal class EventsProxy {
    /// <summary>
    /// Created by the static initializer before Manager is first read, so Manager never returns
    /// null and needs no locking for lazy creation.
    /// </summary>
    private static readonly EventsProxy _manager = new EventsProxy();

    /// <summary>
    /// Private so that no second hub can exist; a handler added on another instance would never see
    /// events raised through Manager.
    /// </summary>
    private EventsProxy() {
    }

    /// <summary>
    /// Single access point: subscribers and raisers must both go through this instance for an event
    /// to reach its handlers.
    /// </summary>
    internal static EventsProxy Manager => _manager;

    /// <summary>
    /// Holds the combined delegate of all AccountAccepted handlers, or null when none is attached;
    /// each backing field below works the same way for its own event.
    /// </summary>
    private JobQualityAccountEventHandler accountAccepted;
    /// <summary>
    /// Adding the same handler twice makes it run twice per raise, and two removes are then needed
    /// to stop it.
    /// </summary>
    public event JobQualityAccountEventHandler AccountAccepted {
      // Synchronized on an instance accessor locks the EventsProxy object itself, so every add and
      // remove of every event here shares one lock; without it, two threads combining the delegate
      // at once could each overwrite the other's result and drop a handler.
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => accountAccepted += value;
      // Removes the most recently added occurrence of the handler; removing one that was never
      // added changes nothing, and removing the final one sets the field back to null, which the
      // Raise methods treat as no subscribers.
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => accountAccepted -= value;
    }

    private JobQualityAccountEventHandler accountDeleted;
    public event JobQualityAccountEventHandler AccountDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => accountDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => accountDeleted -= value;
    }

    private JobQualityCheckEventHandler checkAccepted;
    public event JobQualityCheckEventHandler CheckAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => checkAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => checkAccepted -= value;
    }

    private JobQualityCheckEventHandler checkDeleted;
    public event JobQualityCheckEventHandler CheckDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => checkDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => checkDeleted -= value;
    }

    private JobQualityFeatureEventHandler featureAccepted;
    public event JobQualityFeatureEventHandler FeatureAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => featureAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => featureAccepted -= value;
    }

    private JobQualityFeatureEventHandler featureDeleted;
    public event JobQualityFeatureEventHandler FeatureDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => featureDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => featureDeleted -= value;
    }

    /// <summary>
    /// Raised by RaiseDocumentAccepted rather than by a method named after Reference;
    /// ReferenceDeleted is paired with RaiseDocumentDeleted in the same way.
    /// </summary>
    private JobQualityDocumentEventHandler referenceAccepted;
    public event JobQualityDocumentEventHandler ReferenceAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => referenceAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => referenceAccepted -= value;
    }

    private JobQualityDocumentEventHandler referenceDeleted;
    public event JobQualityDocumentEventHandler ReferenceDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => referenceDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => referenceDeleted -= value;
    }

    private JobQualityAcceptanceEventHandler acceptanceAccepted;
    public event JobQualityAcceptanceEventHandler AcceptanceAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => acceptanceAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => acceptanceAccepted -= value;
    }

    private JobQualityAcceptanceEventHandler acceptanceDeleted;
    public event JobQualityAcceptanceEventHandler AcceptanceDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => acceptanceDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => acceptanceDeleted -= value;
    }

    private JobQualitySamplingEventHandler samplingAccepted;
    public event JobQualitySamplingEventHandler SamplingAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => samplingAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => samplingAccepted -= value;
    }

    private JobQualitySamplingEventHandler samplingDeleted;
    public event JobQualitySamplingEventHandler SamplingDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => samplingDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => samplingDeleted -= value;
    }

    private JobQualityUtensilEventHandler utensilAccepted;
    public event JobQualityUtensilEventHandler UtensilAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => utensilAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => utensilAccepted -= value;
    }

    private JobQualityUtensilEventHandler utensilDeleted;
    public event JobQualityUtensilEventHandler UtensilDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => utensilDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => utensilDeleted -= value;
    }

    private JobQualityPhaseEventHandler phaseAccepted;
    public event JobQualityPhaseEventHandler PhaseAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => phaseAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => phaseAccepted -= value;
    }

    private JobQualityPhaseEventHandler phaseDeleted;
    public event JobQualityPhaseEventHandler PhaseDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => phaseDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => phaseDeleted -= value;
    }

    private JobQualityPlanEventHandler planAccepted;
    public event JobQualityPlanEventHandler PlanAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => planAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => planAccepted -= value;
    }

    private JobQualityPlanEventHandler planDeleted;
    public event JobQualityPlanEventHandler PlanDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => planDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => planDeleted -= value;
    }

    private JobQualityNonconformityEventHandler nonconformityAccepted;
    public event JobQualityNonconformityEventHandler NonconformityAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => nonconformityAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => nonconformityAccepted -= value;
    }

    private JobQualityNonconformityEventHandler nonconformityDeleted;
    public event JobQualityNonconformityEventHandler NonconformityDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => nonconformityDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => nonconformityDeleted -= value;
    }

    private JobQualityNonconformitySolutionEventHandler nonconformitySolutionAccepted;
    public event JobQualityNonconformitySolutionEventHandler NonconformitySolutionAccepted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => nonconformitySolutionAccepted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => nonconformitySolutionAccepted -= value;
    }

    private JobQualityNonconformitySolutionEventHandler nonconformitySolutionDeleted;
    public event JobQualityNonconformitySolutionEventHandler NonconformitySolutionDeleted {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => nonconformitySolutionDeleted += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => nonconformitySolutionDeleted -= value;
    }

    /// <summary>
    /// Unlike the others, this event carries plain EventArgs, and its field is prefixed with an
    /// underscore; it follows the same locking rules.
    /// </summary>
    private EventHandler _DLKDriverInvoked;
    public event EventHandler DLKDriverInvoked {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add => _DLKDriverInvoked += value;
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove => _DLKDriverInvoked -= value;
    }

    /// <summary>
    /// Handlers run synchronously on the calling thread, in the order they were added. If this is
    /// raised off the UI thread, a Windows Forms subscriber must marshal back to its control before
    /// touching it. If a handler throws, the later handlers are skipped and the exception reaches
    /// the caller. With no subscribers, nothing happens. The field is read once, so a handler removed
    /// on another thread during the raise cannot make it fail.
    /// </summary>
    public void RaiseAccountAccepted( object sender, JobQualityAccountEventArgs e ) {
      accountAccepted?.Invoke( sender, e );
    }
    /// <summary>
    /// Like every Raise method below, this follows the rules given for RaiseAccountAccepted; a
    /// handler added on another thread while a raise is under way is called only if the add
    /// finished before the field was read.
    /// </summary>
    public void RaiseAccountDeleted( object sender, JobQualityAccountEventArgs e ) {
      accountDeleted?.Invoke( sender, e );
    }
    /// <summary>
    /// Every handler receives the same args instance in turn, so any state one handler changes
    /// through it is visible to the handlers that run after it and to the caller.
    /// </summary>
    public void RaiseCheckAccepted( object sender, JobQualityCheckEventArgs e ) {
      checkAccepted?.Invoke( sender, e );
    }
    public void RaiseCheckDeleted( object sender, JobQualityCheckEventArgs e ) {
      checkDeleted?.Invoke( sender, e );
    }
    public void RaiseFeatureAccepted( object sender, JobQualityFeatureEventArgs e ) {
      featureAccepted?.Invoke( sender, e );
    }
    public void RaiseFeatureDeleted( object sender, JobQualityFeatureEventArgs e ) {
      featureDeleted?.Invoke( sender, e );
    }
    /// <summary>
    /// Calls the handlers attached through ReferenceAccepted.
    /// </summary>
    public void RaiseDocumentAccepted( object sender, JobQualityDocumentEventArgs e ) {
      referenceAccepted?.Invoke( sender, e );
    }
    /// <summary>
    /// Calls the handlers attached through ReferenceDeleted.
    /// </summary>
    public void RaiseDocumentDeleted( object sender, JobQualityDocumentEventArgs e ) {
      referenceDeleted?.Invoke( sender, e );
    }
    public void RaiseAcceptanceAccepted( object sender, JobQualityAcceptanceEventArgs e ) {
      acceptanceAccepted?.Invoke( sender, e );
    }
    public void RaiseAcceptanceDeleted( object sender, JobQualityAcceptanceEventArgs e ) {
      acceptanceDeleted?.Invoke( sender, e );
    }
    public void RaiseSamplingAccepted( object sender, JobQualitySamplingEventArgs e ) {
      samplingAccepted?.Invoke( sender, e );
    }
    public void RaiseSamplingDeleted( object sender, JobQualitySamplingEventArgs e ) {
      samplingDeleted?.Invoke( sender, e );
    }
    public void RaiseUtensilAccepted( object sender, JobQualityUtensilEventArgs e ) {
      utensilAccepted?.Invoke( sender, e );
    }
    public void RaiseUtensilDeleted( object sender, JobQualityUtensilEventArgs e ) {
      utensilDeleted?.Invoke( sender, e );
    }
    public void RaisePhaseAccepted( object sender, JobQualityPhaseEventArgs e ) {
      phaseAccepted?.Invoke( sender, e );
    }
    public void RaisePhaseDeleted( object sender, JobQualityPhaseEventArgs e ) {
      phaseDeleted?.Invoke( sender, e );
    }
    public void RaisePlanAccepted( object sender, JobQualityPlanEventArgs e ) {
      planAccepted?.Invoke( sender, e );
    }
    public void RaisePlanDeleted( object sender, JobQualityPlanEventArgs e ) {
      planDeleted?.Invoke( sender, e );
    }
    public void RaiseNonconformityAccepted( object sender, JobQualityNonconformityEventArgs e ) {
      nonconformityAccepted?.Invoke( sender, e );
    }
    public void RaiseNonconformityDeleted( object sender, JobQualityNonconformityEventArgs e ) {
      nonconformityDeleted?.Invoke( sender, e );
    }
    public void RaiseNonconformitySolutionAccepted( object sender, JobQualityNonconformitySolutionEventArgs e ) {
      nonconformitySolutionAccepted?.Invoke( sender, e );
    }
    public void RaiseNonconformitySolutionDeleted( object sender, JobQualityNonconformitySolutionEventArgs e ) {
      nonconformitySolutionDeleted?.Invoke( sender, e );
    }
    /// <summary>
    /// Passes sender and e through unchanged, so DLKDriverInvoked handlers receive only what the
    /// caller supplies.
    /// </summary>
    public void RaiseDLKDriverInvoked( object sender, EventArgs e ) {
      _DLKDriverInvoked?.Invoke( sender, e );
    }
  }
}
