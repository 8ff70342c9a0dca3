/*
 * Card modes pairing two-party or multi-party with setup or connected, plus NA.
 */
using System;

namespace SpotlightView.CustomControl.Enum
{
    public enum SideSpotlightParticipantCardModes
    {
        TwoPartySetup,
        MultiPartySetup,
        TwoPartyConnected,
        MultiPartyConnected,
        NA
    }
}
