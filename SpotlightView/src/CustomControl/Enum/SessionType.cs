/*
 * Kinds of call session; Inactive is value zero, the default.
 */
using System;

namespace SpotlightView.CustomControl.Enum
{
    public enum SessionType
    {
        Inactive,
        TwoParty,
        CmConference,
        AacConference
    }
}
