/*
 * Selects which of two spotlight labels applies: conference or active talker.
 */
using System;


namespace SpotlightView.CustomControl.Enum
{
    public enum SpotlightLabelType { ConferenceLabel, ActiveTalkerLabel }
}
