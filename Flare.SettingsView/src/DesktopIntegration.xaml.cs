using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using Flare.ConfigurationService.Constants;
using SparkManager;
using System.Diagnostics.CodeAnalysis;

namespace Flare.SettingsView
{
    /// <summary>
    /// Desktop Integration view partial class
    /// </summary>
    public partial class DesktopIntegration : UserControl, INotifyPropertyChanged
    {
        private Dictionary<string, string> desktopIntegParams;
        private Dictionary<string, string> previousEntries;
        private bool paramsChanged;
        private bool restoring;

        /// <summary>
        /// On Property Changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (d, e) => { };

        /// <summary>
        /// Default constructor
        /// </summary>
        public DesktopIntegration()
        {
            // The saved order is loaded and published to ContactParams before the controls are
            // built.
            this.ContactsDisplayNameOrder = Flare.SettingsView.Properties.Settings.Default.ContactsDisplayNameOrder;
            Flare.ConfigurationService.Constants.ContactParams.DisplayNameOrder = this.ContactsDisplayNameOrder;
            InitializeComponent();
            desktopIntegParams = new Dictionary<string, string>();
            previousEntries = new Dictionary<string, string>();

            // This control is its own binding source, and RestoreEntries raises PropertyChanged
            // for ContactsDisplayNameOrder.
            this.DataContext = this;

            // Both dictionaries are seeded so a restore can return to the loaded order. Because
            // the key is new, StoreNewValue also sets ParamsChanged here.
            StoreNewValue("ContactsDisplayNameOrder", ContactsDisplayNameOrder);
            StoreValueInPreviousEntries("ContactsDisplayNameOrder", ContactsDisplayNameOrder);
        }

        /// <summary>
        /// Defines whether preferences parameters are changed or not
        /// </summary>
        public bool ParamsChanged
        {
          get { return paramsChanged; }
          set { paramsChanged = value; }
        }

        /// <summary>
        /// Sets the value of ContactsDisplayNameOrder
        /// </summary>
        public string ContactsDisplayNameOrder { get; set; }

        /// <summary>
        /// Gets and sets Restoring
        /// </summary>
        internal bool Restoring
        {
            get { return restoring; }
            set { restoring = value; }
        }

        /// <summary>
        /// Gets preferences parameters
        /// </summary>
        public Dictionary<string, string> DesktopIntegParams
        {
            // A copy is returned, so callers cannot alter the tracked values.
            get { return new Dictionary<string, string>(desktopIntegParams); }
        }

        /// <summary>
        /// Updates the SettingsView
        /// </summary>
        /// <param name="settingName">Name of the parameter which was updated</param>
        /// <param name="settingValue"> Value of the parameter which was updated</param>
        public void UpdateSettings(string settingName, Value settingValue)
        {
            FillEntries(settingName, settingValue);
        }

        /// <summary>
        /// Restores the previous entries
        /// </summary>
        public void RestorePreviousEntries()
        {
           ParamsChanged = false;
           // Restoring stays true for the loop so the checkbox and combo handlers, fired by the
           // assignments in RestoreEntries, store nothing. It is also passed as the restoring
           // argument so previousEntries is not modified while enumerated, which would throw
           // InvalidOperationException.
           Restoring = true;
            foreach (string key in previousEntries.Keys)
            {
                Value v = new Value();
                v.stringValue = previousEntries[key];

                this.RestoreEntries(key, v, Restoring);
            }

            Restoring = false;
        }

        /// <summary>
        /// Defines whether preferences entries are valid or not
        /// </summary>
        /// <returns>If they are true then all values are okay</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Legacy code")]
        public bool ValidateEntries()
        {
            // This always returns true. It makes the current values the new baseline and clears
            // the change flag.
            ParamsChanged = false;

            foreach (string key in desktopIntegParams.Keys)
            {
                this.StoreValueInPreviousEntries(key, desktopIntegParams[key]);
            }

            return true;
        }

