/*
 * Tells whether a type has any registration mapped to a type with the given simple name, whatever
 * the registration's name.
 */
using System;
using System.Linq;
using Microsoft.Practices.Unity;

namespace FlarePolicy
{
    public static class UnityExtension
    {
        public static bool IsRegisteredWithMappedType(this IUnityContainer container,Type type,string mappedTypeName)
        {
            // Compares Type.Name, not FullName, so same-named types in different namespaces match.
            // Any returns false when nothing is registered.
            return container.Registrations.Where(item => type == item.RegisteredType)
                                .Any(item => mappedTypeName == item.MappedToType.Name);
        }
    }
}
