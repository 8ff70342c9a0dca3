namespace CommonViews.Common
{
    /// <summary>
    /// Calculations shared by the call statistics views.
    /// </summary>
    public static class StatisticUtilities
    {
        /// <summary>
        /// The share of lost packets in all packets sent to us (received plus lost), in percent;
        /// 0 when nothing was sent yet. E.g. 5 lost and 95 received give 5.
        /// </summary>
        public static double CalculatePacketLossPercentage(int packetLossTotal, int packetCount)
        {
            long expected = (long)packetLossTotal + packetCount;
            if (expected <= 0 || packetLossTotal <= 0)
                return 0;
            return packetLossTotal * 100.0 / expected;
        }
    }
}
