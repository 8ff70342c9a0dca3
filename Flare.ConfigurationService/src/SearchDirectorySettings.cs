using Flare.ConfigurationService.Interfaces;
using Flare.ConfigurationService.Enums;

using SparkManager;


namespace Flare.ConfigurationService.Service
{
    /// <summary>
    /// Class encapsulation the details any directory that can be searched in the 
    /// corporate directory.
    /// </summary>
    public class SearchDirectorySettings : ISearchDirectorySettings
    {
        /// <summary>
        /// Defaults used by the parameterless constructor: ENTERPRISE type, port 389, timeout 100,
        /// 50 entries, simple bind.
        /// </summary>
        private SearchDirectoryType searchType = SearchDirectoryType.ENTERPRISE;
        private string name = string.Empty;
        private string address = string.Empty;
        private string username = string.Empty;
        private string password = string.Empty;
        private string searchRoot = string.Empty;
        private int port = 389;
        private int timeout = 100;
        private int maxEntries = 50;
        private bool isGssBindEnabled = false;

        /// <summary>
        /// Basic constructor
        /// </summary>
        public SearchDirectorySettings()
        {
        }

        /// <summary>
        /// Constructor using a pre-popilated spark manager search directory.
        /// </summary>
        /// <param name="searchDirectory">A pre-populated directory.</param>
        public SearchDirectorySettings( SearchDirectory searchDirectory )
        {
            // Fields not set by LoadSettings keep their defaults only if LoadSettings leaves them
            // alone; here every field is overwritten from the directory, so the defaults apply
            // only to the parameterless constructor.
            LoadSettings( searchDirectory );
        }
       

        /// <summary>
        /// The type of the search directory - influences native/backend behavior. 
        /// </summary>
        public SearchDirectoryType SearchType
        {
            get { return searchType; }
            set { searchType = value; }
        }

        /// <summary>
        /// The display name of the search directory
        /// </summary>
        public string Name 
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The address (or IP) of where the directory is located
        /// </summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// The username to used to query the corporate directory.
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// The password used when querying the corporate directory.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// The search root - essentially which portion of the directory should be searched.
        /// </summary>
        public string SearchRoot
        {
            get { return searchRoot; }
            set { searchRoot = value; }
        }

        /// <summary>
        /// The network port where the server holding the directory resides.
        /// </summary>
        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// The maximum amount time for which the request will be allowed to last
        /// before timing out.
        /// </summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// The maximum number of entries that should be returned based on a given search.
        /// </summary>
        public int MaxEntries
        {
            get { return maxEntries; }
            set { maxEntries = value; }
        }

        /// <summary>
        /// Indicates whether or not the GssBind option is enabled for a given directory.
        /// </summary>
        public bool IsGssBindEnabled
        {
            get { return isGssBindEnabled; }
            set { isGssBindEnabled = value; }
        }

        /// <summary>
        /// Loads the settings based on a given search directory.
        /// </summary>
        /// <param name="searchDirectory">A pre-populated search directory.</param>
        public void LoadSettings( SearchDirectory searchDirectory)
        {
            // A null searchDirectory throws here before any field is assigned, so the object keeps
            // its previous values.
            SearchType = ConvertToSearchDirectoryType( searchDirectory.type );
            Name = searchDirectory.name;
            Address = searchDirectory.address; 
            Username = searchDirectory.userName; 
            Password = searchDirectory.userPassword;
            SearchRoot = searchDirectory.searchRoot;
            Port = searchDirectory.port;
            Timeout = searchDirectory.searchTimeout;
            MaxEntries = searchDirectory.maxEntriesReturned;
            // Only GSSBIND counts as enabled; every other bind option reads as false and is
            // written back as SIMPLEBIND by GetSettings.
            IsGssBindEnabled = LDAPBindOptions.TYPE.GSSBIND == searchDirectory.bindOption;
        }

        /// <summary>
        /// Provides the current settings as a spark manager directory object.
        /// </summary>
        /// <returns>SparkManager SearchDirectory</returns>
        public SearchDirectory GetSettings()
        {
            // A new object is built on every call, so changes to the returned directory do not
            // reach these settings.
            SearchDirectory returnDirectory = new SearchDirectory();

            returnDirectory.type = ConvertToDirectoryType( SearchType );
            returnDirectory.name = Name;
            returnDirectory.address = Address;
            returnDirectory.userName = Username;
            returnDirectory.userPassword = Password;
            returnDirectory.searchRoot = SearchRoot;
            returnDirectory.port = Port;
            returnDirectory.searchTimeout = Timeout;
            returnDirectory.maxEntriesReturned = MaxEntries;
            // Any bind option other than GSSBIND or SIMPLEBIND loaded earlier is not preserved on
            // the way back.
            returnDirectory.bindOption = IsGssBindEnabled ? LDAPBindOptions.TYPE.GSSBIND : LDAPBindOptions.TYPE.SIMPLEBIND;

            return returnDirectory;
        }

        /// <summary>
        /// Converts a SparkManager directory type into a UI SearchDirectoryType
        /// </summary>
        /// <param name="directoryType">a SparkManager.DirectoryType.TYPE</param>
        /// <returns>The equivalent SearchDirectoryType</returns>
        private SearchDirectoryType ConvertToSearchDirectoryType(DirectoryType.TYPE directoryType)
        {
            SearchDirectoryType returnType = SearchDirectoryType.ENTERPRISE;

            switch (directoryType)
            {
                case DirectoryType.TYPE.CCMM: returnType = SearchDirectoryType.CCMM; break;
                // PERSONAL maps to LDAP here and LDAP maps back to PERSONAL in
                // ConvertToDirectoryType; change both switches together to keep the round trip
                // stable.
                case DirectoryType.TYPE.PERSONAL: returnType = SearchDirectoryType.LDAP; break;
                case DirectoryType.TYPE.ENTERPRISE: returnType = SearchDirectoryType.ENTERPRISE; break;
                // Unknown native types fall back to ENTERPRISE, so they come back as ENTERPRISE
                // after a round trip.
                default: returnType = SearchDirectoryType.ENTERPRISE; break;
            }

            return returnType;
        }

        /// <summary>
        /// Converts a given SearchDirectoryType into a SparkManager.DirectoryType.TYPE
        /// </summary>
        /// <param name="searchDirectoryType">A search directory type.</param>
        /// <returns>The equivalent SparkManager.DirectoryType.TYPE</returns>
        private DirectoryType.TYPE ConvertToDirectoryType( SearchDirectoryType searchDirectoryType )
        {
            DirectoryType.TYPE returnDirectoryType = DirectoryType.TYPE.ENTERPRISE;

            switch( searchDirectoryType )
            {
                case SearchDirectoryType.CCMM: returnDirectoryType = DirectoryType.TYPE.CCMM; break;
                case SearchDirectoryType.LDAP: returnDirectoryType = DirectoryType.TYPE.PERSONAL; break;
                case SearchDirectoryType.ENTERPRISE: returnDirectoryType = DirectoryType.TYPE.ENTERPRISE; break;
                // Unknown UI types fall back to ENTERPRISE, matching the fallback of the reverse
                // conversion.
                default: returnDirectoryType = DirectoryType.TYPE.ENTERPRISE; break;
            }

            return returnDirectoryType;
        }
    }

}
