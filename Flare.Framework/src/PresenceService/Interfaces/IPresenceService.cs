/*
 * Presence service contract: callers set their own note and their availability state, the latter
 * with a calculated flag, and can reset the service. It reports contact presence, federated
 * contact presence, user presence, presence-server status and capability changes through events.
 */
using System;
using DalteRix.Client.Library.Enumerations;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.CustomEventArgs;
using Flare.PresenceService.CustomEventArgs;

namespace Flare.PresenceService.Interfaces
{
    public interface IPresenceService
    {
        event EventHandler<ContactPresenceUpdatedEventArgs> ContactPresenceUpdated;

        event EventHandler<UserPresenceUpdatedEventArgs> UserPresenceUpdated;

        event EventHandler<PresenceServerStatusUpdatedArgs> PresenceServerStatusUpdated;

        event EventHandler<PresenceCapabilitiesChangedEventArgs> PresenceCapabilitiesChanged;

        event EventHandler<ContactPresenceUpdatedEventArgs> ContactFederatedPresenceUpdated;

        void SetPresenceNote(string message);

        void SetPresenceAvailability(UserPresenceState state, bool isCalculated);

        void Reset();
    }
}
