namespace CallHistoryView.ViewModels
{
    /// <summary>
    /// The view model of the call history fan.
    /// </summary>
    public interface ICallHistoryFanViewModel
    {
        /// <summary>
        /// Detaches the view model from the services it listens to.
        /// </summary>
        void Reset();
    }
}
