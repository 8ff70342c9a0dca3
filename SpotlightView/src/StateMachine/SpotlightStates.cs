/*
 * Defines three session states for the spotlight state machine, each mapping an incoming event to
 * the next state. Every transition first lets the controller run its operations for the event in
 * the current state. It then picks the target through GetStateInstance, often choosing between a
 * muted and an unmuted variant from the view model's local and moderator mute flags. Events a
 * state does not handle return the same state, so the machine stays where it is.
 */
using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using SpotlightView.CustomControl;
using SpotlightView.Enums;

namespace SpotlightView.StateMachine
{
    #region PENDING STATES

    /// <summary>
    /// Waits for the outcome of a hold: OnHold and OnHoldFailed decide between held and live
    /// targets.
    /// </summary>
    class PendingHoldSessionState : AbstractSpotlightState
    {
        public PendingHoldSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        /// <summary>
        /// The controller is given this state before the switch, so its operations for the event
        /// run with the state the event arrived in, whether or not a transition follows.
        /// </summary>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            //perform the UIAction(if any) for this incoming event.
            slController.DoOperationsForEventInState(sessionEvent, this);

            SpotlightViewModel spotlightViewModel = stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.OnHold:
                    logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Mute Button isLocallyMuted={0} isModeratorMuted={1}", spotlightViewModel.IsSessionLocallyMuted, spotlightViewModel.IsSessionModeratorMuted));

                    // A session muted either locally or by a moderator goes to the combined
                    // hold-and-mute state; for example, IsSessionLocallyMuted false and
                    // IsSessionModeratorMuted true still picks HOLD_AND_MUTE_SESSION_STATE.
                    if (spotlightViewModel.IsSessionLocallyMuted || spotlightViewModel.IsSessionModeratorMuted)
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                    }
                    return stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);

                case SpotlightSessionEvent.OnHoldFailed:
                    logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Mute Button isLocallyMuted={0} isModeratorMuted={1}", spotlightViewModel.IsSessionLocallyMuted, spotlightViewModel.IsSessionModeratorMuted));
                    // When the hold fails the session stays live, so the choice is between
                    // MUTE_SESSION_STATE and ACTIVE_SESSION_STATE, made by the same two mute
                    // flags.
                    if (spotlightViewModel.IsSessionLocallyMuted || spotlightViewModel.IsSessionModeratorMuted)
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }
                    return stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);

                case SpotlightSessionEvent.EndSessionClicked:
                    return stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE);

                // Ended and ClearSpotlight both empty this main-position spotlight; the session
                // count is only logged and does not change the target.
                case SpotlightSessionEvent.Ended:
                    logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Spotlight Session count={0}", slController.SpotlightRootPanelReference.SpotlightSessionCount));
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    // The rotate state is one shared instance per machine, so FromState and
                    // ToState are set before returning it: FromState records this state and
                    // ToState is cleared.
                    RotateToOffMainPositionState rtoffms = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    rtoffms.FromState = this;
                    rtoffms.ToState = null;
                    return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);

                case SpotlightSessionEvent.ClearSpotlight:
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);

            }
            return this;
        }
    }

    /// <summary>
    /// Off-main state waiting for an unhold to finish, with OFF_MAIN targets throughout and
    /// rotations toward either the main position or another off-main position.
    /// </summary>
    class OffMainPendingUnholdSessionState : AbstractSpotlightState
    {
        public OffMainPendingUnholdSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            //perform the UIAction(if any) for this incoming event.
            slController.DoOperationsForEventInState(sessionEvent, this);
            SpotlightViewModel spotlightViewModel = stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;
            
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.EndSessionClicked:
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE);

                case SpotlightSessionEvent.Activated:
                    logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Mute button isLocallyMuted={0} isModeratorMuted={1}", spotlightViewModel.IsSessionLocallyMuted, spotlightViewModel.IsSessionModeratorMuted));
                    // Activated picks OFF_MAIN_MUTE_SESSION_STATE if either mute flag is set, and
                    // otherwise OFF_MAIN_ACTIVE_SESSION_STATE.
                    if (spotlightViewModel.IsSessionLocallyMuted || spotlightViewModel.IsSessionModeratorMuted)
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                    }
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);

                //Off Hold Conf failed or call was answered off and then on hold failed.
                case SpotlightSessionEvent.OffHoldFailed:
                    logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Mute Button isLocallyMuted={0} isModeratorMuted={1}", spotlightViewModel.IsSessionLocallyMuted, spotlightViewModel.IsSessionModeratorMuted));
                    // When the unhold fails the session is still held, so the targets are the held
                    // variants, chosen by the same mute flags.
                    if (spotlightViewModel.IsSessionLocallyMuted || spotlightViewModel.IsSessionModeratorMuted)
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                    }
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);

                case SpotlightSessionEvent.Ended:
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    RotateToOffMainPositionState rtoffms = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    rtoffms.FromState = this;
                    rtoffms.ToState = null;
                    return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);

                case SpotlightSessionEvent.RotateToMain:
                    // Same setup as the off-main rotation: the shared main rotate state gets this
                    // state as FromState and a null ToState.
                    RotateToMainPositionState rtmpos = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    rtmpos.FromState = this;
                    rtmpos.ToState = null;
                    return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);

                case SpotlightSessionEvent.HoldSessionClicked:
                // These events break out of the switch and keep this state; any work for them is
                // left to the controller call above.
                case SpotlightSessionEvent.UnholdSessionForced:
                case SpotlightSessionEvent.MuteSessionClicked:
                    break;
            }

            return this;
        }
    }

    /// <summary>
    /// Off-main state for an incoming session, with only two exits.
    /// </summary>
    class OffMainIncomingSessionState : AbstractSpotlightState
    {
        public OffMainIncomingSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            //perform the UIAction(if any) for this incoming event.
            slController.DoOperationsForEventInState(sessionEvent, this);

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Activated:
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);

                case SpotlightSessionEvent.Ended:
                    // Unlike the pending states, which empty the spotlight on Ended, this state
                    // goes to END_STATE.
                    return stateMachine.GetStateInstance(StateTypeEnum.END_STATE);
            }
            return this;
        }
    }

    #endregion

 
}
