/*
 * Handles events for a spotlight session that is off the main position and empty. The controller
 * first runs the event's operations, then the state machine supplies the next state instance for
 * that event. Rotations to main, left or right set this state as the rotation's origin and clear
 * its target before returning the rotation state. Any other event returns this same state.
 */
using Flare.Framework.Interfaces;
using SpotlightView.CustomControl;
using System.Windows;
using SpotlightView.Controller;
using System.Diagnostics;

namespace SpotlightView.StateMachine
{
    class EmptyOffMainSessionState : AbstractSpotlightState
    {
        public EmptyOffMainSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(Enums.SpotlightSessionEvent sessionEvent)
        {
            // The controller's operations run before the transition is chosen, so they see this
            // state as the one handling the event.
            slController.DoOperationsForEventInState(sessionEvent, this);
            switch (sessionEvent)
            {
                case Enums.SpotlightSessionEvent.ParticipantUpdated:
                    logger.Write(TraceEventType.Information, string.Format("Spotlight participant count={0}", this.slController.SpotlightReference.GetParticipantCount()));
                    // This checks the machine's current state, not this object. If a rotation to
                    // main is in progress, a participant update keeps that rotation instead of
                    // falling back to the off-main position state.
                    if (stateMachine.CurrentState is RotateToMainPositionState)
                        return stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.OFF_MAIN_POSITION_STATE);
                case Enums.SpotlightSessionEvent.Connecting:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.OFF_MAIN_OUTGOING_SESSION_STATE);
                case Enums.SpotlightSessionEvent.Activated:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                case Enums.SpotlightSessionEvent.RotateToMain:
                    // The rotation state records this state as its origin with no target before
                    // the state of that type is returned.
                    RotateToMainPositionState nextState = stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    nextState.FromState = this;
                    nextState.ToState = null;
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);
                case Enums.SpotlightSessionEvent.RotateToLeft:
                // Left and right rotations share one branch.
                case Enums.SpotlightSessionEvent.RotateToRight:
                    RotateToOffMainPositionState nextOffMainState = stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    nextOffMainState.FromState = this;
                    nextOffMainState.ToState = null;
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                case Enums.SpotlightSessionEvent.RotateToBehind:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.HIDDEN_STATE);
                case Enums.SpotlightSessionEvent.RemoveSpotlight:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.END_STATE);
                default:
                    return this;
            }
        }
    }
}
