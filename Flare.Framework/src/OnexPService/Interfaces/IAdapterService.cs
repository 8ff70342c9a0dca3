/*
 * Contract of the adapter service. It exposes the contact list and call history, hands out the
 * contact, call-history, presence and instant-message services, and answers directory, contact,
 * presence, IM and password requests. Parameterless events announce contact loading, settings,
 * service changes, logout, a presence server going down, and IM being enabled, disabled or a
 * session deleted. Typed events carry call-history additions and deletions, user presence, server
 * link state and IM payloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Flare.AggregatedContactsService.Interfaces;
using Flare.AggregatedContactsService.Enums;
using Flare.CallHistory.Interfaces;
using Flare.CallHistory.CustomEventArgs;
using Flare.CallHistoryService.Interfaces;
using Flare.PresenceService.Interfaces;
using Flare.PresenceService.CustomEventArgs;
using Flare.InstantMessage.Interfaces;
using Flare.InstantMessage.CustomEventArgs;
using Flare.LoginService.Interfaces;
using Flare.LoginService.CustomEventArgs;
using DalteRix.Client.Library.Enumerations;
using Flare.Framework.Events;
using Flare.Framework.Enums;
using Flare.Framework.CustomEventArgs;

namespace Flare.OnexPService.Interfaces
{
    public interface IAdapterService
    {
        /// <summary>
        /// ReadOnlyCollection: callers cannot add, remove or replace contacts through this
        /// property.
        /// </summary>
        ReadOnlyCollection<IContact> Contacts { get; }
        /// <summary>
        /// Unlike Contacts, this is a mutable List, so a caller holding it can change its contents.
        /// </summary>
        List<IHistoryItem> CallHistoryItems { get; }
        void GetDirectory();
        void GetDirectoryFromIPO();
        /// <summary>
        /// These mode flags, with IsIPO and IsXMPPLogin, have public setters, so code outside the
        /// implementation can change them.
        /// </summary>
        bool IsLoginCompleted { get; set; }
        bool IsIPO { get; set; }
        bool IsXMPPLogin { get; set; }
        IAggregatedContactsService ContactService { get; }
        UserPresenceState SelfPresenceState();
        string SelfPresenceMessage();
        /// <summary>
        /// The contact id is nullable, so a call may supply only a name and a remote address.
        /// </summary>
        IContact GetOrGenerateContact(int? contactId, string name, string remoteAddress);
        ICallHistoryService CallHistoryService { get; }
        IPresenceService ChangePresenceService { get; }
        IInstantMessageService InstantMessageService { get; }

        event EventHandler ContactLoading;
        event EventHandler SettingsReceived;
        event EventHandler RetryIPODirectoryUpdate;
        event EventHandler ServiceChanged;
        event EventHandler UpdateContactPresence;

        event EventHandler NotifyCallHistoryReady;
        event EventHandler AdapterLoggedOut;
        event EventHandler<PresenceCapabilitiesChangedEventArgs> FilterLoggedinPresence;
        event EventHandler UpdateContactFan;
        event EventHandler UpdateFederatedEvent;

        event EventHandler<HistoryAddedEventArgs> NotifyCallHistoryAdded;

        event EventHandler<UserPresenceUpdatedEventArgs> UserPresenceUpdatedEvent;

        event EventHandler<HistoryDeletedEventArgs> NotifyCallHistoryDeleted;

        event EventHandler PresenceServerDown;

        event EventHandler<ServerStatusUpdatedEventArgs> ServerLinkStateChanged;

        event EventHandler<ProcessesIMEvent> ProcessIM;
        event EventHandler EnabledIMEvent;
        event EventHandler DisabledIMEvent;
        event EventHandler DeleteIMSessionEvent;

        bool IsBasicUser { get; }
        bool CanDoVideo { get; }
        bool IsConnectedWithOneXpServer { get; }
        void StartIM(string toUser);
        void SendIM( ProcessesIMEvent processesIMEvent);
        void DisabledIM();
        /// <summary>
        /// isCalculated travels with the state and message; the same flag appears in
        /// IPresenceService.SetPresenceAvailability and IPresence.
        /// </summary>
        void SetPresenceAndNote(UserPresenceState state, string Message, bool isCalculated);
        IContact GetContactBySysId(string sysId);
        void DeletePersonalContact(int contactID);
        void AddPersonalContact(IContact contact);
        /// <summary>
        /// Nullable id, as in GetOrGenerateContact, while DeletePersonalContact takes a plain int.
        /// </summary>
        IContact GetContactbyContactID(int? contactID);
        IContact GetContact(string remoteAddress);
        void EnableUpdateDirectoryFromIPOTime();
        void DisableUpdateDirectoryFromIPOTime();
        void ClearIMSession(string sessionId);
        /// <summary>
        /// Reports its outcome as a ChangePasswordCode value.
        /// </summary>
        ChangePasswordCode ChangePassword(string oldPassword, string newPassword);
        /// <summary>
        /// Rules come back as string keys with int values, for a forced or a normal change
        /// according to the flag.
        /// </summary>
        IDictionary<string, int> GetChangePasswordComplexityRules(bool isForceChangePassword);
        void Start();

        string LoggedinUserXMPPId { get;}
      
        bool CanAllowOutlookContacts { get; }
    }
}
