/*
 * Reasons video is restricted in a conference, with 0 to 9 explicit and later ones implicit. The
 * zero value is InsufficientWANBandwidth, so an unset field of this type reads as that
 * restriction.
 */
namespace Flare.Framework.Enums
{
    public enum ConferenceVideoCapabilitiesRestrictionType
    {
        InsufficientWANBandwidth = 0,
        VideoNotEnabledForUser = 1,
        VideoNotEnabledForConference = 2,
        ReducedMaxBandwidthForConference = 3,
        DeclinedMaxBandwidthForUser = 4,
        ReducedMaxBandwidthForUser = 5,
        PriorityReducedOnVideo = 6,
        VideoDeclinedForUnknownLocation = 7,
        VideoDeclinedWithNoLicense = 8,
        StreamDroppedDueToLocalCPU = 9,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        BwMinimumRestriction,
        /// <summary>
        /// Counting on from StreamDroppedDueToLocalCPU = 9, BwMinimumRestriction above is 10, this
        /// member is 11, and VideoNotAvailableWithoutLicense ends at 27.
        /// </summary>
        BwTimeRestriction,
        CPUHighDroppedVideoStream,
        ConferencingSystemIsBusyOrFull,
        DeclinedMaxBandwidthDueToAccountRestriction,
        DeclinedMaxBandwidthInActiveConference,
        DurationTimeRestriction,
        InsufficientWANBandwidthForAll,
        LocalCpuRestricted,
        MaxResolutionChange,
        MediaRequestRejected,
        NetworkOutageRestriction,
        NotEnabledForConferencing,
        NotEnabledForConferencingForUser,
        RemoteEndpointVideoNotEnabled,
        SystemCongestionLimitReached,
        TransparentRestrictDueToLocation,
        VideoNotAvailableWithoutLicense
    }
}
