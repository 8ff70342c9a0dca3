using System;
using System.Linq.Expressions;
using System.Reflection;
using Flare.Framework.Interfaces;

namespace Flare.Framework.Utility
{
    /// <summary>
    /// Reads properties by name: public instance properties of the owner's runtime type; where a
    /// class hides a base property with its own, the class's own one is taken.
    /// </summary>
    public class ReflectionUtility : IReflectionUtility
    {
        /// <summary>
        /// The name of the property in an expression such as () => session.IsHeld.
        /// </summary>
        public string GetPropertyNameAsString<TProperty>(Expression<Func<TProperty>> property)
        {
            var member = property.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must name a property, e.g. () => owner.Name.", "property");
            }
            return member.Member.Name;
        }

        /// <summary>
        /// The property of the owner's runtime type, or null when it has none of that name.
        /// </summary>
        public PropertyInfo GetPropertyInfoByName(object propertyOwner, string propertyName)
        {
            return FindProperty(propertyOwner.GetType(), propertyName);
        }

        /// <summary>
        /// The value of the owner's property, or null when it has none of that name.
        /// </summary>
        public object GetPropertyValueByName(object propertyOwner, string propertyName)
        {
            PropertyInfo info = this.GetPropertyInfoByName(propertyOwner, propertyName);
            return info == null ? null : info.GetValue(propertyOwner, null);
        }

        public bool ContainsProperty(Type classType, string propertyName)
        {
            return FindProperty(classType, propertyName) != null;
        }

        private static PropertyInfo FindProperty(Type type, string propertyName)
        {
            for (Type current = type; current != null; current = current.BaseType)
            {
                PropertyInfo info = current.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    return info;
                }
            }
            return null;
        }
    }
}
