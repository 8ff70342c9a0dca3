/*
 * WPF user control whose constructor only builds the visual tree declared in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

using Galdevia.UCA.Logger;

using DalteRix.Client.Library;
using DalteRix.Modules.Common.Base;
using DalteRix.Modules.Management.VersionChecker;
using Microsoft.Practices.Prism.Events;

namespace Flare.SettingsView
{
    /// <summary>
    /// Interaction logic for LocalizationSettings.xaml
    /// </summary>
    public partial class LocalizationSettings : UserControl
    {
        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LocalizationSettings()
        {
            // Generated from the XAML; until this runs, elements named in the markup stay null and
            // the control shows nothing.
            InitializeComponent();
        }
        #endregion
    }
}
