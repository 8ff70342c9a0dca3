using Flare.Framework.Interfaces;
using SpotlightView.CustomControl;
using SpotlightView.Constants;
using SpotlightView.Enums;
using System.Windows;
using SpotlightView.Controller;
using System.Diagnostics;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// State held while a merge is in progress; it leaves only on merge failure or revert, end,
    /// clear or rotation, and stays put on any other event.
    /// </summary>
    class MergePendingState : AbstractSpotlightState
    {
        public MergePendingState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        /// <summary>
        /// Revert state depending on if main is on hold or not
        /// If main is on hold, revert back to either Hold or Hold And Mute based on if the main
        /// session is muted or not
        /// If main is off hold, revert back to either Mute or Active depending on if the main
        /// session is muted or not
        /// If main is removed, move to EmptyMainSessionState
        /// If merge results in moving old main to the right position, transition into
        /// RotateToOffMainPositionState
        /// </summary>
        /// <param name="sessionEvent"></param>
        /// <returns></returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Controller side effects for the event run before the next state is chosen, so they
            // always see this state, not the new one.
            slController.DoOperationsForEventInState(sessionEvent, this);
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.MergeFailed:
                case SpotlightSessionEvent.RevertMergePending:
                    // Hold is checked before mute, so a session that is both on hold and muted
                    // falls back to HOLD_AND_MUTE rather than MUTE.
                    if (stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)
                    {
                        if (stateMachine.SpotlightController.SpotlightViewModelReference.IsSessionMuted)
                            return stateMachine.GetStateInstance(Enums.StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                        return stateMachine.GetStateInstance(Enums.StateTypeEnum.HOLD_SESSION_STATE);
                    }
                    else
                    {
                        if (stateMachine.SpotlightController.SpotlightViewModelReference.IsSessionMuted)
                            return stateMachine.GetStateInstance(Enums.StateTypeEnum.MUTE_SESSION_STATE);
                        return stateMachine.GetStateInstance(Enums.StateTypeEnum.ACTIVE_SESSION_STATE);
                    }
                case SpotlightSessionEvent.Ended:
                case SpotlightSessionEvent.ClearSpotlight:
                    logger.Write(TraceEventType.Information, string.Format("In Pending. State transition to Empty Main due to event={0}. Spotlight Session count={1}", sessionEvent, slController.SpotlightRootPanelReference.SpotlightSessionCount));
                    return stateMachine.GetStateInstance(Enums.StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                // Both rotation directions go to the same rotating state; FromState records where
                // to return, and a null ToState leaves the destination to that state.
                case SpotlightSessionEvent.RotateToLeft:
                case SpotlightSessionEvent.RotateToRight:
                    RotateToOffMainPositionState nextState = stateMachine.GetStateInstance(Enums.StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                    nextState.FromState = this;
                    nextState.ToState = null;
                    return nextState;
                // A repeated MergePending keeps the merge waiting rather than restarting it.
                case SpotlightSessionEvent.MergePending:
                default:
                    return this;
            }
        }
    }
}
