using CallHistoryView.ViewModels;

namespace CallHistoryView.Views
{
    /// <summary>
    /// The call history fan view; its model is its DataContext.
    /// </summary>
    public interface ICallHistoryFan
    {
        ICallHistoryFanViewModel Model { get; set; }
    }
}
