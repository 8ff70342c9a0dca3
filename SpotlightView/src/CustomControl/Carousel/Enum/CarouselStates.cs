namespace SpotlightView.CustomControl.Carousel.Enum
{
    /// <summary>
    /// This is an enum for CAROUSEL states.
    /// These are:
    /// 
    /// Locked (no actions, animations states),
    /// TwoPartyMode (when there are only 2 participants in a call
    /// CMConference (CM Conference),
    /// ParticipantMode (when participant is NOT a conference moderator AND it is in conference),
    /// ModeratorMode (when participant IS a conference moderator AND it is in conference),
    /// OutOfConference (when participant is NOT in conference)
    /// 
    /// These states are related to Spotlight states in the sense that
    /// when Spotlight is locked, all three visual components are locked down
    /// CallButtons, Participant Carousel and Data(Name on-screen) are all locked.
    /// </summary>
    public enum CarouselStates
    {
        /// <summary>
        /// Connecting is not covered by the summary above.
        /// </summary>
        Locked,
        TwoPartyMode,
        CMConference,
        ParticipantMode,
        ModeratorMode,
        OutOfConference,
        Connecting
    }
}
