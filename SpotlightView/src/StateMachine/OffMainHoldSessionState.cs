/*
 * Picks the next spotlight state for an off-main voice session that is on hold. Each event is
 * first passed to the controller for this state's operations, then mapped to a state instance
 * fetched from the state machine. The two rotation states also get this state as their origin. Any
 * event not listed keeps the session in this state.
 */
using SpotlightView.Controller;
using SpotlightView.Enums;
using Flare.Framework.Interfaces; 

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// State representing Voip session is off-main and held.
    /// </summary>
    internal class OffMainHoldSessionState : AbstractSpotlightState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OffMainHoldSessionState"/> class.
        /// </summary>
        public OffMainHoldSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l) : base(sm, slc, l) { } 

        /// <summary>
        /// Transition from Off-main Held state through sessionEvent.
        /// </summary>
        /// <param name="sessionEvent">
        /// The session event.
        /// </param>
        /// <returns>
        /// The next active state for the current voice session.
        /// </returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Do the operation of the given event.
            this.slController.DoOperationsForEventInState(sessionEvent, this);
            // The controller has already acted on every event by this point, including those that
            // fall to the default, so its work does not depend on whether the state changes.
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.EndSessionClicked:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE);
                    
                // Both unhold events lead to a pending state, while only Activated leads directly
                // to the active off-main state.
                case SpotlightSessionEvent.OffHold:
                case SpotlightSessionEvent.UnholdSessionForced:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_UNHOLD_SESSION_STATE); 

               // All three mute sources lead to the same combined hold-and-mute state.
               case SpotlightSessionEvent.OnMute:
               case SpotlightSessionEvent.OnNetworkMute:
               case SpotlightSessionEvent.MuteSessionClicked:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);

                case SpotlightSessionEvent.Activated:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                
                case SpotlightSessionEvent.Ended:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    // Left and right rotation share one state. FromState records this state as
                    // where the rotation began, and ToState is set to null rather than to a target
                    // state.
                    var rotPosState = this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    rotPosState.FromState = this;
                    rotPosState.ToState = null;
                    return rotPosState;
                
                case SpotlightSessionEvent.RotateToMain:
                    var rotMainState = this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    rotMainState.FromState = this;
                    rotMainState.ToState = null;
                    return rotMainState;

                // Rotating behind leads straight to the hidden state, with no rotation state in
                // between.
                case SpotlightSessionEvent.RotateToBehind:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.HIDDEN_STATE);
                case SpotlightSessionEvent.MergePending:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.OffMainMergePendingState);
                // Any other event leaves the session held off-main, after the controller has still
                // processed it above.
                default:
                    return this;
            }
        }
    }
}
