/*
 * One-way WPF converter that turns an image path into a Uri, falling back to the converter
 * parameter when the bound value is null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Flare.Framework.Converters
{
    [ValueConversion(typeof(string), typeof(Uri))]
    public class NullImagePathToDefaultUriConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If Image is null then return default image url
            Uri uri = null;            

            // A Uri value passes through; a string becomes a relative-or-absolute Uri; null with
            // no parameter, or any other type, yields null.
            if ((value == null) && (parameter != null))
                uri = new Uri((string)parameter, UriKind.RelativeOrAbsolute);
            else
            {
                uri = value as Uri;
                if ((uri == null) && (value is string))
                    uri = new Uri((string)value, UriKind.RelativeOrAbsolute);
            }
            return uri;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
