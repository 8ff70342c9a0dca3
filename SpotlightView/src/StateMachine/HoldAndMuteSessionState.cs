/*
 * Decides the next spotlight state when the session is both on hold and muted. Each event is first
 * handed to the controller for its side effects. The switch then picks a state instance from the
 * state machine, using the view model's local and moderator mute flags to choose between muted and
 * unmuted targets. Rotation events go through the rotate-to-off-main state, which is told where it
 * came from. Events with no case, including MergeFailed, keep this state.
 */
namespace SpotlightView.StateMachine
{
    using System.Diagnostics;
    using Enums;
    using Flare.Framework.Interfaces;
    using SpotlightView.Controller;

    /// <summary>
    /// Class which defines Hold and Mute Session State
    /// </summary>
    internal class HoldAndMuteSessionState : AbstractSpotlightState
    {
        /// <summary>
        /// Constructor of Hold and Mute State
        /// </summary>
        /// <param name="sm">Instance of SpotlightStateMachine</param>
        /// <param name="slc">Instance of Spotlight Controller</param>
        /// <param name="l">Instance of Logger</param>
        public HoldAndMuteSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        /// <summary>
        /// Handles transition to new state through event.
        /// </summary>
        /// <param name="sessionEvent">Event assuming new state.</param>
        /// <returns>Assumed new state.</returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Runs before the switch, so the controller acts while this is still the current
            // state.
            slController.DoOperationsForEventInState(sessionEvent, this);

            var spotlightViewModel = stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;
            switch (sessionEvent)
            {
                // Leaving hold keeps any mute: moderator-muted alone gives the mute state, while
                // both flags clear gives the active state.
                case SpotlightSessionEvent.Activated:
                    {
                        logger.Write(TraceEventType.Information, string.Format("Mute Button isLocallyMuted={0} or moderatorMuted='{1}'", spotlightViewModel.IsSessionLocallyMuted, spotlightViewModel.IsSessionModeratorMuted));
                        if (spotlightViewModel.IsSessionLocallyMuted || spotlightViewModel.IsSessionModeratorMuted)
                        {
                            return stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                        }
                        else
                        {
                            return stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                        }
                    }

                // Clicking hold again goes to pending unhold; a forced unhold below takes the same
                // path.
                case SpotlightSessionEvent.HoldSessionClicked:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNHOLD_SESSION_STATE);
                    }
                case SpotlightSessionEvent.MuteSessionClicked:
                    {
                        // In lecture mode a mute click changes nothing and the state is kept.
                        if (stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.IsInLectureMode)
                        {
                            return this;
                        }
                        else
                        {
                            logger.Write(TraceEventType.Information, string.Format("Mute button isLocallyMuted={0}", stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.IsSessionLocallyMuted));
                            // Neither flag is set, so only the hold remains and the session moves
                            // to the hold state.
                            if (!spotlightViewModel.IsSessionLocallyMuted && !spotlightViewModel.IsSessionModeratorMuted)
                            {
                                return stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                            }
                            else if (spotlightViewModel.IsSessionLocallyMuted && !spotlightViewModel.IsSessionModeratorMuted
                                || !spotlightViewModel.IsSessionLocallyMuted && spotlightViewModel.IsSessionModeratorMuted)
                            {
                                return stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNMUTE_SESSION_STATE);
                            }
                            else
                            {
                                return this;
                            }                           
                        }
                    }
                case SpotlightSessionEvent.UnholdSessionForced:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNHOLD_SESSION_STATE);
                    }
                // An end click goes to the pending end state, whereas the Ended event below goes
                // straight to the empty main state.
                case SpotlightSessionEvent.EndSessionClicked:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE);
                    }

                case SpotlightSessionEvent.Ended:
                    {
                        // Logs how many sessions the root panel holds before moving to the empty
                        // main state.
                        logger.Write(TraceEventType.Information, string.Format("Spotlight Session count={0}", slController.SpotlightRootPanelReference.SpotlightSessionCount));
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                    }
                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    {
                        // The rotate state is given this state as its origin and no target, and
                        // that same instance is returned.
                        var rotateToOffMainPosition = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE)
                            as RotateToOffMainPositionState;
                        rotateToOffMainPosition.FromState = this;
                        rotateToOffMainPosition.ToState = null;
                        return rotateToOffMainPosition;
                    }

                // Clearing the spotlight leads to the same empty main state as Ended, without the
                // log.
                case SpotlightSessionEvent.ClearSpotlight:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                    }

                case SpotlightSessionEvent.MergePending:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.MergePendingState);
                    }
                // MergeFailed falls through to default and keeps this state, like any unlisted
                // event.
                case SpotlightSessionEvent.MergeFailed:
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
