namespace CommonViews.ViewModel
{
    /// <summary>
    /// The statistics of one video stream, sent or received, shown on its own tab.
    /// </summary>
    public interface IVideoStreamStatisticViewModel
    {
        /// <summary>
        /// The video window the stream belongs to; 0 is the sent stream.
        /// </summary>
        int WindowId { get; set; }

        bool IsReceivedStream { get; set; }

        bool IsVideoStreamStatisticTabEnabled { get; set; }

        /// <summary>
        /// The tab header, e.g. the far end's name.
        /// </summary>
        string HeaderName { get; set; }

        void ResetHeaderName();

        void InitializeVideoStatisticsTab();

        void SetVideoMetrics(SparkManager.VideoMediaMetrics videoMetrics);
    }
}
