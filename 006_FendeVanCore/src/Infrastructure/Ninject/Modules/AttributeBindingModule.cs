/*
 * Binds, by convention, every type in this assembly that carries a BindAttribute. A binding
 * generator already registered in the kernel decides how each type is bound.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using Ninject.Extensions.Conventions;
using Ninject.Extensions.Conventions.BindingGenerators;
using Ninject.Modules;
using System;
using System.Linq;



namespace FendeVan.Core.Infrastructure.Ninject.Modules
{

    public class AttributeBindingModule : NinjectModule
    {
        public override void Load()
        {
            Kernel.Bind(x =>
            {
                // The generator is resolved by the name "SharedBindingGenerator", so it must be
                // bound before this module loads.
                x.FromThisAssembly()
                    .Select(IsApplicable)
                    .BindWith(Kernel.Get<IBindingGenerator>("SharedBindingGenerator"));

            });
        }

        private static bool IsApplicable(Type type)
        {
            // Subclasses of BindAttribute match too, and inherit true also finds them on base
            // classes when their AttributeUsage allows inheritance.
            var attributes = type.GetCustomAttributes(typeof(BindAttribute), true);
            return attributes.Any();
        }
    }
}
