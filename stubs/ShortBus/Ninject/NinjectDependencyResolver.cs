// Stand-in for the ShortBus.Ninject package, not served by any registry here: only the members the code calls, written from its callers.
using System;
using System.Collections.Generic;
using Ninject;

namespace ShortBus.Ninject
{
    /// <summary>Resolves the mediator's handlers from a Ninject kernel.</summary>
    public class NinjectDependencyResolver : IDependencyResolver
    {
        private readonly IKernel _kernel;

        public NinjectDependencyResolver(IKernel kernel)
        {
            _kernel = kernel;
        }

        public object GetInstance(Type type)
        {
            return _kernel.Get(type);
        }

        public IEnumerable<T> GetInstances<T>()
        {
            return _kernel.GetAll<T>();
        }
    }
}
