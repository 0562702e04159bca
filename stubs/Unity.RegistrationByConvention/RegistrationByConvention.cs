// Stand-in for the Unity.RegistrationByConvention package (not served by any registry here):
// only the members that VALVIVIO.LORREVEX.Fwk.Injection calls, written from that caller.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity.Lifetime;

namespace Unity.RegistrationByConvention
{
    /// <summary>Finds the concrete classes of assemblies.</summary>
    public static class AllClasses
    {
        /// <summary>The public, non-abstract classes of the assemblies; with skipOnError, an assembly whose types cannot all load gives those that do.</summary>
        public static IEnumerable<Type> FromAssemblies(IEnumerable<Assembly> assemblies, bool skipOnError = true)
        {
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) when (skipOnError) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract && t.IsPublic && !t.ContainsGenericParameters))
                    yield return type;
            }
        }
    }

    /// <summary>Which types a class is registered under.</summary>
    public static class WithMappings
    {
        /// <summary>The interface named as the class with an I in front (Foo to IFoo).</summary>
        public static IEnumerable<Type> FromMatchingInterface(Type implementationType)
        {
            return implementationType.GetInterfaces().Where(i => i.Name == "I" + implementationType.Name);
        }
    }

    /// <summary>Names of registrations.</summary>
    public static class WithName
    {
        /// <summary>No name: the default registration.</summary>
        public static string Default(Type type) => null;
    }

    /// <summary>Lifetimes of registrations.</summary>
    public static class WithLifetime
    {
        /// <summary>A new instance at each resolve.</summary>
        public static ITypeLifetimeManager Transient(Type type) => new TransientLifetimeManager();
    }

    /// <summary>Registers many types at once.</summary>
    public static class UnityContainerRegistrationByConventionExtensions
    {
        /// <summary>Registers each type under each of its mappings, with the name and lifetime the functions give.</summary>
        public static IUnityContainer RegisterTypes(this IUnityContainer container, IEnumerable<Type> types,
            Func<Type, IEnumerable<Type>> getFromTypes, Func<Type, string> getName, Func<Type, ITypeLifetimeManager> getLifetimeManager)
        {
            foreach (var type in types)
                foreach (var from in getFromTypes(type))
                    container.RegisterType(from, type, getName(type), getLifetimeManager(type));
            return container;
        }
    }
}
