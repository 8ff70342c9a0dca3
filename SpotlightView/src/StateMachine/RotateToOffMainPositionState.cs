/*
 * State the spotlight stays in while it rotates off the main position. Every event first goes to
 * the controller's DoOperationsForEventInState. Most events then stay in this state and record in
 * ToState the off-main state to enter later, chosen from FromState and sometimes from the view
 * model's mute flags. RotateCompleted resolves the move: with a network session it returns the
 * recorded ToState, or the off-main counterpart of FromState if none was recorded; without one it
 * picks an empty or plain off-main state by participant count.
 */
using System;
using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using SpotlightView.Enums;
using System.Diagnostics;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// This is the concrete implementation of the OffMain state, when we rotate the spotlight off the main position
    /// </summary>
    class RotateToOffMainPositionState : AbstractSpotlightState
    {
        public RotateToOffMainPositionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
            // Both start null; with a network session and nothing recorded, a completed rotation
            // then falls through to OFF_MAIN_POSITION_STATE.
            this.FromState = null;
            this.ToState = null;
        }

        /// <summary>
        /// Based on the event triggered, we will transition the spotlight to a state.
        /// </summary>
        /// <param name="sessionEvent"></param>        
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            //Based on the event notification, we do certain operations. See the following function for details.
            this.slController.DoOperationsForEventInState(sessionEvent, this);

            // Read up front for every event, though only the mute, hold and activation cases use
            // it.
            SpotlightView.CustomControl.SpotlightViewModel viewModel = this.stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.RotateCompleted:
                    // The network session decides whether recorded states are used at all; without
                    // one, anything recorded during the rotation is ignored for this transition.
                    if (slController.SpotlightSessionReference.NetworkSession != null)
                    {
                        // Copied into locals before ResetToAndFromState runs; the decision below
                        // uses only these copies.
                        AbstractSpotlightState fromState = this.FromState;
                        AbstractSpotlightState toState = this.ToState;
                        ResetToAndFromState();
                        logger.Write(TraceEventType.Information,
                            String.Format("FromState={0} ToState={1}",
                            fromState, toState));

                        // No event during the rotation recorded a target, so FromState is mapped
                        // to its off-main form. On-main and off-main variants of a state map to
                        // the same target, and the checks run in order with the first match
                        // winning. For example, a HoldAndMuteSessionState origin gives
                        // OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE; a null or unlisted origin ends in
                        // OFF_MAIN_POSITION_STATE.
                        if (toState == null)
                        {
                            if (fromState is HoldAndMuteSessionState || fromState is OffMainHoldAndMuteSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                            }
                            else if (fromState is HoldSessionState || fromState is OffMainHoldSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                            }
                            else if (fromState is MuteSessionState || fromState is OffMainMuteSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                            }
                            else if (fromState is PendingHoldSessionState || fromState is OffMainPendingHoldSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_HOLD_SESSION_STATE);
                            }
                            else if (fromState is PendingMuteSessionState || fromState is OffMainPendingMuteSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_MUTE_SESSION_STATE);
                            }
                            else if (fromState is ActiveSessionState || fromState is OffMainActiveSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                            }
                            else if (fromState is PendingUnholdSessionState || fromState is OffMainPendingUnholdSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_UNHOLD_SESSION_STATE);
                            }
                            else if (fromState is PendingUnmuteSessionState || fromState is OffMainPendingUnmuteSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_UNMUTE_SESSION_STATE);
                            }
                            else if (fromState is OutgoingSessionState || fromState is OffMainOutgoingSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_OUTGOING_SESSION_STATE);
                            }
                            else if (fromState is EmptyMainSessionState)
                            {
                                // Both empty variants lead to the empty off-main state.
                                return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
                            }
                            else if (fromState is EmptyOffMainSessionState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
                            }
                            else if (fromState is MergePendingState || fromState is OffMainMergePendingState)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OffMainMergePendingState);
                            }
                            else
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_POSITION_STATE);
                            }
                        }
                        else
                        {
                            // A recorded target always wins over the mapping from FromState.
                            return toState;
                        }
                    }
                    else if (this.stateMachine.SpotlightController.SpotlightReference.GetParticipantCount() == 0)
                    {
                        // No network session and no participants: the spotlight becomes the empty
                        // off-main state. On this path and the next, ResetToAndFromState is not
                        // called, so FromState and ToState keep their values.
                        logger.Write(TraceEventType.Information,
                                string.Format("Empty spotlight hash={0}",
                                this.stateMachine.SpotlightController.SpotlightReference.GetHashCode()));
                        return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
                    }
                    else
                    {
                        logger.Write(TraceEventType.Information,
                                "Network session==null");
                        // Participants remain but there is no network session, so only the plain
                        // off-main position state is used.
                        return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_POSITION_STATE);
                    }
                case SpotlightSessionEvent.Ended:
                    // Ignores any recorded ToState and does not wait for RotateCompleted.
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.OnMute:
                case SpotlightSessionEvent.OnNetworkMute:
                    // Only the on-main Hold and PendingUnhold types are checked, so any other
                    // origin, including an off-main hold, records the mute target. A
                    // pending-unhold origin records the pending-unhold target rather than a mute
                    // one.
                    if (FromState is HoldSessionState)
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                    else if (FromState is PendingUnholdSessionState)
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_UNHOLD_SESSION_STATE);
                    else
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                    // Returning this keeps the rotation running. Each target is chosen from
                    // FromState, not from an earlier ToState, and a later event overwrites it, so
                    // the last event before RotateCompleted decides. Example: OnHold then
                    // Activated from an active origin leaves OFF_MAIN_ACTIVE_SESSION_STATE.
                    return this;

                case SpotlightSessionEvent.OffMute:
                case SpotlightSessionEvent.OffNetworkMute:
                    if (FromState is HoldAndMuteSessionState)
                    {
                        // Turning off a mute from hold-and-mute drops the mute only if the session
                        // is not also muted locally. For example, an OffNetworkMute while still
                        // locally muted keeps OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE.
                        if (!viewModel.IsSessionLocallyMuted)
                        {
                            ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                        }
                        else
                        {
                            ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                        }
                    }
                    else if (FromState is HoldSessionState || FromState is OffMainHoldSessionState)
                    {
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                    }
                    else if (FromState is PendingUnholdSessionState)
                    {
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_UNHOLD_SESSION_STATE);
                    }
                    else
                    {
                        // For any other origin, the local mute flag chooses between the active and
                        // mute off-main targets.
                        if (!viewModel.IsSessionLocallyMuted)
                        {
                            ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                        }
                        else
                        {
                            ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                        }
                    }
                    return this;

                case SpotlightSessionEvent.OnHold:
                    // Hold from a muted origin keeps the mute as hold-and-mute.
                    if (FromState is MuteSessionState)
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                    else if (!(FromState is MergePendingState) && !(FromState is OffMainMergePendingState))
                    {
                        // Reached for any origin except the two merge-pending states; from those,
                        // OnHold leaves ToState unchanged.
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                    }
                    return this;
                case SpotlightSessionEvent.OnHoldFailed:
                    logger.Write(TraceEventType.Information, "Mute Button isLocallyMuted={0}", viewModel.IsSessionLocallyMuted);
                    // A failed hold falls back to mute for a MuteSessionState origin, otherwise to
                    // active.
                    if (FromState is MuteSessionState)
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                    else
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                    return this;
                case SpotlightSessionEvent.Activated:
                    // Activation from hold-and-mute keeps only the mute.
                    if (FromState is HoldAndMuteSessionState)
                    {
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                    }
                    else
                    {
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                    }
                    return this;

                case SpotlightSessionEvent.OffHoldFailed:
                    logger.Write(TraceEventType.Information, "Mute Button isLocallyMuted={0}", viewModel.IsSessionLocallyMuted);
                    // A failed unhold keeps the hold, with the mute kept only for a hold-and-mute
                    // origin.
                    if (FromState is HoldAndMuteSessionState)
                    {
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                    }
                    else
                    {
                        ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                    }
                    return this;

                case SpotlightSessionEvent.Connecting:
                    // These three events record a fixed target whatever FromState is.
                    ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_OUTGOING_SESSION_STATE);
                    return this;
                case SpotlightSessionEvent.UnholdSessionForced:
                    ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_UNHOLD_SESSION_STATE);
                    return this;
                case SpotlightSessionEvent.MergePending:
                    ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OffMainMergePendingState);
                    return this;
                case SpotlightSessionEvent.MergeFailed:
                case SpotlightSessionEvent.RevertMergePending:
                    // Unlike the other cases, the target here comes from the controller's view
                    // model flags rather than from FromState. The hold flag and the mute flag pick
                    // one of four off-main states; for example, hold shown and muted gives
                    // OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE.
                    if (this.stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)
                    {
                        if (this.stateMachine.SpotlightController.SpotlightViewModelReference.IsSessionMuted)
                            ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                        else
                            ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                    }
                    else
                    {
                        if (this.stateMachine.SpotlightController.SpotlightViewModelReference.IsSessionMuted)
                            ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                        else
                            ToState = this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                    }
                    return this;
                default:
                    // Other events leave ToState as it was and keep the rotation state.
                    return this;
            }
        }
    }
}
