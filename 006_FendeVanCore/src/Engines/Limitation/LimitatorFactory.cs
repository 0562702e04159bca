/*
 * Picks a limitator for an object by the object's runtime type. The constructor maps each injected
 * limitator's target type to its own type, and GetLimitator creates a new instance of the matching
 * type, passing the object to its constructor.
 */
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Limitation
{
    [Bind]
    public class LimitatorFactory : ILimitatorFactory
    {
        readonly Dictionary<Type, Type> limitatorTypes = new Dictionary<Type, Type>();

        public LimitatorFactory(ILimitator[] limitators)
        {
            foreach (var limitator in limitators)
            {
                // If two limitators report the same target type, Dictionary.Add throws here.
                limitatorTypes.Add(limitator.LimitatorTargetType, limitator.GetType());
            }
        }

        public ILimitator GetLimitator(object T)
        {
            return ReturnImplementation(T.GetType(), T);
        }

        private ILimitator ReturnImplementation(Type type, object o)
        {
            if (!limitatorTypes.ContainsKey(type))
            {
                return null;
            }

            // Matching uses the exact runtime type, not base types, and the chosen type must have
            // a constructor that accepts the object.
            return (ILimitator)Activator.CreateInstance(limitatorTypes[type], o);
        }
    }
}
