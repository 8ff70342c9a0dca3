/*
 * Maps session events for an off-main card whose session is muted but not on hold to its next
 * spotlight state. Each event first runs through the controller's DoOperationsForEventInState,
 * then a switch fetches the successor from the state machine by StateTypeEnum. Events without a
 * case keep this state.
 */
using SpotlightView.Enums;

namespace SpotlightView.StateMachine
{
    class OffMainMuteSessionState : AbstractSpotlightState
    {
        public OffMainMuteSessionState(SpotlightStateMachine sm, Controller.SpotlightController slc, Flare.Framework.Interfaces.ILogger l) : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {

            // Called before the transition is chosen, so the local mute flag checked below already
            // includes any change this call made for the event.
            slController.DoOperationsForEventInState(sessionEvent, this); //DoOpertions for the current state
            switch (sessionEvent)
            {

                case SpotlightSessionEvent.EndSessionClicked:
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE);
                case SpotlightSessionEvent.OnHold:
                    // Going on hold keeps the mute, so the card moves to the combined
                    // hold-and-mute state rather than to hold alone.
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                case SpotlightSessionEvent.OffMute:
                case SpotlightSessionEvent.OffNetworkMute:
                case SpotlightSessionEvent.MuteSessionClicked:
                    // Dropping network or moderator mute does not unmute a local mute, so the card
                    // stays muted until the local flag is also clear; a click's unmute clears it
                    // in the operations above when no SDK round trip is needed.
                    if (!stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.IsSessionLocallyMuted)
                        return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                    // Still locally muted, for example a network mute dropped while the local mute
                    // remains, so the card stays in this state.
                    return this;
                case SpotlightSessionEvent.Ended:
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
                case SpotlightSessionEvent.RotateToMain:
                    // Same handoff as from the hold-and-mute state: the rotation state gets this
                    // state as its origin and a null ToState.
                    RotateToMainPositionState toMainState = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    toMainState.FromState = this;
                    toMainState.ToState = null;
                    return toMainState;
                case SpotlightSessionEvent.RotateToBehind:
                    // Moving behind goes straight to the hidden state without passing through a
                    // rotation state.
                    return stateMachine.GetStateInstance(StateTypeEnum.HIDDEN_STATE);
                case SpotlightSessionEvent.RotateToLeft:
                case SpotlightSessionEvent.RotateToRight:
                    RotateToOffMainPositionState rotateState = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    rotateState.FromState = this;
                    rotateState.ToState = null;
                    return rotateState;
                case SpotlightSessionEvent.MergePending:
                    return stateMachine.GetStateInstance(StateTypeEnum.OffMainMergePendingState);


                default:
                    break;
            }

            return this;
        }
    }
}
