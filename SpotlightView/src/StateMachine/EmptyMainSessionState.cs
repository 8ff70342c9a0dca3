/*
 * Handles events for a main slot that has no session yet. It first lets the controller carry out
 * the event's operations for this state, then picks the next state from the state machine by
 * event. Participant updates, connecting, incoming, activation and a pending merge each go to
 * their own state. Rotating left or right goes through the rotate-off-main state, which is told
 * its origin first. Rotating behind or hiding gives the hidden state, removal gives the end state,
 * and any other event keeps this state.
 */
using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using System.Diagnostics;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// State for the main slot when it has no session yet; events here decide what fills the slot
    /// or whether it rotates, hides or is removed.
    /// </summary>
    class EmptyMainSessionState : AbstractSpotlightState
    {
        public EmptyMainSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(Enums.SpotlightSessionEvent sessionEvent)
        {
            // The controller runs before the switch, so it acts on every event, even one that
            // leaves the state unchanged, and it is handed this state rather than the next one.
            slController.DoOperationsForEventInState(sessionEvent, this);
            switch (sessionEvent)
            {
                case Enums.SpotlightSessionEvent.ParticipantUpdated:
                    logger.Write(TraceEventType.Information, string.Format("Spotlight participant count={0}", this.slController.SpotlightReference.GetParticipantCount()));
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.MAIN_POSITION_STATE);
                case Enums.SpotlightSessionEvent.Connecting:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.OUTGOING_SESSION_STATE);
                case Enums.SpotlightSessionEvent.Incoming:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.INCOMING_SESSION_STATE);
                case Enums.SpotlightSessionEvent.Activated:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.ACTIVE_SESSION_STATE);
                case Enums.SpotlightSessionEvent.MergePending:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.MergePendingState);
                case Enums.SpotlightSessionEvent.RotateToLeft:
                case Enums.SpotlightSessionEvent.RotateToRight:
                    RotateToOffMainPositionState nextOffMainState = stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    // The rotation records this state as where it started, and it is given no
                    // target state.
                    nextOffMainState.FromState = this;
                    nextOffMainState.ToState = null;
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                // Rotating behind and hiding lead to the same hidden state.
                case Enums.SpotlightSessionEvent.RotateToBehind:
                case Enums.SpotlightSessionEvent.HideSpotlight:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.HIDDEN_STATE);
                case Enums.SpotlightSessionEvent.RemoveSpotlight:
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.END_STATE);
                // Events not listed, such as Ended or RotateToMain, leave the empty main slot as
                // it is.
                default:
                    return this;
            }
        }
    }
}
