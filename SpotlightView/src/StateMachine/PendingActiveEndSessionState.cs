/*
 * Handles the state in which a session end is pending. The controller's per-event operations run
 * for every event, and only Ended moves the machine on.
 */
using Flare.SessionService.Enums;
using SpotlightView.Enums;
using System;
using System.Windows;
using System.Diagnostics;

namespace SpotlightView.StateMachine
{
    internal class PendingActiveEndSessionState : AbstractSpotlightState
    {
        public PendingActiveEndSessionState(SpotlightStateMachine sm, Controller.SpotlightController slc, Flare.Framework.Interfaces.ILogger l)
            : base(sm, slc, l)
        {
        }

        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Runs before the switch, so events that leave the state unchanged still get their
            // operations.
            this.slController.DoOperationsForEventInState(sessionEvent, this);
            
            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Ended:
                    logger.Write(TraceEventType.Information, String.Format("Spotlight Session count={0}", slController.SpotlightRootPanelReference.SpotlightSessionCount));
                    // After logging the current session count, it returns to the empty
                    // main-session state. Every other event returns this same instance.
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                default:
                    break;
            }

            return this;
        }
    }
}
