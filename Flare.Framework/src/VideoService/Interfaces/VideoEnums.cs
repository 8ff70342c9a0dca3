namespace Flare.VideoService.Interfaces
{
    /// <summary>
    /// Camera errors
    /// </summary>
    public enum CameraError
    {
        /// <summary>
        /// Zero is AcquisitionError, so an unset CameraError reads as an acquisition failure.
        /// </summary>
        AcquisitionError = 0,
        NoCamerasAvaialbleWhenMakingVideoCall,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        CAMERA_NOT_INSTALLED,
        COULD_NOT_OPEN_CAMERA,
        NoCameraFound = NoCamerasAvaialbleWhenMakingVideoCall
    }

    /// <summary>
    /// Location of the picture-in-picture window
    /// </summary>
    public enum FlarePIPWindowLocation
    {
        /// <summary>
        /// Undefined = 0 in each window enum means a default value reads as not set rather than as
        /// a real position or size.
        /// </summary>
        Undefined = 0,
        BottomRight,
        BottomLeft,
        TopRight,
        TopLeft,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        TOP_RIGHT = TopRight
    }

    /// <summary>
    /// Size of the picture-in-picture window
    /// </summary>
    public enum FlarePIPWindowSize
    {
        Undefined = 0,
        Small,
        Medium,
        Large
    }

    /// <summary>
    /// Visibility of the picture-in-picture window
    /// </summary>
    public enum FlarePIPWindowVisibility
    {
        Undefined = 0,
        Show,
        Hide,
        Separate,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        TOGGLED_OFF
    }

    /// <summary>
    /// Mobility of the picture-in-picture window
    /// </summary>
    public enum FlarePiPWindowMobility
    {
        Undefined = 0,
        SnapToCorners,
        DragDrop,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        FLOATING
    }

    /// <summary>
    /// Reasons for video being idle
    /// </summary>
    public enum FlareVideoIdleReason
    {
        Undefined = 0,
        LocalStop,
        RemoteStop,
        NoBandwidth,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        NETWORK_ERROR,
        NOT_IN_PROGRESS,
        LOCAL = LocalStop,
        REMOTE = RemoteStop
    }

    /// <summary>
    /// Kinds of video stream requests
    /// </summary>
    public enum VideoRequestType
    {
        /// <summary>
        /// Zero is Pause, so a default VideoRequestType reads as a pause request.
        /// </summary>
        Pause = 0,
        UnPause,
        Hold,
        Unhold,
        UserRenegotiateStreamCount,
        EscalateVideo,
        DeEscalateVideo,
        /// <summary>
        /// Used when a conference is renegotiating streams while it starts, such as when a peer
        /// joins during escalation.
        /// </summary>
        ConferenceStartingRenegotiation,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Mute,
        RestoreVideoSession,
        Unmute,
        HoldVideoSession = Hold,
        PauseVideo = Pause,
        ResumeVideoSession = Unhold,
        UnpauseVideo = UnPause,
        VideoDeescalate = DeEscalateVideo,
        VideoEscalation = EscalateVideo
    }
}
