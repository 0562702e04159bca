/*
 * Extension methods that test and fetch items from an attribute list by the runtime type of each
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Infrastructure.Ninject.BindingDefinitions.Extensions
{
    public static class CustomAttributeExtension
    {
        public static bool ImplementsInterface<T>(this IEnumerable<Attribute> list)
        {
            // Checks the interfaces of each attribute's runtime type, so an attribute counts if it
            // or any base class implements T.
            return list.Any(x => x.GetType().GetInterfaces().Any(i => i == typeof(T)));
        }

        public static bool Exists<T>(this IEnumerable<Attribute> list) where T: Attribute
        {
            // Only an exact type match counts, so an attribute derived from T is not found.
            return list.Any(x => x.GetType() == typeof(T));
        }

        public static T First<T>(this IEnumerable<Attribute> list) where T : Attribute
        {
            // Enumerable.First throws InvalidOperationException when no attribute has exactly type
            // T.
            return (T)list.First(x => x.GetType() == typeof(T));
        }
    }
}
