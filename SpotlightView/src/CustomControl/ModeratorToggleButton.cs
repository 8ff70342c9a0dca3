/*
 * Defines a toggle button that carries five image-path strings and a text label as dependency
 * properties, so styles, templates and data bindings can read and set them. The static constructor
 * points the default style key at this type, so the control's look comes from a style keyed to
 * ModeratorToggleButton rather than to ToggleButton.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SpotlightView.CustomControl
{
    public class ModeratorToggleButton : ToggleButton
    {
        /// <summary>
        /// Registered without metadata, so each of these properties defaults to null and has no
        /// change callback or validation.
        /// </summary>
        public static readonly DependencyProperty ImageAProperty = DependencyProperty.Register("ImageA", typeof(string), typeof(ModeratorToggleButton));
        public static readonly DependencyProperty ImageDAProperty = DependencyProperty.Register("ImageDA", typeof(string), typeof(ModeratorToggleButton));
        public static readonly DependencyProperty ImageMDProperty = DependencyProperty.Register("ImageMD", typeof(string), typeof(ModeratorToggleButton));
        public static readonly DependencyProperty ImageMOProperty = DependencyProperty.Register("ImageMO", typeof(string), typeof(ModeratorToggleButton));
        public static readonly DependencyProperty ImageONProperty = DependencyProperty.Register("ImageON", typeof(string), typeof(ModeratorToggleButton));
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(ModeratorToggleButton));

        static ModeratorToggleButton()
        {
            // Without this override, instances would keep using ToggleButton's default style and
            // template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ModeratorToggleButton), new FrameworkPropertyMetadata(typeof(ModeratorToggleButton)));
        }

        /// <summary>
        /// The wrappers only call GetValue and SetValue, because XAML and bindings set the
        /// dependency property directly and skip these accessors.
        /// </summary>
        public string ImageA
        {
            get { return (string)GetValue(ImageAProperty); }
            set { SetValue(ImageAProperty, value); }
        }

        public string ImageDA
        {
            get { return (string)GetValue(ImageDAProperty); }
            set { SetValue(ImageDAProperty, value); }
        }

        public string ImageMD
        {
            get { return (string)GetValue(ImageMDProperty); }
            set { SetValue(ImageMDProperty, value); }
        }

        public string ImageMO
        {
            get { return (string)GetValue(ImageMOProperty); }
            set { SetValue(ImageMOProperty, value); }
        }

        public string ImageON
        {
            get { return (string)GetValue(ImageONProperty); }
            set { SetValue(ImageONProperty, value); }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }
    }
}
