/*
 * Drives one spotlight's UI from session events and tracks where that spotlight sits in the
 * rotation. The constructor stores the root panel, the spotlight instance and its view model, the
 * state machine, the rotation controller and the session service, and seeds both the current and
 * the target position with the given position. The session is set afterwards through
 * SpotlightSessionReference. DoCommonOperationsForEvent turns each SpotlightSessionEvent into
 * view-model flag changes, queued animation commands, timer changes, session-service requests or
 * root-panel calls. Rotation takes three steps: a RotateTo* event sets the target,
 * GetRotationKeyFrames builds frames from the current position to that target, and RotateCompleted
 * copies the target into the current position.
 */
using Flare.SessionService.Interfaces;
using Flare.Framework.Interfaces;
using SpotlightView.CustomControl;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using SpotlightView.StateMachine;
using SpotlightView.CustomControl.Enum;
using SpotlightView.Enums;
using SpotlightView.CustomControl.Event;
using Flare.FlarePolicy.Enums;
using System.Windows.Threading;
using SpotlightView.CustomControl.Spotlight.Enum;
using Flare.Framework;
using SpotlightView.Utility;
using SpotlightView.CustomControl.Carousel;
using SpotlightView.Commands;

namespace SpotlightView.Controller
{
    /// <summary>
    /// --Declaration for Spotlight Controller. --
    /// </summary>
    public class BaseSpotlightController
    {
        #region --Variables--
        /// <summary>
        /// --Base Spotlight Panel Reference. --
        /// </summary>
        protected readonly SpotlightRootPanel spotlightRootPanel;

        /// <summary>
        /// --Spotlight Instance Reference. --
        /// </summary>
        protected readonly SpotlightInstance spotlight;

        /// <summary>
        /// --Spotlight ViewModel Reference. --
        /// </summary>
        protected readonly SpotlightViewModel spotlightViewModel;

        /// <summary>
        /// --Spotlight Rotation Controller Reference. --
        /// </summary>
        protected readonly SpotlightRotationController rotationController;

        /// <summary>
        /// --Spotlight State Machine Reference. --
        /// </summary>
        protected readonly SpotlightStateMachine stateMachine;

        /// <summary>
        /// --Galdevia Session Service Reference. --
        /// </summary>
        protected readonly ISessionService sessionService;

        /// <summary>
        /// --Galdevia Spotlight Session Reference. --
        /// </summary>
        protected SpotlightSession session;

        /// <summary>
        /// --Rotation Target Position. --
        /// </summary>
        protected SpotlightPositionEnum rotateToPosition;
        #endregion

        #region --Constructor--
        /// <summary>
        /// --Controller Constructor for base operations. --
        /// </summary>
        /// <param name="rootPanel">Base Root Panel.</param>
        /// <param name="sl">Spotlight Instance.</param>
        /// <param name="position">Spotlight Position.</param>
        /// <param name="sm">State controller.</param>
        /// <param name="rController">Rotation Controller.</param>
        public BaseSpotlightController(SpotlightRootPanel rootPanel,
                                        SpotlightInstance sl,
                                        SpotlightPositionEnum position,
                                        SpotlightStateMachine sm,
                                        SpotlightRotationController rController,
                                        ISessionService sessionService)
        {
            //Item Initialization.
            spotlightRootPanel = rootPanel;
            // The spotlight is assigned first because the next two lines read its view model and
            // write its position; a null sl fails here.
            spotlight = sl;
            spotlightViewModel = spotlight.SpotlightViewModel;
            spotlight.CurrentPosition = position;
            // The target starts equal to the current position. Until a RotateTo* event changes it,
            // GetRotationKeyFrames asks for frames from a position to that same position.
            rotateToPosition = position;
            stateMachine = sm;
            rotationController = rController;
            this.sessionService = sessionService;

        }
        #endregion

        #region --Properties--
        /// <summary>
        /// --Galdevia Session instance accessor.--
        /// </summary>
        public SpotlightSession SpotlightSessionReference
        {
            // The session field is assigned only through this setter. The constructor leaves it
            // null, and cases such as Activated, OnNetworkMute, UnholdSessionForced and Ended
            // dereference it, so it must be set before those events arrive.
            get
            {
                return session;
            }
            set
            {
                session = value;
            }
        }

