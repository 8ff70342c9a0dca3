/*
 * Decides the next state for a session that is waiting to be unmuted. Every event is first handed
 * to the controller's operations for this state. The spotlight view model is then read to pick the
 * next state instance from the state machine. Ending or clearing the session leads to the empty
 * main state. Off-mute events lead to a hold, mute or active state depending on the hold and mute
 * flags. Rotation leads to the rotate-to-off-main state, and any event not handled returns this
 * same instance.
 */
using System.Diagnostics.CodeAnalysis;

namespace SpotlightView.StateMachine
{
    using System.Diagnostics;
    using Flare.Framework.Interfaces;
    using SpotlightView.Controller;
    using SpotlightView.CustomControl;
    using SpotlightView.Enums;

    /// <summary>
    /// Pending Unmute session state.
    /// </summary>
    internal class PendingUnmuteSessionState : AbstractSpotlightState
    {
        /// <summary>
        /// Initializes a new instance of the PendingUnmuteSessionState class.
        /// </summary>
        /// <param name="sm">
        /// Reference to the state machine.
        /// </param>
        /// <param name="slc">
        /// Reference to the controller.
        /// </param>
        /// <param name="l">
        /// Reference to the logger.
        /// </param>
        public PendingUnmuteSessionState(SpotlightStateMachine sm, SpotlightController slc, ILogger l) :
            base(sm, slc, l)
        {
        }

        /// <summary>
        /// Transition to the next state through the received event.
        /// </summary>
        /// <param name="sessionEvent">
        /// Event triggered for the particular state.
        /// </param>
        /// <returns>The return State.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Not required.")]
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            // Perform the controller operations for the event in this state
            this.slController.DoOperationsForEventInState(sessionEvent, this);

            // Get the reference to the sessionmodel
            SpotlightViewModel sessionModelObject = this.stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Ended:
                    // Session end logs the spotlight session count from the root panel before
                    // leaving for the empty main state.
                    this.logger.Write(TraceEventType.Information, string.Format("Spotlight Session count={0}", this.slController.SpotlightRootPanelReference.SpotlightSessionCount));  
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                case SpotlightSessionEvent.OffMute:
                case SpotlightSessionEvent.OffNetworkMute:
                    {
                        this.logger.Write(TraceEventType.Information, string.Format("Hold icon in activate state={0}", this.stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState));

                        // The hold check comes before any mute flag, so a held session never
                        // reaches the active or mute states here.
                        if (this.stateMachine.SpotlightController.SpotlightViewModelReference.DoShowHoldActiveState)
                        {
                            // While held, only the combined IsSessionMuted flag decides between
                            // hold and hold-and-mute; the three separate mute flags below are not
                            // consulted.
                            if (sessionModelObject.IsSessionMuted == false)
                            {
                                return this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);
                            }

                            return this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                        }

                        // When not held, the session is active only if all three mute sources are
                        // clear; for example, moderator-muted true with the other two false still
                        // leads to the mute state.
                        if (sessionModelObject.IsSessionLocallyMuted == false && sessionModelObject.IsSessionModeratorMuted == false && sessionModelObject.IsSessionLectureMuted == false)
                        {
                            return this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);
                        }

                        return this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }

                // A network mute while an unmute is pending changes nothing and falls through to
                // return this state.
                case SpotlightSessionEvent.OnNetworkMute:
                    break;
                case SpotlightSessionEvent.EndSessionClicked:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE);
                case SpotlightSessionEvent.RotateToLeft:
                case SpotlightSessionEvent.RotateToRight:
                    {
                        // GetStateInstance must return a RotateToOffMainPositionState for this
                        // key, or the cast gives null and the next assignment throws.
                        RotateToOffMainPositionState rotateToOffMainPositionStateObj = this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as RotateToOffMainPositionState;
                        // The rotation state is given this state as its origin and a null target.
                        rotateToOffMainPositionStateObj.FromState = this;
                        rotateToOffMainPositionStateObj.ToState = null;

                        return this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);
                    }

                // Clearing the spotlight goes to the same empty main state as a session end,
                // without writing the log line.
                case SpotlightSessionEvent.ClearSpotlight:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
                default:
                    break;
            }

            return this;
        }
    }
}
