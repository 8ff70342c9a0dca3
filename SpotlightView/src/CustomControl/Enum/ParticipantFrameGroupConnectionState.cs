/*
 * Five summary states for a participant frame group's connection, including an empty conference.
 */
using System;

namespace SpotlightView.CustomControl.Enum
{
    public enum ParticipantFrameGroupConnectionState
    {
        AtLeastOneConnected,
        AtLeastOneFailed,
        AtLeastOneConnecting,
        AllNotConnected,
        EmptyConference
    }
}
