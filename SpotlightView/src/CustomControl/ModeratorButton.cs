/*
 * Extends Button with five string dependency properties that a control template can bind to. It
 * also points the default style lookup at this type, so WPF applies a style keyed to
 * ModeratorButton instead of the plain Button style. The class holds no logic, and what each
 * string means is left to the template.
 */
namespace SpotlightView.CustomControl
{
    using System.Windows;
    using System.Windows.Controls;

    public class ModeratorButton : Button
    {
        /// <summary>
        /// Registered without metadata, so the default value is null and no change callback runs.
        /// </summary>
        public static readonly DependencyProperty ImageAProperty =
            DependencyProperty.Register("ImageA", typeof(string), typeof(ModeratorButton));

        public string ImageA
        {
            // Bindings and XAML set the value through the dependency property system without
            // calling this wrapper, so logic added here would be skipped.
            get { return (string)GetValue(ImageAProperty); }
            set { SetValue(ImageAProperty, value); }
        }

        public static readonly DependencyProperty ImageDAProperty =
            DependencyProperty.Register("ImageDA", typeof(string), typeof(ModeratorButton));

        public string ImageDA
        {
            get { return (string)GetValue(ImageDAProperty); }
            set { SetValue(ImageDAProperty, value); }
        }

        public static readonly DependencyProperty ImageMDProperty =
            DependencyProperty.Register("ImageMD", typeof(string), typeof(ModeratorButton));

        public string ImageMD
        {
            get { return (string)GetValue(ImageMDProperty); }
            set { SetValue(ImageMDProperty, value); }
        }

        public static readonly DependencyProperty ImageMOProperty =
            DependencyProperty.Register("ImageMO", typeof(string), typeof(ModeratorButton));

        public string ImageMO
        {
            get { return (string)GetValue(ImageMOProperty); }
            set { SetValue(ImageMOProperty, value); }
        }

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(ModeratorButton));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        static ModeratorButton()
        {
            // Without this override, the button would keep using the default Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ModeratorButton), new FrameworkPropertyMetadata(typeof(ModeratorButton)));
        }
    }

}
