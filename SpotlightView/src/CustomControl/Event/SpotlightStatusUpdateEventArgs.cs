/*
 * Carries a spotlight status change as a routed-event payload: the kind of update, the spotlight
 * position and a participant count. All three are fixed when it is built and exposed read-only.
 */
using System.Windows;
using SpotlightView.CustomControl.Enum;

namespace SpotlightView.CustomControl.Event
{
    public class SpotlightStatusUpdateEventArgs : RoutedEventArgs
    {
        private readonly SpotlightStatusUpdateType updateType;
        private readonly SpotlightPositionEnum spotlightPosition;
        private readonly int participantCount;

        /// <summary>
        /// Stores the three values unchanged, with no range check, so a negative participantCount
        /// is passed on as given.
        /// </summary>
        public SpotlightStatusUpdateEventArgs(SpotlightStatusUpdateType updateType, SpotlightPositionEnum spotlightPosition, int participantCount)
        {
            this.updateType = updateType;
            this.spotlightPosition = spotlightPosition;
            this.participantCount = participantCount;
        }

        public SpotlightStatusUpdateType UpdateType
        {
            get { return updateType; }
        }

        public SpotlightPositionEnum SpotlightPosition
        {
            get { return spotlightPosition; }
        }

        public int ParticipantCount
        {
            get { return participantCount; }
        }
    }
}
