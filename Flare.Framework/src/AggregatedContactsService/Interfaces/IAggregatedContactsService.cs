/*
 * Declares a contact service with one merged Contacts list, and events for loading, readiness,
 * clearing, additions, deletions, updates, capability changes and server-status changes. Its
 * methods look up, generate, add, delete and search contacts. Add and delete each pair a Can…
 * check with the operation, and the Find… methods take the list to search as a parameter.
 */
using System;
using System.Collections.Generic;
using Flare.AggregatedContactsService.CustomEventArgs;
using Flare.Framework.CustomEventArgs;

namespace Flare.AggregatedContactsService.Interfaces
{
	public interface IAggregatedContactsService
	{
	    event EventHandler ContactsLoading;
		event EventHandler ContactsReady;
		event EventHandler ContactsCleared;
		event EventHandler<ContactsAddedEventArgs> ContactsAdded;
		event EventHandler<ContactsDeletedEventArgs> ContactsDeleted;
		event EventHandler<ContactsUpdatedEventArgs> ContactsUpdated;
		event EventHandler<DirectorySearchEventArgs> DirectorySearchCompleted;
        event EventHandler<ContactCapabilitiesChangedEventArgs> ContactsCapabilitiesChanged;
        event EventHandler<ServerStatusUpdatedEventArgs> ContactServerStatusUpdated;

		IList<IContact> Contacts { get; }

		void Start();
		void Stop();
        IContact GetChatContact(string chatAddress);
		IContact GetContact(string remoteAddress);
		IContact GetContact(string guid, string remoteAddress);
        IContact GetOrGenerateContact(int? contactId, string name, string phoneAddress);
        IContact GetOrGenerateContact(int? contactId, string name, string phoneAddress, string chatAddress);
		bool CanAddContact(IContact contactToAdd);
		bool AddContact(IContact contact);
		bool CanDeleteContact(IContact contactToDelete);
		/// <summary>
		/// DeleteContact takes a plain int, but IContact.ContactId is int?, so a contact whose
		/// HasContactId is false has no value to pass here.
		/// </summary>
		bool DeleteContact(int contactId);
		int StartDirectorySearch(string searchInput);
        IContact FindMatchingContact(IContact contact, IList<IContact> contacts);
        IContact FindMatchingContactFromGuid(string guid, IList<IContact> contacts);
        IContact FindMatchingContactFromUri(string uri, IList<IContact> contacts);
        void AddInstantMessageAddressForContact(int contactId, string address);
        void Reset();
		bool CheckIfFlareContact(IContact contact);
	}
}
