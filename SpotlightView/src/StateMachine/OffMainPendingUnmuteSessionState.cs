/*
 * Handles session events for a session that sits off the main position with an unmute pending.
 * Each event is first passed to the controller, then mapped to the next state instance fetched
 * from the state machine. Rotation events go through a rotation state that is told this state is
 * its origin, and unmatched events leave the session here.
 */
using System.Diagnostics;
using SpotlightView.Controller;
using SpotlightView.Enums;
using Flare.Framework.Interfaces;

namespace SpotlightView.StateMachine
{
    class OffMainPendingUnmuteSessionState : AbstractSpotlightState
    {
        public OffMainPendingUnmuteSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // The controller runs its operations for the event before the next state is chosen,
            // and it receives this state as the current one.
            this.slController.DoOperationsForEventInState(sessionEvent, this);

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.EndSessionClicked:
                    return this.stateMachine.GetStateInstance(
                        StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE);
                case SpotlightSessionEvent.OffMute:
                case SpotlightSessionEvent.OffNetworkMute:
                    logger.Write(TraceEventType.Information, string.Format("Hold icon in activate state={0}", stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState));
                    // Both unmute events choose the next state from two flags, hold icon active
                    // and locally muted. For example, hold active and not locally muted leads to
                    // the hold state, while neither flag set leads to the active state.
                    if (stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)
                        if (!stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.IsSessionLocallyMuted)
                            return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                        else
                            return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                    else
                        if (!stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.IsSessionLocallyMuted)
                            return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                        else
                            return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                case SpotlightSessionEvent.RotateToMain:
                    RotateToMainPositionState rTMState = this.stateMachine.
                        GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;

                    // Records this state as the origin of the rotation and clears its target
                    // before the rotation state is returned.
                    rTMState.FromState = this;
                    rTMState.ToState = null;

                    return this.stateMachine.GetStateInstance(
                        StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);
                case SpotlightSessionEvent.RotateToBehind:
                    return this.stateMachine.GetStateInstance(
                        StateTypeEnum.HIDDEN_STATE);
                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    RotateToOffMainPositionState rTOMState = this.stateMachine.
                       GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;

                    // Left and right rotations use the same rotation state, which gets this state
                    // as its origin and a null target.
                    rTOMState.FromState = this;
                    rTOMState.ToState = null;

                    return this.stateMachine.GetStateInstance(
                        StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                case SpotlightSessionEvent.Ended:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
            }

            // Any other event keeps the session in this state after the controller has handled it.
            return this; // do nothing;
        }
    }
}
