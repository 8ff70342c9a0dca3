/*
 * Keeps one CollabSession record per active IFlareSession reported by the session service, and
 * raises CollabSessionStateChanged whenever a record's collaboration flags change. Session state,
 * session object, conference and participant events each update one record, as do
 * CollaborationAllowed capability changes from the event aggregator. Most of these handlers then
 * call UpdateCollabStateOnAllCollabSessions, which recomputes availability and
 * WebCollaborationState for every record. The first record flagged IsLocallyConnected counts as
 * the local one, and while it exists the other records are made unavailable. Start, end and
 * page-load-failure requests go through ApplyCollabConnectivityState. The connecting and
 * disconnecting fields mark a pending request, so participant reports pointing the other way are
 * ignored until one confirms it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Galdevia.UCA.Logger;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using FlarePolicy;

namespace Flare.Services.CollabService.Service
{
    /// <summary> 
    /// The flare collab Service handles the collaboration logic for sessions.
    /// </summary>
    public class CollabService : ICollabService
    {
        private readonly ISessionService sessionService;
        /// <summary>
        /// Keyed by the session object itself. An entry is added when a session becomes Active or
        /// replaces a tracked one, and removed when it ends or is replaced. Conference,
        /// participant, capability and request handlers act only on sessions found here.
        /// </summary>
        private Dictionary<IFlareSession, CollabSession> collabSessions;
        private readonly IEventAggregator eventAggregator;

        private ILogger logger;
        private IFlareCapabilityManager flareCapabilityManager;
        /// <summary>
        /// Starts with an empty delegate, so the class raises it directly without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler<CollabSessionChangedEventArgs> CollabSessionStateChanged = delegate { };

        /// <summary>
        /// Record a start request was issued for. It is set after the request is applied and
        /// cleared by a confirming 'joined' participant report, an end request or a page-load
        /// failure. While it matches a record, 'not joined' reports for that record are ignored.
        /// </summary>
        CollabSession connectingCollabSession = null;
        /// <summary>
        /// Counterpart of connectingCollabSession for end requests. While it matches a record,
        /// 'joined' reports for that record are ignored, and the next 'not joined' report clears
        /// it.
        /// </summary>
        CollabSession disconnectingCollabSession = null;

        public CollabService(IEventAggregator eventAggregator
            , ISessionService sessionService
            , ILogger loggerSvc
            , IFlareCapabilityManager flareCapabilityManager)
        {
            logger = loggerSvc;
            this.sessionService = sessionService;
            this.eventAggregator = eventAggregator;
            // Must exist before InitializeEventHandlers runs, since every handler wired there
            // reads it.
            this.collabSessions = new Dictionary<IFlareSession, CollabSession>();
            this.flareCapabilityManager = flareCapabilityManager;

            InitializeEventHandlers();
        }

        private void InitializeEventHandlers()
        {
            // These session service events are where records are created, replaced, updated and
            // removed.
            sessionService.SessionStateChanged += HandleSessionServiceStateChange;
            sessionService.SessionObjectChanged += HandleSessionServiceSessionObjectChange;
            sessionService.ConferenceChanged += HandleSessionServiceConferenceChange;
            sessionService.ConferenceParticipantChanged += HandleSessionServiceConferenceParticipantChange;

            // Prism subscription: the handler is dispatched on the UI thread and held by a weak
            // reference (keepSubscriberReferenceAlive false). The predicate passes only
            // CollaborationAllowed changes.
            this.eventAggregator.GetEvent<InternalOperationalCapabilityChangeEvent>().Subscribe(AllowCollabCapabilityChangeHandler
                , ThreadOption.UIThread
                , false
                , x => x.CapabilityType == FlareCapabilityIdentifier.CollaborationAllowed);
        }

        #region Sessions Service Event Handlers
        /// <summary>
        /// Handle the session's state change events
        /// </summary>
        /// <param name="sender">session service object</param>
        /// <param name="e">session status change event argument</param>
        private void HandleSessionServiceStateChange(object sender, SessionStatusEventArgs e)
        {
            // Only Active, Ended, MergePending, UndoMerge and UndoSplit matter, and any other
            // state is ignored. UndoMerge and UndoSplit both lift the merge-disabled flags the
            // same way.
            switch (e.CurrentState)
            {
                case SessionState.Active:
                    HandleActiveSessionStateEvent(e.Session);
                    break;
                case SessionState.Ended:
                    HandleEndSessionStateEvent(e.Session, e.PreviousState);
                    break;
                case SessionState.MergePending:
                    HandleMergePendingEvent();
                    break;
                case SessionState.UndoMerge:
                case SessionState.UndoSplit:
                    HandleUndoMergeEvent();
                    break;
            }
        }

        /// <summary>
        /// Handle change of session object for a session (conf upgrade, transform)
        /// </summary>
        /// <param name="sender">session service object</param>
        /// <param name="e">session object change event arg</param>
        private void HandleSessionServiceSessionObjectChange(object sender, SessionObjectChangedEventArgs e)
        {
            // Only the replacement of a tracked session is handled; a new object for an untracked
            // session is ignored here.
            if (collabSessions.ContainsKey(e.OldFlareSession))
            {
                HandleSessionObjectChangeEvent(e);
            }
        }

        /// <summary>
        /// Handle the conference events
        /// </summary>
        /// <param name="sender">conference service object</param>
        /// <param name="e">conference event argument</param>
        private void HandleSessionServiceConferenceChange(object sender, ConferenceEventArgs e)
        {
            if (collabSessions.ContainsKey(e.Session))
            {
                // One event can carry several modified properties, so each flag is handled in this
                // fixed order. The URI comes first because the active and moderation handlers read
                // the record's CollabUri.
                if (e.ModifiedProperties.Contains(ConferenceProperties.WebConferenceUri))
                {
                    HandleAacSessionCollabUriUpdateEvent(e.Session);
                }
                if (e.ModifiedProperties.Contains(ConferenceProperties.IsWebConferenceActive))
                {
                    HandleAacSessionIsCollabActiveUpdateEvent(e.Session);
                }
                if (e.ModifiedProperties.Contains(ConferenceProperties.IsLocallyModerated))
                {
                    HandleAacSessionIsLocallyModeratedUpdateEvent(e.Session);
                }
                if (e.ModifiedProperties.Contains(ConferenceProperties.IsCreated))
                {
                    HandleAacSessionIsCreatedUpdateEvent(e.Session);
                }
            }
        }

        /// <summary>
        /// Reacts to participant changes on tracked sessions by applying the local user's web
        /// conference join state to that session's record.
        /// </summary>
        private void HandleSessionServiceConferenceParticipantChange(object sender, ConferenceParticipantEventArgs e)
        {
            if (collabSessions.ContainsKey(e.Session))
            {
                CollabSession collabSessionToUpdate = collabSessions[e.Session];

                // Only the local user's join state drives the record's local connection; other
                // participants joining or leaving change nothing here.
                if (e.Participant.IsLocalUser)
                {
                    ApplyCollabConnectivityState(collabSessionToUpdate, e.Participant.HasJoinedWebConference);
                }
            }
        }
        #endregion

        #region FlarePolicy Event Handler
        /// <summary>
        /// Handler for Capability operation Changed Event
        /// </summary>
        /// <param name="capabilityChangeInfo">
        /// Capability changed event information
        /// </param>
        private void AllowCollabCapabilityChangeHandler(OperationalCapabilityChangeInfo capabilityChangeInfo)
        {
            // When the controller has the control of conference and session it will not fire
            // Session service event, so the session may not be tracked here.
            if (capabilityChangeInfo.CapabilityType == FlareCapabilityIdentifier.CollaborationAllowed)
            {
                IFlareSession flareSession;
                // Capability owners that are not sessions, and sessions not tracked yet, are
                // skipped.
                if ((flareSession = capabilityChangeInfo.CapabilityOwner as IFlareSession) == null)
                    return;

                if (!collabSessions.ContainsKey(flareSession))
                    return;

                // A capability change on one session leads to a recompute of every record, because
                // whether any session may collaborate depends on which one is locally connected.
                UpdateCollabStateOnAllCollabSessions();
            }
        }
        #endregion

        #region Event Handler methods for state changes in Session Service Events
        /// <summary>
        /// Method handles active session state changes
        /// </summary>
        /// <param name="session">reference to the session which is active</param>
        private void HandleActiveSessionStateEvent(IFlareSession session)
        {
            // Repeated Active events for a tracked session are ignored, so its record and
            // PropertyChanged subscription are created only once.
            if (!collabSessions.ContainsKey(session))
            {
                collabSessions[session] = new CollabSession(session);
                // Unsubscribed again when the session ends or is replaced by a new session object.
                session.PropertyChanged += SessionPropertyChangeEventHandler;

                // Conference sessions copy URI, activity and local join state from the session,
                // while other sessions start with all of these cleared.
                if (session is IAacConference)
                {
                    HandleAacConferenceActiveSessionStateEvent(session);
                }
                else
                {
                    HandleGenericActiveSessionStateEvent(session);
                }
                // Runs after the record is filled in so the other records react to it, for example
                // becoming unavailable if this one is already joined.
                UpdateCollabStateOnAllCollabSessions();
            }
        }

        /// <summary>
        /// Method handles generic active session state changes
        /// </summary>
        /// <param name="session">reference to the session which is active</param>
        private void HandleGenericActiveSessionStateEvent(IFlareSession session)
        {
            CollabSession collabSessionToUpdate = collabSessions[session];
            // Looked up before this record's IsLocallyConnected is cleared, so any locally
            // connected record, including this one, makes it unavailable.
            CollabSession localCollabSession = GetLocallyConnectedCollabSession();

            collabSessionToUpdate.Session = session;
            collabSessionToUpdate.CollabUri = null;
            collabSessionToUpdate.IsCollabActive = false;
            collabSessionToUpdate.IsLocallyConnected = false;
            if (localCollabSession != null)
            {
                collabSessionToUpdate.IsCollabAvailable = false;
            }
            else
            {
                collabSessionToUpdate.IsCollabAvailable = collabSessionToUpdate.Session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed);
            }
            // Listeners get the full property set because the record was just built or rebuilt.
            CollabSessionStateChanged(this, new CollabSessionChangedEventArgs(collabSessionToUpdate, new List<CollabSessionProperties>() { CollabSessionProperties.SessionUpdated, CollabSessionProperties.CollabUriUpdated, CollabSessionProperties.DisconnectedFromCollab, CollabSessionProperties.IsCollabActive, CollabSessionProperties.IsLocallyConnected }));
        }

        /// <summary>
        /// Method handles conference active session state changes
        /// </summary>
        /// <param name="session">reference to the session which is active</param>
        private void HandleAacConferenceActiveSessionStateEvent(IFlareSession session)
        {
            CollabSession collabSessionToUpdate = collabSessions[session];
            // Unlike the generic path, this record stays available when it is itself the locally
            // connected one.
            CollabSession localCollabSession = GetLocallyConnectedCollabSession();

            collabSessionToUpdate.Session = session;
            collabSessionToUpdate.CollabUri = session.WebConferenceUri;
            collabSessionToUpdate.IsCollabActive = session.IsWebConferenceActive;
            // A conference with no local participant yet counts as not joined.
            if (session.GetLocalParticipant() != null)
            {
                collabSessionToUpdate.IsLocallyConnected = session.GetLocalParticipant().HasJoinedWebConference;
            }
            else
            {
                collabSessionToUpdate.IsLocallyConnected = false;
            }
            // Example: if conference A is joined and conference B becomes active, B gets
            // IsCollabAvailable false. If A itself is rebuilt, it takes its CollaborationAllowed
            // value.
            if ((localCollabSession != null) && collabSessionToUpdate != localCollabSession)
            {
                collabSessionToUpdate.IsCollabAvailable = false;
            }
            else
            {
                collabSessionToUpdate.IsCollabAvailable = session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed);
            }

            CollabSessionStateChanged(this, new CollabSessionChangedEventArgs(collabSessionToUpdate, new List<CollabSessionProperties>() { CollabSessionProperties.SessionUpdated, CollabSessionProperties.CollabUriUpdated, CollabSessionProperties.DisconnectedFromCollab, CollabSessionProperties.IsCollabActive, CollabSessionProperties.IsLocallyConnected }));
        }

        /// <summary>
        /// Method handles session ended state changes
        /// </summary>
        /// <param name="session">reference to the session which is ended</param>
        /// <param name="previousState">previous state of the session</param>
        private void HandleEndSessionStateEvent(IFlareSession session, SessionState previousState)
        {
            // An end that follows MergePending lifts the merge-disabled flags on all records and
            // recomputes availability, just as an UndoMerge event would.
            if (previousState == SessionState.MergePending)
            {
                HandleUndoMergeEvent();
            }

            if (collabSessions.ContainsKey(session))
            {
                // Reseting the HasSessionDisabledCollab
                // This can happen in the cases where there are more than 2 calls, 2 merge+ and expanded calls
                // if one of the 2 conferenced call is inprogress and still merged and the part2 calls comes in
                // and transfers the merged call, end of the transfer should undo the hasessiondisabledcollab
                // state of the 2 merged calls (even if that hasn't receviced the undo merge due to message
                // ordering issues.
                if (collabSessions[session].HasSessionDisabledCollab && (session.IsMergePending || session.IsTransferPending))
                {
                    foreach (CollabSession collabSession in collabSessions.Values)
                    {
                        collabSession.HasSessionDisabledCollab = false;
                    }
                }

                // Flags are cleared before the event is raised, so listeners see a disconnected,
                // inactive record. CollabUri is left as it was.
                ResetCollabSessionStatus(collabSessions[session]);

                CollabSessionStateChanged(this, new CollabSessionChangedEventArgs(collabSessions[session], new List<CollabSessionProperties>() { CollabSessionProperties.DisconnectedFromCollab, CollabSessionProperties.IsCollabActive, CollabSessionProperties.IsLocallyConnected }));

                // The record is removed before the recompute, so the ended session can no longer
                // count as locally connected and the other sessions may become available again.
                session.PropertyChanged -= SessionPropertyChangeEventHandler;
                collabSessions.Remove(session);
                UpdateCollabStateOnAllCollabSessions();
            }
        }

        /// <summary>
        /// Method which handles Merge pending event
        /// </summary>
        private void HandleMergePendingEvent()
        {
            // Every record is flagged and notified, but availability is not recomputed here. While
            // flagged, a record raises no availability events in
            // UpdateCollabStateOnAllCollabSessions, and IsCollabAvailableForSession returns false
            // for it.
            foreach (CollabSession collabSession in collabSessions.Values)
            {
                collabSession.HasSessionDisabledCollab = true;
                CollabSessionStateChanged(this
                    , new CollabSessionChangedEventArgs(collabSession
                        , new List<CollabSessionProperties>() { CollabSessionProperties.DisabledCollabBySession }));
            }
        }

        /// <summary>
        /// Method which handles undo merge event
        /// </summary>
        private void HandleUndoMergeEvent()
        {
            // Clears the flag on every record, whichever merge set it, then recomputes. Records
            // whose availability changes in that recompute now raise events again.
            foreach (CollabSession collabSession in collabSessions.Values)
            {
                collabSession.HasSessionDisabledCollab = false;
            }

            UpdateCollabStateOnAllCollabSessions();
        }

        /// <summary>
        /// Method resets the collab availability status for the session
        /// </summary>
        /// <param name="collabSessionToReset">reference to the session for which collab has to be reset</param>
        private void ResetCollabSessionStatus(CollabSession collabSessionToReset)
        {
            // Clears availability, the merge flag, activity and local connection. The record's URI
            // and session are not touched.
            collabSessionToReset.IsCollabAvailable = false;
            collabSessionToReset.HasSessionDisabledCollab = false;
            collabSessionToReset.IsCollabActive = false;
            collabSessionToReset.IsLocallyConnected = false;
        }

        /// <summary>
        /// Method handles change of session object
        /// </summary>
        /// <param name="e">session object change event args</param>
        private void HandleSessionObjectChangeEvent(SessionObjectChangedEventArgs e)
        {
            CollabSession collabSessionContents = null;
            // The old record is taken out and kept, so that for a conference it can be passed on
            // to the new record's constructor.
            if (collabSessions.TryGetValue(e.OldFlareSession, out collabSessionContents))
            {
                e.OldFlareSession.PropertyChanged -= SessionPropertyChangeEventHandler;
                collabSessions.Remove(e.OldFlareSession);
            }
            if (e.NewFlareSession is IAacConference)
            {
                // For conference sessions the old record is passed to the CollabSession
                // constructor; other session types start from a fresh record.
                collabSessions[e.NewFlareSession] = new CollabSession(e.NewFlareSession, collabSessionContents);
            }
            else
            {
                collabSessions[e.NewFlareSession] = new CollabSession(e.NewFlareSession);
            }

            e.NewFlareSession.PropertyChanged += SessionPropertyChangeEventHandler;
            // The active-state handler then sets URI, activity, local connection and availability
            // from the new session object and raises the full change event. No recompute of the
            // other records follows.
            if (e.NewFlareSession is IAacConference)
            {
                HandleAacConferenceActiveSessionStateEvent(e.NewFlareSession);
            }
            else
            {
                HandleGenericActiveSessionStateEvent(e.NewFlareSession);
            }
        }

        /// <summary>
        /// Method applies the collab connectivity for the given session
        /// </summary>
        /// <param name="collabSession">reference to the collabsession</param>
        /// <param name="isLocallyCollabConnected">true if the session has to be set to conntected else false</param>
        private void ApplyCollabConnectivityState(CollabSession collabSession, bool isLocallyCollabConnected)
        {
            CollabSession localCollabSession = GetLocallyConnectedCollabSession();
            // A 'joined' report for one record is dropped while a different record is already
            // locally connected, so a second record is not marked joined through this path.
            if (isLocallyCollabConnected && (localCollabSession != null) && collabSession != localCollabSession)
            {
                //DoNothing
            }
            else
            {
                // The pending markers decide whether a report is a confirmation or one to ignore.
                // Example: after RequestEndCollabSession on A, a 'joined' report for A returns
                // early. The next 'not joined' report clears the marker and leaves A disconnected.
                if (!isLocallyCollabConnected)
                {
                    // A 'not joined' report is ignored while a start is pending for this record.
                    if (IsCollabConnectingForSession(collabSession.Session))
                    {
                        return;
                    }
                    else if (IsCollabDisconnectingForSession(collabSession.Session))
                    {
                        disconnectingCollabSession = null;
                    }
                }
                else
                {
                    // A 'joined' report confirms a pending start and clears its marker.
                    if (IsCollabConnectingForSession(collabSession.Session))
                    {
                        connectingCollabSession = null;
                    }
                    else if (IsCollabDisconnectingForSession(collabSession.Session))
                    {
                        return;
                    }

                    // Joining also marks collaboration active, while leaving leaves IsCollabActive
                    // unchanged.
                    collabSession.IsCollabActive = isLocallyCollabConnected;
                }
                collabSession.IsLocallyConnected = isLocallyCollabConnected;

                // Recomputed after every applied change, since joining or leaving alters the
                // availability of all other records.
                UpdateCollabStateOnAllCollabSessions();
            }
        }

        /// <summary>
        /// Method to update the collab state on all collab sessions
        /// </summary>
        private void UpdateCollabStateOnAllCollabSessions()
        {
            // Found once before the loop; nothing in the loop changes IsLocallyConnected, so the
            // same record counts as local throughout.
            CollabSession localCollabSession = GetLocallyConnectedCollabSession();
            bool prevCollabAvailability;
            foreach (CollabSession collabSession in collabSessions.Values)
            {
                // A null value is logged and skipped, so the remaining records are still
                // recomputed.
                if (collabSession == null)
                {
                    logger.Write(TraceEventType.Error, "null collab session in collabSessions dictionary.");
                    continue;
                }

                prevCollabAvailability = collabSession.IsCollabAvailable;

                // The local record's availability follows CollaborationAllowed alone, and only
                // while no merge has disabled it. A change raises DisconnectedFromCollab.
                if (localCollabSession == collabSession)
                {
                    if (!collabSession.HasSessionDisabledCollab
                        && collabSession.IsCollabAvailable != collabSession.Session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed))
                    {
                        collabSession.IsCollabAvailable = collabSession.Session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed);
                        CollabSessionStateChanged(this
                            , new CollabSessionChangedEventArgs(collabSession
                                , new List<CollabSessionProperties>() { CollabSessionProperties.DisconnectedFromCollab }));
                    }
                    collabSession.Session.WebCollaborationState = GetCurrentState(collabSession.Session, collabSession);
                    continue;
                }

                // Example: with A joined, B and C both become unavailable. With nobody joined, a
                // conference follows CollaborationAllowed; any other session also needs no merge
                // or transfer pending.
                if (localCollabSession != null)
                {
                    collabSession.IsCollabAvailable = false;
                }
                else
                {
                    if (collabSession.Session is IAacConference)
                    {
                        collabSession.IsCollabAvailable = collabSession.Session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed);
                    }
                    else
                    {
                        if (collabSession.Session.IsMergePending || collabSession.Session.IsTransferPending)
                        {
                            collabSession.IsCollabAvailable = false;
                        }
                        else
                        {
                            collabSession.IsCollabAvailable = collabSession.Session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed);
                        }
                    }
                }

                // Availability is still updated while a merge has disabled collaboration, but no
                // event is raised for that record.
                if (!collabSession.HasSessionDisabledCollab && (prevCollabAvailability != collabSession.IsCollabAvailable))
                {
                    CollabSessionStateChanged(this
                        , new CollabSessionChangedEventArgs(collabSession
                        , new List<CollabSessionProperties>() { CollabSessionProperties.DisconnectedFromCollab }));
                }
                // WebCollaborationState is written back onto the session on every pass, whether or
                // not availability changed.
                collabSession.Session.WebCollaborationState = GetCurrentState(collabSession.Session, collabSession);
            }

        }

        /// <summary>
        /// Method returns the connected collab session
        /// </summary>
        /// <returns>reference to the connected collab session</returns>
        private CollabSession GetLocallyConnectedCollabSession()
        {
            // Returns the first record flagged IsLocallyConnected in dictionary enumeration order,
            // or null when none is.
            foreach (CollabSession collabSession in collabSessions.Values)
            {
                if (collabSession.IsLocallyConnected)
                {
                    return collabSession;
                }
            }
            return null;
        }
        #endregion

        #region Event Handler methods for property changes

        /// <summary>
        /// Method handles aac session collabUri update event
        /// </summary>
        /// <param name="session">session whose collabUri was updated</param>
        private void HandleAacSessionCollabUriUpdateEvent(IAacConference session)
        {
            CollabSession target = null;
            if (collabSessions.TryGetValue(session, out target))
            {
                // Kept so the event is raised only when availability actually flips.
                bool prevCollabAvailability = target.IsCollabAvailable;

                CollabSession localCollabSession = GetLocallyConnectedCollabSession();
                target.CollabUri = session.WebConferenceUri;
                // Without a URI the conference is not offered. With a URI and nobody joined, it is
                // offered if it is locally moderated or already active and CollaborationAllowed is
                // on. With someone joined, only the joined record stays available.
                if (target.CollabUri != null)
                {
                    if (localCollabSession == null)
                    {
                        if ((session.IsLocallyModerated || target.IsCollabActive) && session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed))
                        {
                            target.IsCollabAvailable = true;
                        }
                        else
                        {
                            target.IsCollabAvailable = false;
                        }
                    }
                    else
                    {
                        if (target != localCollabSession)
                        {
                            target.IsCollabAvailable = false;
                        }
                        else
                        {
                            target.IsCollabAvailable = true;
                        }
                    }
                }
                else
                {
                    target.IsCollabAvailable = false;
                }

                if (prevCollabAvailability != target.IsCollabAvailable)
                {
                    CollabSessionStateChanged(this
                        , new CollabSessionChangedEventArgs(target
                            , new List<CollabSessionProperties>()
                                { CollabSessionProperties.CollabUriUpdated, CollabSessionProperties.DisconnectedFromCollab }));
                }
            }
        }

        /// <summary>
        /// Method handles aac session is collabActive update event
        /// </summary>
        /// <param name="session">session whose collabActive state was updated</param>
        private void HandleAacSessionIsCollabActiveUpdateEvent(IAacConference session)
        {
            CollabSession target = null;
            if (collabSessions.TryGetValue(session, out target))
            {
                // Nothing changes until a local participant exists, since the moderator check
                // below needs it.
                if (session.GetLocalParticipant() == null)
                {
                    return;
                }

                // While this user, as moderator, has a start pending for this conference, activity
                // changes are only logged and the record is left as it is.
                if (IsCollabConnectingForSession(session) && session.GetLocalParticipant().IsModerator)
                {
                    logger.Write(TraceEventType.Information, string.Format("HandleAacSessionIsCollabActiveUpdateEvent is connecting TRUE (absorb event), collabSessionToUpdate.IsCollabAvailable {0} ", target.IsCollabAvailable));
                }
                else
                {
                    CollabSession localCollabSession;

                    target.IsCollabActive = session.IsWebConferenceActive;
                    if (target.IsCollabActive)
                    {
                        localCollabSession = GetLocallyConnectedCollabSession();
                        if (localCollabSession == null)
                        {
                            // This branch only raises availability, for a conference moderated
                            // elsewhere that has a URI and CollaborationAllowed on. Other cases
                            // are settled by the recompute below.
                            if (!session.IsLocallyModerated && (target.CollabUri != null) && session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed))
                            {
                                target.IsCollabAvailable = true;
                            }
                        }
                    }
                    else
                    {
                        // An inactive web conference clears the record's local connection.
                        target.IsLocallyConnected = false;
                    }
                    // The event is held back while a merge has disabled collaboration, but the
                    // recompute below still runs.
                    if (!target.HasSessionDisabledCollab)
                    {
                        CollabSessionStateChanged(this, new CollabSessionChangedEventArgs(target, new List<CollabSessionProperties>() { CollabSessionProperties.IsCollabActive, CollabSessionProperties.DisconnectedFromCollab }));
                    }
                    UpdateCollabStateOnAllCollabSessions();
                }
            }
        }

        /// <summary>
        /// Method handles aac session is locallymoderated update event
        /// </summary>
        /// <param name="session">session whose IsLocallyModerated state was updated</param>
        private void HandleAacSessionIsLocallyModeratedUpdateEvent(IAacConference session)
        {
            CollabSession target = null;
            if (collabSessions.TryGetValue(session, out target))
            {
                bool prevCollabAvailability = target.IsCollabAvailable;

                CollabSession locallyConnectedCollabSession = GetLocallyConnectedCollabSession();

                // When the local user moderates, availability is raised if there is a URI, nobody
                // is joined and CollaborationAllowed is on; otherwise it is left unchanged. When
                // moderation lies elsewhere, availability follows CollaborationAllowed unless a
                // different record is joined.
                if (session.IsLocallyModerated)
                {
                    if (target.CollabUri != null && locallyConnectedCollabSession == null && target.Session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed))
                    {
                        target.IsCollabAvailable = true;
                    }
                }
                else
                {
                    if ((locallyConnectedCollabSession == null || locallyConnectedCollabSession == target)
                        && target.Session.IsEnabled(FlareCapabilityIdentifier.CollaborationAllowed))
                    {
                        target.IsCollabAvailable = true;
                    }
                    else
                    {
                        target.IsCollabAvailable = false;
                    }
                }

                if (prevCollabAvailability != target.IsCollabAvailable)
                {
                    CollabSessionStateChanged(this
                        , new CollabSessionChangedEventArgs(target
                            , new List<CollabSessionProperties>() { CollabSessionProperties.DisconnectedFromCollab }));
                }
            }
        }

        /// <summary>
        /// Method handles aac session is created update event
        /// </summary>
        /// <param name="session">reference to the session on which iscreated is updated</param>
        private void HandleAacSessionIsCreatedUpdateEvent(IAacConference session)
        {
            CollabSession collabSessionToUpdate = null;
            if (collabSessions.TryGetValue(session, out collabSessionToUpdate))
            {
                // Replays the single-property handlers for values already set when the conference
                // is created, URI first so the later ones see it. Unset values are skipped.
                if (session.WebConferenceUri != null)
                {
                    HandleAacSessionCollabUriUpdateEvent(session);
                }
                if (session.IsWebConferenceActive)
                {
                    HandleAacSessionIsCollabActiveUpdateEvent(session);
                }
                if (session.IsLocallyModerated)
                {
                    HandleAacSessionIsLocallyModeratedUpdateEvent(session);
                }
            }
        }
        #endregion

        /// <summary>
        /// Method returns if the collab is connecting for the session
        /// </summary>
        /// <param name="session">the session for which the check is performed</param>
        /// <returns>true if collab is connecting for the session else false</returns>
        private bool IsCollabConnectingForSession(IFlareSession session)
        {
            // The session must be tracked, because it is looked up with the dictionary indexer.
            // The marker is compared to the record by reference.
            if ((connectingCollabSession != null) && connectingCollabSession == collabSessions[session])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Method returns if the collab is disconnecting for the session
        /// </summary>
        /// <param name="session">the session for which the check is performed</param>
        /// <returns>true if collab is disconnecting for the session else false</returns>
        private bool IsCollabDisconnectingForSession(IFlareSession session)
        {
            // Same rule as IsCollabConnectingForSession, applied to the end-request marker.
            if ((disconnectingCollabSession != null) && disconnectingCollabSession == collabSessions[session])
            {
                return true;
            }
            return false;
        }

        private CollaborationState GetCurrentState(IFlareSession flareSession, CollabSession collabSession)
        {
            // Checks run in priority order. Example: a conference that is not locally moderated,
            // with its web conference inactive and nobody joined, gives
            // ConferenceWaitingToBeStarted. The same conference while another record is joined
            // gives OtherSessionJoinedMM.
            if (flareSession is ICMConference)
            {
                return CollaborationState.CMAutoStart;
            }
            else if (flareSession.IsCollabLocallyConnected)
            {
                return CollaborationState.JoinedMM;
            }
            else
            {
                CollabSession localCollabSession = GetLocallyConnectedCollabSession();
                if (localCollabSession != null)
                {
                    if (localCollabSession != collabSession)
                    {
                        return CollaborationState.OtherSessionJoinedMM;
                    }
                    else
                    {
                        return CollaborationState.JoinedMM;
                    }
                }
                else if (flareSession is ITwoPartySession)
                {
                    // For two-party sessions, the capability manager's PMAvailable check decides
                    // the state rather than the session's own capabilities.
                    if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.PMAvailable))
                    {
                        return CollaborationState.PMAvailable;
                    }
                    else
                    {
                        return CollaborationState.PMUnavailable;
                    }
                }
                else if (flareSession is IAacConference)
                {
                    if (flareSession.IsLocallyModerated)
                    {
                        if (flareSession.WebConferenceUri == null)
                        {
                            return CollaborationState.ConferenceLaunchFailed;
                        }
                        else
                        {
                            return CollaborationState.PMAvailable;
                        }
                    }
                    else
                    {
                        if (!flareSession.IsWebConferenceActive)
                        {
                            return CollaborationState.ConferenceWaitingToBeStarted;
                        }
                        else
                        {
                            return CollaborationState.PMAvailable;
                        }
                    }
                }
            }
            // Reached by sessions that are neither two-party nor conference types while nobody is
            // joined.
            return CollaborationState.ConferenceUninitialized;
        }

        private void SessionPropertyChangeEventHandler(object sender, PropertyChangedEventArgs e)
        {
            IFlareSession session = sender as IFlareSession;
            CollabSession collabSession = null;

            if (session != null)
            {
                if (collabSessions.TryGetValue(session, out collabSession))
                {
                    // Only a session turning video on triggers a full recompute; video turning off
                    // and other property changes are ignored.
                    if (e.PropertyName == "IsVideo" && session.IsVideo)
                    {
                        UpdateCollabStateOnAllCollabSessions();
                    }
                }
            }
        }

        /// <summary>
        /// Handles a start request for a tracked session; untracked sessions are ignored.
        /// </summary>
        public void RequestStartCollabSession(IFlareSession session)
        {
            if (collabSessions.ContainsKey(session))
            {
                // A start cancels a pending end for the same record.
                if (disconnectingCollabSession != null && (disconnectingCollabSession == collabSessions[session]))
                {
                    disconnectingCollabSession = null;
                }
                // Applied before the connecting marker is set, so this call is not taken as a
                // confirmation. Afterwards, 'not joined' reports for this record are ignored until
                // a 'joined' report clears the marker. If another record is already joined, the
                // apply does nothing, but the marker is still set.
                ApplyCollabConnectivityState(collabSessions[session], true);
                logger.Write(TraceEventType.Information, "RequestStartCollabSession: connectingCollabSession.  URI: {0}" + (session.WebConferenceUri != null ? session.WebConferenceUri.ToString() : string.Empty));
                connectingCollabSession = collabSessions[session];
            }
        }

        public void RequestEndCollabSession(IFlareSession session)
        {
            if (session == null)
            {
                logger.Write(TraceEventType.Information, "RequestEndCollabSession: session content is emtpy. Skip..");
                return;
            }
            if (collabSessions.ContainsKey(session))
            {
                if (connectingCollabSession != null && connectingCollabSession == collabSessions[session])
                {
                    connectingCollabSession = null;
                }
                // Applied before the disconnecting marker is set. Afterwards, 'joined' reports for
                // this record are ignored until a 'not joined' report clears the marker.
                ApplyCollabConnectivityState(collabSessions[session], false);
                disconnectingCollabSession = collabSessions[session];
            }
        }

        /// <summary>
        /// Method used to inform the collabservice wether the pageload has failed
        /// </summary>
        /// <param name="session"></param>
        public void CollabPageLoadFailed(IFlareSession session)
        {
            if (collabSessions.ContainsKey(session))
            {
                // Both markers are cleared first, so the following disconnect is applied without
                // any early return and no marker is left behind.
                if (connectingCollabSession != null && connectingCollabSession == collabSessions[session])
                {
                    connectingCollabSession = null;
                }
                if (disconnectingCollabSession != null && disconnectingCollabSession == collabSessions[session])
                {
                    disconnectingCollabSession = null;
                }
                ApplyCollabConnectivityState(collabSessions[session], false);
            }
        }

        /// <summary>
        /// Combines the record's stored state with capability manager checks, and returns false
        /// rather than throwing for a session it does not track.
        /// </summary>
        public bool IsCollabAvailableForSession(IFlareSession session)
        {
            CollabSession collabSession = null;
            if (session == null || !collabSessions.TryGetValue(session, out collabSession))
            {
                return false;
            }

            // Checks run in this order: merge flag, CollaborationEnabled, PMAvailable for
            // two-party sessions, then the stored flag. Example: a tracked two-party session with
            // IsCollabAvailable true but PMAvailable off returns false.
            if (collabSession.HasSessionDisabledCollab)
            {
                return false;
            }
            if (!flareCapabilityManager.CanDo(FlareCapabilityIdentifier.CollaborationEnabled))
            {
                return false;
            }
            if (collabSession.Session is ITwoPartySession && !flareCapabilityManager.CanDo(FlareCapabilityIdentifier.PMAvailable))
            {
                return false;
            }
            return collabSession.IsCollabAvailable;
        }
    }
}
