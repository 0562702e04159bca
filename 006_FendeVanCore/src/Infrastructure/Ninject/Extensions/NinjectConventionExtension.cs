/*
 * Reflection helpers that match a type's interfaces or generic definition against a given type,
 * which may be an open generic such as IEnumerable<>.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Infrastructure.Ninject.Extensions
{
    public static class NinjectConventionExtension
    {
        public static Type FirstInterface(this Type type, Type interfaceType)
        {
            // Example: typeof(List<int>).FirstInterface(typeof(IEnumerable<>)) returns
            // IEnumerable<int>; First throws if no interface matches.
            return type.GetInterfaces().First(x => x == interfaceType || (x.IsGenericType && x.GetGenericTypeDefinition() == interfaceType));
        }

        public static IEnumerable<Type> WhereInterface(this Type type, Type interfaceType)
        {
            return type.GetInterfaces().Where(x => x == interfaceType || (x.IsGenericType && x.GetGenericTypeDefinition() == interfaceType));
        }

        public static bool InheritedFromCheckBaseTypeAlso(this Type type, Type inheritedType)
        {
            var baseType = type.BaseType;
            // Checks the type and its direct base class only, one level and no deeper.
            return type.InheritedFrom(inheritedType) || ((baseType != null) && baseType.InheritedFrom(inheritedType));
        }

        public static bool InheritedFrom(this Type type, Type inheritedType)
        {
            // Only a generic type can match, so a non-generic type compared with itself gives
            // false.
            return type.IsGenericType && type.GetGenericTypeDefinition() == inheritedType;
        }
    }
}
