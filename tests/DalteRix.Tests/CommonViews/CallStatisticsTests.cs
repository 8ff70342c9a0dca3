/*
 * Checks how a video stream statistics view model turns one VideoMediaMetrics sample into display
 * strings, reading either its received or its sent half depending on IsReceivedStream. The helper
 * gives the two halves different codecs and bit rates, so each assertion shows which half was
 * read.
 */
using CommonViews.ViewModel;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.CommonViews
{
    /// <summary>
    /// How the call statistics show their values.
    /// </summary>
    public class CallStatisticsTests
    {
        /// <summary>
        /// Only the received codec and the loss counts vary between tests. The received half is
        /// fixed at 512 bit rate and 20 jitter, and the sent half at codec "H.264" and 768, so
        /// every shown value traces back to one half.
        /// </summary>
        private static VideoMediaMetrics Metrics(string rxCodec, int rxLost, int rxReceived)
        {
            return new VideoMediaMetrics
            {
                windowId = 1,
                rxMetrics = new VideoRxMediaMetrics
                {
                    commonRxTx = new CommonRxTxMediaMetrics
                    {
                        mediaFormat = new MediaFormat { codecString = rxCodec },
                        actualBitRate = 512,
                        jitter = 20,
                        packetLossTotal = rxLost,
                        packetCount = rxReceived
                    }
                },
                txMetrics = new VideoTxMediaMetrics
                {
                    commonRxTx = new CommonRxTxMediaMetrics { mediaFormat = new MediaFormat { codecString = "H.264" }, actualBitRate = 768 }
                }
            };
        }

        [Fact]
        public void ReceivedStreamShowsTheReceivedHalfFormatted()
        {
            var stream = new VideoStreamStatisticViewModel { IsReceivedStream = true };

            // With 5 lost and 95 received, the loss reads 5%, whether it is taken over the 100
            // packets or over the 95 received. This test does not tell those two apart.
            stream.SetVideoMetrics(Metrics("", 5, 95));

            Assert.Equal("Received", stream.HeaderName);
            // An empty received codec string is shown as "-" rather than as an empty cell.
            Assert.Equal("-", stream.VideoStatistics[0].Value);
            Assert.Equal("512 kbps", stream.VideoStatistics[1].Value);
            Assert.Equal("20 ms", stream.VideoStatistics[2].Value);
            Assert.Equal("5 (5%)", stream.VideoStatistics[3].Value);
        }

        [Fact]
        public void SentStreamShowsTheSentHalfWithoutLoss()
        {
            var stream = new VideoStreamStatisticViewModel { IsReceivedStream = false };

            // The received codec and losses are still passed in, but the sent view ignores them.
            // It shows the sent codec and bit rate, and its loss reads 0 with 0%.
            stream.SetVideoMetrics(Metrics("VP8", 5, 95));

            Assert.Equal("Sent", stream.HeaderName);
            Assert.Equal("H.264", stream.VideoStatistics[0].Value);
            Assert.Equal("768 kbps", stream.VideoStatistics[1].Value);
            Assert.Equal("0 (0%)", stream.VideoStatistics[3].Value);
        }
    }
}
