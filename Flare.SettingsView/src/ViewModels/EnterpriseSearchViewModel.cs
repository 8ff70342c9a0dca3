using System;
using System.Collections.Generic;
using System.Configuration;
using DalteRix.Client.Library;

using Flare.ConfigurationService.Interfaces;
using Flare.ConfigurationService.Enums;
using SparkManager;

using Flare.Framework;
using Framework.Base;

namespace Flare.SettingsView.ViewModels
{
     /// <summary>
     /// An editable copy of directory search settings plus two search-enabled flags. The
     /// LoadSettings overloads copy saved values into the properties. SaveSettings and
     /// SaveSettingsParams copy edits back and report whether anything differed.
     /// RestorePreviousSettings discards edits.
     /// </summary>
     public class EnterpriseSearchViewModel : ViewModelBase
    {
        #region Members
        private ISearchDirectorySettings savedSearchDirectorySettings;
        private SearchDirectoryType searchType = SearchDirectoryType.Ldap;
        private string name = String.Empty;
        private string address = String.Empty;
        private string username = String.Empty;
        private string password = String.Empty;
        private string searchRoot = String.Empty;
        /// <summary>
        /// These defaults apply until a settings object is loaded; 389 is the standard LDAP port.
        /// </summary>
        private int port = 389;
        private int timeout = 100;
        private int maxEntries = 50;
        private bool isGssBindEnabled = false;
        private Dictionary<string, string> savedSearchDirectoryParams = new Dictionary<string, string>();
        private bool isLdapSearchEnabled;
        private bool isPpmSearchEnabled;
        #endregion

