/*
 * Maps session events for a card that is both on hold and muted to its next spotlight state. Each
 * event first goes to the controller's DoOperationsForEventInState, then a switch fetches the
 * successor from the state machine by StateTypeEnum, and events without a case keep this state.
 * The view model's mute flags decide where unmute and activation events lead, and rotation events
 * hand over to rotation states that record this state as their origin.
 */
using System.Diagnostics;
using SpotlightView.Enums;
using SpotlightView.Controller;
using SpotlightView.CustomControl;
using Flare.Framework.Interfaces;
using System.Windows.Threading;


namespace SpotlightView.StateMachine
{
    class OffMainHoldAndMuteSessionState : AbstractSpotlightState
    {
        public OffMainHoldAndMuteSessionState(SpotlightStateMachine sm, Controller.SpotlightController slc, Flare.Framework.Interfaces.ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {

            // Runs for every event, even ones that cause no transition, so the mute flags read
            // below already reflect anything this call changed.
            slController.DoOperationsForEventInState(sessionEvent, this); //DoOpertions for the current state
            var viewModel = stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;


            switch (sessionEvent)
            {
                case SpotlightSessionEvent.EndSessionClicked:
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE);


                case SpotlightSessionEvent.OffHold:
                // A forced unhold is handled like a normal OffHold; both wait in the
                // pending-unhold state.
                case SpotlightSessionEvent.UnholdSessionForced:
                
                    return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_UNHOLD_SESSION_STATE);

                case SpotlightSessionEvent.Activated:
                    {
                        logger.Write(TraceEventType.Information, string.Format("Mute Button isLocallyMuted={0} or moderatorMuted='{1}'", viewModel.IsSessionLocallyMuted, viewModel.IsSessionModeratorMuted));
                        // Leaving hold keeps the mute if either flag is set: locally unmuted but
                        // moderator muted still leads to the mute state, and only with both flags
                        // false does the card become active.
                        if(viewModel.IsSessionLocallyMuted || viewModel.IsSessionModeratorMuted)
                            return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                        else
                            return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                    }

                case SpotlightSessionEvent.OffMute:
                case SpotlightSessionEvent.OffNetworkMute:
                case SpotlightSessionEvent.MuteSessionClicked:
                    {
                        // Only the local flag decides here, unlike Activated: with it false the
                        // card stays on hold alone, and with it true nothing changes.
                        if (!viewModel.IsSessionLocallyMuted)
                            return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                        else
                            return this;
                    }

                case SpotlightSessionEvent.RotateToMain:
                    RotateToMainPositionState toMainState = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE) as RotateToMainPositionState;
                    // The rotation state receives this state as its origin and a null ToState
                    // before it is returned.
                    toMainState.FromState = this;
                    toMainState.ToState = null;
                    return toMainState;
                case SpotlightSessionEvent.RotateToBehind:
                    return stateMachine.GetStateInstance(StateTypeEnum.HIDDEN_STATE);
                case SpotlightSessionEvent.RotateToLeft:
                case SpotlightSessionEvent.RotateToRight:
                    RotateToOffMainPositionState rotateState = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    rotateState.FromState = this;
                    rotateState.ToState = null;
                    return rotateState;
                case SpotlightSessionEvent.Ended:
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.MergePending:
                    return stateMachine.GetStateInstance(StateTypeEnum.OffMainMergePendingState);


                // Any other event leaves the card on hold and muted.
                default:
                    break;
            }

            return this;
        }
    }
}
