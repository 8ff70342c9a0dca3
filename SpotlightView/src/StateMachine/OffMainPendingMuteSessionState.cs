/*
 * When a session event arrives in the off-main pending-mute state, controller operations for this
 * state run first, and then the next state instance is fetched from the state machine by enum.
 * Mute events branch on the view model's hold flag. Rotation events mark this state as the origin
 * on the target rotation state before returning it. Events with no case keep the current state.
 */
using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using SpotlightView.Enums;
using System.Diagnostics;
using System;
namespace SpotlightView.StateMachine
{
    /// <summary>
    /// Spotlight state that represents a pending mute session in a state other than the main state
    /// </summary>
    internal class OffMainPendingMuteSessionState : AbstractSpotlightState 
    {
        public OffMainPendingMuteSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base (sm, slc, l)
        {
        }
        
        /// <summary>
        /// Decides the current state to transition to based on the session event that has been
        /// raised in the current state
        /// </summary>
        /// <param name="sessionEvent">Event being raised</param> 
        /// <returns>The target state</returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {

            // do the appropriate operations
            slController.DoOperationsForEventInState(sessionEvent, this) ;
            
            // Controller work has already run for every event at this point, including events that
            // end up causing no transition.
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.EndSessionClicked:
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE);
                case SpotlightSessionEvent.OnMute:
                case SpotlightSessionEvent.OnNetworkMute:
                    logger.Write(TraceEventType.Information, String.Format("Hold icon in activate state={0}", stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)) ;

                        // When the hold icon is shown active, a mute leads to the combined
                        // hold-and-mute state; otherwise it leads to the plain mute state.
                        if (stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)
                        {
                            return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                        }
                        return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                case SpotlightSessionEvent.RotateToMain:
                    RotateToMainPositionState slt = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    
                    // With FromState set to this and ToState null,
                    // IsFromState(typeof(OffMainPendingMuteSessionState)) on the rotation state
                    // returns true.
                    slt.FromState = this ;
                    slt.ToState = null;
                    
                    return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);
                case SpotlightSessionEvent.RotateToBehind:
                    // Rotating behind goes straight to the hidden state, and no origin is recorded
                    // there.
                    return stateMachine.GetStateInstance(StateTypeEnum.HIDDEN_STATE) ;
                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    RotateToOffMainPositionState slt2 = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    // Both left and right rotations record the same origin on the off-main
                    // rotation state.
                    slt2.FromState = this ;
                    slt2.ToState = null ;

                    return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                case SpotlightSessionEvent.Ended:
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
            }

            // Any other event, for example Activated, returns this same instance, so the state
            // does not change.
            return this ;
        }
    }
}
