using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CommonViews.ViewModel;
using Microsoft.Practices.Unity;

namespace CommonViews.View
{
    /// <summary>
    /// The call statistics window: an audio tab and a tab per video stream, sent and received.
    /// </summary>
    public class CallStatistics : Window, ICallStatistics
    {
        public CallStatistics()
        {
            this.Width = 360;
            this.SizeToContent = SizeToContent.Height;
            this.SetBinding(TitleProperty, new Binding("WindowTitle"));
            this.SetBinding(WindowStateProperty, new Binding("CallStatisticWindowState") { Mode = BindingMode.TwoWay });

            var audioTab = new TabItem { Header = Properties.Resources.CallStatistics_AudioTab };
            var audioRows = new ItemsControl { ItemTemplate = CreateStatisticTemplate() };
            audioRows.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("AudioStatistics"));
            audioTab.Content = audioRows;
            audioTab.SetBinding(IsEnabledProperty, new Binding("IsAudioStatisticsTabEnabled"));
            audioTab.SetBinding(TabItem.IsSelectedProperty, new Binding("IsAudioStatisticsTabSelected") { Mode = BindingMode.OneWay });

            var videoStreams = new StackPanel();
            videoStreams.Children.Add(CreateStreamTabs("VideoSentStatisticsTabs"));
            videoStreams.Children.Add(CreateStreamTabs("VideoReceivedStatisticsTabs"));
            var videoTab = new TabItem { Header = Properties.Resources.CallStatistics_VideoTab, Content = videoStreams };
            videoTab.SetBinding(IsEnabledProperty, new Binding("IsVideoStatisticsTabEnabled"));
            videoTab.SetBinding(TabItem.IsSelectedProperty, new Binding("IsVideoStatisticsTabSelected") { Mode = BindingMode.OneWay });

            var tabs = new TabControl();
            tabs.Items.Add(audioTab);
            tabs.Items.Add(videoTab);
            var sendButton = new Button { Content = Properties.Resources.CallStatistics_SendStatistics };
            sendButton.SetBinding(Button.CommandProperty, new Binding("SendAudioVideoStatisticsCommand"));
            var panel = new DockPanel();
            DockPanel.SetDock(sendButton, Dock.Bottom);
            panel.Children.Add(sendButton);
            panel.Children.Add(tabs);
            this.Content = panel;
        }

        [Dependency]
        public ICallStatisticsViewModel ViewModel
        {
            get { return this.DataContext as ICallStatisticsViewModel; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// A row: the statistic's name and its value.
        /// </summary>
        internal static DataTemplate CreateStatisticTemplate()
        {
            var row = new FrameworkElementFactory(typeof(DockPanel));
            var name = new FrameworkElementFactory(typeof(TextBlock));
            name.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            name.SetValue(FrameworkElement.WidthProperty, 150.0);
            var value = new FrameworkElementFactory(typeof(TextBlock));
            value.SetBinding(TextBlock.TextProperty, new Binding("Value"));
            row.AppendChild(name);
            row.AppendChild(value);
            return new DataTemplate { VisualTree = row };
        }

        private static TabControl CreateStreamTabs(string streamsPath)
        {
            var header = new FrameworkElementFactory(typeof(TextBlock));
            header.SetBinding(TextBlock.TextProperty, new Binding("VideoStreamStatisticViewModel.HeaderName"));
            var streams = new TabControl { ItemTemplate = new DataTemplate { VisualTree = header } };
            streams.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(streamsPath));
            return streams;
        }
    }
}