        #region Constructor
        public EnterpriseSearchViewModel()
        {
            // Both keys start as "False", so bool.Parse in UpdateProperties and SaveSettingsParams
            // always finds a parsable entry. The key strings must match those used in LoadSettings
            // and SaveSettingsParams exactly.
            savedSearchDirectoryParams.Add("GaldeviaSearchDirectory", bool.FalseString);
            savedSearchDirectoryParams.Add("PPMContacts", bool.FalseString);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the search directory settings.
        /// </summary>
        /// <value>The search directory settings.</value>
        public ISearchDirectorySettings SavedSearchDirectorySettings
        {
            get
            {
                return savedSearchDirectorySettings;
            }
        }

        /// <summary>
        /// Gets the saved search directory parameters.
        /// </summary>
        /// <value>The saved search directory parameters.</value>
        public Dictionary<string, string> SavedSearchDirectoryParams
        {
            get { return savedSearchDirectoryParams; }
        }

        /// <summary>
        /// Determines whether directory selection is allowed by the advanced enterprise search mode setting.
        /// </summary>
        /// <value><c>true</c> if directory selection is allowed; otherwise, <c>false</c>.</value>
        public bool AllowDirectorySelection
        {
            get
            {
                // The value is read from app settings on every get. bool.Parse throws if the key
                // is missing or its value is not "true" or "false" (case-insensitive).
                return bool.Parse(ConfigurationManager.AppSettings["AdvancedEnterpriseSearchMode"]);
            }
        }

        /// <summary>
        /// Gets or sets the type of the search.
        /// </summary>
        /// <value>The type of the search.</value>
        public SearchDirectoryType SearchType
        {
            get
            {
                return searchType;
            }
            set
            {
                if (value != searchType)
                {
                    searchType = value;
                    OnPropertyChanged("SearchType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (value != name)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                if (value != address)
                {
                    address = value;
                    OnPropertyChanged("Address");
                }
            }
        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            get
            {
                return username;
            }
            set
            {
                if (value != username)
                {
                    username = value;
                    OnPropertyChanged("Username");
                }
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                if (value != password)
                {
                    password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Gets or sets the search root.
        /// </summary>
        /// <value>The search root.</value>
        public string SearchRoot
        {
            get { return searchRoot; }
            set
            {
                if (value != searchRoot)
                {
                    searchRoot = value;
                    OnPropertyChanged("SearchRoot");
                }
            }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public int Port
        {
            get { return port; }
            // Port, Timeout and MaxEntries raise PropertyChanged on every set, even when the value
            // is unchanged, unlike the other setters.
            set
            {
                port = value;
                OnPropertyChanged("Port");
            }
        }

        /// <summary>
        /// Gets or sets the timeout.
        /// </summary>
        /// <value>The timeout.</value>
        public int Timeout
        {
            get { return timeout; }
            set
            {
                timeout = value;
                OnPropertyChanged("Timeout");
            }
        }

        /// <summary>
        /// Gets or sets the max entries.
        /// </summary>
        /// <value>The max entries.</value>
        public int MaxEntries
        {
            get { return maxEntries; }
            set
            {
                maxEntries = value;
                OnPropertyChanged("MaxEntries");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is GSS bind enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is GSS bind enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsGssBindEnabled
        {
            get
            {
                return isGssBindEnabled;
            }
            set
            {
                if (value != isGssBindEnabled)
                {
                    isGssBindEnabled = value;
                    OnPropertyChanged("IsGssBindEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is LDAP search enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is LDAP search enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsLdapSearchEnabled
        {
            get
            {
                return isLdapSearchEnabled;
            }
            set
            {
                if (value != isLdapSearchEnabled)
                {
                    isLdapSearchEnabled = value;
                    OnPropertyChanged("IsLdapSearchEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is PPM search enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is PPM search enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsPpmSearchEnabled
        {
            get
            {
                return isPpmSearchEnabled;
            }
            set
            {
                if (value != isPpmSearchEnabled)
                {
                    isPpmSearchEnabled = value;
                    OnPropertyChanged("IsPpmSearchEnabled");
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <param name="searchDirectory">The search directory.</param>
        public void LoadSettings(ISearchDirectorySettings searchDirectory)
        {
            // SaveSettings later writes edits back into savedSearchDirectorySettings. If the
            // argument is null, the server fields are left as they are and only the two flags are
            // refreshed.
            savedSearchDirectorySettings = searchDirectory;
            UpdateProperties();
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void LoadSettings(string name, Value value)
        {
            // Only these two names are kept, and only when value carries a bool; anything else is
            // ignored.
            if (name == "GaldeviaSearchDirectory" ||
                name == "PPMContacts")
            {
                if (value.boolValueSpecified)
                {
                    // bool.ToString gives "True" or "False", which bool.Parse reads back.
                    savedSearchDirectoryParams[name] = value.boolValue.ToString();

                    // This reloads every property from the saved state. Whenever such a value
                    // arrives, unsaved edits to the server fields and to both flags are replaced.
                    UpdateProperties();
                }
            }
        }


        /// <summary>
        /// Restores the previous settings.
        /// </summary>
        public void RestorePreviousSettings()
        {
           // Edits are undone by reloading from the settings object and the stored flags. Because
           // SaveSettings writes into that object, this returns to the last saved values, not
           // necessarily the first loaded ones.
           UpdateProperties();
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public bool SaveSettings()
        {
            var changesMade = false;

            // With no settings object, nothing is written and false is returned. The two flags are
            // saved separately by SaveSettingsParams.
            if (savedSearchDirectorySettings == null)
                return changesMade;

            // save search type
            if (savedSearchDirectorySettings.SearchType != SearchType)
            {
                savedSearchDirectorySettings.SearchType = SearchType;
                changesMade = true;
            }

            // save enterprise server specific settings
            if (savedSearchDirectorySettings.Name != Name)
            {
                savedSearchDirectorySettings.Name = Name;
                changesMade = true;
            }
            if (savedSearchDirectorySettings.Address != Address)
            {
                savedSearchDirectorySettings.Address = Address;
                changesMade = true;
            }
            if (savedSearchDirectorySettings.Username != Username)
            {
                savedSearchDirectorySettings.Username = Username;
                changesMade = true;
            }
            // Strings are compared ordinally, so changing only the letter case counts as a change.
            if (savedSearchDirectorySettings.Password != Password)
            {
                savedSearchDirectorySettings.Password = Password;
                changesMade = true;
            }
            if (savedSearchDirectorySettings.SearchRoot != SearchRoot)
            {
                savedSearchDirectorySettings.SearchRoot = SearchRoot;
                changesMade = true;
            }
            if (savedSearchDirectorySettings.Port != Port)
            {
                savedSearchDirectorySettings.Port = Port;
                changesMade = true;
            }
            if (savedSearchDirectorySettings.Timeout != Timeout)
            {
                savedSearchDirectorySettings.Timeout = Timeout;
                changesMade = true;
            }
            if (savedSearchDirectorySettings.MaxEntries != MaxEntries)
            {
                savedSearchDirectorySettings.MaxEntries = MaxEntries;
                changesMade = true;
            }
            if (savedSearchDirectorySettings.IsGssBindEnabled != IsGssBindEnabled)
            {
                savedSearchDirectorySettings.IsGssBindEnabled = IsGssBindEnabled;
                changesMade = true;
            }
 
            // Returns true if at least one field differed. Every differing field has already been
            // written into the settings object at this point.
            return changesMade;
        }

        /// <summary>
        /// Saves the settings params.
        /// </summary>
        public bool SaveSettingsParams()
        {
            // The flags are compared with the stored strings, and "True" or "False" is written
            // back only where they differ. Returns true if either flag changed.
            var changesMade = false;

            //Persistent Settings
            //Ldap search enabled
            var savedSearchDirectory = bool.Parse(savedSearchDirectoryParams["GaldeviaSearchDirectory"]);
            if (savedSearchDirectory != IsLdapSearchEnabled)
            {
                savedSearchDirectoryParams["GaldeviaSearchDirectory"] = IsLdapSearchEnabled.ToString();
                changesMade = true;
            }

            //ppm search enabled
            var isSavedPpmContacts = bool.Parse(savedSearchDirectoryParams["PPMContacts"]);
            if (isSavedPpmContacts != IsPpmSearchEnabled)
            {
                savedSearchDirectoryParams["PPMContacts"] = IsPpmSearchEnabled.ToString();
                changesMade = true;
            }
            return changesMade;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Updates the search directory-dependent properties of the view-model.
        /// </summary>
        private void UpdateProperties()
        {
            if (savedSearchDirectorySettings != null)
            {
                SearchType     = savedSearchDirectorySettings.SearchType;

                Name           = savedSearchDirectorySettings.Name;
                Address        = savedSearchDirectorySettings.Address;
                Username       = savedSearchDirectorySettings.Username;
                Password       = savedSearchDirectorySettings.Password;
                SearchRoot     = savedSearchDirectorySettings.SearchRoot;
                Port           = savedSearchDirectorySettings.Port;
                Timeout        = savedSearchDirectorySettings.Timeout;
                MaxEntries     = savedSearchDirectorySettings.MaxEntries;
                IsGssBindEnabled = savedSearchDirectorySettings.IsGssBindEnabled;
            }

            // This runs even without a settings object, so the flags always match the stored
            // strings.
            IsLdapSearchEnabled = bool.Parse(savedSearchDirectoryParams["GaldeviaSearchDirectory"]);
            IsPpmSearchEnabled = bool.Parse(savedSearchDirectoryParams["PPMContacts"]);
        }
        #endregion
    }
}
