namespace SpotlightView.Enums
{
    /// <summary>
    /// New Spotlight Session Event that will be used in the new spotlight view component
    /// </summary>
    public enum SpotlightSessionEvent
    {
        /// <summary>
        /// Indicates call connecting event
        /// </summary>
        Connecting,
        /// <summary>
        /// Indicates call active event
        /// </summary>
        Activated,
        /// <summary>
        /// Event for context / session ending
        /// </summary>
        Ended,
        /// <summary>
        /// Indicates incoming call event
        /// </summary>
        Incoming,
        /// <summary>
        /// holding call response 
        /// </summary>
        OnHoldResponse,
        /// <summary>
        /// event with response of holding failure
        /// </summary>
        OnHoldFailed,
        /// <summary>
        /// Indicates call is set to hold
        /// </summary>
        OnHold,
        /// <summary>
        /// Indicates call off hold
        /// </summary>
        OffHold,
        /// <summary>
        /// off hold response from the backend flare service
        /// </summary>
        OffHoldFailed,
        /// <summary>
        /// mute call
        /// </summary>
        OnMute,
        /// <summary>
        /// unmute call
        /// </summary>
        OffMute,
        /// <summary>
        /// mute triggered by network
        /// </summary>
        OnNetworkMute,
        /// <summary>
        /// unmute triggered by network 
        /// </summary>
        OffNetworkMute,
        /// <summary>
        /// updates to participant
        /// </summary>
        ParticipantUpdated,
        /// <summary>
        /// attach call from halo
        /// </summary>
        ConferenceAttached,
        /// <summary>
        /// End call session clicked on the spotlight visible slot
        /// </summary>
        EndSessionClicked,
        /// <summary>
        /// Hold call session clicked on the spotlight visible slot
        /// </summary>
        HoldSessionClicked,
        /// <summary>
        /// Unhold call/sessions forcefully 
        /// </summary>
        UnholdSessionForced,
        /// <summary>
        /// Mute call session clicked on the spotlight visible slot
        /// </summary>
        MuteSessionClicked,
        /// <summary>
        /// Right rotate anchor clicked when the spotlight is on main
        /// </summary>
        RotateToRight,
        /// <summary>
        /// Left rotate anchor clicked when the spotlight is on main
        /// </summary>
        RotateToLeft,
        /// <summary>
        /// Main rotate anchor clicked when the spotlight is not on main
        /// </summary>
        RotateToMain,
        /// <summary>
        /// Behind rotate anchor clicked when the spotlight is not on main
        /// </summary>
        RotateToBehind,
        /// <summary>
        /// on completion of the rotate to right
        /// </summary>
        RotateRight,
        /// <summary>
        /// on completion of the rotate to left
        /// </summary>
        RotateLeft,
        /// <summary>
        /// on completion of the rotate to main
        /// </summary>
        RotateCompleted,
        /// <summary>
        /// remove spotlight
        /// </summary>
        RemoveSpotlight,
        /// <summary>
        /// hide splotlight when user navigates out of collaboration system
        /// </summary>
        HideSpotlight,
        /// <summary>
        /// clear spotlight especially used for conferences
        /// </summary>
        ClearSpotlight,

        /// <summary>
        /// to indicate Merge has failed, in most cases due to lack of support, event from AAC framework
        /// </summary>
        MergeFailed,

        /// <summary>
        /// indicates merge is in progress
        /// </summary>
        MergePending,

        /// <summary>
        /// indicates if merge failed, need to revert the pending to active state
        /// </summary>
        RevertMergePending
    }
}
