using CommonViews.ViewModel;

namespace CommonViews.View
{
    /// <summary>
    /// The tab of one video stream in the call statistics window.
    /// </summary>
    public interface IVideoStreamStatistic
    {
        IVideoStreamStatisticViewModel VideoStreamStatisticViewModel { get; }
    }
}
