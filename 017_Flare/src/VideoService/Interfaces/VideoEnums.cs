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
        NoCamerasAvaialbleWhenMakingVideoCall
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
        TopLeft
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
        Separate
    }

    /// <summary>
    /// Mobility of the picture-in-picture window
    /// </summary>
    public enum FlarePiPWindowMobility
    {
        Undefined = 0,
        SnapToCorners,
        DragDrop
    }

    /// <summary>
    /// Reasons for video being idle
    /// </summary>
    public enum FlareVideoIdleReason
    {
        Undefined = 0,
        LocalStop,
        RemoteStop,
        NoBandwidth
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
        ConferenceStartingRenegotiation
    }
}
