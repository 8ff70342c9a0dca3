/*
 * Contract for tracking IFlareSession objects: look one up by connection id, push hold and mute
 * updates for a connection, count active sessions and free lines, list sessions in setup, and hand
 * out empty sessions. An empty session can be plain, seeded with one participant URI and contact,
 * or seeded with an address list, the last two with a video flag.
 */
using System.Collections.Generic;
using Flare.SessionService.Interfaces;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.Framework.Interfaces
{
    /// <summary>
    /// A utility class that manages CallProxies and maintains a list of ActiveSessions.
    /// </summary>
    public interface ISessionProxyManager
    {
        IList<IFlareSession> SessionsManaged { get; }
        bool IsDeviceAudioMuted { get; set; }
        void UpdateHold(int connectionId, bool isHeld);
        void UpdateMute(int connectionId, bool isMuted,bool isVideo);
        int ActiveSessionCount();
        int GetAvailableLineCount();
        IList<IFlareSession> GetSetupSessions(); 
        IFlareSession GetEmptySession();
        IFlareSession GetEmptySession(string participantUri, IContact contact,bool isVideo);
        IFlareSession GetEmptySession(IList<string> participantAddressList,bool isVideo);
        IFlareSession GetSession(int connectionId);
        string GetNextConferenceLabel();
    }
}
