/*
 * Keeps the conference settings page's conference factory URI in two dictionaries: the current
 * values being edited and a snapshot of previous values to revert to. Values come in through
 * UpdateSettings or the text box and pass through FillEntries or StoreNewValue. StoreNewValue
 * raises ParamsChanged only when a value is new or different. StorePreviousConferenceSettings
 * commits the current values as the new snapshot, and RestorePreviousEntries pushes the snapshot
 * back into the box and the current values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SparkManager;
namespace Flare.SettingsView
{
    public partial class ConferenceSettings : UserControl
    {
        /// <summary>
        /// Current values keyed by setting name; only the ConferenceFactoryURI key is ever written
        /// by this class.
        /// </summary>
        private Dictionary<string, string> conferenceParams;
        private Dictionary<string, string> previousEntries;
        private readonly object lockObj = new object();
        /// <summary>
        /// Guards both dictionaries, while lockObj guards only the changed flag.
        /// </summary>
        private readonly object dictLock = new object();
        private readonly object previousdictLock = new object();
        private bool paramsChanged;

        public ConferenceSettings()
        {
            this.InitializeComponent();
            conferenceParams = new Dictionary<string, string>();
            previousEntries = new Dictionary<string, string>();
        }

        public bool ParamsChanged
        {
            get
            {
                lock (lockObj)
                {
                    return paramsChanged;
                }
            }
            set
            {
                lock (lockObj)
                {
                    paramsChanged = value;
                }
            }
        }

        public Dictionary<string, string> ConferenceParams
        {
            // Callers get a copy, so changes they make to it do not reach this control.
            get { return new Dictionary<string, string>(conferenceParams); }
            set { conferenceParams = value; }
        }

        /// <summary>
        /// Update SettingsView
        /// </summary>
        /// <param name="settingName"></param>
        /// <param name="settingValue"></param>
        public void UpdateSettings(string settingName, Value settingValue)
        {
            FillEntries(settingName, settingValue, false);
        }

        /// <summary>
        /// Store settings to pass in settings update
        /// </summary>
        public void StorePreviousConferenceSettings()
        {
            // Clears the flag first because the current values are about to become the baseline.
            this.ParamsChanged = false;

            lock (dictLock)
            {
                foreach (string key in conferenceParams.Keys)
                {
                    StoreValueInPreviousEntries(key, conferenceParams[key]);
                }
            }
        }

        /// <summary>
        /// Remove white spaces in Conference URI
        /// </summary>
        public void TrimConferenceURI()
        {
            lock (dictLock)
            {
                if (conferenceParams.ContainsKey("ConferenceFactoryURI"))
                {
                    // A value such as "  abc  " is stored as "abc"; the text box itself keeps the
                    // untrimmed text.
                    conferenceParams["ConferenceFactoryURI"] = conferenceParams["ConferenceFactoryURI"].Trim();
                }
            }
        }

        public void RestorePreviousEntries()
        {
            this.ParamsChanged = false;

            lock (dictLock)
            {
                // Nested locking on dictLock from FillEntries and StoreNewValue works because
                // Monitor locks are reentrant on the same thread.
                foreach (string key in previousEntries.Keys)
                {
                    Value v = new Value();
                    v.stringValue = previousEntries[key];

                    // Passing true keeps FillEntries from writing previousEntries, which is being
                    // enumerated here and would throw if modified.
                    FillEntries(key, v, true);
                }
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.Source == TextBoxConferenceFactoryURI)
            {
                StoreNewValue("ConferenceFactoryURI", TextBoxConferenceFactoryURI.Text);
            }
        }

        private void FillEntries(string settingName, Value settingValue, bool restoring)
        {
            // Any other setting name is ignored without error.
            if (settingName.Equals("ConferenceFactoryURI"))
            {
                TextBoxConferenceFactoryURI.Text = settingValue.stringValue;
                StoreNewValue("ConferenceFactoryURI", settingValue.stringValue);
                // Values pushed in from outside also become the new baseline to revert to.
                if (!restoring)
                    StoreValueInPreviousEntries("ConferenceFactoryURI", settingValue.stringValue);
            }
        }

        private void StoreNewValue(string key, string value)
        {
            lock (dictLock)
            {
                if (conferenceParams.ContainsKey(key))
                {
                    // If the stored value is "a", storing "a" again leaves the flag untouched,
                    // while "b" replaces it and sets the flag.
                    if (!conferenceParams[key].Equals(value))
                    {
                        conferenceParams[key] = value;
                        this.ParamsChanged = true;
                    }
                }
                else
                {
                    conferenceParams.Add(key, value);
                    this.ParamsChanged = true;
                }
            }
        }

        private void StoreValueInPreviousEntries(string key, string value)
        {
            lock (dictLock)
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
        }
    }
}
