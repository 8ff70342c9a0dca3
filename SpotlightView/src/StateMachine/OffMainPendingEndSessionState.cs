namespace SpotlightView.StateMachine
{
    using Enums;
    using Flare.Framework.Interfaces;
    using SpotlightView.Controller;
    using SpotlightView.CustomControl;

    /// <summary>
    /// Class which defines Pending End Session State
    /// </summary>
    internal class OffMainPendingEndSessionState : AbstractSpotlightState
    {
        /// <summary>
        /// Constructor of Pending End Session State
        /// </summary>
        /// <param name="sm">Instance of SpotlightStateMachine</param>
        /// <param name="slc">Instance of Spotlight Controller</param>
        /// <param name="l">Instance of Logger</param>
        public OffMainPendingEndSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        /// <summary>
        /// TransitionToStateThroguhEvent function which defines state transition through event
        /// </summary>
        /// <param name="sessionEvent"></param>
        /// <returns></returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Controller operations run for every event, including the ignored ones.
            slController.DoOperationsForEventInState(sessionEvent, this);
       
            // Only rotation and Ended leave this state; further clicks are ignored until the
            // session really ends.
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.RotateToMain:
                    {

                        var rotateToMainPosition = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE)
                            as RotateToMainPositionState;
                        rotateToMainPosition.FromState = this;
                        rotateToMainPosition.ToState = null;
                        return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);
                    }

                case SpotlightSessionEvent.RotateToBehind:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.HIDDEN_STATE);
                    }

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    {
                        var rotateToOffMainPosition = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE)
                            as RotateToOffMainPositionState;
                        rotateToOffMainPosition.FromState = this;
                        rotateToOffMainPosition.ToState = null;
                        return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                    }

                // Ended is the only way from a pending end to the empty slot.
                case SpotlightSessionEvent.Ended:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
                    }
                default:
                    {
                        // Ignoring the events as this is sub sequent clicks
                        // of the user unless the on hold response success or some other
                        // event is received
                        break;
                    }
            }

            return this;
        }
    }
}