        /// <summary>
        /// --Spotlight instance accessor. --
        /// </summary>
        public SpotlightInstance SpotlightReference
        {
            get
            {
                return spotlight;
            }
        }

        /// <summary>
        /// --Spotlight ViewModel instance accessor. --
        /// </summary>
        public SpotlightViewModel SpotlightViewModelReference
        {
            get
            {
                return spotlightViewModel;
            }
        }

        /// <summary>
        /// --Spotlight Rootpanel Instance accessor.--
        /// </summary>
        public SpotlightRootPanel SpotlightRootPanelReference
        {
            get
            {
                return spotlightRootPanel;
            }
        }
        /// <summary>
        /// --Current position to of the spotlight.--
        /// </summary>
        public SpotlightPositionEnum SpotlightCurrentPositionProperty
        {
            get
            {
                // The current position lives on the spotlight instance, not in this controller, so
                // the spotlight and any other holder of it see the same value.
                return spotlight.CurrentPosition;
            }
            set
            {
                spotlight.CurrentPosition = value;
            }
        }

        /// <summary>
        /// --Rotation target position of spotlight.--
        /// </summary>
        public SpotlightPositionEnum SpotlightRotateToPositionProperty
        {
            get
            {
                return rotateToPosition;
            }
            set
            {
                rotateToPosition = value;
            }
        }
        #endregion

        #region --Methods--
        /// <summary>
        /// --Command to be executed after rotation completed. --
        /// </summary>
        public void RotateCompleted()
        {
            // This closes the rotation cycle. Example: current is Right and a RotateToMain event
            // sets the target to Main; once the animation ends this makes current Main, so the
            // next GetRotationKeyFrames call starts from Main.
            SpotlightCurrentPositionProperty = rotateToPosition;
        }

        /// <summary>
        /// --Command to be executed to reset UIElements of Spotlight and ViewModel. --
        /// </summary>
        public void ResetSpotlight()
        {
            // Clearing the associated session and participants is delegated to the spotlight
            // instance; ClearSpotlight and HideSpotlight both call this.
            SpotlightReference.ResetAssociatedSessionAndParticipants();

        }

        /// <summary>
        /// --Retrieves Rotation Keyframes. --
        /// </summary>
        /// <param name="duration">Animation Duration</param>
        /// <returns>List of Timeline</returns>
        public List<Timeline> GetRotationKeyFrames(double duration)
        {
            // Arguments go in the order current position, then target, so the frames animate from
            // where the spotlight is now to where the last RotateTo* event asked it to go.
            return SpotlightReference.GetRotateKeyFramesToPosition(SpotlightCurrentPositionProperty, SpotlightRotateToPositionProperty, duration);
        }

        /// <summary>
        /// --Executes Common operatioins for events for Spotlight. --
        /// </summary>
        /// <param name="sessionEvent"></param>
        protected void DoCommonOperationsForEvent(SpotlightSessionEvent sessionEvent)
        {
            // There is no default branch, so any event not listed below has no effect here.
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Connecting:
                    {
                        // If the state machine is already in ActiveSessionState, a Connecting
                        // event leaves the call controls and the End button as they are.
                        if (!(stateMachine.CurrentState is ActiveSessionState))
                        {
                            SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightComponentAnimationCommand(SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_CALL_CONTROLS));

                            // These states count as merge pending: MergePendingState,
                            // OffMainMergePendingState, RotateToMainPositionState only when it
                            // came from OffMainMergePendingState, and RotateToOffMainPositionState
                            // when it came from either merge-pending state.
                            bool isCurrentStateMergePendingState = (stateMachine.CurrentState is MergePendingState)
                                || (stateMachine.CurrentState is OffMainMergePendingState)
                                || (stateMachine.CurrentState is RotateToMainPositionState && stateMachine.CurrentState.IsFromState(typeof(OffMainMergePendingState)))
                                || (stateMachine.CurrentState is RotateToOffMainPositionState
                                    && (stateMachine.CurrentState.IsFromState(typeof(MergePendingState)) || stateMachine.CurrentState.IsFromState(typeof(OffMainMergePendingState))));

                            // End is enabled only while no merge is pending. During a merge the
                            // button is explicitly disabled rather than left unchanged.
                            if (!isCurrentStateMergePendingState)
                            {
                                SpotlightViewModelReference.IsEndEnabled = true;
                            }
                            else
                            {
                                SpotlightViewModelReference.IsEndEnabled = false;
                            }
                        }

                        // This check runs whatever the state machine's state is. It adds the
                        // add-participant fade-out to the queue only for the
                        // ApplicationVariant.Engage variant.
                        if (SpotlightViewModelReference.FlareVariant == ApplicationVariant.Engage) // Desktop Engage Controller - Remove Add Icon From Spotlight
                        {
                            SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightComponentAnimationCommand(SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_OUT_ADD_PARTICIPANT_ICON));
                        }
                    }
                    break;