        /// <summary>
        /// Triggered when one of the preferences checkbox are checked
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Triggered Event Args</param>
        private void CheckBoxEnableOutlookContacts_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!Restoring)
            {
                // IsChecked is a nullable bool, and the indeterminate state stores nothing. This
                // handler serves both Checked and Unchecked.
                if (CheckBoxEnableOutlookContacts.IsChecked.HasValue)
                {
                    if (CheckBoxEnableOutlookContacts.IsChecked.Value)
                    {
                        this.StoreNewValue("MicrosoftOutlookContacts", "true");
                    }
                    else
                    {
                        this.StoreNewValue("MicrosoftOutlookContacts", "false");
                    }
                }
            }
        }

        private void ComboBoxDisplayName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!Restoring)
            {
                // The combo text only gates the call; the stored value is the
                // ContactsDisplayNameOrder property.
                if (!string.IsNullOrEmpty(ComboBoxDisplayName.Text))
                {
                    this.StoreNewValue("ContactsDisplayNameOrder", ContactsDisplayNameOrder);
                }
            }
        }

        /// <summary>
        /// Fills the settings
        /// </summary>
        /// <param name="key"> Parameter key</param>
        /// <param name="v"> Parameter value</param>
        
        private void FillEntries(string key, Value v)
        {
            // Only MicrosoftOutlookContacts is handled, and any other key returns before anything
            // is stored.
            switch (key)
            {
                case "MicrosoftOutlookContacts":
                    // Setting IsChecked raises Checked or Unchecked, which also stores a value
                    // unless Restoring is set.
                    CheckBoxEnableOutlookContacts.IsChecked = v.boolValue;
                    break;
                    
                default:
                    return;

            }
            // bool.ToString gives "True" or "False" while the checkbox handler stores "true" or
            // "false", and StoreNewValue compares case-sensitively.
            this.StoreNewValue(key, v.boolValue.ToString());
            this.StoreValueInPreviousEntries(key, v.boolValue.ToString());
        }

        private void RestoreEntries(string key, Value v, bool restoring)
        {
            bool outlookContactsEnabled;
            switch (key)
            {
                case "MicrosoftOutlookContacts":
                    // TryParse ignores case. On a null or unparsable string outlookContactsEnabled stays false, so
                    // the box ends up unchecked.
                    Boolean.TryParse(v.stringValue, out outlookContactsEnabled);
                    CheckBoxEnableOutlookContacts.IsChecked = outlookContactsEnabled;
                    break;

                case "ContactsDisplayNameOrder":
                    this.ContactsDisplayNameOrder = v.stringValue;
                    OnPropertyChanged("ContactsDisplayNameOrder");
                    break;
                default:
                    return;
            }
            this.StoreNewValue(key, v.stringValue);
            if (!restoring)
            {
                this.StoreValueInPreviousEntries(key, v.stringValue);
            }
        }

        /// <summary>
        /// Fills the previous entries
        /// </summary>
        /// <param name="key"> Parameter Key</param>
        /// <param name="value"> Parameter Value</param>
        
        private void StoreValueInPreviousEntries(string key, string value)
        {
            if (previousEntries.ContainsKey(key))
            {
                previousEntries[key] = value;
            }
            else
            {
                previousEntries.Add(key, value);
            }
        }

        /// <summary>
        /// Fills the new values
        /// </summary>
        /// <param name="key"> Parameter Key </param>
        /// <param name="value"> Parameter Value </param>
        private void StoreNewValue(string key, string value)
        {
            if (desktopIntegParams.ContainsKey(key))
            {
                // if user swaps it back to what it was before then it is no longer regarded as a new value
                if (!desktopIntegParams[key].Equals(value))
                {
                    desktopIntegParams[key] = value;
                    ParamsChanged = true;
                }
            }
            else
            {
                desktopIntegParams.Add(key, value);
                ParamsChanged = true;
            }
        }

        private void OnPropertyChanged(string property)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}
