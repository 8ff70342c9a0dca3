/*
 * Manages instant-message windows keyed by session id: request one for a list of participant
 * addresses, open or end one, fetch its WPF Window, and raise an event when one is shown.
 */
using System;
using System.Collections.Generic;
using Flare.InstantMessage.CustomEventArgs;
using Flare.SessionService.Interfaces;

namespace Flare.InstantMessage.Interfaces
{
    public interface IImWindowManager
    {
        event EventHandler<InstantMessageSessionEventArgs> InstantMessageWindowShown;
        void RequestInstantMessageWindow(IList<string> participantAddresses);
        void OpenInstantMessageWindow(string sessionId);
        void EndInstantMessageWindow(string sessionId);
        System.Windows.Window GetImWindow(string sessionId);
        void SetService();
    }
}
