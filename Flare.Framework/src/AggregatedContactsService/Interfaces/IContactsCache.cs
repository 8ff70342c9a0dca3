/*
 * Declares storage for engine contacts keyed by int id and for Outlook contacts in a list. The
 * add, remove and merge calls return List<IContact>, and merge takes an array of Contact records.
 */
using System;
using System.Collections.Generic;
using SparkManager;

namespace Flare.AggregatedContactsService.Interfaces
{
    public interface IContactsCache
    {
        Dictionary<int, IContact> EngineContacts { get; }
        List<IContact> OutlookContacts { get; }
        List<IContact> AddEngineContacts(IList<IContact> contacts);
        List<IContact> AddOutlookContacts(IList<IContact> newContacts);
        void ClearEngineContacts();
        void ClearOutlookContacts();
        IContact GetEngineContact(int contactId);

        List<IContact> RemoveEngineContacts(Int32[] deletedContactIds);
        List<IContact> MergeEngineContacts(Contact[] updatedEngineContacts);
    }
}
