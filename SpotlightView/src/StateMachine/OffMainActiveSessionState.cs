/*
 * Handles session events while the session is active off the main position and returns the next
 * state. The state instances come from the state machine. The controller performs the operations
 * for every event before any transition is chosen.
 */
using SpotlightView;
using SpotlightView.Controller;
using SpotlightView.Enums;
using Flare.Framework.Interfaces;

namespace SpotlightView.StateMachine
{
    class OffMainActiveSessionState : AbstractSpotlightState
    {
        #region Constructor

        public OffMainActiveSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        #endregion
        #region Public Methods

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightView.Enums.SpotlightSessionEvent sessionEvent)
        {
            // Runs for every event, including those that leave the state unchanged, and always
            // before the next state is looked up.
            slController.DoOperationsForEventInState(sessionEvent, this);
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Ended:
                    return (stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE));


                case SpotlightSessionEvent.OnHoldResponse:
                    return (stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_HOLD_SESSION_STATE));

                case SpotlightSessionEvent.OnHold:
                    return (stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE));

                // OnMute and OnNetworkMute both lead to the same off-main mute state.
                case SpotlightSessionEvent.OnMute:

                    return (stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE));


                case SpotlightSessionEvent.OnNetworkMute:

                    return (stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE));

                case SpotlightSessionEvent.EndSessionClicked:
                    return (stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE));

                case SpotlightSessionEvent.RotateToMain:
                    // The rotation state is a shared instance from the state machine. Its
                    // FromState is set to this state and its ToState is cleared, which replaces
                    // whatever an earlier transition left there.
                    RotateToMainPositionState rotateToMainPositionState = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    rotateToMainPositionState.FromState = this as AbstractSpotlightState;
                    rotateToMainPositionState.ToState = null;
                    return (rotateToMainPositionState);

                // Both rotation directions go to the same off-main rotation state, set up the same
                // way as the main rotation above.
                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    RotateToOffMainPositionState rotateToOffMainPositionState = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    rotateToOffMainPositionState.FromState = this as AbstractSpotlightState;
                    rotateToOffMainPositionState.ToState = null;
                    return (rotateToOffMainPositionState);

                case SpotlightSessionEvent.MergePending:

                    return (stateMachine.GetStateInstance(StateTypeEnum.OffMainMergePendingState));

            }
            // Any event not listed keeps the session in this state, after the controller has
            // already handled it.
            return this;
        }

        #endregion
    }

}
