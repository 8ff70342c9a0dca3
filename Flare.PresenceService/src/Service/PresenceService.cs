/*
 * Keeps the user's own presence state, note, calculated flag and user id, and turns engine
 * messages into presence events for listeners. The set methods store the new value under
 * stateLock, send a request to the engine and then report a fresh snapshot of the own presence.
 * Engine events about the local user update the same fields and report in the same way. Contact
 * presence events are split into known and federated contacts and raised as two separate events.
 * Instant message login status becomes a server status event and a capabilities event. The engine
 * is resolved from the container when the service is built, so it must be registered first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DalteRix.Client.Library.Enumerations;
using Flare.AggregatedContactsService.Enums;
using Flare.PresenceService.CustomEventArgs;
using Flare.PresenceService.Enums;
using Flare.PresenceService.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SparkManager;

namespace Flare.PresenceService.Service
{
    /// <summary>
    /// Own presence state and note, set through the engine, and the presence of contacts from the
    /// engine's presence events.
    /// </summary>
    public class PresenceService : IPresenceService
    {
        /// <summary>
        /// Contact id of the channel entry that carries the user's note (see the presence button).
        /// </summary>
        private const string NoteContactId = "Note";

        /// <summary>
        /// Resolved once in the constructor; it is also the source of every message handled in
        /// OnReceivedMessage.
        /// </summary>
        private readonly IEngine engine;
        private readonly ILogger logger;
        /// <summary>
        /// Guards the four own-presence fields below, which both the set methods and the engine
        /// message handler write. NotifyUserPresenceUpdated reads them under the same lock, so a
        /// snapshot never mixes old and new values.
        /// </summary>
        private readonly object stateLock = new object();

        /// <summary>
        /// Starts as Unknown, which maps to the engine's UNKNOWN and to an Unknown note channel
        /// until the engine or a caller sets a state.
        /// </summary>
        private UserPresenceState presenceState = UserPresenceState.Unknown;
        private string presenceNote = string.Empty;
        private bool isCalculated;
        /// <summary>
        /// Set only from the engine's local-user event and cleared by Reset, so own-presence
        /// snapshots carry a null user id before the first such event.
        /// </summary>
        private string userId;

        public event EventHandler<ContactPresenceUpdatedEventArgs> ContactPresenceUpdated;

        public event EventHandler<UserPresenceUpdatedEventArgs> UserPresenceUpdated;

        public event EventHandler<PresenceServerStatusUpdatedArgs> PresenceServerStatusUpdated;

        public event EventHandler<PresenceCapabilitiesChangedEventArgs> PresenceCapabilitiesChanged;

        public event EventHandler<ContactPresenceUpdatedEventArgs> ContactFederatedPresenceUpdated;

        public PresenceService(ILogger logger)
        {
            this.logger = logger;
            // Because the handler is attached here, engine messages can reach it as soon as the
            // constructor returns.
            this.engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
            this.engine.MessageReceived += this.OnReceivedMessage;
        }

        /// <summary>
        /// Sends the note to the engine and reports the own presence with the new note.
        /// </summary>
        public void SetPresenceNote(string message)
        {
            lock (this.stateLock)
            {
                // A null note is stored as an empty string, so snapshots never carry a null note.
                this.presenceNote = message ?? string.Empty;
            }

            this.engine.SendMessage(new SetPresenceNoteRequest { presenceNote = message });
            // Reported right away from the stored value, without waiting for the engine's
            // PresenceNoteUpdatedEvent; when that event arrives, the note is stored and reported
            // again.
            this.NotifyUserPresenceUpdated();
        }

        /// <summary>
        /// Sends the availability to the engine and reports the own presence with the new state.
        /// </summary>
        public void SetPresenceAvailability(UserPresenceState state, bool isCalculated)
        {
            lock (this.stateLock)
            {
                // Both values are stored before the request, so the snapshot reported below
                // already shows them.
                this.presenceState = state;
                this.isCalculated = isCalculated;
            }

            // The request carries the engine state from ToPresenceStateType, so states with no
            // case there, Unknown among them, are sent as UNKNOWN.
            this.engine.SendMessage(new SetPresenceAvailabilityRequest { availability = ToPresenceStateType(state), calculate = isCalculated });
            this.NotifyUserPresenceUpdated();
        }

        /// <summary>
        /// Forgets the own presence, e.g. after logout.
        /// </summary>
        public void Reset()
        {
            // Only the local fields are cleared: nothing is sent to the engine and no
            // UserPresenceUpdated event is raised, so listeners keep the last snapshot until the
            // next update.
            lock (this.stateLock)
            {
                this.presenceState = UserPresenceState.Unknown;
                this.presenceNote = string.Empty;
                this.isCalculated = false;
                this.userId = null;
            }
        }

        private void OnReceivedMessage(object sender, ReceivedEventArgs e)
        {
            // Only four message types are handled; every other message is ignored.
            if (e.msg is LocalUserPresenceEvent)
            {
                SparkManager.PresenceData presence = ((LocalUserPresenceEvent)e.msg).presence;
                if (presence == null)
                {
                    // A local-user event without presence data changes nothing and raises no
                    // event.
                    return;
                }

                lock (this.stateLock)
                {
                    this.userId = presence.userId;
                    this.isCalculated = presence.isCalculated;
                    // Without person data the previous state is kept, while the user id and
                    // calculated flag are still taken from the event.
                    if (presence.personData != null)
                    {
                        this.presenceState = ToUserPresenceState(presence.personData.state);
                    }
                }

                this.NotifyUserPresenceUpdated();
            }
            else if (e.msg is PresenceNoteUpdatedEvent)
            {
                lock (this.stateLock)
                {
                    // The engine's note replaces any note set locally; null becomes an empty
                    // string, as in SetPresenceNote.
                    this.presenceNote = ((PresenceNoteUpdatedEvent)e.msg).presenceNote ?? string.Empty;
                }

                this.NotifyUserPresenceUpdated();
            }
            else if (e.msg is PresenceEvent)
            {
                this.NotifyContactPresences(((PresenceEvent)e.msg).presData);
            }
            else if (e.msg is InstantMessageLoginStatusEvent)
            {
                // Presence runs on the same server as instant messages: its login tells whether
                // presence is reachable and which states can be offered.
                InstantMessageLoginStatusEvent login = (InstantMessageLoginStatusEvent)e.msg;
                // Example: registered true gives status true and no user notice. Registered false
                // with status code 0 gives status false and notifyUser false. Registered false
                // with any other code gives status false and notifyUser true.
                this.NotifyPresenceServerStatus(login.registered, !login.registered && login.statusCode != 0);
            }
        }

        private void NotifyContactPresences(SparkManager.PresenceData[] presences)
        {
            if (presences == null)
            {
                // A presence event without data raises neither contact event.
                return;
            }

            List<IPresenceData> contactPresences = new List<IPresenceData>();
            List<IPresenceData> federatedPresences = new List<IPresenceData>();

            foreach (SparkManager.PresenceData presence in presences)
            {
                if (presence == null)
                {
                    // Null entries are skipped, so one empty entry does not stop the rest of the
                    // batch.
                    continue;
                }

                // Contacts the engine knows carry their contact id; the others are federated.
                if (presence.contactIdSpecified)
                {
                    contactPresences.Add(ToContactPresence(presence));
                }
                else
                {
                    federatedPresences.Add(ToContactPresence(presence));
                }
            }

            // Each event is raised only for a non-empty list. Example: entries A with a contact
            // id, then null, then B without one, raise ContactPresenceUpdated with A and
            // ContactFederatedPresenceUpdated with B.
            if (contactPresences.Count > 0 && this.ContactPresenceUpdated != null)
            {
                this.ContactPresenceUpdated(this, new ContactPresenceUpdatedEventArgs(contactPresences));
            }

            if (federatedPresences.Count > 0 && this.ContactFederatedPresenceUpdated != null)
            {
                this.ContactFederatedPresenceUpdated(this, new ContactPresenceUpdatedEventArgs(federatedPresences));
            }
        }

        private void NotifyPresenceServerStatus(bool status, bool notifyUser)
        {
            // The status is logged even when nobody listens to either event.
            this.logger.Write(TraceEventType.Information, "PRESENCE_SERVICE: presence server status={0}", status);

            if (this.PresenceServerStatusUpdated != null)
            {
                this.PresenceServerStatusUpdated(this, new PresenceServerStatusUpdatedArgs(status, notifyUser));
            }

            if (this.PresenceCapabilitiesChanged != null)
            {
                // All six states are offered together while the server is reachable and all are
                // hidden together otherwise; no single state is offered on its own.
                PresenceCapabilites capabilities = new PresenceCapabilites
                {
                    ShowAvailableState = status,
                    ShowBusyState = status,
                    ShowAutomaticState = status,
                    ShowOfflineState = status,
                    ShowUnavailableState = status,
                    ShowOutOfOfficeState = status
                };
                this.PresenceCapabilitiesChanged(this, new PresenceCapabilitiesChangedEventArgs(capabilities));
            }
        }

        private void NotifyUserPresenceUpdated()
        {
            // A new object is built for each notification, so listeners never share an instance
            // with later updates.
            PresenceData presence = new PresenceData();

            lock (this.stateLock)
            {
                presence.UserId = this.userId;
                presence.IsCalculated = this.isCalculated;
                presence.UserPresence = new UserPresence { ContactId = this.userId, State = this.presenceState, Channel = CommunicationChannel.All, Message = this.presenceNote };
                // The note is also sent as a channel entry on the Other channel, whose state is
                // derived from the own state by way of the engine type. Example: Uncontactable
                // becomes NOTAVAILABLE and then Unavailable; Unknown becomes UNKNOWN and then
                // Unknown.
                presence.ChannelPresences.Add(new ChannelPresence { ContactId = NoteContactId, Channel = CommunicationChannel.Other, State = ToChannelPresenceState(ToPresenceStateType(this.presenceState)), Message = this.presenceNote });
            }

            // Logging and raising happen outside the lock, so handlers run without stateLock held
            // even if they call back into this service.
            this.logger.Write(TraceEventType.Information, "PRESENCE_SERVICE: own presence {0}", presence);

            if (this.UserPresenceUpdated != null)
            {
                this.UserPresenceUpdated(this, new UserPresenceUpdatedEventArgs(presence));
            }
        }

        private static IPresenceData ToContactPresence(SparkManager.PresenceData presence)
        {
            PresenceData contactPresence = new PresenceData();
            // ContactNumber is copied whether or not contactIdSpecified is set;
            // NotifyContactPresences uses that flag only to choose which event gets the entry.
            contactPresence.UserId = presence.userId;
            contactPresence.ContactNumber = presence.contactId;
            contactPresence.IsCalculated = presence.isCalculated;

            // Without person data UserPresence stays null, which PresenceData.ToString and
            // listeners must allow for.
            if (presence.personData != null)
            {
                contactPresence.UserPresence = new UserPresence { ContactId = presence.userId, State = ToUserPresenceState(presence.personData.state), Channel = CommunicationChannel.All, Message = presence.personData.message };
            }

            if (presence.channelData != null)
            {
                foreach (PresenceElement element in presence.channelData)
                {
                    // Null channel elements are skipped, and an element without its own contact is
                    // filed under the presence's user id.
                    if (element != null)
                    {
                        // PresenceChannel.TYPE and CommunicationChannel list the channels in the same order.
                        contactPresence.ChannelPresences.Add(new ChannelPresence { ContactId = element.contact ?? presence.userId, Channel = (CommunicationChannel)(int)element.channel, State = ToChannelPresenceState(element.state), Message = element.message });
                    }
                }
            }

            return contactPresence;
        }

        /// <summary>
        /// Maps each own state to one engine state; any state without a case, Unknown included,
        /// falls to UNKNOWN.
        /// </summary>
        private static PresenceState.TYPE ToPresenceStateType(UserPresenceState state)
        {
            switch (state)
            {
                case UserPresenceState.Active: return PresenceState.TYPE.ONLINE;
                case UserPresenceState.Busy: return PresenceState.TYPE.BUSY;
                case UserPresenceState.InCall: return PresenceState.TYPE.ONPHONECALL;
                case UserPresenceState.DoNotDisturb: return PresenceState.TYPE.DONOTDISTURB;
                case UserPresenceState.OutOfOffice: return PresenceState.TYPE.OUTOFOFFICE;
                case UserPresenceState.Uncontactable: return PresenceState.TYPE.NOTAVAILABLE;
                case UserPresenceState.Offline: return PresenceState.TYPE.OFFLINE;
                default: return PresenceState.TYPE.UNKNOWN;
            }
        }

        /// <summary>
        /// Several engine states collapse into one user state, so this is not the inverse of
        /// ToPresenceStateType. Example: TENTATIVE and INMEETING both become Busy, and Busy is sent
        /// back as BUSY.
        /// </summary>
        private static UserPresenceState ToUserPresenceState(PresenceState.TYPE state)
        {
            switch (state)
            {
                case PresenceState.TYPE.ONLINE: return UserPresenceState.Active;
                case PresenceState.TYPE.BUSY:
                case PresenceState.TYPE.TENTATIVE:
                case PresenceState.TYPE.INMEETING:
                case PresenceState.TYPE.PRESENTATION: return UserPresenceState.Busy;
                case PresenceState.TYPE.ONPHONECALL:
                case PresenceState.TYPE.ONCONFERENCECALL: return UserPresenceState.InCall;
                case PresenceState.TYPE.DONOTDISTURB: return UserPresenceState.DoNotDisturb;
                case PresenceState.TYPE.OUTOFOFFICE:
                case PresenceState.TYPE.ONVACATION: return UserPresenceState.OutOfOffice;
                case PresenceState.TYPE.AWAY:
                case PresenceState.TYPE.IDLE:
                case PresenceState.TYPE.NOTAVAILABLE: return UserPresenceState.Uncontactable;
                case PresenceState.TYPE.OFFLINE:
                case PresenceState.TYPE.INVISIBLE: return UserPresenceState.Offline;
                default: return UserPresenceState.Unknown;
            }
        }

        /// <summary>
        /// Uses the same grouping as ToUserPresenceState except that AWAY and IDLE give Away while
        /// NOTAVAILABLE alone gives Unavailable, where the user states merge all three into
        /// Uncontactable.
        /// </summary>
        private static ChannelPresenceState ToChannelPresenceState(PresenceState.TYPE state)
        {
            switch (state)
            {
                case PresenceState.TYPE.ONLINE: return ChannelPresenceState.Available;
                case PresenceState.TYPE.BUSY:
                case PresenceState.TYPE.TENTATIVE:
                case PresenceState.TYPE.INMEETING:
                case PresenceState.TYPE.PRESENTATION: return ChannelPresenceState.Busy;
                case PresenceState.TYPE.ONPHONECALL:
                case PresenceState.TYPE.ONCONFERENCECALL: return ChannelPresenceState.OnACall;
                case PresenceState.TYPE.DONOTDISTURB: return ChannelPresenceState.Do_Not_Disturb;
                case PresenceState.TYPE.OUTOFOFFICE:
                case PresenceState.TYPE.ONVACATION: return ChannelPresenceState.OutOfOffice;
                case PresenceState.TYPE.AWAY:
                case PresenceState.TYPE.IDLE: return ChannelPresenceState.Away;
                case PresenceState.TYPE.NOTAVAILABLE: return ChannelPresenceState.Unavailable;
                case PresenceState.TYPE.OFFLINE:
                case PresenceState.TYPE.INVISIBLE: return ChannelPresenceState.Offline;
                default: return ChannelPresenceState.Unknown;
            }
        }
    }
}
