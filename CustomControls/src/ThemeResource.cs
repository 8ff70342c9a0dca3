using System;
using System.Windows;
using System.Windows.Markup;

namespace CustomControls
{
    /// <summary>
    /// Looks up a resource of the current theme by key: first from the element, then from the
    /// application. A missing key leaves the property unset.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class ThemeResource : MarkupExtension
    {
        public ThemeResource()
        {
        }

        public ThemeResource(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        [ConstructorArgument("resourceKey")]
        public string ResourceKey { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return FindResource(serviceProvider, ResourceKey) ?? DependencyProperty.UnsetValue;
        }

        internal static object FindResource(IServiceProvider serviceProvider, object key)
        {
            if (key == null)
                return null;

            object value = null;
            var target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            var element = target == null ? null : target.TargetObject as FrameworkElement;
            if (element != null)
                value = element.TryFindResource(key);
            if (value == null && Application.Current != null)
                value = Application.Current.TryFindResource(key);
            return value;
        }
    }

    /// <summary>
    /// Hands on a value taken from the theme's resource dictionary (e.g. a StaticResource brush).
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class ThemeResourceDictionary : MarkupExtension
    {
        public ThemeResourceDictionary()
        {
        }

        public ThemeResourceDictionary(object value)
        {
            Value = value;
        }

        [ConstructorArgument("value")]
        public object Value { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Value;
        }
    }
}
