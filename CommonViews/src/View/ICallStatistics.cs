namespace CommonViews.View
{
    /// <summary>
    /// The call statistics window.
    /// </summary>
    public interface ICallStatistics
    {
    }
}
