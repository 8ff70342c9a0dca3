/*
 * Models the held state of a spotlight session. Each incoming session event is first passed to the
 * controller for its side effects, then mapped to the next state instance obtained from the state
 * machine. Mute clicks branch on the view model's mute flags. Rotation events set up the
 * rotate-to-off-main state with this state as its origin. Events not matched by the switch keep
 * the session in this state.
 */
using System.Diagnostics;
using SpotlightView.Controller;
using SpotlightView.CustomControl;
using SpotlightView.Enums;
using Flare.Framework.Interfaces;

namespace SpotlightView.StateMachine
{
    class HoldSessionState : AbstractSpotlightState
    {
        public HoldSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
            
        }

        /// <summary>
        /// Returns the state the machine should move to. For any event not handled in the switch it
        /// returns this instance, so the session stays held.
        /// </summary>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Called before the switch, so the controller's operations run for every event,
            // including ones that cause no transition.
            slController.DoOperationsForEventInState(sessionEvent, this);
            SpotlightViewModel slViewModel = stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;
            switch (sessionEvent)
            {

                case SpotlightSessionEvent.MuteSessionClicked:
                    { 
                        logger.Write(TraceEventType.Information, "Mute Button isLocallyMuted={0}", slViewModel.IsSessionLocallyMuted);
                        // A session muted either locally or by a moderator goes straight to
                        // hold-and-mute. Only when neither flag is set does it pass through the
                        // pending mute state. The log line above records only the local flag.
                        if (slViewModel.IsSessionLocallyMuted || slViewModel.IsSessionModeratorMuted)
                        {
                            return (stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE));
                        }
                        else
                        {
                            return (stateMachine.GetStateInstance(StateTypeEnum.PENDING_MUTE_SESSION_STATE));
                        }
                    }
                // Clicking hold while already held starts an unhold, the same target as a forced
                // unhold.
                case SpotlightSessionEvent.HoldSessionClicked:
                    {
                        return (stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNHOLD_SESSION_STATE));
                    }
                case SpotlightSessionEvent.UnholdSessionForced:
                    {
                        return (stateMachine.GetStateInstance(StateTypeEnum.PENDING_UNHOLD_SESSION_STATE));
                    }
                case SpotlightSessionEvent.OnMute:
                    {
                        return (stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE));
                    }
                case SpotlightSessionEvent.OnNetworkMute:
                    {
                        return (stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE));
                    }
                case SpotlightSessionEvent.Activated:
                    {
                        return (stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE));
                    }
                case SpotlightSessionEvent.EndSessionClicked:
                    {
                        return (stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE));
                    }
                case SpotlightSessionEvent.Ended:
                    {
                        // Logs the panel's session count before the held session is replaced by
                        // the empty main state.
                        logger.Write(TraceEventType.Information, string.Format("Spotlight Session count={0}",slController.SpotlightRootPanelReference.SpotlightSessionCount));
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                    }
                case SpotlightSessionEvent.RotateToRight:
                    {
                        // FromState records this state as the rotation's origin. ToState is set to
                        // null so that any target set on this instance by an earlier transition
                        // does not carry over.
                        RotateToOffMainPositionState slState = (stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE)) as RotateToOffMainPositionState;
                        slState.FromState = this;
                        slState.ToState = null;
                        return (slState);
                    }
                case SpotlightSessionEvent.RotateToLeft:
                    {
                        // Identical to the right rotation; the direction does not change anything
                        // in this state.
                        RotateToOffMainPositionState slState = (stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE)) as RotateToOffMainPositionState ;
                        slState.FromState = this;
                        slState.ToState = null;
                        return (slState);
                    }
                case SpotlightSessionEvent.ClearSpotlight:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                    }
                case SpotlightSessionEvent.MergePending:
                    {
                        return (stateMachine.GetStateInstance(StateTypeEnum.MergePendingState));
                    }
            }
            return this;
        }
    }
}
