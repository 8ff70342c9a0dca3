using Flare.AggregatedContactsService.Interfaces;

namespace Flare.SessionService.Interfaces
{
    /// <summary>
    /// Shorter forms of ISessionService calls.
    /// </summary>
    public static class SessionServiceExtensions
    {
        /// <summary>
        /// A participant with the given address and display name, dialled at that same address.
        /// </summary>
        public static IParticipant CreateParticipant(this ISessionService sessionService, string participantAddress, string displayName, IContact contact)
        {
            return sessionService.CreateParticipant(participantAddress, participantAddress, displayName, contact);
        }
    }
}
