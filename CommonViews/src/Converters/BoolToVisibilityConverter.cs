using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonViews.Converters
{
    /// <summary>
    /// true gives Visible and false Collapsed; IsInverted swaps them.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public bool IsInverted { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a bool, null included, counts as false. With IsInverted set,
            // that gives Visible.
            bool visible = value is bool && (bool)value;
            return visible != IsInverted ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden counts as not visible, the same as Collapsed.
            bool visible = value is Visibility && (Visibility)value == Visibility.Visible;
            return visible != IsInverted;
        }
    }
}
