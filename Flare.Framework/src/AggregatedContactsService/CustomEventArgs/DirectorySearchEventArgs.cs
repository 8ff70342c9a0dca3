/*
 * Event data for one directory search, all of it set in the constructor and read-only afterwards.
 */
using System;
using System.Collections.Generic;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.AggregatedContactsService.CustomEventArgs
{
    /// <summary>
    /// Carries the results of one directory search, identified by its search id.
    /// </summary>
    public class DirectorySearchEventArgs : EventArgs
    {
        public DirectorySearchEventArgs(int searchId, string inputString, object directories, IList<IContact> results, object ldapConnectError)
        {
            this.SearchId = searchId;
            this.InputString = inputString;
            this.Directories = directories;
            this.Results = results;
            this.LdapConnectError = ldapConnectError;
        }

        /// <summary>
        /// Lets handlers match these results to the search that produced them.
        /// </summary>
        public int SearchId { get; private set; }

        public string InputString { get; private set; }

        /// <summary>
        /// Typed object, so a handler must cast it to the type the raiser passed; the same holds
        /// for LdapConnectError.
        /// </summary>
        public object Directories { get; private set; }

        public IList<IContact> Results { get; private set; }

        public object LdapConnectError { get; private set; }
    }
}
