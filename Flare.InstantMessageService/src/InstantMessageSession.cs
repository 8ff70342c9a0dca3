using System;
using System.Collections.Generic;
using System.Linq;
using Flare.AggregatedContactsService.Interfaces;
using Flare.InstantMessage.CustomEventArgs;
using Flare.InstantMessage.Enums;
using Flare.InstantMessage.Interfaces;

namespace Flare.InstantMessageService
{
    /// <summary>
    /// The client side of one engine chat session. The service feeds it engine events (received
    /// messages, remote states, contacts and participants); the views talk to it through
    /// IInstantMessageSession, and what they send is raised back to the service as events.
    /// </summary>
    public class InstantMessageSession : IInstantMessageSession
    {
        private readonly List<IContact> participants = new List<IContact>();

        public InstantMessageSession(string currentUser, string remoteUser, string sessionId, bool incoming)
        {
            this.CurrentUser = currentUser;
            this.RemoteUser = remoteUser;
            this.SessionId = sessionId;
            this.Incoming = incoming;
            this.IsActive = true;
        }

        public event EventHandler<InstantMessageEventArgs> InstantMessageReceived = (s, e) => { };

        public event EventHandler<InstantMessageEventArgs> InstantMessageSent = (s, e) => { };

        public event EventHandler<InstantMessagParticipantsUpdateArgs> ParticipantAdded = (s, e) => { };

        public event EventHandler<InstantMessagContactUpdateArgs> ContactUpdated = (s, e) => { };

        public event EventHandler<InstantMessagParticipantsUpdateArgs> ParticipantsUpdated = (s, e) => { };

        public event EventHandler<InstantMessageSessionStateChangedEventArgs> SessionRemoteStateChanged = (s, e) => { };

        /// <summary>
        /// Raised when the local user's chat state changes; the service passes it to the engine.
        /// </summary>
        public event EventHandler<InstantMessageSessionStateChangedEventArgs> SessionLocalStateChanged = (s, e) => { };

        public string CurrentUser { get; private set; }

        public string SessionId { get; private set; }

        public string RemoteUser { get; private set; }

        public IList<IContact> Participants
        {
            get { return this.participants; }
        }

        public IContact Contact { get; private set; }

        public bool IsMultiUser { get; set; }

        public bool Incoming { get; private set; }

        /// <summary>
        /// False once the remote side has closed the session.
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// The message is stamped with this session's id and sender and handed to the service,
        /// which sends it to the engine.
        /// </summary>
        public void SendMessage(IInstantMessage message)
        {
            message.SessionId = this.SessionId;
            message.From = this.CurrentUser;
            message.To = this.RemoteUser;
            message.IsIncoming = false;
            this.InstantMessageSent(this, new InstantMessageEventArgs(message, this.Contact));
        }

        /// <summary>
        /// The service turns the added contacts into an engine participants request.
        /// </summary>
        public void AddParticipants(IList<IContact> contacts)
        {
            var added = new Dictionary<string, IContact>();
            foreach (var contact in contacts)
            {
                added[contact.DefaultChatAddress] = contact;
            }
            this.ParticipantAdded(this, new InstantMessagParticipantsUpdateArgs(added));
        }

        internal void HandleMessageReceived(IInstantMessage message, IContact contact)
        {
            this.InstantMessageReceived(this, new InstantMessageEventArgs(message, contact));
        }

        internal void SetRemoteState(string from, InstantMessageState state)
        {
            if (state == InstantMessageState.Closed && !this.IsMultiUser)
            {
                this.IsActive = false;
            }
            this.SessionRemoteStateChanged(this, new InstantMessageSessionStateChangedEventArgs(this, state));
        }

        /// <summary>
        /// The service calls this for the session's remote user only (sessions are found by that
        /// address), so the contact becomes the session's contact.
        /// </summary>
        internal void UpdateContact(string address, IContact contact)
        {
            this.Contact = contact;
            this.ContactUpdated(this, new InstantMessagContactUpdateArgs(contact));
        }

        internal void UpdateParticipants(Dictionary<string, IContact> contacts, bool inSetupPhase)
        {
            this.participants.Clear();
            this.participants.AddRange(contacts.Values.Where(c => c != null));
            this.ParticipantsUpdated(this, new InstantMessagParticipantsUpdateArgs(contacts));
        }
    }
}
