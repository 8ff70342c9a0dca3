/*
 * Kinds of spotlight status update; NewSpotlightPosition is the only one.
 */
using System;

namespace SpotlightView.CustomControl.Enum
{
    public enum SpotlightStatusUpdateType
    {
        NewSpotlightPosition
    }
}
