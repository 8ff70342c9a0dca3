/*
 * Chooses the next spotlight state while the main session is muted. Each event is first handed to
 * the controller for the operations this state performs, then mapped to a state instance fetched
 * from the state machine. Mute-related events are checked against flags on the spotlight view
 * model. Events with no transition, and unmute attempts that are blocked, return this same state.
 */
using System;
using System.Diagnostics;
using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using SpotlightView.Enums;
using SpotlightView.CustomControl;

namespace SpotlightView.StateMachine
{
    class MuteSessionState : AbstractSpotlightState
    {
        public MuteSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // The controller's operations for the event run before the next state is chosen,
            // whichever state that turns out to be.
            slController.DoOperationsForEventInState(sessionEvent, this);

            SpotlightViewModel tempViewModel = stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.MuteSessionClicked:
                    // In lecture mode with a lecture mute, unmuting is refused unless the session
                    // is locally moderated; lecture mode, lecture-muted and not locally moderated
                    // returns this state.
                    if (tempViewModel.IsInLectureMode && tempViewModel.IsSessionLectureMuted)
                    {
                        //cant unMute in lectureMode if session is not moderated
                        if (!tempViewModel.IsSessionLocallyModerated)
                        {
                            return this;
                        }
                    }
                    // Neither locally nor moderator muted means the mute flags are already cleared,
                    // so the session goes straight back to active.
                    if (!tempViewModel.IsSessionLocallyMuted && !tempViewModel.IsSessionModeratorMuted)
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                    }
                    else if (tempViewModel.IsSessionLocallyMuted || tempViewModel.IsSessionModeratorMuted)
                    {
                        // At least one mute flag is set, so unmuting passes through a pending
                        // state instead of going straight to active.
                        return stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNMUTE_SESSION_STATE);
                    }
                    else
                    {
                        return this;
                    }
                case SpotlightSessionEvent.HoldSessionClicked:
                    return stateMachine.GetStateInstance(StateTypeEnum.PENDING_HOLD_SESSION_STATE);
                case SpotlightSessionEvent.EndSessionClicked:
                    return stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE);
                case SpotlightSessionEvent.OnHold:
                        // Holding while muted moves to the state that combines hold and mute.
                        return stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                case SpotlightSessionEvent.OffMute:
                case SpotlightSessionEvent.OffNetworkMute:
                    // Clearing a mute or network mute returns to active only when no local mute
                    // remains; otherwise the break leads to returning this state.
                    if (!tempViewModel.IsSessionLocallyMuted)
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                    }
                    break;
                case SpotlightSessionEvent.Ended:
                        // Logs the session count reported by the root panel before the main
                        // position is emptied.
                        logger.Write(TraceEventType.Information, String.Format("Spotlight Session count={0}",
                        slController.SpotlightRootPanelReference.SpotlightSessionCount));
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    // The rotate state is set up to come from this state, with no target state.
                    RotateToOffMainPositionState state = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    state.FromState = this;
                    state.ToState = null;
                    return state;
                case SpotlightSessionEvent.ClearSpotlight:
                    return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                case SpotlightSessionEvent.MergePending:
                    return stateMachine.GetStateInstance(StateTypeEnum.MergePendingState);
                default:
                    break;
            }
            return this;
        }
    }
}
