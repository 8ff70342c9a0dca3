namespace Flare.SettingsView
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using SparkManager;

    /// <summary>
    /// Interaction logic for DialingRules.xaml: the dial plan settings (DialPlanParams).
    /// </summary>
    public partial class DialingRules : UserControl
    {
        private readonly Dictionary<string, TextBox> textBoxes;
        private readonly Dictionary<string, CheckBox> checkBoxes;

        /// <summary>
        /// Values last received from the server, by setting name.
        /// </summary>
        private readonly Dictionary<string, string> previousEntries = new Dictionary<string, string>();
        private bool restoring;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DialingRules()
        {
            this.InitializeComponent();
            this.textBoxes = new Dictionary<string, TextBox>
            {
                { "DialPlanOutsideLineAccessCode", this.TextBoxOutsideLineAccessCode },
                { "DialPlanCountryCode", this.TextBoxCountryCode },
                { "DialPlanAreaCode", this.TextBoxAreaCode },
                { "DialPlanLongDistanceAccessCode", this.TextBoxLongDistanceAccessCode },
                { "DialPlanInternationalAccessCode", this.TextBoxInternationalCallAccessCode },
                { "DialPlanExtensionLengthList", this.TextBoxExtensionLength },
                { "DialPlanNationalPhoneNumbLengthList", this.TextBoxNationalPhoneNumberLength }
            };
            this.checkBoxes = new Dictionary<string, CheckBox>
            {
                { "UserEnableDialingRules", this.CheckBoxEnableDialingRules },
                { "ConfirmDialStringEnabled", this.CheckBoxDialConfirmation }
            };
        }

        /// <summary>
        /// Gets or sets whether the user changed an entry since the last OK.
        /// </summary>
        public bool ParamsChanged { get; set; }

        /// <summary>
        /// Gets the message of the last failed validation.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Gets the entries that differ from the values last received from the server.
        /// </summary>
        public Dictionary<string, string> DialingRulesParams
        {
            get
            {
                return this.CurrentEntries()
                    .Where(entry => !this.previousEntries.ContainsKey(entry.Key) || this.previousEntries[entry.Key] != entry.Value)
                    .ToDictionary(entry => entry.Key, entry => entry.Value);
            }
        }

        /// <summary>
        /// Shows a dial plan setting received from the server.
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="settingValue">Its value.</param>
        public void UpdateSettings(string settingName, Value settingValue)
        {
            string text;
            if (this.checkBoxes.ContainsKey(settingName))
            {
                text = settingValue.boolValue ? "true" : "false";
            }
            else if (this.textBoxes.ContainsKey(settingName))
            {
                text = settingValue.stringValue ?? string.Empty;
            }
            else
            {
                return;
            }

            this.previousEntries[settingName] = text;
            this.FillEntry(settingName, text);
        }

        /// <summary>
        /// Puts the values last received from the server back.
        /// </summary>
        public void RestorePreviousEntries()
        {
            foreach (KeyValuePair<string, string> entry in this.previousEntries)
            {
                this.FillEntry(entry.Key, entry.Value);
            }

            this.ParamsChanged = false;
        }

        /// <summary>
        /// Checks the entries; on failure ErrorMessage names the first wrong one.
        /// </summary>
        /// <returns>True if all entries are valid.</returns>
        public bool ValidateEntries()
        {
            var accessCode = new Regex(@"^[0-9*#]*$");
            this.ErrorMessage = string.Empty;

            if (!accessCode.IsMatch(this.TextBoxOutsideLineAccessCode.Text))
            {
                this.ErrorMessage = Properties.Resources.Label_DialingRules_OutsideLineAccessCode + " " + Properties.Resources.Error_InvalidOutsideLineAccessCode;
            }
            else if (!Regex.IsMatch(this.TextBoxCountryCode.Text, @"^[0-9]{0,4}$"))
            {
                this.ErrorMessage = Properties.Resources.Label_DialingRules_CountryCode + " " + Properties.Resources.Error_InvalidCountryCode;
            }
            else if (!Regex.IsMatch(this.TextBoxAreaCode.Text, @"^[0-9]*$"))
            {
                this.ErrorMessage = Properties.Resources.Label_DialingRules_AreaCode + " " + Properties.Resources.Error_InvalidAreaCode;
            }
            else if (!accessCode.IsMatch(this.TextBoxLongDistanceAccessCode.Text))
            {
                this.ErrorMessage = Properties.Resources.Label_DialingRules_LongDistanceAccessCode + " " + Properties.Resources.Error_InvalidLongDistanceAccessCode;
            }
            else if (!accessCode.IsMatch(this.TextBoxInternationalCallAccessCode.Text))
            {
                this.ErrorMessage = Properties.Resources.Label_DialingRules_InternationalCallAccessCode + " " + Properties.Resources.Error_InvalidInternationalCallAccessCode;
            }
            else if (!IsNumericList(this.TextBoxExtensionLength.Text, 1, 8))
            {
                this.ErrorMessage = Properties.Resources.Label_DialingRules_ExtensionLengthOnPbx + " " + Properties.Resources.Error_InvalidExtensionLength;
            }
            else if (!IsNumericList(this.TextBoxNationalPhoneNumberLength.Text, 1, 30))
            {
                this.ErrorMessage = Properties.Resources.Label_DialingRules_NationalPhoneNumberLength + " " + Properties.Resources.Error_InvalidNationalPhoneNumberLength;
            }

            return this.ErrorMessage.Length == 0;
        }

        /// <summary>
        /// Whether the text is a list of whole numbers from min to max, split by the list delimiter.
        /// </summary>
        private static bool IsNumericList(string text, int min, int max)
        {
            int number;
            return text.Split(new[] { Properties.Resources.Delimiter_Numeric_List }, StringSplitOptions.None)
                .All(item => int.TryParse(item.Trim(), out number) && number >= min && number <= max);
        }

        /// <summary>
        /// The entries as the page now shows them, by setting name.
        /// </summary>
        private Dictionary<string, string> CurrentEntries()
        {
            var entries = this.textBoxes.ToDictionary(entry => entry.Key, entry => entry.Value.Text.Trim());
            foreach (KeyValuePair<string, CheckBox> entry in this.checkBoxes)
            {
                entries.Add(entry.Key, entry.Value.IsChecked == true ? "true" : "false");
            }

            return entries;
        }

        /// <summary>
        /// Shows one entry without counting it as a user change.
        /// </summary>
        private void FillEntry(string settingName, string text)
        {
            this.restoring = true;
            if (this.checkBoxes.ContainsKey(settingName))
            {
                this.checkBoxes[settingName].IsChecked = text == "true";
            }
            else
            {
                this.textBoxes[settingName].Text = text;
            }

            this.restoring = false;
        }

        private void CheckBox_Changed(object sender, RoutedEventArgs e)
        {
            if (!this.restoring)
            {
                this.ParamsChanged = true;
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!this.restoring)
            {
                this.ParamsChanged = true;
            }
        }
    }
}
