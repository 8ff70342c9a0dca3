/*
 * Turns each event raised for a spotlight into UI and session actions that depend on the
 * spotlight's current state-machine state. The public DoOperationsForEventInState is the entry
 * point. It first runs the base class's common handling for the event. Next it runs the merge
 * handling if the state is one of the two merge-pending types, and then at most one state-specific
 * handler picked by the state's runtime type. The handlers work through references held by the
 * base class: they queue animations on the spotlight control, start or restore its timers, set
 * view-model flags, send mute changes through the root panel's ApplyGlobalMuteState, and send
 * hold, unhold, mute or end requests to the session service.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;

using Flare.SessionService.Interfaces;
using Flare.Framework.Interfaces;

using SpotlightView.CustomControl;
using SpotlightView.Enums;
using SpotlightView.StateMachine;

namespace SpotlightView.Controller
{
    /// <summary>
    /// This class has all the application logic for a <code>SpotlightController</code>.
    /// For a more detailed description of this class, see {@link BaseSpotlightController}.
    /// </summary>
    public class SpotlightController : SpotlightView.Controller.BaseSpotlightController
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rootPanel">visual component to display all the <code>Spotlight</code>s</param>
        /// <param name="sl"><code>Spotlight</code> associated with this manager</param>
        /// <param name="position"><code>Spotlight</code> position associated with this manager</param>
        /// <param name="sm"><code>SpotlightStateMachine</code> for this session</param>
        public SpotlightController(SpotlightView.CustomControl.SpotlightRootPanel rootPanel, SpotlightView.CustomControl.SpotlightInstance sl, SpotlightView.CustomControl.SpotlightPositionEnum position, SpotlightView.StateMachine.SpotlightStateMachine sm, SpotlightView.SpotlightRotationController rController, Flare.SessionService.Interfaces.ISessionService sessionService)
            : base(rootPanel, sl, position, sm, rController, sessionService)
        {
        }

        /// <summary>
        /// Do the state machine actions for a particular event relative to a current state.
        /// First do the common operations that do not depend on the current state. Then
        /// do the common operations that depend on the current state. Last do the specific
        /// operations based on <code>SpotlightSessionEvent</code>.
        /// </summary>
        /// <param name="sessionEvent">the type of event that arose for this spotlight</param>
        /// <param name="state">this spotlight's current state</param>
        public void DoOperationsForEventInState(SpotlightView.Enums.SpotlightSessionEvent sessionEvent, SpotlightView.StateMachine.AbstractSpotlightState state)
        {
            // update the participant list for this session if necessary
            DoCommonOperationsForEvent(sessionEvent);
            
            // these actions tend to happen on pending states
            if (state is SpotlightView.StateMachine.MergePendingState)
            {
                // This if/else-if is a separate statement from the chain below, so a merge-pending
                // state that matches here still goes on to that chain for its state-specific
                // handling.
                DoPendingStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainMergePendingState)
            {
                // The off-main merge-pending handler currently has the same body as the main one:
                // it re-enables the call buttons on a revert or a failed merge, and also reapplies
                // the initial hold state on a revert.
                DoOffMainPendingStateOperationsForEvent(sessionEvent);
            }
            
            // Only the first type test that matches in this chain runs. If a listed state type
            // derived from one listed earlier, it would never reach its own handler, so keep
            // derived types above their bases. A state that matches none of the tests gets only
            // the common and pending operations.
            if (state is SpotlightView.StateMachine.ActiveSessionState)
            {
                // Active main-position spotlight: handles hold, mute from a click or from the
                // network, and end.
                DoActiveSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.HoldAndMuteSessionState)
            {
                // Held-and-muted main spotlight: a hold click holds the other active sessions or
                // releases this one, and activation restores the timer along with the stored mute
                // state.
                DoHoldAndMuteSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.HoldSessionState)
            {
                // Held main spotlight: like the held-and-muted case, but a mute click only records
                // a local mute, and activation reads that record.
                DoHoldSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.MainPositionState)
            {
                // Main spotlight before the session is active: Connecting readies the controls and
                // timer, Activated starts them, and End removes the spotlight without a service
                // request.
                DoMainPositionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.MuteSessionState)
            {
                // Muted main spotlight: a mute click acts as unmute, and a network unmute may
                // re-apply a local mute.
                DoMuteSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainActiveSessionState)
            {
                // Active spotlight off the main position: only end and the two kinds of mute are
                // handled, with no hold handling.
                DoOffMainActiveSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainHoldAndMuteSessionState)
            {
                // Held-and-muted off-main spotlight: activation acts only when the session is
                // muted.
                DoOffMainHoldAndMuteSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainHoldSessionState)
            {
                // Held off-main spotlight: activation restores the normal timer and applies Unmute
                // without checking any local-mute flag.
                DoOffMainHoldSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainMuteSessionState)
            {
                // Muted off-main spotlight: a mute click applies Unmute, and a network unmute may
                // re-apply a local mute.
                DoOffMainMuteSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainPendingEndSessionState)
            {
                // The handler for this state has an empty body, so only the common and pending
                // operations take effect.
                DoOffMainPendingEndSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainPendingHoldSessionState)
            {
                // Only End is forwarded while an off-main hold is pending.
                DoOffMainPendingHoldSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainOutgoingSessionState)
            {
                // Off-main outgoing session: End is forwarded, and activation starts a hidden
                // timer and shows the active controls.
                DoOffMainOutgoingSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainPendingUnholdSessionState)
            {
                // Off-main pending unhold: End is forwarded, and activation restores the timer
                // once the network no longer reports a hold.
                DoOffMainPendingUnholdSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OffMainPositionState)
            {
                // Off-main spotlight before activation: Connecting and Incoming ready the
                // controls, and End removes the spotlight through the root panel.
                DoOffMainPositionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.OutgoingSessionState)
            {
                // Main outgoing session: End is forwarded, and activation starts the visible timer
                // without sending any mute command.
                DoOutgoingSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.PendingActiveEndSessionState)
            {
                // Pending end in the active main position: only End is forwarded again.
                DoPendingActiveEndSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.PendingHoldSessionState)
            {
                // Pending hold: only End is forwarded, and every other event waits for the state
                // to change.
                DoPendingHoldSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.PendingMuteSessionState)
            {
                // Pending mute: only End is forwarded.
                DoPendingMuteSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.PendingUnholdSessionState)
            {
                // Pending unhold: End is forwarded, and activation restores the timer and mute
                // state once the hold has cleared.
                DoPendingUnholdSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.PendingUnmuteSessionState)
            {
                // Pending unmute: only End is forwarded.
                DoPendingUnmuteSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.EmptyMainSessionState)
            {
                // Empty main spotlight: a participant update adds the next spotlight, Connecting
                // and Activated bring up the controls, and RemoveSpotlight hides and removes it.
                DoEmptyMainSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.EmptyOffMainSessionState)
            {
                // Empty off-main spotlight: same events as the empty main case, but activation
                // uses the hidden timer.
                DoEmptyOffMainSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.HiddenSessionState)
            {
                // Hidden spotlight: reacts only to Activated.
                DoHiddenSessionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.RotateToMainPositionState)
            {
                // Rotating into the main position: activation picks its timer handling from the
                // state the rotation started in.
                DoRotateToMainPositionStateOperationsForEvent(sessionEvent);
            }
            else if (state is SpotlightView.StateMachine.RotateToOffMainPositionState)
            {
                // Rotating off the main position: activation picks the timer from the mute flag
                // and the rotation's starting state.
                DoRotateToOffMainPositionStateOperationsForEvent(sessionEvent);
            }
        }
        
        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>ActiveSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoActiveSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the active main state only hold, mute (clicked or from the network), end and
            // forced unhold are named; any other event passes through the switch and does nothing.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.HoldSessionClicked:
                    // Before the hold request is sent, animations are queued to show the hold and
                    // dialpad icons disabled, and the view model's mute icon is turned off.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_HOLD_ICON));
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_DIALPAD_ICON));
                    SpotlightViewModelReference.IsMuteIconEnabled = false;
                    // The request depends on the network session's type. An IAacConference is held
                    // through RequestConferenceHold with true. A two-party session or an
                    // ICMConference goes through RequestHoldSession. A session of any other type
                    // gets the icon changes but no request.
                    if (SpotlightSessionReference.NetworkSession is IAacConference)
                    {
                        sessionService.RequestConferenceHold((IAacConference) SpotlightSessionReference.NetworkSession, true);
                    }
                    else if (SpotlightSessionReference.NetworkSession is ITwoPartySession || SpotlightSessionReference.NetworkSession is ICMConference)
                    {
                        sessionService.RequestHoldSession(SpotlightSessionReference.NetworkSession);
                    }
                    break;

                // A network mute and a user mute click are handled the same way: the root panel
                // applies a Mute command built from this spotlight's session.
                case SpotlightView.Enums.SpotlightSessionEvent.OnNetworkMute:
                case SpotlightView.Enums.SpotlightSessionEvent.MuteSessionClicked:
                    // Mute changes go through the root panel's ApplyGlobalMuteState with a command
                    // that holds this session and the operation type, not directly to the session
                    // service.
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    // Ending asks the session service to end the network session, with false as
                    // the second argument. This handler does not remove the spotlight; that is
                    // left to later events.
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
                case SpotlightView.Enums.SpotlightSessionEvent.UnholdSessionForced:
                    // do nothing in this state
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>HoldAndMuteSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoHoldAndMuteSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the held-and-muted main state, hold, activation and end are handled; a mute click
            // is not listed here and has no state-specific effect.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.HoldSessionClicked:
                    // The hold icon is queued to show its disabled look before either of the two
                    // requests below is made.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_HOLD_ICON));
                    
					// If another spotlight's session is active, the root panel is asked to hold
					// all other active sessions, and nothing is sent for this session. Only when
					// no other session is active is this session's own release requested.
					if (SpotlightRootPanelReference.AtLeastOneOtherActiveSessionExists())
					{
						SpotlightRootPanelReference.PerformSpotlightUIAction(SpotlightReference, SpotlightView.CustomControl.SpotlightActionEnum.REQUEST_HOLD_ALL_OTHER_ACTIVE_SESSIONS);
					}
					else
					{
                        // An IAacConference is released with RequestConferenceHold and false. A
                        // two-party session or an ICMConference uses RequestUnHoldSession. Other
                        // session types get no request.
                        if (SpotlightSessionReference.NetworkSession is IAacConference)
                        {
                            sessionService.RequestConferenceHold((IAacConference) SpotlightSessionReference.NetworkSession, false);
                        }
                        else if (SpotlightSessionReference.NetworkSession is ITwoPartySession || SpotlightSessionReference.NetworkSession is ICMConference)
                        {
                            sessionService.RequestUnHoldSession(SpotlightSessionReference.NetworkSession);
                        }
					}
                    break;
                    
                // Activation here comes after an unhold, and its work runs only once the network
                // session reports it is no longer held.
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:

                    // While IsHeld is still true, the event is ignored, and the timer stays in its
                    // held form.
                    if (!session.NetworkSession.IsHeld)
                    {
                        // IsSessionMuted picks how the session resumes. A muted session restores
                        // the timer with RestoreActiveSessionTimerWithMute and re-applies Mute.
                        // Otherwise the plain timer is restored and Unmute is applied, so the mute
                        // from before the hold is kept either way.
                        if (SpotlightViewModelReference.IsSessionMuted)
                        {
                            SpotlightReference.RestoreActiveSessionTimerWithMute();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                        else
                        {
                            SpotlightReference.RestoreActiveSessionTimer();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        }
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    // End is forwarded to the session service in the same way as in the active
                    // state.
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>HoldSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoHoldSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the held main state, hold, activation, end, mute and forced unhold are named.
            // Forced unhold has an empty case.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.HoldSessionClicked:
                    // Same sequence as in the held-and-muted state: the hold icon is disabled
                    // first, then other sessions are held or this one is released.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_HOLD_ICON));

					// With another active session present, the root panel holds the others and
					// this session stays held. Otherwise this session's unhold is requested below.
					if (SpotlightRootPanelReference.AtLeastOneOtherActiveSessionExists())
					{
						SpotlightRootPanelReference.PerformSpotlightUIAction(SpotlightReference, SpotlightView.CustomControl.SpotlightActionEnum.REQUEST_HOLD_ALL_OTHER_ACTIVE_SESSIONS);
					}
                    else
                    {
                        // The type test picks RequestConferenceHold(…, false) for an
                        // IAacConference and RequestUnHoldSession for two-party or ICMConference
                        // sessions.
                        if (SpotlightSessionReference.NetworkSession is IAacConference)
                        {
                            sessionService.RequestConferenceHold((IAacConference) SpotlightSessionReference.NetworkSession, false);
                        }
                        else if (SpotlightSessionReference.NetworkSession is ITwoPartySession || SpotlightSessionReference.NetworkSession is ICMConference)
                        {
                            sessionService.RequestUnHoldSession(SpotlightSessionReference.NetworkSession);
                        }
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Nothing happens until the network session reports it is no longer held.
                    if (!session.NetworkSession.IsHeld)
                    {
                        // The plain timer is always restored here, even when the session stays
                        // muted, unlike the held-and-muted path, which uses the muted timer form.
                        SpotlightReference.RestoreActiveSessionTimer();

                        // Trace: if the user clicked mute during the hold, IsSessionLocallyMuted
                        // is true, so no Unmute is applied and the session comes back muted.
                        // Without that click, Unmute is applied.
                        if (!SpotlightViewModelReference.IsSessionLocallyMuted)
                        {
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        }
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.MuteSessionClicked:
                    // A mute click while held sends no request and applies no command. It only
                    // sets the local-mute flag that the Activated case reads when the hold ends.
                    SpotlightViewModelReference.IsSessionLocallyMuted = true;
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.UnholdSessionForced:
                    // do nothing in this state
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>MainPositionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoMainPositionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // Main-position state before the session is active: only Connecting, Activated and
            // EndSessionClicked have effects.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.Connecting:
                    // Connecting shows the call controls, enables End, readies the timer without
                    // starting it, and applies Unmute so the new session starts unmuted.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS));
                    SpotlightViewModelReference.IsEndEnabled = true;
                    SpotlightReference.ReadySessionTimer();
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Activation starts the visible timer. Animations are queued in order: the
                    // fade-in first, then the active-state controls.
                    SpotlightReference.StartSessionTimer();
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS));
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    // The session's duration tick timer is started once the session is active. It
                    // is separate from the spotlight's displayed timer started above.
                    session.StartSessionDurationTickTimer();
                    break;

                // In this position End only asks the root panel to remove or clear this spotlight
                // and its session.
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:

                    // don't generate end session command here, it must come from the backend
                        SpotlightRootPanelReference.RemoveOrClearSpotlightSession(SpotlightSessionReference, SpotlightReference);   
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>MuteSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoMuteSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the muted main state, a mute click, a network unmute, a hold click and End are
            // handled.
            switch (sessionEvent)
            {
                // A mute click here is an unmute request with three outcomes. Lecture-muted and
                // not locally moderated: nothing is done. Moderator-muted: the moderator mute is
                // lifted on the network and Unmute is applied. Otherwise: only the local Unmute is
                // applied.
                case SpotlightView.Enums.SpotlightSessionEvent.MuteSessionClicked:
                    //If we are in lecture mode and the user is locally moderated then they should be able to unmute
                    if (SpotlightViewModelReference.IsSessionLectureMuted && !SpotlightViewModelReference.IsSessionLocallyModerated)
                    {
                    }
                    else if(SpotlightViewModelReference.IsSessionModeratorMuted)
                    {            
                        //Find THE local participant in this session
                        IConferenceParticipant localParticipant = 
                            ((IAacConference) session.NetworkSession).GetLocalParticipant() as IConferenceParticipant;

                        //Call the framework method to unmute the current session.
                        if (localParticipant != null)
                        {
                            // The local participant's NetworkId is sent in a one-element array
                            // with false to lift its mute in the conference. If
                            // GetLocalParticipant gives nothing that is an IConferenceParticipant,
                            // no request is sent, but the Unmute below still runs.
                            sessionService.RequestConferenceMuteParticipant((IAacConference)session.NetworkSession, new[] { localParticipant.NetworkId }, false);
                        }
                        SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    }
                    else
                    {
                        // Plain local mute: the root panel applies Unmute for this session, and no
                        // request goes to the session service.
                        SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));  
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.HoldSessionClicked:
                    // Holding from the muted state runs the same steps as from the active state:
                    // icons disabled, mute icon off, then a hold request chosen by session type.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_HOLD_ICON));
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_DIALPAD_ICON));
                    SpotlightViewModelReference.IsMuteIconEnabled = false;
                    // An IAacConference goes through RequestConferenceHold with true; a two-party
                    // session or an ICMConference goes through RequestHoldSession.
                    if (SpotlightSessionReference.NetworkSession is IAacConference)
                    {
                        sessionService.RequestConferenceHold((IAacConference) SpotlightSessionReference.NetworkSession, true);
                    }
                    else if (SpotlightSessionReference.NetworkSession is ITwoPartySession || SpotlightSessionReference.NetworkSession is ICMConference)
                    {
                        sessionService.RequestHoldSession(SpotlightSessionReference.NetworkSession);
                    }
                    break;

                // The network has lifted a mute. Trace: with both the moderator and lecture flags
                // false, the first operand is true and the check passes. With either flag set
                // while IsInLectureMode is true, both operands are false and nothing happens. Once
                // past the check, Mute is re-applied only if the user had muted locally, so the
                // network unmute does not undo the user's own mute.
                case SpotlightView.Enums.SpotlightSessionEvent.OffNetworkMute:
                    // remove global mute when a moderator or lecturer has un-muted the session and the session was not locally mute'd when entering
                    // the lecture
                    if (!(SpotlightViewModelReference.IsSessionModeratorMuted || SpotlightViewModelReference.IsSessionLectureMuted) || !SpotlightViewModelReference.IsInLectureMode)
                    {
                        if (SpotlightViewModelReference.IsSessionLocallyMuted)
                        {
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    // End is forwarded to the session service as in the other active states.
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break; 
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainActiveSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainActiveSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // An active off-main spotlight handles End and the two kinds of mute. Hold and other
            // events have no state-specific effect here.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.MuteSessionClicked:
                    // A mute click applies Mute through the root panel, the same as in the
                    // main-position active state.
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.OnNetworkMute:
                    // A mute from the network is applied as a Mute command, the same way as a user
                    // click.
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainHoldAndMuteSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainHoldAndMuteSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the held-and-muted off-main state, activation, End and a mute click are handled.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // As in the main position, activation waits until the network session is no
                    // longer held.
                    if (!session.NetworkSession.IsHeld)
                    {
                        // Only a muted session is acted on: its muted timer is restored and Mute
                        // is re-applied. An unmuted, unheld session gets neither a timer restore
                        // nor a mute command here.
                        if (SpotlightViewModelReference.IsSessionMuted)
                        {
                            SpotlightReference.RestoreActiveSessionTimerWithMute();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.MuteSessionClicked:
                    // A mute click while held off main only turns the mute icon back on; no mute
                    // state or request changes.
                    SpotlightViewModelReference.IsMuteIconEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainHoldSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainHoldSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the held off-main state, activation, End and a mute click are handled.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Once the hold has cleared, the plain timer is restored and Unmute is
                    // applied. No local-mute flag is checked on this path.
                    if (!session.NetworkSession.IsHeld)
                    {
                        SpotlightReference.RestoreActiveSessionTimer();
                        SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.MuteSessionClicked:
                    // As in the held-and-muted off-main state, a mute click only turns the mute
                    // icon back on.
                    SpotlightViewModelReference.IsMuteIconEnabled = true;
                    break; 
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainMuteSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainMuteSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the muted off-main state, a network unmute, a mute click and End are handled.
            switch (sessionEvent)
            {
                // Same check as in the muted main state. It passes unless lecture mode is on and a
                // moderator or lecture mute is set, and then Mute is re-applied only if the user
                // had muted locally.
                case SpotlightView.Enums.SpotlightSessionEvent.OffNetworkMute:

                    // remove global mute when a moderator or lecturer has un-muted the session and the session was not locally mute'd when entering
                    // the lecture
                    if (!(SpotlightViewModelReference.IsSessionModeratorMuted || SpotlightViewModelReference.IsSessionLectureMuted) || !SpotlightViewModelReference.IsInLectureMode)
                    {
                        if (SpotlightViewModelReference.IsSessionLocallyMuted)
                        {
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.MuteSessionClicked:
                    // A mute click in the muted state acts as unmute. Unlike the main position,
                    // there is no lecture or moderator check before Unmute is applied.
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainPendingHoldSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainPendingHoldSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // While an off-main hold is pending, only End reaches the session service. Other
            // events wait for the hold result to change the state.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainPendingEndSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainPendingEndSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainOutgoingSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainOutgoingSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the off-main outgoing state, End is forwarded and activation sets up the running
            // session.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Off main, the timer starts through StartSessionTimerHidden, not
                    // StartSessionTimer. The queued animations then fade in the end icon, make the
                    // other controls visible, and switch them to the active state, in that order.
                    SpotlightReference.StartSessionTimerHidden();
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON_SET_REST_VISIBLE));                                                           
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));
                    // The new active session starts unmuted, and its duration tick timer begins.
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    session.StartSessionDurationTickTimer();
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainPendingUnholdSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainPendingUnholdSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // Off-main pending unhold: the same End and activation handling as the main-position
            // pending unhold.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Activation does nothing while the network session still reports a hold.
                    if (!session.NetworkSession.IsHeld)
                    {
                        // A muted session gets the muted timer and Mute; otherwise the plain timer
                        // and Unmute, so the mute from before the hold survives the unhold.
                        if (SpotlightViewModelReference.IsSessionMuted)
                        {
                            SpotlightReference.RestoreActiveSessionTimerWithMute();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                        else
                        {
                            SpotlightReference.RestoreActiveSessionTimer();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OffMainPositionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOffMainPositionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // Connecting and Incoming share one case: the end icon fades in with the other
            // controls made visible, the timer is readied but not started, and Unmute is applied.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.Connecting:
                case SpotlightView.Enums.SpotlightSessionEvent.Incoming:
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON_SET_REST_VISIBLE));
                    SpotlightReference.ReadySessionTimer();
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    // End in this position removes or clears the spotlight through the root panel,
                    // with no request to the session service, as in the main position.
                    SpotlightRootPanelReference.RemoveOrClearSpotlightSession(SpotlightSessionReference, SpotlightReference);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>OutgoingSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoOutgoingSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the main outgoing state, End is forwarded and activation starts the session
            // display.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Activation starts the visible timer, shows the active-state controls and
                    // starts the duration tick timer. No mute command is applied on this path.
                    SpotlightReference.StartSessionTimer();
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));
                    session.StartSessionDurationTickTimer();
                    break;  
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>PendingActiveEndSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoPendingActiveEndSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // While an end is pending, another End click sends the end request again; all other
            // events are ignored.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>PendingHoldSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoPendingHoldSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // While a hold is pending, only End is forwarded.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>PendingMuteSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoPendingMuteSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // While a mute is pending, only End is forwarded.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>PendingUnholdSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoPendingUnholdSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the pending unhold state, activation and End are handled.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:

                    // Activation here comes after an unhold request, but it is acted on only once
                    // the network session has stopped reporting a hold.
                    if (!session.NetworkSession.IsHeld)
                    {
                        // IsSessionMuted picks the resume path: the muted timer plus Mute, or the
                        // plain timer plus Unmute.
                        if (SpotlightViewModelReference.IsSessionMuted)
                        {
                            SpotlightReference.RestoreActiveSessionTimerWithMute();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                        else
                        {
                            SpotlightReference.RestoreActiveSessionTimer();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        }
                    }
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    // End is forwarded while an unhold is still pending.
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
                    
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>PendingUnmuteSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoPendingUnmuteSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.EndSessionClicked:
                    sessionService.RequestEndSession(SpotlightSessionReference.NetworkSession, false);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>EmptyMainSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoEmptyMainSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // In the empty main state, participant updates, Connecting, Activated and
            // RemoveSpotlight are handled.
            switch (sessionEvent)
            {
                // A participant update on an empty spotlight may show its end and add-participant
                // icons, and it always asks the root panel for another spotlight.
                case SpotlightView.Enums.SpotlightSessionEvent.ParticipantUpdated:

                    // add an empty spotlightLight
                    if(SpotlightView.CustomControl.SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE == SpotlightReference.spotlightAnchor.SpotlightAnchorState)
                    {
                        // The end icon fades in only when the anchor is in PLUS_STATE. Only the
                        // Desktop application variant also fades in the add-participant icon.
                        SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON));
                        
                        if (SpotlightViewModelReference.FlareVariant == Flare.FlarePolicy.Enums.ApplicationVariant.Desktop)
                        {
                            SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_ADD_PARTICIPANT_ICON));
                        }
                    }
                    
                    // This runs whatever the anchor state: the root panel adds a spotlight in the
                    // Next position, with null as the second argument.
                    SpotlightRootPanelReference.AddSpotlightInPosition(SpotlightView.CustomControl.SpotlightPositionEnum.Next, null);
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.Connecting:
                    // Connecting here runs the same steps as in MainPositionState: show the
                    // controls, enable End, ready the timer, apply Unmute.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS));
                    SpotlightViewModelReference.IsEndEnabled = true;
                    SpotlightReference.ReadySessionTimer();
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Activation starts the visible timer and queues the fade-in before the
                    // active-state controls.
                    SpotlightReference.StartSessionTimer();
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS));
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));

                    // Trace: if the user muted locally before the session became active,
                    // IsSessionLocallyMuted is true, so no Unmute is applied and the session
                    // starts muted.
                    if (!SpotlightViewModelReference.IsSessionLocallyMuted)
                    {
                        SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    }

                    // The duration tick timer starts whether or not Unmute was applied.
                    session.StartSessionDurationTickTimer();
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.RemoveSpotlight:
                    // The spotlight is hidden first, with 400d as the argument to HideSpotlight,
                    // and then the root panel removes or clears it.
                    SpotlightReference.HideSpotlight(400d);
                    SpotlightRootPanelReference.RemoveOrClearSpotlightSession(SpotlightSessionReference, SpotlightReference);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>EmptyOffMainSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoEmptyOffMainSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // The empty off-main state handles the same four events as the empty main state, with
            // off-main timer and animation variants.
            switch (sessionEvent)
            {
                // Same as the empty main case: the icons depend on PLUS_STATE and the Desktop
                // variant, and a Next spotlight is always requested.
                case SpotlightView.Enums.SpotlightSessionEvent.ParticipantUpdated:

                    // add an empty spotlightLight
                    if(SpotlightView.CustomControl.SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE == SpotlightReference.spotlightAnchor.SpotlightAnchorState)
                    {
                        SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON));
                        
                        if (SpotlightViewModelReference.FlareVariant == Flare.FlarePolicy.Enums.ApplicationVariant.Desktop)
                        {
                            SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_ADD_PARTICIPANT_ICON));
                        }
                    }
                    
                    // This runs whatever the anchor state, passing null as the second argument.
                    SpotlightRootPanelReference.AddSpotlightInPosition(SpotlightView.CustomControl.SpotlightPositionEnum.Next, null);
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.Connecting:
                    // Here the timer is readied before the controls fade in, and End is enabled
                    // afterwards; the main-position version queues the fade-in first.
                    SpotlightReference.ReadySessionTimer();
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS));
                    SpotlightViewModelReference.IsEndEnabled = true;
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Off main, the timer starts hidden, and ReadyToShowCallControls is queued
                    // before the active-state controls, not FADE_IN_CALL_CONTROLS.
                    SpotlightReference.StartSessionTimerHidden();
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.ReadyToShowCallControls));
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));

                    // A local mute set before activation suppresses the Unmute, as in the empty
                    // main state.
                    if (!SpotlightViewModelReference.IsSessionLocallyMuted)
                    {
                        SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    }

                    // The duration tick timer starts in either case.
                    session.StartSessionDurationTickTimer();
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.RemoveSpotlight:
                    // As in the empty main state, the spotlight is hidden before the root panel
                    // removes or clears it.
                    SpotlightReference.HideSpotlight(400d);
                    SpotlightRootPanelReference.RemoveOrClearSpotlightSession(SpotlightSessionReference, SpotlightReference);
                    break;
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>HiddenSessionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoHiddenSessionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // Every event other than Activated is ignored while the spotlight is hidden.
            if (sessionEvent == SpotlightView.Enums.SpotlightSessionEvent.Activated)
            {
                // On activation the view model reapplies its initial hold state, the dialpad icon
                // returns to normal, and the active controls are shown. No spotlight timer is
                // started or restored here; only the session's duration tick timer starts.
                SpotlightViewModelReference.ApplyInitialHoldState();
                SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_NORMAL_STATE_DIALPAD_ICON));
                SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));
                session.StartSessionDurationTickTimer();
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>RotateToMainPositionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoRotateToMainPositionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // During a rotation into the main position, Connecting, Activated and the three merge
            // events are handled.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.Connecting:
                    // Connecting readies the timer before queueing the control fade-in, then
                    // applies Unmute.
                    SpotlightReference.ReadySessionTimer();
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS));
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // Activation depends on where the rotation started. FromState is read from
                    // stateMachine.CurrentState cast to RotateToMainPositionState, so the cast
                    // assumes the machine's current state is still this rotation. Coming from
                    // off-main outgoing: the timer and duration tick start.
                    if (((SpotlightView.StateMachine.RotateToMainPositionState) stateMachine.CurrentState).FromState is SpotlightView.StateMachine.OffMainOutgoingSessionState)
                    {
                        SpotlightReference.StartSessionTimer();
                        session.StartSessionDurationTickTimer();
                    }
                    else if (((SpotlightView.StateMachine.RotateToMainPositionState) stateMachine.CurrentState).FromState is SpotlightView.StateMachine.EmptyOffMainSessionState ||
                        ((SpotlightView.StateMachine.RotateToMainPositionState)stateMachine.CurrentState).FromState is SpotlightView.StateMachine.OffMainPositionState)
                    {
                        // Coming from an empty or not-yet-active off-main spotlight: the timer
                        // starts, the controls fade in, End is enabled, Unmute is applied and the
                        // duration tick starts.
                        SpotlightReference.StartSessionTimer();
                        SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS));
                        SpotlightViewModelReference.IsEndEnabled = true;
                        SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        session.StartSessionDurationTickTimer();
                    }
                    else
                    {
                        // Any other starting state means an already running session; its timer is
                        // restored, and IsSessionMuted picks Mute or Unmute.
                        if (SpotlightViewModelReference.IsSessionMuted)
                        {
                            SpotlightReference.RestoreActiveSessionTimerWithMute();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                        else
                        {
                            SpotlightReference.RestoreActiveSessionTimer();
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        }
                    }
                    // The active-state controls are queued after every branch, so they follow any
                    // fade-in queued above.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));
                    break;
                    
                // A reverted merge re-enables all call buttons and reapplies the initial hold
                // state. A failed merge only re-enables the buttons, and MergePending is listed
                // but does nothing.
                case SpotlightView.Enums.SpotlightSessionEvent.RevertMergePending:
                    SpotlightViewModelReference.EnableAllCallControlButtons();
                    SpotlightViewModelReference.ApplyInitialHoldState();
                    break;   
                    
                case SpotlightView.Enums.SpotlightSessionEvent.MergeFailed:
                    SpotlightViewModelReference.EnableAllCallControlButtons();
                    break;   
                    
                case SpotlightView.Enums.SpotlightSessionEvent.MergePending:
                    break;   
            }
        }

        /// <summary>
        /// Do the operations specific to a <code>SpotlightSessionEvent</code> when the
        /// current state is <code>RotateToOffMainPositionState</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do operations for</param>
        private void DoRotateToOffMainPositionStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // During a rotation off the main position, Connecting, Activated and the three merge
            // events are handled.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.Connecting:
                    // Connecting fades in the end icon with the other controls made visible,
                    // readies the timer and applies Unmute.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON_SET_REST_VISIBLE));
                    SpotlightReference.ReadySessionTimer();
                    SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                    break;

                case SpotlightView.Enums.SpotlightSessionEvent.Activated:
                    // No IsHeld check is made here. A muted session gets the muted timer restored
                    // and Mute re-applied.
                    if (SpotlightViewModelReference.IsSessionMuted)
                    {
                        SpotlightReference.RestoreActiveSessionTimerWithMute();
                        SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Mute));
                    }
                    else
                    {
                        // An unmuted session gets the hidden timer started and Unmute applied.
                        SpotlightReference.StartSessionTimerHidden();
                        SpotlightRootPanelReference.ApplyGlobalMuteState(new SpotlightView.Commands.FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, SpotlightView.Commands.FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        // The duration tick timer starts only when the rotation began from one of
                        // these six states: empty main, main position, outgoing, empty off-main,
                        // off-main position or off-main outgoing. FromState is read through a cast
                        // of stateMachine.CurrentState to RotateToOffMainPositionState.
                        if (((SpotlightView.StateMachine.RotateToOffMainPositionState) stateMachine.CurrentState).FromState is SpotlightView.StateMachine.EmptyMainSessionState || ((SpotlightView.StateMachine.RotateToOffMainPositionState) stateMachine.CurrentState).FromState is SpotlightView.StateMachine.MainPositionState
                            || ((SpotlightView.StateMachine.RotateToOffMainPositionState)stateMachine.CurrentState).FromState is SpotlightView.StateMachine.OutgoingSessionState || ((SpotlightView.StateMachine.RotateToOffMainPositionState)stateMachine.CurrentState).FromState is SpotlightView.StateMachine.EmptyOffMainSessionState
                            || ((SpotlightView.StateMachine.RotateToOffMainPositionState)stateMachine.CurrentState).FromState is SpotlightView.StateMachine.OffMainPositionState || ((SpotlightView.StateMachine.RotateToOffMainPositionState)stateMachine.CurrentState).FromState is SpotlightView.StateMachine.OffMainOutgoingSessionState)
                        {
                            session.StartSessionDurationTickTimer();
                        }
                    }

                    // After either branch, the active-state controls are queued first and
                    // READY_CALL_CONTROLS_FOR_FADE_IN second.
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));
                    SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightView.CustomControl.SpotlightComponentAnimationCommand(SpotlightView.CustomControl.SpotlightComponentAnimationCommand.OperationTypeEnum.READY_CALL_CONTROLS_FOR_FADE_IN));
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.RevertMergePending:
                    // Same merge handling as the rotation into the main position: a revert
                    // re-enables the buttons and reapplies the initial hold state, and a failed
                    // merge only re-enables them.
                    SpotlightViewModelReference.EnableAllCallControlButtons();
                    SpotlightViewModelReference.ApplyInitialHoldState();
                    break;
                
                case SpotlightView.Enums.SpotlightSessionEvent.MergeFailed:
                    SpotlightViewModelReference.EnableAllCallControlButtons();
                    break;
                
                // MergePending is named with an empty case, so it has no effect during this
                // rotation.
                case SpotlightView.Enums.SpotlightSessionEvent.MergePending:
                    break;
            }
        }

        /// <summary>
        /// Do pending state operations for a <code>SpotlightSessionEvent</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do pending state operations for</param>
        private void DoPendingStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // Runs before the state-specific chain for MergePendingState. A reverted merge
            // re-enables the call buttons and reapplies the initial hold state; a failed merge
            // only re-enables the buttons.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.RevertMergePending:
                    SpotlightViewModelReference.EnableAllCallControlButtons();
                    SpotlightViewModelReference.ApplyInitialHoldState();
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.MergeFailed:
                    SpotlightViewModelReference.EnableAllCallControlButtons();
                    break;
            }
        }
        
        /// <summary>
        /// Do offMain pending state operations for a <code>SpotlightSessionEvent</code>.
        /// </summary>
        /// <param name="sessionEvent">the event to do pending state operations for</param>
        private void DoOffMainPendingStateOperationsForEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // The off-main counterpart, run for OffMainMergePendingState. Its body currently
            // matches the main version, so a change to one will not reach the other.
            switch (sessionEvent)
            {
                case SpotlightView.Enums.SpotlightSessionEvent.RevertMergePending:
                    SpotlightViewModelReference.EnableAllCallControlButtons();
                    SpotlightViewModelReference.ApplyInitialHoldState();
                    break;
                    
                case SpotlightView.Enums.SpotlightSessionEvent.MergeFailed:
                    SpotlightViewModelReference.EnableAllCallControlButtons();
                    break;
            }
        }
    }
}
