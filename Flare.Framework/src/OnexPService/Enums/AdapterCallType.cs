/*
 * Call-history kinds: incoming, outgoing, two missed variants, and group.
 */
namespace Flare.OnexPService.Enums
{
    public enum AdapterCallType
    {
        Incoming,
        Outgoing,
        MissedLost,
        MissedCoverage,
        Group
    }
}
