/*
 * Manages instant-message windows by session id: request a window for a single address, given as a
 * string or an IContactAddress, open or end one, and raise an event when a window is shown.
 */
using System;
using Flare.InstantMessage.CustomEventArgs;
using Flare.SessionService.Interfaces;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.InstantMessage.Interfaces
{
    public interface IInstantMessageWindowManager
    {
        event EventHandler<InstantMessageSessionEventArgs> InstantMessageWindowShown;
        void RequestInstantMessageWindow(string address);
        void RequestInstantMessageWindow(IContactAddress address);
        void OpenInstantMessageWindow(string sessionId);
        void EndInstantMessageWindow(string sessionId);
        void SetService();
        
    }
}
