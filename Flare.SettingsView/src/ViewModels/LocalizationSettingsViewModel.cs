using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Flare.Framework.Interfaces;
using Framework.Base;

namespace Flare.SettingsView.ViewModels
{
    /// <summary>
    /// View model of the language page: the chosen display culture is saved to the user settings
    /// and applied at the next start.
    /// </summary>
    public class LocalizationSettingsViewModel : ViewModelBase, ILocalizationSettingsViewModel
    {
        private readonly IApplicationSettings applicationSettings;
        private CultureInfo previousCultureInfo;
        private CultureInfo selectedCultureInfo;
        private bool isLocalizationSettingsEnabled = true;
        private Visibility localizationSettingsViewVisibility = Visibility.Collapsed;

        /// <summary>
        /// Creates the view model with the culture now in use as its entry.
        /// </summary>
        /// <param name="applicationSettings">Where the culture name is read and saved.</param>
        public LocalizationSettingsViewModel(IApplicationSettings applicationSettings)
        {
            this.applicationSettings = applicationSettings;
            this.AvailableCultures = SupportedCultureNames.Select(name => new CultureInfo(name)).ToList();
            this.previousCultureInfo = new CultureInfo(this.applicationSettings.GetActiveCultureName());
            this.selectedCultureInfo = this.previousCultureInfo;
        }

        /// <summary>
        /// Gets the culture used when neither the settings nor the system name a supported one.
        /// </summary>
        public static string DefaultCultureName
        {
            get { return "en-US"; }
        }

        /// <summary>
        /// Gets the names of the cultures the application offers.
        /// </summary>
        public static List<string> SupportedCultureNames
        {
            get { return new List<string> { "en-US", "de-DE", "es-ES", "fr-FR", "it-IT", "pt-BR", "ru-RU", "ja-JP", "ko-KR", "zh-CN" }; }
        }

        /// <summary>
        /// Gets the cultures the page lists.
        /// </summary>
        public List<CultureInfo> AvailableCultures { get; private set; }

        /// <inheritdoc />
        public bool IsLocalizationSettingsEnabled
        {
            get { return this.isLocalizationSettingsEnabled; }
            set
            {
                this.isLocalizationSettingsEnabled = value;
                this.NotifyOfPropertyChanged(() => this.IsLocalizationSettingsEnabled);
            }
        }

        /// <inheritdoc />
        public Visibility LocalizationSettingsViewVisibility
        {
            get { return this.localizationSettingsViewVisibility; }
            set
            {
                this.localizationSettingsViewVisibility = value;
                this.NotifyOfPropertyChanged(() => this.LocalizationSettingsViewVisibility);
            }
        }

        /// <inheritdoc />
        public CultureInfo SelectedCultureInfo
        {
            get { return this.selectedCultureInfo; }
            set
            {
                this.selectedCultureInfo = this.AvailableCultures.FirstOrDefault(c => value != null && c.Name == value.Name) ?? value;
                this.NotifyOfPropertyChanged(() => this.SelectedCultureInfo);
            }
        }

        /// <inheritdoc />
        public void InitToVisible()
        {
            this.LocalizationSettingsViewVisibility = Visibility.Visible;
        }

        /// <inheritdoc />
        public bool ParametersChanged()
        {
            return this.SelectedCultureInfo != null && this.SelectedCultureInfo.Name != this.previousCultureInfo.Name;
        }

        /// <inheritdoc />
        public void ProcessLocalizationChange()
        {
            this.applicationSettings.SaveCultureName(this.SelectedCultureInfo.Name);
            this.previousCultureInfo = this.SelectedCultureInfo;
        }

        /// <inheritdoc />
        public void RestorePreviousEntries()
        {
            this.SelectedCultureInfo = this.previousCultureInfo;
        }
    }
}
