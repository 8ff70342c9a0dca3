using System;
using SpotlightView.CustomControl.Spotlight.ViewModel;

namespace SpotlightView.Enums
{
    /// <summary>
    /// Enum for the various states of the slots.
    /// </summary>
    public enum StateTypeEnum
    {
        /// <summary>
        /// Session is active AND is on main position
        /// </summary>
        ACTIVE_SESSION_STATE,
        /// <summary>
        /// Session is on-hold AND is on main position
        /// </summary>
        HOLD_SESSION_STATE,
        /// <summary>
        /// Session is on-hold & muted AND is on main position
        /// </summary>
        HOLD_AND_MUTE_SESSION_STATE,
        /// <summary>
        /// Session is on main position - No session or unknown session state
        /// </summary>
        MAIN_POSITION_STATE,
        /// <summary>
        /// Session is muted AND is on main position
        /// </summary>
        MUTE_SESSION_STATE,
        /// <summary>
        /// Session is just incoming AND is on main position
        /// </summary>
        INCOMING_SESSION_STATE,
        /// <summary>
        /// The off-main counterpart of MAIN_POSITION_STATE, by the naming pattern of the members
        /// around it. No member has an explicit value, so each integer follows declaration order.
        /// Inserting, removing or reordering a member shifts every later value. That breaks
        /// anything stored, sent or compared as a number, and any range check that relies on the
        /// main states coming before the off-main ones. Add new states at the end to keep existing
        /// values stable.
        /// </summary>
        OFF_MAIN_POSITION_STATE,
        /// <summary>
        /// Session is active AND is on off-main position
        /// </summary>
        OFF_MAIN_ACTIVE_SESSION_STATE,
        /// <summary>
        /// Session is on-hold AND is on off-main
        /// </summary>
        OFF_MAIN_HOLD_SESSION_STATE,
        /// <summary>
        /// Session is Muted AND is on off-main
        /// </summary>
        OFF_MAIN_MUTE_SESSION_STATE,
        /// <summary>
        /// Session is on-hold & muted AND is on off-main
        /// </summary>
        OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE,
        /// <summary>
        /// Session is out going AND is on off-main
        /// </summary>
        OFF_MAIN_OUTGOING_SESSION_STATE,
        /// <summary>
        /// Session is on pending-hold AND is on off-main
        /// </summary>
        OFF_MAIN_PENDING_HOLD_SESSION_STATE,
        /// <summary>
        /// Session is  on pending-mute  AND is on off-main 
        /// </summary>
        OFF_MAIN_PENDING_MUTE_SESSION_STATE,
        /// <summary>
        /// Session is  on pending-unhold  AND is on off-main 
        /// </summary>
        OFF_MAIN_PENDING_UNHOLD_SESSION_STATE,
        /// <summary>
        /// Session is  on pending-unmute AND is on off-main 
        /// </summary>
        OFF_MAIN_PENDING_UNMUTE_SESSION_STATE,
        /// <summary>
        /// Session is on pending-End session state and is in off-main position
        /// </summary>
        OFF_MAIN_PENDING_END_SESSION_STATE,
        /// <summary>
        /// Session is in incoming session state and is in off-main position
        /// </summary>
        OFF_MAIN_INCOMING_SESSION_STATE,
        /// <summary>
        /// session is outgoing session state and is in main position
        /// </summary>
        OUTGOING_SESSION_STATE,
        /// <summary>
        /// session is on pending session end state
        /// </summary>
        PENDING_ACTIVE_END_SESSION_STATE,
        /// <summary>
        /// session is on pending-on-hold state
        /// </summary>
        PENDING_HOLD_SESSION_STATE,
        /// <summary>
        /// session is on pending-muted state
        /// </summary>
        PENDING_MUTE_SESSION_STATE,
        /// <summary>
        /// session is on pending-unhold state
        /// </summary>
        PENDING_UNHOLD_SESSION_STATE,
        /// <summary>
        /// session is on pending-unmuted state
        /// </summary>
        PENDING_UNMUTE_SESSION_STATE,
        /// <summary>
        /// session is on main position state by rotate right/rotate left/rotate main anchors
        /// </summary>
        ROTATE_TO_MAIN_POSITION_STATE,
        /// <summary>
        /// session is not on main position state and was rotated by rotate right/rotate left/rotate main anchors
        /// </summary>
        ROTATE_TO_OFF_MAIN_POSITION_STATE,
        /// <summary>
        /// state when main spotlight is empty config state is visible
        /// </summary>
        EMPTY_MAIN_SESSION_STATE,
        /// <summary>
        /// state when an off main spotlight is empty config state is visible
        /// </summary>
        EMPTY_OFF_MAIN_SESSION_STATE,
        /// <summary>
        /// intenal state when instant switch occurs, a spotlight is faded out 
        /// when gets added again this state is identified in order to fade if back in
        /// </summary>
        HIDDEN_STATE,
        /// <summary>
        /// collaboration state where is user is dropped off the conference only if he is host end of collaboration messages will be sent
        /// </summary>
        END_STATE,

        /// <summary>
        /// indicates merge is pending
        /// </summary>
        MergePendingState,

        /// <summary>
        /// indicates Off main merge is pending
        /// </summary>
        OffMainMergePendingState
    }
}
