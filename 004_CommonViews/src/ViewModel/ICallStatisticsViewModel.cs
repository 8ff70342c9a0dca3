namespace CommonViews.ViewModel
{
    /// <summary>
    /// The view model of the call statistics window.
    /// </summary>
    public interface ICallStatisticsViewModel
    {
        /// <summary>
        /// Starts listening to the session and video services; call after they are injected.
        /// </summary>
        void SubcribeToEvents();
    }
}
