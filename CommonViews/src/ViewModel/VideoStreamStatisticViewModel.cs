using System;
using System.Collections.ObjectModel;
using CommonViews.Common;
using CommonViews.Models;
using CommonViews.Properties;
using Framework.Base;
using SparkManager;

namespace CommonViews.ViewModel
{
    /// <summary>
    /// Rows of one video stream tab: codec, bit rate, jitter and packet loss of the stream, taken
    /// from the received or the sent half of the metrics. A value that is not known shows "-".
    /// </summary>
    public class VideoStreamStatisticViewModel : ViewModelBase, IVideoStreamStatisticViewModel
    {
        private const string StatDefaultValue = "-";

        private readonly ObservableCollection<CallStatistic> videoStatistics = new ObservableCollection<CallStatistic>();
        private int windowId;
        private bool isReceivedStream;
        private bool isVideoStreamStatisticTabEnabled;
        private string headerName;

        public VideoStreamStatisticViewModel()
        {
            this.InitializeVideoStatisticsTab();
        }

        public ObservableCollection<CallStatistic> VideoStatistics
        {
            get { return this.videoStatistics; }
        }

        public int WindowId
        {
            get { return this.windowId; }
            set
            {
                this.windowId = value;
                this.NotifyOfPropertyChanged(() => this.WindowId);
            }
        }

        /// <summary>
        /// Setting it also puts back the default header of the direction.
        /// </summary>
        public bool IsReceivedStream
        {
            get { return this.isReceivedStream; }
            set
            {
                this.isReceivedStream = value;
                this.NotifyOfPropertyChanged(() => this.IsReceivedStream);
                this.ResetHeaderName();
            }
        }

        public bool IsVideoStreamStatisticTabEnabled
        {
            get { return this.isVideoStreamStatisticTabEnabled; }
            set
            {
                this.isVideoStreamStatisticTabEnabled = value;
                this.NotifyOfPropertyChanged(() => this.IsVideoStreamStatisticTabEnabled);
            }
        }

        public string HeaderName
        {
            get { return this.headerName; }
            set
            {
                this.headerName = value;
                this.NotifyOfPropertyChanged(() => this.HeaderName);
            }
        }

        public void ResetHeaderName()
        {
            this.HeaderName = this.IsReceivedStream ? Resources.VideoStatistic_HeaderReceived : Resources.VideoStatistic_HeaderSent;
        }

        /// <summary>
        /// Puts every row back to "-".
        /// </summary>
        public void InitializeVideoStatisticsTab()
        {
            this.videoStatistics.Clear();
            foreach (string name in new[] { Resources.VideoStatistic_Codec, Resources.VideoStatistic_BitRate, Resources.VideoStatistic_Jitter, Resources.VideoStatistic_PacketLoss })
            {
                this.videoStatistics.Add(new CallStatistic { Name = name, Value = StatDefaultValue });
            }
        }

        /// <summary>
        /// Shows the received half of the metrics on a received stream's tab and the sent half on
        /// the sent stream's tab.
        /// </summary>
        public void SetVideoMetrics(VideoMediaMetrics videoMetrics)
        {
            if (videoMetrics == null)
                return;

            CommonRxTxMediaMetrics metrics = this.IsReceivedStream
                ? (videoMetrics.rxMetrics == null ? null : videoMetrics.rxMetrics.commonRxTx)
                : (videoMetrics.txMetrics == null ? null : videoMetrics.txMetrics.commonRxTx);
            if (metrics == null)
                return;

            double percent = StatisticUtilities.CalculatePacketLossPercentage(metrics.packetLossTotal, metrics.packetCount);
            this.videoStatistics[0].Value = ReplaceWithDefaultIfEmpty(metrics.mediaFormat == null ? null : metrics.mediaFormat.codecString);
            this.videoStatistics[1].Value = string.Format(Resources.CallStatistics_ValueInKilobitsPerSecond, metrics.actualBitRate);
            this.videoStatistics[2].Value = string.Format(Resources.CallStatistics_ValueInMilliseconds, metrics.jitter);
            this.videoStatistics[3].Value = string.Format(Resources.Metrics_PacketLoss, metrics.packetLossTotal, percent);
        }

        private static string ReplaceWithDefaultIfEmpty(string value)
        {
            return String.IsNullOrWhiteSpace(value) ? StatDefaultValue : value;
        }
    }
}
