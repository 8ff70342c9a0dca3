using System;
using System.Windows;

namespace ConferenceRosterView.Enumerations
{
    /// <summary>
    /// Enum for filter type
    /// </summary>
    public enum ParticipantFilterType
    {
        /// <summary>
        /// Filter type for Active Talkers
        /// </summary>
        ActiveTalkers,
        /// <summary>
        /// Filter type for ALL
        /// </summary>
        All,
        /// <summary>
        /// Filter type for Dropped
        /// </summary>
        Dropped,
        /// <summary>
        /// Filter type for WebCollaboration
        /// </summary>
        WebCollaboration
    }
}
