using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using SpotlightView.Enums;
namespace SpotlightView.StateMachine
{
    /// <summary>
    /// Slt state that deals with outgoing sessions, both pending and active
    /// </summary>
    internal class OutgoingSessionState : AbstractSpotlightState 
    {
        public OutgoingSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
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
            // call the appropriate controller functions
            slController.DoOperationsForEventInState(sessionEvent, this);
            
            // Controller operations run before the next state is picked, so they see this state as
            // current; events not listed keep the panel in this state.
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.EndSessionClicked:
                    return stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE);
                case SpotlightSessionEvent.Activated:
                    return stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                // A session that ends, and a cleared spotlight, both leave the main position
                // empty.
                case SpotlightSessionEvent.Ended:
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    // The rotation state is a shared instance, so its origin is overwritten here
                    // and its target cleared, making IsFromState true for this state type until a
                    // target is set.
                    RotateToOffMainPositionState slt = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    slt.FromState = this ;
                    slt.ToState = null;

                    // Fetches the same instance again; the cast above assumes the machine maps
                    // this enum to RotateToOffMainPositionState, otherwise the assignments throw.
                    return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                case SpotlightSessionEvent.ClearSpotlight:
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
            }

            return this ;
        }
    }
}
