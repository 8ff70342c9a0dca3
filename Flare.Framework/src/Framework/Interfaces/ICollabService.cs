/*
 * Contract for asking to start or end collaboration on an IFlareSession, reporting a failed
 * collaboration page load, checking availability per session, and raising an event when
 * collaboration state changes.
 */
using System;
using Flare.Framework.CustomEventArgs;
using Flare.SessionService.Interfaces;

namespace Flare.Framework.Interfaces
{
    public interface ICollabService
    {
        event EventHandler<CollabSessionChangedEventArgs> CollabSessionStateChanged;

        void RequestStartCollabSession(IFlareSession session);

        void RequestEndCollabSession(IFlareSession session);

        void CollabPageLoadFailed(IFlareSession session);

        bool IsCollabAvailableForSession(IFlareSession session);
    }
}
