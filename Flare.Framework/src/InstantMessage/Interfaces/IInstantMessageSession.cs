/*
 * One instant-message conversation: a session id, remote user, primary contact and participant
 * list, with flags for incoming, multi-user and active. Callers send IInstantMessage objects and
 * add contacts, and they learn through events of received and sent messages, added or updated
 * participants, contact updates and remote state changes.
 */
using System;
using System.Collections.Generic;
using Flare.InstantMessage.CustomEventArgs;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.InstantMessage.Interfaces
{
    public interface IInstantMessageSession 
    {
        string SessionId { get; }
        string RemoteUser { get; }
        IList<IContact> Participants { get; }
        IContact Contact { get; }
        bool IsMultiUser { get;}
        bool Incoming { get;}
        bool IsActive { get; }

        void SendMessage(IInstantMessage message);
        void AddParticipants(IList<IContact> contact);

        event EventHandler<InstantMessageEventArgs> InstantMessageReceived;
        event EventHandler<InstantMessageEventArgs> InstantMessageSent;        
        event EventHandler<InstantMessagParticipantsUpdateArgs> ParticipantAdded;
        event EventHandler<InstantMessagContactUpdateArgs> ContactUpdated;
        event EventHandler<InstantMessagParticipantsUpdateArgs> ParticipantsUpdated;
        event EventHandler<InstantMessageSessionStateChangedEventArgs> SessionRemoteStateChanged;
    }
}
