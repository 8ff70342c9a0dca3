/*
 * Contract of the instant-messaging service. Callers start a session with one remote user, given
 * as a string or an IContactAddress, or initiate one with an initial user and a user list.
 * Sessions are ended, found and extended with participants by their id string. The service reports
 * session creation and end, login and logout, errors, capability changes, server status and
 * participant updates through events, and can be reset or have its service references changed.
 */
using System;
using System.Collections.Generic;
using Flare.InstantMessage.CustomEventArgs;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.CustomEventArgs;

namespace Flare.InstantMessage.Interfaces
{
    public interface IInstantMessageService
    {
        event EventHandler<InstantMessageSessionEventArgs> InstantMessageSessionCreated;
        event EventHandler<InstantMessageSessionEventArgs> InstantMessageSessionEnded;

        /// <summary>
        /// Takes the initial user separately from the full user list.
        /// </summary>
        void InitiatingSession(string initialUser, IList<string> users);
        void StartInstantMessageSession(string remoteUser);
        void StartInstantMessageSession(IContactAddress remoteUser);
        void EndInstantMessageSession(string sessionId);
        bool IsInstantMessagingEnabled { get; }
        bool IsCertError { get; }
        bool CheckForActiveSessions(bool localUser, IList<IContactAddress> instantMessageAddresses);
        event EventHandler InstantMessageLogin;
        event EventHandler InstantMessageLogout;
        event EventHandler<InstantMessageErrorEventArgs> InstantMessageError;
        event EventHandler<InstantMessageCapabilitiesChangedEventArgs> InstantMessageCapabilitiesChanged;
        event EventHandler<ServerStatusUpdatedEventArgs> IMServerStatusUpdated;
        event EventHandler<InstantMessageSessionEventArgs> IMSessionParticipantsUpdated;

        void Reset();
        void ChangeServiceReferences();
        /// <summary>
        /// Returns an IInstantMessageSession for a session id string, the same id form that
        /// EndInstantMessageSession and AddParticipants take.
        /// </summary>
        IInstantMessageSession FindSession(string sessionId);
        void AddParticipants(string sessionId, IList<string> participants , bool initial);

    }
}
