/*
 * Chooses the default values implementation for an object. If any kernel binding for
 * IDefaultValues exists, that binding wins. Otherwise the object's runtime type is looked up in a
 * type map. A PolicyProduct yields a PolicyProductDefaultValues built from that product. Unmapped
 * types give null.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Engines.DefaultValues
{
    [Bind]
    public class DefaultValuesFactory : IDefaultValuesFactory
    {
        private readonly IKernel kernel;
        private readonly Dictionary<Type, Type> defaultValuesTypes = new Dictionary<Type, Type>();

        public DefaultValuesFactory(IKernel kernel)
        {
            this.kernel = kernel;

            defaultValuesTypes.Add(typeof(PolicyProduct), typeof(PolicyProductDefaultValues));
        }

        public IDefaultValues GetDefaultValues(object T)
        {
            // GetType matches exactly, so a subclass of PolicyProduct is not found in the map. A
            // null argument throws NullReferenceException.
            return ReturnImplementation(T.GetType(), T);
        }

        private IDefaultValues ReturnImplementation(Type type, object o)
        {
            if (kernel.GetBindings(typeof(IDefaultValues)).Any())
                return kernel.Get<IDefaultValues>();


            if (defaultValuesTypes.ContainsKey(type))
                return Activator.CreateInstance(defaultValuesTypes[type], o) as IDefaultValues;

            return null;
        }
    }
}
