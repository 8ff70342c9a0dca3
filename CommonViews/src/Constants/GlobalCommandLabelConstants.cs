using CommonViews.Properties;

namespace CommonViews.Constants
{
    /// <summary>
    /// Labels of commands that several views show.
    /// </summary>
    public static class GlobalCommandLabelConstants
    {
        public static string CancelTextLabel
        {
            get { return Resources.GlobalCommandLabel_Cancel; }
        }
    }
}
