using System;
using System.Windows;
using Flare.SessionService.Interfaces;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.ViewModels;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Note:
    /// All actions in SpotlightView.cs should be member of ISpotlightUserActionObserver.
    /// </summary>
    /// 

    public enum SpotlightActionEnum
    {
        // Accept the inconing session.
        ACCEPT_INCOMING_SESSION,

        // Ignore the incoming session.
        IGNORE_INCOMING_SESSION,

        GET_SESSION_HISTORY,
        END_ACTIVE_SESSION,
        HOLD_ACTIVE_SESSION,
        OFF_HOLD_IN_MULTI_SESSION_FAILED,
        REQUEST_HOLD_ALL_OTHER_ACTIVE_SESSIONS,
        REQUEST_UNHOLD_SESSION,
        MUTE_ACTIVE_SESSION,
        TOGGLE_CONF_MODERATOR_MENU,
        /// <summary>
        /// NOTIFY_MUTE_SESSION and NOTIFY_UNMUTE_SESSION are the actions the mute request
        /// controller sends once a request settles.
        /// </summary>
        NOTIFY_MUTE_SESSION,
        NOTIFY_UNMUTE_SESSION,
        NOTIFY_NETWORK_MUTE_SESSION,
        NOTIFY_NETWORK_UNMUTE_SESSION,
        REQUEST_REMOVE_SPOTLIGHT,
        REQUEST_HIDE_SPOTLIGHT,
        REQUEST_ROTATE_LEFT,
        REQUEST_ROTATE_MAIN,
        REQUEST_ROTATE_TO_MAIN,
        REQUEST_ROTATE_TO_LEFT,
        REQUEST_ROTATE_TO_RIGHT,
        REQUEST_ROTATE_TO_BEHIND,
        REQUEST_REPOSITION_TO_RIGHT,
        REQUEST_REPOSITION_TO_LEFT,
        REQUEST_OPEN_VOICE_DIALPAD,
        MORE_SESSION_OPTIONS,
        PARTICIPANTS_UPDATED,

        /// <summary>
        /// Clear the Spotlight (emptying the Spotlight), due to the merge currently executed.
        /// This will move the spotlight to the post lineup.
        /// </summary>
        CLEAR_SPOTLIGHT,

        // Action to disable call channel button.
        DISABLE_CALL_CHANNEL_BUTTON,

        // Action to enable call channel button.
        ENABLE_CALL_CHANNEL_BUTTON,

        // Action to disable video channel button.
        DISABLE_VIDEO_CHANNEL_BUTTON,

        // Action to enable video channel button.
        ENABLE_VIDEO_CHANNEL_BUTTON,

        // Action to disable email channel button.
        DISABLE_EMAIL_CHANNEL_BUTTON,

        // Action to enable email channel button.
        ENABLE_EMAIL_CHANNEL_BUTTON,

        // Action to disable IM channel button.
        DISABLE_IM_CHANNEL_BUTTON,

        // Action to enable IM channel button.
        ENABLE_IM_CHANNEL_BUTTON,

        // Action to disable collaboration channel button.
        DISABLE_COLLABORATION_CHANNEL_BUTTON,

        // Action to enable collaboration channel button.
        ENABLE_COLLABORATION_CHANNEL_BUTTON,

        // When join is initiated from the Main Spotlight.
        JOIN_SESSION_FROM_MAIN_SPOTLIGHT,

        // When another Spotlight session is joined to given left Spotlight.
        JOIN_SESSION_FROM_LEFT_SPOTLIGHT,

        // When another Spotlight session is joined to given right Spotlight.
        JOIN_SESSION_FROM_RIGHT_SPOTLIGHT,

        // When trasnfer is initiated from the Main Spotlight.
        TRANSFER_SESSION_FROM_MAIN_SPOTLIGHT,

        // When another Spotlight session is transfereda to given right Spotlight.
        TRANSFER_SESSION_FROM_RIGHT_SPOTLIGHT,

        // When another Spotlight session is transfereda to given left Spotlight.
        TRANSFER_SESSION_FROM_LEFT_SPOTLIGHT,

        /// <summary>
        /// Join a session to another session. Use the join action on left side spot light to join sessions hanging off the right side of the left side spotlight.
        /// </summary>
        JOIN_SESSION,

        /// <summary>
        /// Transfer an extracted session to another target session.
        /// </summary>
        TRANSFER_SESSION,

        /// <summary>
        /// Merge the session with the conference options menu button.
        /// </summary>
        MERGE_SESSION_WITH_CONF
    }

    // -----------------------------------------------------------------------------------

    public enum SpotlightPositionEnum
    {
        /// <summary>
        /// Spotlight position 'Far Left' is 2 visibly empty clockwise positions on the Carousel Path.
        /// </summary>
        FarLeft,

        /// <summary>
        /// Spotlight position 'Left' is 1 visibly empty clockwise position on the Carousel Path.
        /// </summary>
        Left,

        /// <summary>
        /// Spotlight position 'Main' is 0 visibly empty clockwise positions on the Carousel Path.
        /// </summary>
        Main,

        /// <summary>
        /// Spotlight position 'Behind' is 3 visibly empty clockwise positions from the Main on the Carousel Path.
        /// </summary>
        Behind,

        /// <summary>
        /// Spotlight position 'Right' is 4 visibly empty clockwise positions from the Main on the Carousel Path.
        /// </summary>
        Right,

        /// <summary>
        /// Spotlight position 'Far Right' is 5 visibly empty clockwise positions from the Main on the Carousel Path.
        /// </summary>
        FarRight,

        /// <summary>
        /// Spotlight position 'Next' is where the next spotlight should go that is requesting a Carousel rotational animation.
        /// This get computed at the time of the request and is dynamic depending on what spotlight positions are available. 'Next' is essentially the 'Previewed' position within the Carousel Path.
        /// </summary>
        Next,

        /// <summary>
        /// Asked for once at start: the first, empty spotlight is put in the Main position when no spotlight exists yet.
        /// </summary>
        CountDown,
    }

    /// <summary>
    /// The contract a spotlight uses to ask its host for UI actions, merges and session lookups.
    /// </summary>
    public interface ISpotlightUserActionObserver
    {
        // -----------------------------------------------------------------------------------

        #region Methods

        // SpotlightRootPanelViewModel.
        SpotlightRootPanelViewModel RootPanelDataContext { get; set; }

        // -----------------------------------------------------------------------------------

        /// <summary>
        /// Perform the desired UI action.
        /// </summary>
        /// <param name="sender">SpotlightInstance as the requester.</param>
        /// <param name="action">SpotlightActionEnum</param>
        void PerformSpotlightUIAction(SpotlightInstance sender, SpotlightActionEnum action);

        /// <summary>
        /// action is expected to be a join, transfer or merge value, with dragDataNode carrying the
        /// dragged item.
        /// </summary>
        void PerformSpotlightMergeAction(IFlareSession fromSession,
                                    IFlareSession toSession,
                                    DataNode dragDataNode,
                                    SpotlightActionEnum action);

        IFlareSession GetFlareSessionForSpotlight(SpotlightInstance spotlight);

        /// <summary>
        /// Next is resolved when it is asked for, so the result can change between calls.
        /// </summary>
        SpotlightSession GetSpotlightSessionAtPosition(SpotlightPositionEnum position);
        #endregion
    }
}
