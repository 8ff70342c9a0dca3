/*
 * Handles session events while a request to take the session off hold is outstanding. After the
 * controller runs its operations for the event, the outcome of the unhold decides the next state.
 * Success leads to the active or mute state, and failure leads back to the hold or hold-and-mute
 * state, depending on whether the session is muted locally or by the moderator. An end-session
 * click, a clear, an ended session and rotation each have their own target; other events keep this
 * state.
 */
using System;
using SpotlightView.Controller;
using SpotlightView.Enums;

namespace SpotlightView.StateMachine
{
    #region PendingUnholdSessionState

    /// <summary>
    /// State class to indicate the session is in pending unhold state.
    /// </summary>
    internal class PendingUnholdSessionState : AbstractSpotlightState
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="slc"></param>
        public PendingUnholdSessionState(SpotlightStateMachine sm, SpotlightController slc, Flare.Framework.Interfaces.ILogger l)
            : base(sm, slc, l)
        {
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Transitions the state through event.
        /// </summary>
        /// <param name="sessionEvent">The session event.</param>
        /// <returns></returns>
        public override AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent)
        {
            this.slController.DoOperationsForEventInState(sessionEvent, this);

            // The view model is read before the switch, although only the Activated and
            // OffHoldFailed branches use it.
            var spotlightVm = this.stateMachine.SpotlightController.SpotlightReference.SpotlightViewModel;

            switch (sessionEvent)
            {
                case SpotlightSessionEvent.Activated:
                    logger.Write(System.Diagnostics.TraceEventType.Information,
                        String.Format("Mute Button isLocallyMuted={0} isModeratorMuted={1}",
                            spotlightVm.IsSessionLocallyMuted, spotlightVm.IsSessionModeratorMuted));
                    // Either mute source is enough: locally unmuted but moderator-muted gives
                    // MUTE_SESSION_STATE, and the session becomes active only when both flags are
                    // false.
                    if ((spotlightVm.IsSessionLocallyMuted == true) || (spotlightVm.IsSessionModeratorMuted == true))
                    {
                        return this.stateMachine.GetStateInstance(StateTypeEnum.MUTE_SESSION_STATE);
                    }
                    return this.stateMachine.GetStateInstance(StateTypeEnum.ACTIVE_SESSION_STATE);

                // A failed unhold leaves the session on hold, so the same mute test chooses
                // between hold-and-mute and plain hold.
                case SpotlightSessionEvent.OffHoldFailed:
                    logger.Write(System.Diagnostics.TraceEventType.Information,
                        String.Format("Mute Button isLocallyMuted={0} isModeratorMuted={1}",
                            spotlightVm.IsSessionLocallyMuted, spotlightVm.IsSessionModeratorMuted));
                    if ((spotlightVm.IsSessionLocallyMuted == true) || (spotlightVm.IsSessionModeratorMuted == true))
                    {
                        return this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE);
                    }
                    return this.stateMachine.GetStateInstance(StateTypeEnum.HOLD_SESSION_STATE);

                case SpotlightSessionEvent.EndSessionClicked:
                    // An end request while the unhold is pending goes to a pending end state
                    // rather than straight to empty.
                    return this.stateMachine.GetStateInstance(StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE);

                case SpotlightSessionEvent.Ended:
                    // For Coversation model extra session with 0 record seems to be created in spotlight.
                    logger.Write(System.Diagnostics.TraceEventType.Information, String.Format("Spotlight Session count={0}", slController.SpotlightRootPanelReference.SpotlightSessionCount));
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);

                case SpotlightSessionEvent.RotateToRight:
                case SpotlightSessionEvent.RotateToLeft:
                    var rotateToOffMainState =
                            this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE) as
                                RotateToOffMainPositionState;
                    // Records this state as where the rotation began and clears any target left
                    // from a previous rotation.
                    rotateToOffMainState.FromState = this;
                    rotateToOffMainState.ToState = null;
                    return this.stateMachine.GetStateInstance(StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE);

                case SpotlightSessionEvent.ClearSpotlight:
                    return this.stateMachine.GetStateInstance(StateTypeEnum.EMPTY_MAIN_SESSION_STATE);
            }

            // Unhandled events leave the pending unhold in place.
            return this;
        }
        #endregion Methods
    }
    #endregion PendingUnholdSessionState
}