                case SpotlightSessionEvent.Activated:
                    {
                        // The initial hold state is applied only when the network session is not
                        // already held, so the hold UI of a held session is left in place.
                        if (!session.NetworkSession.IsHeld)
                        {
                            SpotlightViewModelReference.ApplyInitialHoldState();
                        }

                        //Entering active session,state controls and dial pad.
                        SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightComponentAnimationCommand(SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS));
                        // Both commands go through the spotlight's animation queue, with the
                        // active call controls queued before the normal dial-pad icon.
                        SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightComponentAnimationCommand(SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_NORMAL_STATE_DIALPAD_ICON));

                        //Timer resume..
                        if (SpotlightViewModelReference.IsSessionMuted)
                        {
                            SpotlightReference.RestoreActiveSessionTimerWithMute();
                        }
                        else
                        {
                            SpotlightReference.RestoreActiveSessionTimer();
                        }

                        //Check if active session is 2 party. If yes, apply VideoActivity.
                        if (session.NetworkSession is ITwoPartySession)
                        {
                            // Participant 0 is read only when the list is non-empty; an empty
                            // two-party session still gets TwoParty as its hosted type.
                            if (session.NetworkSession.Participants.Count > 0)
                            {
                                SpotlightViewModelReference.ApplyVideoActivityStatus(session.NetworkSession.Participants[0], session.NetworkSession.IsVideo);
                            }

                            SpotlightViewModelReference.HostedSessionType = SessionType.TwoParty;
                        }
                        else if (session.NetworkSession is ICMConference) //Check if active session is CM Conference. If Yes, Set flag to indicate it.
                        {
                            // Session types that are neither two-party nor CM conference leave
                            // HostedSessionType at its previous value, for example AacConference
                            // set by ConferenceAttached.
                            SpotlightViewModelReference.HostedSessionType = SessionType.CmConference;                            
                        }

                        // We also shouldn't enable the mute button if AAC conference and muted by moderator.
                        if ((!SpotlightViewModelReference.IsInLectureMode) ||
                            (SpotlightViewModelReference.IsInLectureMode && !SpotlightViewModelReference.IsSessionLectureMuted) ||
                            SpotlightViewModelReference.IsSessionLocallyModerated)
                        {
                            SpotlightViewModelReference.IsMuteIconEnabled = true;
                        }
                        
                        // End is enabled on activation without regard to merge or mute state.
                        SpotlightViewModelReference.IsEndEnabled = true;
                    }
                    break;

                case SpotlightSessionEvent.OnMute:
                    {
                        // Local mute sets the flag, switches the timer to its muted form and tells
                        // the web-collaboration controller about the new conference state.
                        SpotlightViewModelReference.IsSessionLocallyMuted = true;
                        SpotlightReference.MuteSessionTimer();

                        this.spotlightRootPanel.WebCollabController.NotifyConferenceStateChange(this.SpotlightSessionReference);
                    }
                    break;

                case SpotlightSessionEvent.OffMute:
                    {
                        SpotlightViewModelReference.IsSessionLocallyMuted = false;

                        //Restore Participant's timer if nothing got applied.
                        if (!SpotlightViewModelReference.DoShowHoldActiveState)
                        {
                            SpotlightReference.RestoreActiveSessionTimer();
                        }

                        this.spotlightRootPanel.WebCollabController.NotifyConferenceStateChange(this.SpotlightSessionReference);
                    }
                    break;

                case SpotlightSessionEvent.OffNetworkMute:
                    // If we're locally AND network muted, and offnetworkmute happens, the REST of the UI for locally muted should be maintained (timer muted). Only the vestige of the network muted state should revert.
                    if (!SpotlightViewModelReference.IsSessionLocallyMuted)
                    {
                        // Restore Participant's timer if nothing got applied.
                        if (!SpotlightViewModelReference.DoShowHoldActiveState && !SpotlightViewModelReference.IsSessionLectureMuted)
                        {
                            SpotlightReference.RestoreActiveSessionTimer();
                            SpotlightViewModelReference.IsMuteIconEnabled = true;
                        }
                    }
                    else
                    {
                        // Restore Participant's timer if nothing got applied.
                        if (!SpotlightViewModelReference.DoShowHoldActiveState && !SpotlightViewModelReference.IsSessionLectureMuted)
                        {
                            SpotlightViewModelReference.IsMuteIconEnabled = true;
                        }
                    }

                    this.spotlightRootPanel.WebCollabController.NotifyConferenceStateChange(this.SpotlightSessionReference);
                    break;

                case SpotlightSessionEvent.OnNetworkMute:
                    // Both casts throw InvalidCastException unless the network session implements
                    // IAacConference. The icon is disabled only for an unmoderated session in
                    // lecture mode.
                    if (!((IAacConference)session.NetworkSession).IsLocallyModerated && ((IAacConference)session.NetworkSession).IsLectureModeOn)
                    {
                        SpotlightViewModelReference.IsMuteIconEnabled = false;
                    }
                    else
                    {
                        SpotlightViewModelReference.IsMuteIconEnabled = true;
                    }

                    // The timer goes into its muted form whichever way the icon was set.
                    SpotlightReference.MuteSessionTimer();

                    this.spotlightRootPanel.WebCollabController.NotifyConferenceStateChange(this.SpotlightSessionReference);
                    break;

                case SpotlightSessionEvent.OnHold:
                    {
                        // The hold flag is set first; the dial pad is then disabled, the timer
                        // switched to hold, and Mute and End disabled.
                        SpotlightViewModelReference.DoShowHoldActiveState = true;

                        // Entering Hold state..
                        SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightComponentAnimationCommand(SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_DIALPAD_ICON));
                        SpotlightReference.HoldSessionTimer();
                        SpotlightViewModelReference.IsMuteIconEnabled = false;
                        SpotlightViewModelReference.IsEndEnabled = false;

                        this.spotlightRootPanel.WebCollabController.NotifyConferenceStateChange(this.SpotlightSessionReference);
                    }
                    break;

                case SpotlightSessionEvent.OnHoldFailed:
                    {
                        // A failed hold undoes the OnHold steps: the initial hold state is
                        // reapplied, the normal dial-pad icon is queued, and Mute and End are
                        // re-enabled.
                        SpotlightViewModelReference.ApplyInitialHoldState();
                        SpotlightReference.QueueSpotlightComponentAnimationOperation(new SpotlightComponentAnimationCommand(SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_NORMAL_STATE_DIALPAD_ICON));
                        SpotlightViewModelReference.IsMuteIconEnabled = true;
                        SpotlightViewModelReference.IsEndEnabled = true;
                    }
                    break;

                case SpotlightSessionEvent.UnholdSessionForced:
                    {
                        // Two-party and CM-conference sessions get a per-session unhold; an AAC
                        // conference gets RequestConferenceHold with false. Any other session type
                        // sends no request but still has its mute re-applied below.
                        if (SpotlightSessionReference.NetworkSession is Flare.SessionService.Interfaces.ITwoPartySession || SpotlightSessionReference.NetworkSession is ICMConference)
                        {
                            // If it was a direct request to unhold, we need to unhold only the particular session in the 2-party case.
                            sessionService.RequestUnHoldSession(SpotlightSessionReference.NetworkSession);
                        }
                        else if (SpotlightSessionReference.NetworkSession is Flare.SessionService.Interfaces.IAacConference)
                        {
                            // If it was a moderated action by another party, unhold everyone.
                            sessionService.RequestConferenceHold(((IAacConference)SpotlightSessionReference.NetworkSession), false);
                        }

                        // Re-aply local mute state if unhold is successful due to unresolved state transition issues..
                        if (SpotlightViewModelReference.IsSessionLocallyMuted)
                        {
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                        else
                        {
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        }
                    }
                    break;

                case SpotlightSessionEvent.OffHold:
                    {
                        //Re-aply mute state if unhold is successful due to unresolved state transition issues..
                        //Typically when live mute is applied by queue and unhold is applied by the commandstate
                        if (SpotlightViewModelReference.IsSessionMuted)
                        {
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, FakePerSessionMuteSessionRequestController.OperationType.Mute));
                        }
                        else
                        {
                            SpotlightRootPanelReference.ApplyGlobalMuteState(new FakePerSessionMuteSessionRequestCommand(SpotlightSessionReference, FakePerSessionMuteSessionRequestController.OperationType.Unmute));
                        }

                        this.spotlightRootPanel.WebCollabController.NotifyConferenceStateChange(this.SpotlightSessionReference);

                        SpotlightViewModelReference.IsEndEnabled = true;
                    }
                    break;

                case SpotlightSessionEvent.OffHoldFailed:
                    {
                        // A failed unhold keeps the hold UI shown and End disabled, matching
                        // OnHold.
                        SpotlightViewModelReference.DoShowHoldActiveState = true;
                        SpotlightViewModelReference.IsEndEnabled = false;

                    }
                    break;

                case SpotlightSessionEvent.Ended:
                    {
                        // The DTMF keypad is faded out only when this spotlight is in the Main
                        // position, before the session is removed or cleared.
                        if (spotlight.CurrentPosition == SpotlightPositionEnum.Main)
                        {
                            // If main was queued to be removed we should not let DTMF drawer remain visible.
                            SpotlightRootPanelReference.RootPanelDataContext.DtmfKeyPad.FadeOutDtmfKeyPad();
                        }
                        SpotlightRootPanelReference.RemoveOrClearSpotlightSession(SpotlightSessionReference, SpotlightReference);
                    }
                    break;

                case SpotlightSessionEvent.ClearSpotlight:
                    {
                        ResetSpotlight();
                    }
                    break;

                case SpotlightSessionEvent.HideSpotlight:
                    {
                        // The spotlight is reset before it is hidden; 400 is passed unchanged to
                        // HideSpotlight.
                        ResetSpotlight();
                        SpotlightReference.HideSpotlight(400);
                    }
                    break;

                case SpotlightSessionEvent.RotateToMain:
                    {
                        // The RotateTo* cases only record the target; the animation comes from
                        // GetRotationKeyFrames, and the current position changes only on
                        // RotateCompleted.
                        SpotlightRotateToPositionProperty = SpotlightPositionEnum.Main;
                    }
                    break;

                case SpotlightSessionEvent.RotateToRight:
                    {
                        SpotlightRotateToPositionProperty = SpotlightPositionEnum.Right;
                    }
                    break;

                case SpotlightSessionEvent.RotateToLeft:
                    {
                        SpotlightRotateToPositionProperty = SpotlightPositionEnum.Left;
                    }
                    break;

                case SpotlightSessionEvent.RotateToBehind:
                    {
                        SpotlightRotateToPositionProperty = SpotlightPositionEnum.Behind;
                    }
                    break;

                case SpotlightSessionEvent.RotateCompleted:
                    {
                        RotateCompleted();
                    }
                    break;

                case SpotlightSessionEvent.ConferenceAttached:
                    {
                        // ConferenceAttached overrides whatever hosted type Activated set.
                        SpotlightViewModelReference.HostedSessionType = SessionType.AacConference;
                    }
                    break;

                case SpotlightSessionEvent.MergePending:
                    {
                        // A pending merge disables every call-control button in one view-model
                        // call; Connecting then keeps End disabled while merge-pending states
                        // last.
                        SpotlightViewModelReference.DisableAllCallControlButtons();
                    }
                    break;
            }
        }
        #endregion
    }
}
