/*
 * Reflection helpers: turn a property lambda into its name, and look up a property's PropertyInfo,
 * its value or its presence on a type by a name string.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Flare.Framework.Interfaces
{
    public interface IReflectionUtility
    {
        string GetPropertyNameAsString<TProperty>(Expression<Func<TProperty>> property);
        PropertyInfo GetPropertyInfoByName(object propertyOwner, string propertyName);
        object GetPropertyValueByName(object propertyOwner, string propertyName);
        bool ContainsProperty(Type classType, string propertyName);
    }
}
