using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CommonViews.ViewModel;

namespace CommonViews.View
{
    /// <summary>
    /// Lists the rows (name and value) of one video stream.
    /// </summary>
    public class VideoStreamStatistic : UserControl, IVideoStreamStatistic
    {
        public VideoStreamStatistic(IVideoStreamStatisticViewModel videoStreamStatisticViewModel)
        {
            this.VideoStreamStatisticViewModel = videoStreamStatisticViewModel;
            this.DataContext = videoStreamStatisticViewModel;

            var rows = new ItemsControl { ItemTemplate = CallStatistics.CreateStatisticTemplate() };
            rows.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("VideoStatistics"));
            this.SetBinding(IsEnabledProperty, new Binding("IsVideoStreamStatisticTabEnabled"));
            this.Content = rows;
        }

        public IVideoStreamStatisticViewModel VideoStreamStatisticViewModel { get; private set; }
    }
}
