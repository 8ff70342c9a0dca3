/*
 * A terminal spotlight state: every session event is still passed to the controller for handling,
 * but the state machine always stays in this state.
 */
using SpotlightView.Controller;
using Flare.Framework.Interfaces;

namespace SpotlightView.StateMachine
{
    class EndState:AbstractSpotlightState
    {
        public EndState(SpotlightStateMachine sm, SpotlightController slc, ILogger l) :
            base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(Enums.SpotlightSessionEvent sessionEvent)
        {
            this.slController.DoOperationsForEventInState(sessionEvent, this);
            return this;
        }
    }
}
