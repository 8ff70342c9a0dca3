/*
 * Handles events for a spotlight rotated out of view. The controller first carries out the event's
 * operations in this state. Rotating to main, left or right goes to the matching rotation state,
 * which records this state as its origin and has no target state. Ended or RemoveSpotlight leads
 * to the end state. Any other event, such as Incoming or HideSpotlight, keeps the spotlight
 * hidden.
 */
using Flare.Framework.Interfaces;
using SpotlightView.Controller;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// State of a spotlight rotated behind the visible ones. Its session goes on; it comes back
    /// when rotated into view, and ends when its session ends or it is removed.
    /// </summary>
    class HiddenSessionState : AbstractSpotlightState
    {
        public HiddenSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(Enums.SpotlightSessionEvent sessionEvent)
        {
            // Runs before the switch, so it acts even on events that keep the spotlight hidden.
            slController.DoOperationsForEventInState(sessionEvent, this);
            switch (sessionEvent)
            {
                case Enums.SpotlightSessionEvent.RotateToMain:
                    RotateToMainPositionState nextState = stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    nextState.FromState = this;
                    nextState.ToState = null;
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);
                case Enums.SpotlightSessionEvent.RotateToLeft:
                case Enums.SpotlightSessionEvent.RotateToRight:
                    RotateToOffMainPositionState nextOffMainState = stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    nextOffMainState.FromState = this;
                    nextOffMainState.ToState = null;
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                case Enums.SpotlightSessionEvent.Ended:
                case Enums.SpotlightSessionEvent.RemoveSpotlight:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.END_STATE);
                default:
                    return this;
            }
        }
    }
}
