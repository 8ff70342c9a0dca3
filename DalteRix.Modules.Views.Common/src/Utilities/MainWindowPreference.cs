using System.Configuration;

namespace DalteRix.Modules.Views.Common.Utilities
{
    /// <summary>
    /// The main window's position and width, kept in the user's settings between runs. Until a
    /// position has been saved the window is at its default (centred) position.
    /// </summary>
    public class MainWindowPreference : ApplicationSettingsBase
    {
        [UserScopedSetting]
        [DefaultSettingValue("NaN")]
        public double Top
        {
            get { return (double)this["Top"]; }
            set { this["Top"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("NaN")]
        public double Left
        {
            get { return (double)this["Left"]; }
            set { this["Left"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("480")]
        public double PreferredWidth
        {
            get { return (double)this["PreferredWidth"]; }
            set { this["PreferredWidth"] = value; }
        }

        /// <summary>
        /// True while no position has been saved.
        /// </summary>
        public bool IsAtDefaultPosition()
        {
            return double.IsNaN(Top) || double.IsNaN(Left);
        }
    }
}
