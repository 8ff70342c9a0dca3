using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace CustomControls
{
    /// <summary>
    /// When a style applies.
    /// </summary>
    public enum StylableModeType
    {
        Always,
        OnlyWhenNotMAC
    }

    /// <summary>
    /// Builds a style for the element it is set on (XAML: <c>{cc:StylableMode ...}</c>) from the
    /// given sizes, based on the theme style named by TextBlockStyle. This client has no MAC mode,
    /// so OnlyWhenNotMAC styles always apply.
    /// </summary>
    [MarkupExtensionReturnType(typeof(Style))]
    public class StylableModeExtension : MarkupExtension
    {
        public StylableModeType StylableMode { get; set; }

        public double? MaxDropDownHeight { get; set; }

        public double? Width { get; set; }

        public Thickness? Margin { get; set; }

        public string TextBlockStyle { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            Type targetType = target != null && target.TargetObject is FrameworkElement ? target.TargetObject.GetType() : typeof(FrameworkElement);

            var style = new Style(targetType);
            var basedOn = ThemeResource.FindResource(serviceProvider, TextBlockStyle) as Style;
            if (basedOn != null && basedOn.TargetType.IsAssignableFrom(targetType))
                style.BasedOn = basedOn;

            if (MaxDropDownHeight.HasValue && typeof(ComboBox).IsAssignableFrom(targetType))
                style.Setters.Add(new Setter(ComboBox.MaxDropDownHeightProperty, MaxDropDownHeight.Value));
            if (Width.HasValue)
                style.Setters.Add(new Setter(FrameworkElement.WidthProperty, Width.Value));
            if (Margin.HasValue)
                style.Setters.Add(new Setter(FrameworkElement.MarginProperty, Margin.Value));
            return style;
        }
    }
}
