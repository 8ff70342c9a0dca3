/*
 * Maps events for the off-main position state to next states after the controller has acted on
 * each one. Activation, connecting and incoming calls move to the matching off-main session
 * states, and rotations hand off to the rotate or hidden states. An end or clear request empties
 * the position only when the session has no network session. Hold, unhold and mute events, like
 * any unlisted event, keep this state.
 */
namespace SpotlightView.StateMachine
{
    using System.Diagnostics;
    using Enums;
    using Flare.Framework.Interfaces;
    using SpotlightView.Controller;

    /// <summary>
    /// Class which defines Off Main Position State 
    /// </summary>
    internal class OffMainPositionState : AbstractSpotlightState
    {
        /// <summary>
        /// Constructor of Off Main Position State
        /// </summary>
        /// <param name="sm">Instance of SpotlightStateMachine</param>
        /// <param name="slc">Instance of Spotlight Controller</param>
        /// <param name="l">Instance of Logger</param>
        public OffMainPositionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        /// <summary>
        /// Handles transition to new state through event.
        /// </summary>
        /// <param name="sessionEvent">Session Event</param>
        /// <returns>Assumed new state.</returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Runs first, so the controller handles the event while this state is current.
            slController.DoOperationsForEventInState(sessionEvent, this);
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Activated:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE);
                    }

                case SpotlightSessionEvent.EndSessionClicked:
                case SpotlightSessionEvent.ClearSpotlight:
                    {
                            // End and clear share one rule: a null network session empties the
                            // position at once, while with a live one the state is kept and the
                            // Ended case below is what empties it.
                            if (slController.SpotlightSessionReference.NetworkSession == null)
                            {
                                logger.Write(TraceEventType.Information, string.Format("Network session==null"));
                                return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);
                            }
                            else
                            {
                                return this;
                            }
                    }

                // An outgoing connection and an incoming call both lead to the same off-main
                // outgoing state.
                case SpotlightSessionEvent.Connecting:
                case SpotlightSessionEvent.Incoming:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.OFF_MAIN_OUTGOING_SESSION_STATE);
                    }

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    {
                        // Sets this state as the origin and clears the target before returning the
                        // rotate state for that type.
                        var rotateToOffMainPosition = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE)
                            as RotateToOffMainPositionState;
                        rotateToOffMainPosition.FromState = this;
                        rotateToOffMainPosition.ToState = null;
                        return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                    }

                case SpotlightSessionEvent.Ended:
                    {
                        // Ended empties the off-main position whether or not a network session
                        // exists.
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE);

                    }

                case SpotlightSessionEvent.RotateToMain:
                    {
                        // Same origin and target setup for rotating to the main position.
                        var rotateToMainPosition = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE)
                            as RotateToMainPositionState;
                        rotateToMainPosition.FromState = this;
                        rotateToMainPosition.ToState = null;
                        return stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE);
                    }

                case SpotlightSessionEvent.RotateToBehind:
                    {
                        // Rotating behind goes straight to the hidden state.
                        return stateMachine.GetStateInstance(StateTypeEnum.HIDDEN_STATE);
                    }

                // Hold, unhold and mute clicks have no effect in this state.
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
