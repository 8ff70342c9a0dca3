namespace CommonViews.ViewModel
{
    /// <summary>
    /// The view model of the call statistics window.
    /// </summary>
    public interface ICallStatisticsViewModel
    {
    }
}
