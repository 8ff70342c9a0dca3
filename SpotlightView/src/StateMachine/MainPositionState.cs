/*
 * Handles session events while the spotlight sits in the main position. For each event the
 * controller first runs its work in this state, and then the state machine supplies the next
 * state. An end-session click, a clear or a finished session leads to the empty main state.
 * Connecting leads to the outgoing state, activation to the active state, and either rotation to
 * the rotate-to-off-main state; any other event keeps this state.
 */
using SpotlightView.Controller;
using SpotlightView.Enums;

namespace SpotlightView.StateMachine
{
    #region MainPositionState

    /// <summary>
    /// State class to indicate the Spotlight is in Main position.
    /// </summary>
    internal class MainPositionState : AbstractSpotlightState
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="slc"></param>
        public MainPositionState(SpotlightStateMachine sm, SpotlightController slc, Flare.Framework.Interfaces.ILogger l)
            : base(sm, slc, l)
        {
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Transitions the state through event.
        /// </summary>
        /// <param name="sessionEvent">The session event.</param>
        /// <returns></returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // The controller's operations run before the transition is chosen, so they see this
            // state as the current one.
            this.slController.DoOperationsForEventInState(sessionEvent, this);

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Connecting:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.OUTGOING_SESSION_STATE);

                case SpotlightSessionEvent.EndSessionClicked:
                case SpotlightSessionEvent.ClearSpotlight:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.Activated:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);

                case SpotlightSessionEvent.Ended:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    // The rotation state is told that it began here and is given no preset target,
                    // which clears any ToState left from an earlier rotation.
                    var rotateToOffMainState =
                            this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as
                                RotateToOffMainPositionState;
                    rotateToOffMainState.FromState = this;
                    rotateToOffMainState.ToState = null;
                    return this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
            }

            // Events not listed here, such as mute or hold changes, leave the state unchanged.
            return this;
        }
        #endregion Methods
    }
    #endregion MainPositionState
}
