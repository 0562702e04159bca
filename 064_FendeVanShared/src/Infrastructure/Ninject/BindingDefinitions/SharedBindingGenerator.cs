using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions.Constants;
using Ninject.Extensions.Conventions.BindingGenerators;
using Ninject.Syntax;

namespace FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions
{
    /// <summary>
    /// The generator AttributeBindingModule asks for by the name "SharedBindingGenerator": binds a
    /// class once per BindAttribute it carries, to the attribute's service type, to itself
    /// (BindToSelf) or else to every interface it implements (itself when it implements none),
    /// named after the attribute's BindingName and in its scope.
    /// </summary>
    public class SharedBindingGenerator : IBindingGenerator
    {
        public IEnumerable<IBindingWhenInNamedWithOrOnSyntax<object>> CreateBindings(System.Type type, IBindingRoot bindingRoot)
        {
            foreach (BindAttribute attribute in type.GetCustomAttributes(typeof(BindAttribute), true))
            {
                // A [Bind] that names its service binds the class that carries it, not the subclasses
                // that inherit it (014's BaseRequest, which the Quanedor hosts bind themselves).
                if (attribute.ServiceType != null && !typeof(BindingDefinition).IsAssignableFrom(attribute.ServiceType) && !type.GetCustomAttributes(typeof(BindAttribute), false).Contains(attribute))
                {
                    continue;
                }
                var syntax = bindingRoot.Bind(GetServices(type, attribute)).To(type);
                switch (attribute.BindingScope)
                {
                    case BindingScope.Singleton:
                        syntax.InSingletonScope();
                        break;
                    case BindingScope.Thread:
                        syntax.InThreadScope();
                        break;
                    case BindingScope.Request:
                        // One instance per web request; outside a request there is no scope object,
                        // so each resolution builds a new instance.
                        syntax.InScope(context => HttpContext.Current);
                        break;
                }
                if (!string.IsNullOrEmpty(attribute.BindingName))
                {
                    syntax.Named(attribute.BindingName);
                }
                yield return syntax;
            }
        }

        private static System.Type[] GetServices(System.Type type, BindAttribute attribute)
        {
            if (attribute.ServiceType != null && typeof(BindingDefinition).IsAssignableFrom(attribute.ServiceType))
            {
                return ((BindingDefinition)Activator.CreateInstance(attribute.ServiceType)).GetServices(type);
            }
            if (attribute.ServiceType != null)
            {
                return new[] { attribute.ServiceType };
            }
            var interfaces = type.GetInterfaces()
                .Select(service => type.IsGenericTypeDefinition && service.IsGenericType ? service.GetGenericTypeDefinition() : service)
                .ToArray();
            if (attribute.BindToSelf || interfaces.Length == 0)
            {
                return new[] { type };
            }
            return interfaces;
        }
    }
}
