using SpotlightView.Controller;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.Enums;
using System.Diagnostics;
using Flare.Framework.Interfaces;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// This state defines the user when he is in the HOLD and MUTE pending state,
    /// when hold and Mute is clicked once the session changes state to the Active (that is corresponds 
    /// to the Session Negotiated state), however the state is pending as the hold and mute operation 
    /// is not complete till the user receives a callback.
    /// </summary>
    class PendingMuteSessionState : AbstractSpotlightState
    {
        #region Constructor
        public PendingMuteSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {

        }
        #endregion

        #region Methods overriding the parent

        /// <summary>
        /// Controller operations for the event run first, whatever state comes next.
        /// </summary>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            slController.DoOperationsForEventInState(sessionEvent, this);

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.OnMute:
                case SpotlightSessionEvent.OnNetworkMute:
                    logger.Write(TraceEventType.Information, string.Format("Hold icon in activate state={0}", this.stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState));
                    // If hold is also shown as active when the mute completes, the next state is
                    // the combined hold-and-mute state instead of mute only.
                    if (this.stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)
                    {
                        return this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                    }
                    return this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                case SpotlightSessionEvent.Ended:
                    logger.Write(TraceEventType.Information, string.Format("Spotlight Session count={0}", this.slController.SpotlightRootPanelReference.SpotlightSessionCount));
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                // Unmuting during the pending mute keeps the session in this state.
                case SpotlightSessionEvent.OffMute:
                    return this;
                case SpotlightSessionEvent.EndSessionClicked:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE);
                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    // The rotation state is a shared instance. FromState is set so the rotation
                    // knows where it came from, and ToState is cleared so no stale target from an
                    // earlier use stays on it.
                    RotateToOffMainPositionState offMainState = this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    offMainState.FromState = this;
                    offMainState.ToState = null;
                    return this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                case SpotlightSessionEvent.ClearSpotlight:
                    //If the spotlight is cleared irrespective anything the session has ended so we need to transition to the EmptyMainSessionState
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                default:
                    break;
            }
            return this;
        }

        #endregion
    }
}
