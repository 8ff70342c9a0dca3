using System;

namespace CommonViews.Localization
{
    /// <summary>
    /// Names the resource key of an enum value's display text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class LocalizedValueAttribute : Attribute
    {
        public string Key { get; set; }
    }
}
