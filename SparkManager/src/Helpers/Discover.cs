namespace SparkManager.Helpers
{
    /// <summary>
    /// Indicates a DiscoverCategory
    /// </summary>
    public enum DiscoverCategory
    {
        /// <summary>
        /// Value for the Phone discover category
        /// </summary>
        Phone,

        /// <summary>
        /// Value for the Dialing Rules discover category
        /// </summary>
        DialingRules,

        /// <summary>
        /// Value for the Directory discover category
        /// </summary>
        Directory,

        /// <summary>
        /// Value for the One Discover category
        /// </summary>
        OneXPortal,

        /// <summary>
        /// Value for the Voicemail Discover category
        /// </summary>
        Voicemail,

        ///<summary>
        /// Value for the  Instance Messaging Discover category
        /// </summary>
        InstantMessaging,

        /// <summary>
        /// Value for the Conference Discover category
        /// </summary>
        Conference,

        /// <summary>
        /// Value for the Video Discover category
        /// </summary>
        Video,

        /// <summary>
        /// Value for the all Discover category
        /// </summary>
        All
    };

    /// <summary>
    /// Indicates a DiscoverState
    /// </summary>
    public enum DiscoverState
    {
        /// <summary>
        /// Value for the Discover Idle state
        /// </summary>
        Idle = 0,

        /// <summary>
        /// Value for the Discover Started state
        /// </summary>
        Started = 1,

        /// <summary>
        /// Value for the InitializingConfig state
        /// </summary>
        InitializingConfig = 2,

        /// <summary>
        /// Value for the InitializingDirectory state
        /// </summary>
        InitializingDirectory = 3,

        /// <summary>
        /// Value for the Discover Discovering state
        /// </summary>
        Discovering = 4,

        /// <summary>
        /// Value for the Discover UpdatingConfig state
        /// </summary>
        UpdatingConfig = 5,

        /// <summary>
        /// Value for the Discover UpdatingDirectory state
        /// </summary>
        UpdatingDirectory = 6,

        /// <summary>
        /// Value for the Discover Stopped state
        /// </summary>
        Stopped = 7
    };

}
