using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace CommonViews.Localization
{
    /// <summary>
    /// Display texts of enum values.
    /// </summary>
    public static class LocalizationExtensions
    {
        /// <summary>
        /// The localized text of an enum value. The resource key is the value's LocalizedValue key,
        /// else "EnumTypeName_ValueName" (e.g. "AudioStatistic_Quality"). It is looked up in the
        /// Properties.Resources of the enum's assembly, then in these views' resources; without a
        /// text the value's name is returned.
        /// </summary>
        public static string GetLocalizedStringValueFromEnum(this Enum value)
        {
            Type enumType = value.GetType();
            string name = value.ToString();
            FieldInfo field = enumType.GetField(name, BindingFlags.Public | BindingFlags.Static);
            var attribute = field == null ? null : (LocalizedValueAttribute)Attribute.GetCustomAttribute(field, typeof(LocalizedValueAttribute));
            string key = attribute != null && !string.IsNullOrEmpty(attribute.Key) ? attribute.Key : enumType.Name + "_" + name;

            string text = GetString(GetResourceManager(enumType.Assembly), key)
                          ?? GetString(Properties.Resources.ResourceManager, key);
            return text ?? name;
        }

        /// <summary>
        /// The ResourceManager of "AssemblyName.Properties.Resources", if the assembly has one.
        /// </summary>
        private static ResourceManager GetResourceManager(Assembly assembly)
        {
            Type type = assembly.GetType(assembly.GetName().Name + ".Properties.Resources", false);
            PropertyInfo property = type == null ? null : type.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            return property == null ? null : property.GetValue(null, null) as ResourceManager;
        }

        private static string GetString(ResourceManager resourceManager, string key)
        {
            if (resourceManager == null)
                return null;
            try
            {
                return resourceManager.GetString(key, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
