using System;
using System.Diagnostics;
using System.Globalization;
using Flare.Framework.Interfaces;
using Galdevia.UCA.Logger;

namespace Flare.SettingsView.ViewModels
{
    /// <summary>
    /// Provides a class for the accessing the application setting attributes
    /// </summary>
    public class ApplicationSettings : IApplicationSettings
    {
        #region fields
        private ILogger logger = new Flare.Framework.Logger();

        /// <summary>
        /// This is set once, from the first resolved name in this instance, and SaveCultureName
        /// never updates it.
        /// </summary>
        private string activeCultureName;
	    #endregion

        #region methods

        /// <summary>
        /// Gets the name of the supported culture.
        /// </summary>
        /// <returns>string</returns>
        public string GetSupportedCultureName()
        {
            //
            // Read the first source from Properties
            //
            string cultureName = Properties.Settings.Default.LocalizationDisplayCultureName;

            //
            // Read the next source from the current UI culture
            //
            if (string.IsNullOrWhiteSpace(cultureName))
            {
                // An empty or whitespace setting falls back to the OS UI culture name, for example
                // "en-US".
                cultureName = CultureInfo.CurrentUICulture.Name;

                logger.Write(TraceEventType.Information, string.Format("CurrentUICulture={0}", cultureName));
            }

            //
            // As the last resort, identify the culture name supported in this application
            //
            cultureName = LocalizationSettingsViewModel.SupportedCultureNames.Contains(cultureName)
                        ? cultureName
                        : LocalizationSettingsViewModel.DefaultCultureName;

            logger.Write(TraceEventType.Information, string.Format("SupportedCultureName={0}", cultureName));

            // Only the first resolution fixes the active name. Later calls after SaveCultureName
            // return the new name but leave activeCultureName unchanged.
            if (activeCultureName == null)
            {
                activeCultureName = cultureName;
            }

            return cultureName;
        }

        public string GetTwoLetterISOLanguageName()
        {
            string cultureName = this.GetSupportedCultureName();
            // A neutral or specific name such as "fr" or "fr-FR" both yield "fr".
            return CultureInfo.CreateSpecificCulture(cultureName).TwoLetterISOLanguageName; //the Id of the language culture.
        }

        /// <summary>
        /// Saves the name of the culture.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SaveCultureName(string value)
        {
            //
            // Save to first source local setting
            //
            Properties.Settings.Default.LocalizationDisplayCultureName = value;
            // The value is not validated here; an unsupported name later resolves to
            // DefaultCultureName in GetSupportedCultureName.
            Properties.Settings.Default.Save();

            // To refresh current setting, this reload is required
            // Otherwise, GetSupportedCultureName() always get the old value and yell it's invalid!
            Properties.Settings.Default.Reload();
        }

        /// <summary>
        /// Used to Fetch Current Culture Name Independent Of Negotiation In Settings
        /// </summary>
        /// <returns>Current Culture Name</returns>
        public string GetActiveCultureName()
        {
            if (activeCultureName == null)
            {
                activeCultureName = this.GetSupportedCultureName();
            }

            return activeCultureName;
        }

        /// <summary>
        /// Gets the active culture info.
        /// </summary>
        /// <returns>an instance of CultureInfo by current related settings</returns>
        public CultureInfo GetActiveCultureInfo()
        {
            // This re-resolves on every call, so unlike GetActiveCultureName it reflects a saved
            // change.
            return CultureInfo.CreateSpecificCulture(this.GetSupportedCultureName());
        }
        #endregion
    }
}
