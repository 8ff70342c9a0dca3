namespace Flare.AggregatedContactsService.Service
{
    using System.Collections.Generic;
    using DalteRix.Modules.Common.Base.Enums;
    using Flare.AggregatedContactsService.Enums;
    using Flare.AggregatedContactsService.Interfaces;
    using SparkManager;

    /// <summary>
    /// A directory search sent to the engine; its results build up over the response pages.
    /// </summary>
    public class DirectorySearch
    {
        public DirectorySearch(SearchContactsRequest request)
        {
            this.InputString = request.name;
            this.Directories = FlareSearchDirectoryHelper.ConvertStringToDirectoryList(request.directoryType);
            this.Results = new List<IContact>();
            this.LdapConnectError = LdapConnectFailure.NoError;
        }

        public string InputString { get; private set; }

        public List<FlareSearchDirectory> Directories { get; private set; }

        public List<IContact> Results { get; private set; }

        public int ResultsCount
        {
            get { return this.Results.Count; }
        }

        /// <summary>
        /// The fetch of the mail program's contacts runs as a search of its directory.
        /// </summary>
        public bool IsOutlookSearch
        {
            get { return this.Directories.Contains(FlareSearchDirectory.MicrosoftOutlook); }
        }

        public LdapConnectFailure LdapConnectError { get; set; }
    }
}
