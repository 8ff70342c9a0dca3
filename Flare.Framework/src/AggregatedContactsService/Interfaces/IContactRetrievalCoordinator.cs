/*
 * Declares a contact source that holds Outlook contacts in a list and engine contacts in a
 * dictionary keyed by int id. It raises the aggregated service's contact events except the
 * capability and server-status ones, and adds a completion flag and event for the Outlook fetch.
 */
using System.Collections.Generic;
using System;
using Flare.AggregatedContactsService.CustomEventArgs;

namespace Flare.AggregatedContactsService.Interfaces
{
    public interface IContactRetrievalCoordinator
    {
        List<IContact> OutlookContacts { get; }

        Dictionary<int, IContact> EngineContacts { get; }
        event EventHandler ContactsCleared;
        event EventHandler ContactsLoading;
        event EventHandler ContactsReady;
        event EventHandler<ContactsAddedEventArgs> ContactsAdded;
        event EventHandler<ContactsDeletedEventArgs> ContactsDeleted;
        event EventHandler<ContactsUpdatedEventArgs> ContactsUpdated;
        event EventHandler<DirectorySearchEventArgs> DirectorySearchCompleted;
        IContact GetEngineContact(int contactId);
        void Start();
        int StartDirectorySearch(string searchInput);
        void Stop();
        void ResetOutlookContacts();
        bool HasOutlookContactsFetchingCompleted { get; }
        event EventHandler OutlookContactsInitializationComplete;
    }
}
