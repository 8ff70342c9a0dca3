/*
 * Read-only view of one IFlareSession's collaboration state: its Uri plus flags for availability,
 * session-disabled, active and locally connected.
 */
using System;
using Flare.SessionService.Interfaces;

namespace Flare.Framework.Interfaces
{
    public interface ICollabSession
    {
        IFlareSession Session { get; }


        Uri CollabUri { get; }

        bool IsCollabAvailable { get; }

        bool HasSessionDisabledCollab { get; }

        bool IsCollabActive { get; }

        bool IsLocallyConnected { get; }
    }
}
