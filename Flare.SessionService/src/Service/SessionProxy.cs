/*
 * Gives a call one IFlareSession identity while the concrete FlareSession under it changes. The
 * constructor attaches the first session: it subscribes to its PropertyChanged and sets that
 * session's Proxy to this object. A replacement is stored in TargetSession. ActivateTargetSession
 * then detaches the old session and attaches the new one, and ResetTargetSession abandons the
 * replacement. All members except Proxy and SessionElapsedTickTimer forward to whatever session is
 * current at call time, and the Raise methods publish aggregator events with the proxy as their
 * session.
 */
namespace Flare.SessionService.Service
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using DalteRix.Modules.Common.Base.Utility;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.Framework.Enums;
    using Flare.Framework.Events;
    using Flare.Framework.Interfaces;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using global::FlarePolicy;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.ServiceLocation;

    /// <summary>
    /// The session object the UI holds for one call. It stands for the concrete session that
    /// currently carries the call (CurrentSession) and forwards every member to it, so that the
    /// call keeps one identity while the engine replaces the concrete session underneath (merge,
    /// transfer, promotion to a conference). A replacement is first set as TargetSession and then
    /// activated. Session events are published with the proxy as their session.
    /// </summary>
    public class SessionProxy : IFlareSession, INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Field initializers, so the service locator must be configured before a proxy is
        /// constructed.
        /// </summary>
        private readonly IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        private readonly ILogger logger = ServiceLocator.Current.GetInstance<ILogger>();

        /// <summary>
        /// Set only by AttachSession, which subscribes to it at once, so a null session fails in
        /// the constructor. Every forwarding member then relies on this being non-null.
        /// </summary>
        private IFlareSession currentSession;
        /// <summary>
        /// Pending replacement, held but not subscribed to. It is cleared by ActivateTargetSession
        /// or ResetTargetSession.
        /// </summary>
        private IFlareSession targetSession;
        /// <summary>
        /// Created lazily on the first read of SessionElapsedTickTimer, with the proxy as its
        /// session.
        /// </summary>
        private SessionTimer sessionTimer;

        #endregion

        #region Constructor

        /// <summary>
        /// Wraps the session and makes this proxy its Proxy.
        /// </summary>
        public SessionProxy(FlareSession session)
        {
            // Subscribing here means property changes of the initial session are relayed from the
            // start.
            this.AttachSession(session);
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion

        #region Proxy members

        /// <summary>
        /// The concrete session that carries the call now.
        /// </summary>
        public IFlareSession CurrentSession
        {
            get { return this.currentSession; }
        }

        /// <summary>
        /// The concrete session that is to carry the call after a merge or transfer; null when no
        /// replacement is pending.
        /// </summary>
        public IFlareSession TargetSession
        {
            get { return this.targetSession; }
            set
            {
                // Logged before the assignment so both the old and the new target appear. Setting
                // it changes neither CurrentSession nor any subscription.
                this.logger.Write(TraceEventType.Information, "Proxy target session set. OldTarget=>{0}\nNewTarget=>{1}", this.targetSession, value);
                this.targetSession = value;
            }
        }

        /// <summary>
        /// Makes the pending target the current session. The old session is detached from this
        /// proxy, so its later events (e.g. its release) no longer reach the proxy's listeners.
        /// </summary>
        public void ActivateTargetSession()
        {
            // With nothing pending, or when the target is already current, no detach or attach
            // takes place. In the second case the target is left set.
            if (this.targetSession == null || this.targetSession == this.currentSession)
            {
                return;
            }

            // The cast requires the target to be a FlareSession. Any other IFlareSession throws
            // InvalidCastException here, before the target is cleared or anything is detached.
            FlareSession newSession = (FlareSession)this.targetSession;
            // Cleared before the swap, so from here on the new session is never both pending and
            // current.
            this.targetSession = null;

            this.logger.Write(TraceEventType.Information, "Activating target session. OldSession=>{0}\nNewSession=>{1}", this.currentSession, newSession);
            // Detach must come before attach, because DetachSession acts on currentSession, which
            // AttachSession overwrites.
            this.DetachSession();
            this.AttachSession(newSession);
        }

        /// <summary>
        /// Drops the pending target; the current session stays.
        /// </summary>
        public void ResetTargetSession()
        {
            this.logger.Write(TraceEventType.Information, "Proxy target session reset. Target=>{0}", this.targetSession);
            // Only the reference is dropped. The target session itself is neither ended nor
            // unsubscribed, as it was never attached.
            this.targetSession = null;
        }

        /// <summary>
        /// Published with the proxy as the session, so the event's session stays the same object
        /// across a session swap.
        /// </summary>
        public void RaisePropertyChangeEvent(SessionPropertyEventType type, object value)
        {
            this.eventAggregator.GetEvent<SessionPropertyChangeEvent>().Publish(new SessionPropertyChangeInfo(this, type, value));
        }

        public void RaiseSessionChangeEvent(FlareSessionEventType type)
        {
            // The session named in the published info is the proxy, not the concrete session that
            // carries the call now.
            this.eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(new FlareSessionChangeInfo(this, type));
        }

        public void RaiseSessionChangeEvent(IFlareSession theOtherSession, FlareSessionEventType type)
        {
            // The second session travels in the info's TargetSession, while the proxy stays the
            // event's session.
            this.eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(new FlareSessionChangeInfo(this, type) { TargetSession = theOtherSession });
        }

        public void RaiseSessionChangeEvent(FlareSessionEventType type, object value)
        {
            // Same as the overload above, with an extra value carried in the info.
            this.eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(new FlareSessionChangeInfo(this, type, value));
        }

        public override string ToString()
        {
            // Shows only the current session; a pending target is not included.
            return string.Format("SessionProxy CurrentSession=>{0}", this.currentSession);
        }

        #endregion

        #region IFlareSession

        /// <summary>
        /// Each forwarding member reads currentSession at call time. A value read before
        /// ActivateTargetSession and one read after it can therefore come from different concrete
        /// sessions.
        /// </summary>
        public SessionState CurrentState { get { return this.currentSession.CurrentState; } set { this.currentSession.CurrentState = value; } }
        public SessionState CallState { get { return this.currentSession.CallState; } set { this.currentSession.CallState = value; } }
        public CollaborationState WebCollaborationState { get { return this.currentSession.WebCollaborationState; } set { this.currentSession.WebCollaborationState = value; } }
        public bool IsVideo { get { return this.currentSession.IsVideo; } set { this.currentSession.IsVideo = value; } }
        public bool IsHeld { get { return this.currentSession.IsHeld; } set { this.currentSession.IsHeld = value; } }
        /// <summary>
        /// Read-only here, as on the current session. The proxy adds no setter.
        /// </summary>
        public bool IsMergePending { get { return this.currentSession.IsMergePending; } }
        public bool IsTransferPending { get { return this.currentSession.IsTransferPending; } }
        public bool IsCollabLocallyConnected { get { return this.currentSession.IsCollabLocallyConnected; } set { this.currentSession.IsCollabLocallyConnected = value; } }
        public bool AllowStartWebCollab { get { return this.currentSession.AllowStartWebCollab; } set { this.currentSession.AllowStartWebCollab = value; } }
        public bool IsPickupInProgress { get { return this.currentSession.IsPickupInProgress; } }
        public bool IsInLineInUseState { get { return this.currentSession.IsInLineInUseState; } }
        public bool ShouldHandleSessionChangedEvent { get { return this.currentSession.ShouldHandleSessionChangedEvent; } set { this.currentSession.ShouldHandleSessionChangedEvent = value; } }
        /// <summary>
        /// Reads and writes go to the current session, so after a swap this reports the new
        /// session's value, not one stored on the proxy.
        /// </summary>
        public int AssociatedSpotlightSessionId { get { return this.currentSession.AssociatedSpotlightSessionId; } set { this.currentSession.AssociatedSpotlightSessionId = value; } }
        /// <summary>
        /// Returns whatever the current session returns. A caller that keeps this list keeps the
        /// one obtained before any later swap.
        /// </summary>
        public List<IParticipant> Participants { get { return this.currentSession.Participants; } }
        public IParticipant GetParticipantInFocus() { return this.currentSession.GetParticipantInFocus(); }
        public IParticipant RemoteSessionParticipant { get { return this.currentSession.RemoteSessionParticipant; } }
        public IParticipant GetParticipantByUri(string uri) { return this.currentSession.GetParticipantByUri(uri); }
        public IParticipant GetParticipantByParticipantAddress(string address) { return this.currentSession.GetParticipantByParticipantAddress(address); }
        public IList<IParticipant> GetExitedParticipants(string uri) { return this.currentSession.GetExitedParticipants(uri); }
        public IList<IParticipant> ExitedParticipants { get { return this.currentSession.ExitedParticipants; } }
        public IParticipant GetLocalParticipant() { return this.currentSession.GetLocalParticipant(); }
        public string GetSessionName() { return this.currentSession.GetSessionName(); }
        public void SetSessionName(string name) { this.currentSession.SetSessionName(name); }
        public Uri GetSessionImageUri() { return this.currentSession.GetSessionImageUri(); }
        public void SetSessionImageUri(Uri imageUri) { this.currentSession.SetSessionImageUri(imageUri); }
        /// <summary>
        /// The default NA is repeated here. C# takes the default from the declared type at the call
        /// site, so calls through IFlareSession use the interface's default.
        /// </summary>
        public IList<IParticipant> GetParticipants(ParticipationState participationState = ParticipationState.NA) { return this.currentSession.GetParticipants(participationState); }
        public void StartPickupInProgress() { this.currentSession.StartPickupInProgress(); }
        public void StopPickupInProgress() { this.currentSession.StopPickupInProgress(); }

        /// <summary>
        /// A proxy is its own proxy.
        /// </summary>
        public IFlareSession Proxy { get { return this; } }
        public SessionType ConcreteType { get { return this.currentSession.ConcreteType; } }
        public string SessionRemoteAddress { get { return this.currentSession.SessionRemoteAddress; } set { this.currentSession.SessionRemoteAddress = value; } }
        public int ConnectionId { get { return this.currentSession.ConnectionId; } set { this.currentSession.ConnectionId = value; } }
        public int ConferenceId { get { return this.currentSession.ConferenceId; } set { this.currentSession.ConferenceId = value; } }
        public SessionDirection Direction { get { return this.currentSession.Direction; } set { this.currentSession.Direction = value; } }
        public int LineAppearanceId { get { return this.currentSession.LineAppearanceId; } set { this.currentSession.LineAppearanceId = value; } }
        /// <summary>
        /// StartTime and EndTime belong to the concrete session, unlike the timer, so they can
        /// change when a new session is activated.
        /// </summary>
        public DateTime StartTime { get { return this.currentSession.StartTime; } }
        public DateTime EndTime { get { return this.currentSession.EndTime; } }
        public bool IsAudioMuted { get { return this.currentSession.IsAudioMuted; } set { this.currentSession.IsAudioMuted = value; } }
        public bool IsVideoMuted { get { return this.currentSession.IsVideoMuted; } set { this.currentSession.IsVideoMuted = value; } }

        /// <summary>
        /// The call duration timer belongs to the proxy, so it keeps running across a change of
        /// the concrete session.
        /// </summary>
        public ISessionTimer SessionElapsedTickTimer { get { return this.sessionTimer ?? (this.sessionTimer = new SessionTimer(this)); } }
        /// <summary>
        /// Forwarded as well, so the id belongs to the current concrete session and can change with
        /// it.
        /// </summary>
        public int TargetId { get { return this.currentSession.TargetId; } }
        public bool CanParticipateInMergeAllSessions { get { return this.currentSession.CanParticipateInMergeAllSessions; } set { this.currentSession.CanParticipateInMergeAllSessions = value; } }

        public bool IsLectureModeOn { get { return this.currentSession.IsLectureModeOn; } set { this.currentSession.IsLectureModeOn = value; } }
        public bool IsLocked { get { return this.currentSession.IsLocked; } set { this.currentSession.IsLocked = value; } }
        public bool IsLocallyModerated { get { return this.currentSession.IsLocallyModerated; } }
        public bool IsConferenceMusicOn { get { return this.currentSession.IsConferenceMusicOn; } }
        public bool IsConferenceAudioMuted { get { return this.currentSession.IsConferenceAudioMuted; } }
        public bool MaxNumberOfParticipantsReached { get { return this.currentSession.MaxNumberOfParticipantsReached; } }
        public int ConferenceParticipantCount { get { return this.currentSession.ConferenceParticipantCount; } }
        public int MaxNumberOfParticipantsAllowed { get { return this.currentSession.MaxNumberOfParticipantsAllowed; } }
        public bool ContinueAfterModeratorHangup { get { return this.currentSession.ContinueAfterModeratorHangup; } set { this.currentSession.ContinueAfterModeratorHangup = value; } }
        public bool IsConferenceVideoEnabled { get { return this.currentSession.IsConferenceVideoEnabled; } set { this.currentSession.IsConferenceVideoEnabled = value; } }
        public bool IsEntryExitTonesOn { get { return this.currentSession.IsEntryExitTonesOn; } set { this.currentSession.IsEntryExitTonesOn = value; } }
        public Uri WebConferenceUri { get { return this.currentSession.WebConferenceUri; } set { this.currentSession.WebConferenceUri = value; } }
        public bool IsInitializingWebConference { get { return this.currentSession.IsInitializingWebConference; } set { this.currentSession.IsInitializingWebConference = value; } }
        public bool IsWebConferenceActive { get { return this.currentSession.IsWebConferenceActive; } set { this.currentSession.IsWebConferenceActive = value; } }
        public string ConferenceLabel { get { return this.currentSession.ConferenceLabel; } }
        /// <summary>
        /// Both lists come from the current session, so participants queued on an earlier session
        /// are not visible after a swap.
        /// </summary>
        public List<IParticipant> ParticipantsToAdd { get { return this.currentSession.ParticipantsToAdd; } }
        public List<IParticipant> ToBeMergedParticipants { get { return this.currentSession.ToBeMergedParticipants; } }
        /// <summary>
        /// Forwarded only to the current session; a pending TargetSession is not involved.
        /// </summary>
        public void ReadyToEnd() { this.currentSession.ReadyToEnd(); }

        /// <summary>
        /// Call-control actions act on the current session alone; the proxy keeps no state about
        /// them.
        /// </summary>
        public void Start() { this.currentSession.Start(); }
        public void DialMessagingService() { this.currentSession.DialMessagingService(); }
        /// <summary>
        /// Ends the current concrete session only. A pending TargetSession is left untouched, and
        /// the proxy stays attached to the ended session.
        /// </summary>
        public void End(bool dropAllParticipants) { this.currentSession.End(dropAllParticipants); }
        public void Hold() { this.currentSession.Hold(); }
        public void Unhold() { this.currentSession.Unhold(); }
        public void Mute(bool isVideo) { this.currentSession.Mute(isVideo); }
        public void UnMute(bool isVideo) { this.currentSession.UnMute(isVideo); }
        /// <summary>
        /// Broadcasting is done by the current session. A session already detached has its Proxy
        /// cleared, so these go through the attached one.
        /// </summary>
        public void BroadcastCurrentCapability() { this.currentSession.BroadcastCurrentCapability(); }
        public void BroadcastCurrentState() { this.currentSession.BroadcastCurrentState(); }
        public void Accept() { this.currentSession.Accept(); }
        public void Ignore() { this.currentSession.Ignore(); }
        /// <summary>
        /// The other session is passed on as given, which may itself be a proxy.
        /// </summary>
        public void Merge(IFlareSession session) { this.currentSession.Merge(session); }
        public void Transfer(IFlareSession session) { this.currentSession.Transfer(session); }
        /// <summary>
        /// The participant overloads all go straight to the current session, which decides how
        /// contacts or addresses become participants.
        /// </summary>
        public void AddParticipants(IList<IContact> contacts) { this.currentSession.AddParticipants(contacts); }
        public void AddParticipants(IList<IParticipant> participants) { this.currentSession.AddParticipants(participants); }
        public void AddParticipant(IParticipant participant) { this.currentSession.AddParticipant(participant); }
        public void AddParticipant(string participantUri, IContact contact) { this.currentSession.AddParticipant(participantUri, contact); }
        public void AddParticipant(string participantAddress, string displayName, bool isFocus, ParticipationState participationState) { this.currentSession.AddParticipant(participantAddress, displayName, isFocus, participationState); }
        public void AddVideoMedia() { this.currentSession.AddVideoMedia(); }
        public void RemoveVideoMedia() { this.currentSession.RemoveVideoMedia(); }
        public int GetInvitingParticipantCount() { return this.currentSession.GetInvitingParticipantCount(); }
        public void AddCollabMedia() { this.currentSession.AddCollabMedia(); }
        public void RemoveCollabMedia() { this.currentSession.RemoveCollabMedia(); }
        public void SendDTMFDigit(string digit) { this.currentSession.SendDTMFDigit(digit); }
        /// <summary>
        /// Removal acts on the current session's participants; exited or queued participants of an
        /// earlier session are not reached.
        /// </summary>
        public void RemoveParticipant(IParticipant participant) { this.currentSession.RemoveParticipant(participant); }
        public void RemoveAllParticipants() { this.currentSession.RemoveAllParticipants(); }
        public void MarkAllParticipantsDropped() { this.currentSession.MarkAllParticipantsDropped(); }
        public bool IsConferenceUriAvailable() { return this.currentSession.IsConferenceUriAvailable(); }
        /// <summary>
        /// The mergeAllSession flag is passed through unchanged.
        /// </summary>
        public void Merge(IFlareSession session, bool mergeAllSession) { this.currentSession.Merge(session, mergeAllSession); }
        public void BlindTransfer(string targetUri) { this.currentSession.BlindTransfer(targetUri); }

        /// <summary>
        /// Capability queries read the current session's collection, so after a swap they report
        /// the new session's capabilities.
        /// </summary>
        public bool IsEnabled(FlareCapabilityIdentifier capabilityType) { return this.currentSession.IsEnabled(capabilityType); }
        public object GetData(FlareCapabilityIdentifier capabilityType) { return this.currentSession.GetData(capabilityType); }
        public ICapability GetCapability(FlareCapabilityIdentifier capabilityType) { return this.currentSession.GetCapability(capabilityType); }

        /// <summary>
        /// Media mute is forwarded per media type; the proxy's own IsAudioMuted and IsVideoMuted
        /// read back the current session's values.
        /// </summary>
        public void MuteSession(FlareSessionMediaType mediaType) { this.currentSession.MuteSession(mediaType); }
        public void UnmuteSession(FlareSessionMediaType mediaType) { this.currentSession.UnmuteSession(mediaType); }
        public bool IsLocalConferenceParticipantNetworkAudioMuted() { return this.currentSession.IsLocalConferenceParticipantNetworkAudioMuted(); }
        public void JoinLineInUse() { this.currentSession.JoinLineInUse(); }

        /// <summary>
        /// Moderator functions go to the current session, whether or not it is a conference; the
        /// proxy does no check.
        /// </summary>
        public void ApplyModeratorFunction(ConferenceModeratorFunction functionToApply) { this.currentSession.ApplyModeratorFunction(functionToApply); }
        public void ApplyModeratorFunctionToParticipant(ConferenceModeratorParticipantFunction functionToApply, IParticipant participant) { this.currentSession.ApplyModeratorFunctionToParticipant(functionToApply, participant); }

        #endregion

        #region Helpers

        /// <summary>
        /// Each attach adds one PropertyChanged subscription and must be balanced by DetachSession.
        /// Attaching the same session twice would relay each change twice.
        /// </summary>
        private void AttachSession(FlareSession session)
        {
            this.currentSession = session;
            this.currentSession.PropertyChanged += this.CurrentSessionPropertyChanged;
            session.Proxy = this;
        }

        /// <summary>
        /// Leaves currentSession pointing at the old, now unsubscribed session. A replacement must
        /// be attached straight after, as ActivateTargetSession does.
        /// </summary>
        private void DetachSession()
        {
            this.currentSession.PropertyChanged -= this.CurrentSessionPropertyChanged;
            ((FlareSession)this.currentSession).Proxy = null;
        }

        /// <summary>
        /// Property changes of the current session are passed on as changes of the proxy.
        /// </summary>
        private void CurrentSessionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The same event args are re-raised with the proxy as sender, so property names are
            // those of the concrete session. A detached session's changes never arrive here.
            this.PropertyChanged(this, e);
        }

        #endregion
    }
}
