// Stand-in for the Ninject package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject.Parameters;
using Ninject.Planning.Bindings;
using Ninject.Syntax;

namespace Ninject
{
    /// <summary>
    /// Get throws an ActivationException when nothing (or more than one binding) answers; TryGet
    /// gives null instead; GetAll gives every answering binding's instance. A name asks for the
    /// binding of exactly that name (null for an unnamed one).
    /// </summary>
    public static class ResolutionExtensions
    {
        private static Func<IBindingMetadata, bool> NameConstraint(string name) => metadata => string.Equals(metadata.Name, name, StringComparison.Ordinal);

        private static IEnumerable<object> Resolve(IResolutionRoot root, Type service, Func<IBindingMetadata, bool> constraint, IParameter[] parameters, bool isOptional, bool isUnique)
        {
            return root.Resolve(root.CreateRequest(service, constraint, parameters, isOptional, isUnique));
        }

        private static bool CanResolveRequest(IResolutionRoot root, Type service, Func<IBindingMetadata, bool> constraint, IParameter[] parameters)
        {
            return root.CanResolve(root.CreateRequest(service, constraint, parameters, false, true));
        }

        public static T Get<T>(this IResolutionRoot root, params IParameter[] parameters) => (T)Resolve(root, typeof(T), null, parameters, false, true).Single();
        public static T Get<T>(this IResolutionRoot root, string name, params IParameter[] parameters) => (T)Resolve(root, typeof(T), NameConstraint(name), parameters, false, true).Single();
        public static T Get<T>(this IResolutionRoot root, Func<IBindingMetadata, bool> constraint, params IParameter[] parameters) => (T)Resolve(root, typeof(T), constraint, parameters, false, true).Single();

        public static T TryGet<T>(this IResolutionRoot root, params IParameter[] parameters) => (T)(Resolve(root, typeof(T), null, parameters, true, true).SingleOrDefault() ?? default(T));
        public static T TryGet<T>(this IResolutionRoot root, string name, params IParameter[] parameters) => (T)(Resolve(root, typeof(T), NameConstraint(name), parameters, true, true).SingleOrDefault() ?? default(T));
        public static T TryGet<T>(this IResolutionRoot root, Func<IBindingMetadata, bool> constraint, params IParameter[] parameters) => (T)(Resolve(root, typeof(T), constraint, parameters, true, true).SingleOrDefault() ?? default(T));

        public static IEnumerable<T> GetAll<T>(this IResolutionRoot root, params IParameter[] parameters) => Resolve(root, typeof(T), null, parameters, true, false).Cast<T>();
        public static IEnumerable<T> GetAll<T>(this IResolutionRoot root, string name, params IParameter[] parameters) => Resolve(root, typeof(T), NameConstraint(name), parameters, true, false).Cast<T>();
        public static IEnumerable<T> GetAll<T>(this IResolutionRoot root, Func<IBindingMetadata, bool> constraint, params IParameter[] parameters) => Resolve(root, typeof(T), constraint, parameters, true, false).Cast<T>();

        public static object Get(this IResolutionRoot root, Type service, params IParameter[] parameters) => Resolve(root, service, null, parameters, false, true).Single();
        public static object Get(this IResolutionRoot root, Type service, string name, params IParameter[] parameters) => Resolve(root, service, NameConstraint(name), parameters, false, true).Single();
        public static object Get(this IResolutionRoot root, Type service, Func<IBindingMetadata, bool> constraint, params IParameter[] parameters) => Resolve(root, service, constraint, parameters, false, true).Single();

        public static object TryGet(this IResolutionRoot root, Type service, params IParameter[] parameters) => Resolve(root, service, null, parameters, true, true).SingleOrDefault();
        public static object TryGet(this IResolutionRoot root, Type service, string name, params IParameter[] parameters) => Resolve(root, service, NameConstraint(name), parameters, true, true).SingleOrDefault();
        public static object TryGet(this IResolutionRoot root, Type service, Func<IBindingMetadata, bool> constraint, params IParameter[] parameters) => Resolve(root, service, constraint, parameters, true, true).SingleOrDefault();

        public static IEnumerable<object> GetAll(this IResolutionRoot root, Type service, params IParameter[] parameters) => Resolve(root, service, null, parameters, true, false);
        public static IEnumerable<object> GetAll(this IResolutionRoot root, Type service, string name, params IParameter[] parameters) => Resolve(root, service, NameConstraint(name), parameters, true, false);
        public static IEnumerable<object> GetAll(this IResolutionRoot root, Type service, Func<IBindingMetadata, bool> constraint, params IParameter[] parameters) => Resolve(root, service, constraint, parameters, true, false);

        public static bool CanResolve<T>(this IResolutionRoot root, params IParameter[] parameters) => CanResolveRequest(root, typeof(T), null, parameters);
        public static bool CanResolve<T>(this IResolutionRoot root, string name, params IParameter[] parameters) => CanResolveRequest(root, typeof(T), NameConstraint(name), parameters);
        public static bool CanResolve<T>(this IResolutionRoot root, Func<IBindingMetadata, bool> constraint, params IParameter[] parameters) => CanResolveRequest(root, typeof(T), constraint, parameters);
        public static bool CanResolve(this IResolutionRoot root, Type service, params IParameter[] parameters) => CanResolveRequest(root, service, null, parameters);
        public static bool CanResolve(this IResolutionRoot root, Type service, string name, params IParameter[] parameters) => CanResolveRequest(root, service, NameConstraint(name), parameters);
        public static bool CanResolve(this IResolutionRoot root, Type service, Func<IBindingMetadata, bool> constraint, params IParameter[] parameters) => CanResolveRequest(root, service, constraint, parameters);
    }
}
