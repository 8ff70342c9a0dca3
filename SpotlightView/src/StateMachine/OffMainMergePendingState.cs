/*
 * Handles events for an off-main spotlight session while a merge is pending and picks the next
 * state. The controller first runs its work for the event in this state, and then a switch returns
 * the next state instance from the state machine. If the merge fails or is reverted, the session
 * goes back to a hold, mute or active state chosen from the view model flags. Ended and clear
 * events empty the position. Rotation events hand over to a rotation state with this state as its
 * origin. Any other event keeps this state.
 */
using SpotlightView.Controller;
using Flare.Framework.Interfaces;
using SpotlightView.Enums;
using System.Diagnostics;
namespace SpotlightView.StateMachine
{
    internal class OffMainMergePendingState : AbstractSpotlightState
    {
        public OffMainMergePendingState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Runs before the switch so the controller acts on the event while the machine is
            // still in the pending state.
            slController.DoOperationsForEventInState(sessionEvent, this);

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.MergeFailed:
                case SpotlightSessionEvent.RevertMergePending:
                        // The two flags give four outcomes. Hold and muted gives hold-and-mute;
                        // hold alone gives hold; muted alone gives mute; neither gives active.
                        if (stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)
                        {
                            if (stateMachine.SpotlightController.SpotlightViewModelReference.IsSessionMuted)
                            {
                                return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                            }
                            else
                            {
                                return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                            }
                        }
                        else
                        {
                            if (stateMachine.SpotlightController.SpotlightViewModelReference.IsSessionMuted)
                            {
                                return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                            }
                            else
                            {
                                return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                            }
                        }
                case SpotlightSessionEvent.Ended:
                case SpotlightSessionEvent.ClearSpotlight:
                    // The log line records the triggering event and the current spotlight session
                    // count for this transition.
                    logger.Write(TraceEventType.Information, string.Format("In Pending. State transition to Empty Off Main due to event={0}. Spotlight Session count={1}", sessionEvent, slController.SpotlightRootPanelReference.SpotlightSessionCount));
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
                case SpotlightSessionEvent.RotateToMain:
                    // The as cast yields null if the machine returns another type for this enum
                    // value, and the next line would then fail.
                    var stateRotateToMain = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    // The origin is set to this pending state, and no target state is set.
                    stateRotateToMain.FromState = this;
                    stateRotateToMain.ToState = null;
                    return stateRotateToMain;
                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    var stateRotateToOffMain = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    stateRotateToOffMain.FromState = this;
                    stateRotateToOffMain.ToState = null;
                    return stateRotateToOffMain;
                // A repeated MergePending, like any unlisted event, falls through to return this,
                // so the machine stays in the pending state.
                case SpotlightSessionEvent.MergePending:
                default:
                    break;
            }
            return this;
        }
    }
}
