using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;

using SpotlightView.Enums;
using SpotlightView.CustomControl;
using SpotlightView.Controller;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// The state a spotlight sits in while its session is live and not held, muted, ending or
    /// merging. Each event returns the next state instance, or this one when the event does not
    /// change state.
    /// </summary>
    internal class ActiveSessionState : AbstractSpotlightState
    {
        // -------------------------------------------------------------------------------------------------

        public ActiveSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
            : base(sm, slc, l)
        {
        }

        // -------------------------------------------------------------------------------------------------

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Execute the session state's required operation for the event.
            slController.DoOperationsForEventInState(sessionEvent, this);

            // The controller has already run the event's operations, so a switch case only picks
            // the next state and must not repeat that work.
            switch (sessionEvent)
            {
                // A pending end is required as multiple spotlights can end a session.
                case SpotlightSessionEvent.EndSessionClicked:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE);
                    }

                // A confirmed end goes straight to the empty state, unlike an end click, which
                // waits in the pending end state.
                case SpotlightSessionEvent.Ended:
                    {
                        // The session count is logged before the transition, while this spotlight
                        // still holds its session.
                        logger.Write(TraceEventType.Information, string.Format("Spotlight Session count={0}", slController.SpotlightRootPanelReference.SpotlightSessionCount));
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                    }

                // A pending hold is required as multiple spotlights can hold on the same active session.
                case SpotlightSessionEvent.HoldSessionClicked:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.PENDING_HOLD_SESSION_STATE);
                    }

                // A sucessful hold result from the pending hold is required.
                case SpotlightSessionEvent.OnHold:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                    }

                // Mute the session.
                case SpotlightSessionEvent.OnMute:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }

                // Mute the session but used by call controls.
                case SpotlightSessionEvent.MuteSessionClicked:
                    {
                        // A spotlight already muted locally skips the pending mute state, because
                        // no further mute notification would arrive to take it out of that state.
                        if (this.stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.IsSessionLocallyMuted)
                        {
                            // This event is fired when a spotlight is mute by other spotlight's end
                            // and before the the mute process notification.
                            // Code here is skip the pending.
                            return stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                        }
                        else
                        {
                            return stateMachine.GetStateInstance(StateTypeEnum.PENDING_MUTE_SESSION_STATE);
                        }
                    }

                // A network mute lands in the same mute state as a local one.
                case SpotlightSessionEvent.OnNetworkMute:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    {
                        // The rotate state is told where it came from so it can return here.
                        // ToState is cleared so that a target left over from an earlier rotation
                        // is not reused.
                        RotateToOffMainPositionState newState = stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                        newState.FromState = this;
                        newState.ToState = null;
                        return newState;
                    }

                // Clear and reset this visiting spotlight. 
                // Go to the empty session instead of removing session at this point would involve too signicant restructuring at this level.
                case SpotlightSessionEvent.ClearSpotlight:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                    }

                case SpotlightSessionEvent.MergePending:
                    {
                        return stateMachine.GetStateInstance(StateTypeEnum.MergePendingState);
                    }

                // Ignore these events - this is active session state.
                case SpotlightSessionEvent.OffHold:
                // These events leave the state unchanged. OffHold and OffMute need nothing because
                // an active session is already neither held nor muted.
                case SpotlightSessionEvent.OffHoldFailed:
                case SpotlightSessionEvent.OffMute:
                case SpotlightSessionEvent.OffNetworkMute:
                case SpotlightSessionEvent.ParticipantUpdated:
                case SpotlightSessionEvent.ConferenceAttached:
                case SpotlightSessionEvent.UnholdSessionForced:
                case SpotlightSessionEvent.MergeFailed:
                    {
                        break;
                    }
            }
            // Events not listed in the switch also keep the current state.
            return this;
        }
    }
}
