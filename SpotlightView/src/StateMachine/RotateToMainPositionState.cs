/*
 * Handles session events while the spotlight animates into the main position. Events that arrive
 * during the rotation do not leave this state. Apart from RotateCompleted and Ended, the events
 * handled here only record in ToState the state to enter when the rotation ends, and a later event
 * overwrites an earlier one. RotateCompleted returns that recorded state, or, if none was
 * recorded, the main-position counterpart of the off-main state held in FromState; without a
 * network session it chooses main position or empty main from the participant count. Ended goes to
 * empty main at once.
 */
using System;
using SpotlightView.Enums;
using SpotlightView.Controller;

namespace SpotlightView.StateMachine
{
    #region RotateToMainPositionState

    /// <summary>
    /// State class to indicate the spotlight is rotating to main position.
    /// </summary>
    internal class RotateToMainPositionState : AbstractSpotlightState
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="slc"></param>
        public RotateToMainPositionState(SpotlightStateMachine sm, SpotlightController slc, Flare.Framework.Interfaces.ILogger l)
            : base(sm, slc, l)
        {
            // Starts with no origin and no target: a RotateCompleted with both still null matches
            // none of the origin checks and ends in MAIN_POSITION_STATE.
            this.FromState = null;
            this.ToState = null;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Transitions the state through event.
        /// </summary>
        /// <param name="sessionEvent">The session event.</param>
        /// <returns></returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            this.slController.DoOperationsForEventInState(sessionEvent, this);

            // The view model's local mute flag refines several of the targets chosen below.
            var spotlightVm = this.stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;

            switch (sessionEvent)
            {
                // Marks the end of the animation; this and Ended are the only events that leave
                // the state.
                case SpotlightSessionEvent.RotateCompleted:
                    if (slController.SpotlightSessionReference.NetworkSession != null)
                    {
                        // Copies are taken before ResetToAndFromState clears the fields, so the
                        // decision below uses the values recorded during this rotation while the
                        // instance is left clean for the next one.
                        var fromState = this.FromState;
                        var toState = this.ToState;
                        this.ResetToAndFromState();

                        logger.Write(System.Diagnostics.TraceEventType.Information,
                            String.Format("FromState={0} ToState={1}", fromState, toState));

                        // A target recorded by an event during the rotation takes precedence over
                        // the origin-based mapping below.
                        if (toState == null)
                        {
                            // Each off-main origin maps to its main-position counterpart; for
                            // example OffMainPendingHoldSessionState becomes
                            // PENDING_HOLD_SESSION_STATE and EmptyOffMainSessionState becomes
                            // EMPTY_MAIN_SESSION_STATE.
                            if (fromState is OffMainHoldAndMuteSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                            }
                            else if (fromState is OffMainHoldSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                            }
                            else if (fromState is OffMainMuteSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                            }
                            else if (fromState is OffMainPendingHoldSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_HOLD_SESSION_STATE);
                            }
                            else if (fromState is OffMainActiveSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                            }
                            else if (fromState is OffMainPendingMuteSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_MUTE_SESSION_STATE);
                            }
                            else if (fromState is OffMainPendingUnholdSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNHOLD_SESSION_STATE);
                            }
                            else if (fromState is OffMainPendingUnmuteSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNMUTE_SESSION_STATE);
                            }
                            else if (fromState is OffMainOutgoingSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OUTGOING_SESSION_STATE);
                            }
                            else if (fromState is EmptyOffMainSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                            }
                            else if (fromState is OffMainMergePendingState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.MergePendingState);
                            }
                            else
                            {
                                // An origin that is none of the listed types, including null,
                                // settles in the plain main position state.
                                return this.stateMachine.GetStateInstance(StateTypeEnum.MAIN_POSITION_STATE);
                            }
                        }
                        else
                        {
                            return toState;
                        }
                    }
                    else
                    {
                        // Without a network session, FromState and ToState are not consulted: the
                        // spotlight goes to the main position if it still has participants, for
                        // example a count of 1, and to the empty main state at 0.
                        logger.Write(System.Diagnostics.TraceEventType.Information, "Network session==null");
                        if (slController.SpotlightReference.GetParticipantCount() > 0)
                        {
                            return this.stateMachine.GetStateInstance(StateTypeEnum.MAIN_POSITION_STATE);
                        }

                        return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                    }

                case SpotlightSessionEvent.Ended:
                    // For Coversation model extra session with 0 record seems to be created in spotlight.
                    logger.Write(System.Diagnostics.TraceEventType.Information, String.Format("Spotlight Session count={0}", slController.SpotlightRootPanelReference.SpotlightSessionCount));
                    // Clears the origin and target before leaving, so a later rotation does not
                    // inherit them.
                    this.ResetToAndFromState();
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                case SpotlightSessionEvent.OnMute:
                case SpotlightSessionEvent.OnNetworkMute:
                    // A mute during the rotation turns a held origin into hold-and-mute and keeps
                    // a pending-unhold origin pending unhold; any other origin becomes muted.
                    if (FromState is OffMainHoldSessionState)
                    {
                        this.ToState =
                            this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                    }
                    else if (FromState is OffMainPendingUnholdSessionState)
                    {
                        this.ToState =
                            this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNHOLD_SESSION_STATE);
                    }
                    else
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }
                    // Returning this keeps the rotation running; the recorded ToState is used only
                    // at RotateCompleted.
                    return this;

                case SpotlightSessionEvent.OffMute:
                case SpotlightSessionEvent.OffNetworkMute:
                    // Unmute targets depend on the origin and on whether the session is still
                    // locally muted: with a hold-and-mute origin and IsSessionLocallyMuted true,
                    // the target stays hold-and-mute.
                    if (FromState is OffMainHoldAndMuteSessionState)
                    {
                        if (spotlightVm.IsSessionLocallyMuted == false)
                        {
                            this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                        }
                        else
                        {
                            this.ToState =
                                this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                        }
                    }
                    else if (FromState is OffMainHoldSessionState)
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                    }
                    else if (FromState is OffMainPendingUnholdSessionState)
                    {
                        this.ToState =
                            this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNHOLD_SESSION_STATE);
                    }
                    else if (FromState is OffMainPendingUnmuteSessionState)
                    {
                        if (spotlightVm.IsSessionLocallyMuted == false)
                        {
                            this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                        }
                        else
                        {
                            this.ToState =
                                this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNMUTE_SESSION_STATE);
                        }
                    }
                    else if (FromState is OffMainMuteSessionState && spotlightVm.IsSessionLocallyMuted)
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }
                    else
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                    }
                    return this;

                case SpotlightSessionEvent.OnHold:
                    // A muted origin on hold becomes hold-and-mute. For a merge-pending origin
                    // ToState is left as it was, which is null unless an earlier event during this
                    // rotation set it.
                    if (FromState is OffMainMuteSessionState)
                    {
                        this.ToState =
                            this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                    }
                    else if ((FromState is MergePendingState) || (FromState is OffMainMergePendingState))
                    {
                        //Do nothing
                    }
                    else
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                    }
                    return this;
                case SpotlightSessionEvent.OnHoldFailed:
                    // A failed hold returns to the condition before the hold: muted for a muted
                    // origin, otherwise active.
                    logger.Write(System.Diagnostics.TraceEventType.Information,
                        String.Format("Mute Button isLocallyMuted={0}",
                            spotlightVm.IsSessionLocallyMuted));
                    if (FromState is OffMainMuteSessionState)
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }
                    else
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                    }
                    return this;

                case SpotlightSessionEvent.Activated:
                    // Activation from hold-and-mute keeps the mute; every other origin becomes
                    // active.
                    if (FromState is OffMainHoldAndMuteSessionState)
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }
                    else
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                    }
                    return this;

                case SpotlightSessionEvent.OffHoldFailed:
                    logger.Write(System.Diagnostics.TraceEventType.Information,
                        String.Format("Mute Button isLocallyMuted={0}",
                            spotlightVm.IsSessionLocallyMuted));
                    // A failed unhold keeps the session held, and the mute is carried over only
                    // for a hold-and-mute origin.
                    if (FromState is OffMainHoldAndMuteSessionState)
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                    }
                    else
                    {
                        this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                    }
                    return this;

                case SpotlightSessionEvent.Connecting:
                    // An outgoing call started during the rotation becomes the target whatever the
                    // origin.
                    this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OUTGOING_SESSION_STATE);
                    return this;

                case SpotlightSessionEvent.UnholdSessionForced:
                    // A forced unhold during the rotation sets pending unhold as the target
                    // whatever the origin.
                    this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNHOLD_SESSION_STATE);
                    return this;
                case SpotlightSessionEvent.MergePending:
                    // OnHold checks FromState, not this target, so a later OnHold during the same
                    // rotation, from an origin that is not merge-pending, replaces this target
                    // with a hold state.
                    this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.MergePendingState);
                    return this;
                case SpotlightSessionEvent.MergeFailed:
                case SpotlightSessionEvent.RevertMergePending:
                    // Merge failure or revert ignores FromState and builds the target from the
                    // view model. DoShowHoldActiveState and IsSessionMuted both true gives
                    // hold-and-mute; true and false gives hold; false and true gives mute; both
                    // false gives active.
                    if (this.stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)
                    {
                        if (this.stateMachine.SpotlightController.SpotlightViewModelReference.IsSessionMuted)
                        {
                            this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                        }
                        else
                        {
                            this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                        }
                    }
                    else
                    {
                        if (this.stateMachine.SpotlightController.SpotlightViewModelReference.IsSessionMuted)
                        {
                            this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                        }
                        else
                        {
                            this.ToState = this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                        }
                    }
                    return this;
            }
            // Other events neither change the target nor end the rotation.
            return this;
        }
        #endregion Methods
    }
    #endregion RotateToMainPositionState
}
