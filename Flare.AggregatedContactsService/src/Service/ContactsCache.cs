namespace Flare.AggregatedContactsService.Service
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using Galdevia.UCA.Logger;
    using Flare.AggregatedContactsService.Interfaces;
    using Microsoft.Practices.Unity;
    using SparkManager;
    using Flare.AggregatedContactsService;
    using Contact = Flare.AggregatedContactsService.Contact;
    
    /// <summary>
    /// Store the contacts.
    /// </summary>
    public class ContactsCache : IContactsCache
    {
        /// <summary>
        ///  For locking the cache while we used it to make sure it is thread safe.
        /// </summary>
        private readonly object lockContacts = new object();

        /// <summary>
        /// The contacts collection cache from the engine.
        /// </summary>
        private Dictionary<int, IContact> engineContacts = new Dictionary<int, IContact>();
        /// <summary>
        /// The outlook contact cache.
        /// </summary>
        private List<IContact> outlookContacts = new List<IContact>(); 

        /// <summary>
        /// The logger.
        /// </summary>
        private ILogger logger;

        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        [Dependency]
        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        /// <summary>
        /// Gets a copy of the outlook contacts.
        /// </summary>
        public List<IContact> OutlookContacts
        {
            // Returns a shallow copy so callers can enumerate without holding the lock, but the
            // copy is taken without locking, so it can race a concurrent add or clear.
            get { return new List<IContact>(outlookContacts);} 
        }
        /// <summary>
        /// Gets a copy of the engine contacts.
        /// </summary>
        public Dictionary<int, IContact> EngineContacts
        {
            // Returns a shallow copy taken under the lock; the IContact instances are shared
            // with the cache, so changes to them are seen by the cache.
            get { lock (lockContacts) { return new Dictionary<int, IContact>(engineContacts); } }
        }

        /// <summary>
        /// Thread safe method to get a specific engine contact with contactid.
        /// </summary>
        /// <param name="contactId">The contact id.</param>
        /// <returns>The found contact.</returns>
        public IContact GetEngineContact(int contactId)
        {
            // The lock is re-entrant, so MergeEngineContacts can call this while already holding
            // it.
            lock (lockContacts)
            {
                // Ids below 1 are never looked up and give null, as does an id not in the cache.
                if (contactId < 1 || !engineContacts.ContainsKey(contactId))
                {
                    return null;
                }

                return engineContacts[contactId];
            }
        }

        /// <summary>
        /// Remove the engine contacts by the given contactIds.
        /// </summary>
        /// <param name="deletedContactIds">The id of the contact to remove.</param>
        /// <returns>The result of the removal.</returns>
        public List<IContact> RemoveEngineContacts(int[] deletedContactIds)
        {
            // Matching and removal happen under one lock so no add can slip in between a check and
            // its removal.
            lock (lockContacts)
            {
                List<IContact> removedContacts = new List<IContact>();

                // A null array throws here; duplicate ids are removed once and then logged as
                // missing on the repeat.
                foreach (var contactId in deletedContactIds)
                {
                    if (engineContacts.ContainsKey(contactId))
                    {
                        // The cast assumes every cached engine contact is a Contact; any other
                        // IContact would throw an InvalidCastException here.
                        Contact removedContact = (Contact)engineContacts[contactId];
                        removedContacts.Add(removedContact);

                        engineContacts.Remove(contactId);

                        this.Log(TraceEventType.Warning, "DELETE_CONTACT: Contact deleted (id='{0}', firstName='{1}', lastName='{2}', uri='{3}')",
                           removedContact.ContactId.HasValue ? removedContact.ContactId.Value.ToString() : "",
                           removedContact.ContactFirstName,
                           removedContact.ContactLastName, 
                           removedContact.ContactActualUri);
                    }
                    else
                    {
                        this.Log(TraceEventType.Warning, "DELETE_CONTACT: Contact ID '{0}' does not exist in the master list.", contactId);
                    }
                }

                // Duplicates or unknown ids make the removed count smaller than the request, which
                // is logged as an error but not thrown.
                if (deletedContactIds.Length != removedContacts.Count)
                {
                    this.Log(TraceEventType.Error, "DELETE_CONTACT: Only {0} of {1} contacts were present and deleted from the master list.", removedContacts.Count, deletedContactIds.Length);
                }

                // Only contacts that were actually present are returned, in request order.
                return removedContacts;
            }
        }

        /// <summary>
        /// Thread safe method to add outlook contacts and return a list of contacts that has been added.
        /// </summary>
        /// <param name="contacts">The tobeadded contact list.</param>
        /// <returns>The added contacts.</returns>
        public List<IContact> AddOutlookContacts(IList<IContact> contacts)
        {
            lock (lockContacts)
            {
                List<IContact> addedContacts = new List<IContact>();
                foreach (IContact contact in contacts)
                {
                    // Duplicates are found with Contains, so they depend on the Equals of the
                    // contact type; the check costs a linear scan per contact.
                    if (!outlookContacts.Contains(contact))
                    {
                        outlookContacts.Add(contact);
                        addedContacts.Add(contact);
                    }
                }

                // The count logged is the cache total, not the number added in this call.
                this.Log("Cache-ContactCount-add outlook contacts count=" + outlookContacts.Count);
                return addedContacts;
            }
        }

        /// <summary>
        /// Thread safe method to add contacts from the engine. Filter that the contact to be added does not 
        /// have a contactid that is already in the list and return a list of contacts that has been added
        /// to the engine contacts cache.
        /// </summary>
        /// <param name="contacts">The to be added contacts.</param>
        /// <returns>The added contacts.</returns>
        public List<IContact> AddEngineContacts(IList<IContact> contacts)
        {
            lock (lockContacts)
            {
                List<IContact> addedContacts = new List<IContact>();

                foreach (IContact contact in contacts)
                {
                    // ContactId.Value throws if a contact has no id, so every engine contact must
                    // carry one; an id already present keeps the older contact.
                    if (!engineContacts.ContainsKey(contact.ContactId.Value))
                    {
                        engineContacts.Add(contact.ContactId.Value, contact);
                        addedContacts.Add(contact);

                        this.Log("ADD_CONTACT: Contact added (id='{0}', firstName='{1}', lastName='{2}', uri='{3}')",
                            contact.ContactId.HasValue ? contact.ContactId.Value.ToString() : "",
                            contact.ContactFirstName,
                            contact.ContactLastName,
                            contact.ContactActualUri);
                    }
                }
                this.Log("Cache-ContactCount-addenginecontact=" + engineContacts.Count);
                return addedContacts;
            }
        }

        /// <summary>
        /// Thread safe method to merge the new information to the engine contacts cache.
        /// </summary>
        /// <param name="updatedEngineContacts">The new contact information.</param>
        /// <returns>The contacts that has been updated.</returns>
        public List<IContact> MergeEngineContacts(SparkManager.Contact[] updatedEngineContacts)
        {
            // Only contacts already in the cache are merged; unknown ids are skipped and never
            // added.
            List<IContact> updatedContacts = new List<IContact>();

            lock (lockContacts)
            {
                foreach (SparkManager.Contact updatedContact in updatedEngineContacts)
                {
                    IContact masterContact = this.GetEngineContact(updatedContact.id);

                    if (masterContact != null)
                    {
                        this.Log("Updating. Existing   {0}", masterContact);
                        // The contact is changed in place, so holders of copies from
                        // EngineContacts see the new values too.
                        masterContact.MergeSparkContact(updatedContact);
                        this.Log("          updated to {0}", masterContact);
                        updatedContacts.Add(masterContact);
                    }
                }
            }

            return updatedContacts;
        }

        /// <summary>
        /// Clears the engine contacts.
        /// </summary>
        public void ClearEngineContacts()
        {        
            lock (lockContacts)
            {
                // Like the other engine members this runs under the lock.
                engineContacts.Clear();
                this.Log("Cache-ContactCount-clearengine=" + engineContacts.Count);           
            }
        }

        /// <summary>
        /// Clears the outlook contacts from the cache.
        /// </summary>
        public void ClearOutlookContacts()
        {           
               // Unlike the other members this runs without the lock.
               outlookContacts.Clear();
               this.Log("Cache-ContactCount-clearoutlook=" + outlookContacts.Count);             
        }

        /// <summary>
        /// Writes at Information level.
        /// </summary>
        private void Log(string format, params object[] args)
        {
            this.Log(TraceEventType.Information, format, args);
        }

        private void Log(TraceEventType type, string format, params object[] args)
        {
            // Formatting uses the invariant culture, so logged numbers do not depend on the user's
            // locale; the message is still built when no logger is set.
            string traceMessage = String.Format(CultureInfo.InvariantCulture, format, args);

            if (logger != null)
            {
                logger.Write(type, traceMessage);
            }
        }
    }
}
