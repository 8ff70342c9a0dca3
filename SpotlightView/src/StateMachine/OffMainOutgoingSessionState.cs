/*
 * Handles events for a session that is outgoing while shown in the off-main position. The
 * controller first runs its work for the event in this state. The switch then picks the next state
 * instance from the state machine. Both rotate states are shared instances, so they are primed
 * with FromState set to this and ToState set to null before being returned. Events not listed
 * leave the state unchanged.
 */
using SpotlightView.Controller;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.Enums;
using Flare.Framework.Interfaces;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// This state defines the user state when the user is inside the OffMain position in the spotlight
    /// view and the corresponding session is in the outgoing state
    /// </summary>
    class OffMainOutgoingSessionState : AbstractSpotlightState
    {
        #region Constructor
        public OffMainOutgoingSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {

        }
        #endregion

        #region Public methods overriding the parent
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // The controller's work runs before the transition is chosen, so it sees this state as
            // the current one.
            slController.DoOperationsForEventInState(sessionEvent, this);

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.EndSessionClicked:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE);

                case SpotlightSessionEvent.Activated:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);

                case SpotlightSessionEvent.Ended:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    // The cast result is used without a null check, so this requires
                    // GetStateInstance to return a RotateToOffMainPositionState for this type.
                    RotateToOffMainPositionState offMainState = this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    offMainState.FromState = this;
                    offMainState.ToState = null;
                    return this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);

                case SpotlightSessionEvent.RotateToMain:
                    // The same priming applies when rotating to main, and it requires a
                    // RotateToMainPositionState instance.
                    RotateToMainPositionState mainState = this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    mainState.FromState = this;
                    mainState.ToState = null;
                    return this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);

                case SpotlightSessionEvent.RotateToBehind:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.HIDDEN_STATE);

                // Hold, forced unhold and mute clicks fall through to return this, so they leave
                // the state unchanged.
                case SpotlightSessionEvent.HoldSessionClicked:
                case SpotlightSessionEvent.UnholdSessionForced:
                case SpotlightSessionEvent.MuteSessionClicked:
                    break;
            }

            return this;
        }
        #endregion
    }

}
