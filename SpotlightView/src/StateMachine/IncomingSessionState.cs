using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using SpotlightView.Enums;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// This is the concrete implementation of the incoming state.
    /// </summary>
    class IncomingSessionState : AbstractSpotlightState
    {
        /// <summary>
        /// An incoming call leaves this state only by being answered (active) or by ending. All
        /// other events keep it here.
        /// </summary>
        public IncomingSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        /// <summary>
        /// Based on the event triggered, we will transition the session to a state.
        /// </summary>
        /// <param name="sessionEvent"></param>        
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            //Based on the event notification, we do certain operations. See the following function for details.
            this.slController.DoOperationsForEventInState(sessionEvent, this);

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Activated:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);

                case SpotlightSessionEvent.Ended:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.END_STATE);

                default:
                    return this;
            }
        }
    }
}
