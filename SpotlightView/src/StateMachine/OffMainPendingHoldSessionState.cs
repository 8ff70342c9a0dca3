/*
 * Chooses the next state while a hold request for an off-main session awaits its result. The
 * controller first acts on each event, and then the switch maps the event to a state instance.
 * OnHold and OnHoldFailed both branch on the view model's local and moderator mute flags, so the
 * session keeps its mute status whichever way the hold goes. Rotation events set this state as the
 * origin on the rotate states before handing off to them. Repeated clicks and other unlisted
 * events leave the request pending.
 */
namespace SpotlightView.StateMachine
{
    using System.Diagnostics;
    using Enums;
    using Flare.Framework.Interfaces;
    using SpotlightView.Controller;

    /// <summary>
    /// Class which defines Pending Hold Session State
    /// </summary>
    internal class OffMainPendingHoldSessionState : AbstractSpotlightState
    {
        /// <summary>
        /// Constructor of Pending Hold State
        /// </summary>
        /// <param name="sm">Instance of SpotlightStateMachine</param>
        /// <param name="slc">Instance of Spotlight Controller</param>
        /// <param name="l">Instance of Logger</param>
        public OffMainPendingHoldSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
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
            // Called before the switch, while this is still the current state.
            slController.DoOperationsForEventInState(sessionEvent, this);

            // Read once so that both hold outcomes check the same view model.
            var spotlightViewModel = stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.EndSessionClicked:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE);
                    }

                // Hold succeeded: either mute flag set, such as locally muted only, gives
                // hold-and-mute, and neither set gives plain hold.
                case SpotlightSessionEvent.OnHold:
                    {
                        logger.Write(TraceEventType.Information, string.Format("Mute Button isLocallyMuted={0} isModeratorMuted={1}", spotlightViewModel.IsSessionLocallyMuted, spotlightViewModel.IsSessionModeratorMuted));
                        if (spotlightViewModel.IsSessionLocallyMuted || spotlightViewModel.IsSessionModeratorMuted)
                        {
                            return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE);
                        }
                        else
                        {
                            return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE);
                        }
                    }

                // Hold failed: the session goes to an unheld state, the mute state if either flag
                // is set and the active state otherwise.
                case SpotlightSessionEvent.OnHoldFailed:
                    {
                        logger.Write(TraceEventType.Information, string.Format("Mute Button isLocallyMuted={0} isModeratorMuted={1}", spotlightViewModel.IsSessionLocallyMuted, spotlightViewModel.IsSessionModeratorMuted));
                        if (spotlightViewModel.IsSessionLocallyMuted || spotlightViewModel.IsSessionModeratorMuted)
                        {
                            return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE);
                        }
                        else
                        {
                            return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                        }
                    }

                // An ended session empties the off-main position no matter which hold result was
                // awaited.
                case SpotlightSessionEvent.Ended:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);

                    }

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    {
                        // Sets this state as the origin and clears the target on the rotate state,
                        // then returns the state machine's instance for that type.
                        var rotateToOffMainPosition = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE)
                            as RotateToOffMainPositionState;
                        rotateToOffMainPosition.FromState = this;
                        rotateToOffMainPosition.ToState = null;
                        return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                    }

                case SpotlightSessionEvent.RotateToMain:
                    {
                        // Same setup as the off-main rotation, for rotating to the main position.
                        var rotateToMainPosition = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE)
                            as RotateToMainPositionState;
                        rotateToMainPosition.FromState = this;
                        rotateToMainPosition.ToState = null;
                        return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);
                    }

                case SpotlightSessionEvent.RotateToBehind:
                    {
                        // Rotating behind goes straight to the hidden state, with no rotate state
                        // set up.
                        return stateMachine.GetStateInstance(StateTypeEnum.HIDDEN_STATE);
                    }

                // Clicks and hold responses that arrive during the request are ignored, and only
                // OnHold or OnHoldFailed decides the next state.
                case SpotlightSessionEvent.Incoming:
                case SpotlightSessionEvent.OnHoldResponse:
                case SpotlightSessionEvent.HoldSessionClicked:
                case SpotlightSessionEvent.UnholdSessionForced:
                case SpotlightSessionEvent.MuteSessionClicked:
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
