/*
 * Resolves a configuration section reader for the requested section type from the Ninject kernel,
 * so callers never name the concrete section class.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;

namespace FendeVan.Core.Engines.Configuration
{
    [Bind]
    public class PolicyProductConfigurationFactory : IPolicyProductConfigurationFactory
    {
        private readonly IKernel _kernel;

        public PolicyProductConfigurationFactory(IKernel kernel)
        {
            _kernel = kernel;
        }

        public IPolicyProductConfiguration<T> GetInstance<T>()
        {
            // TryGet returns null rather than throwing when nothing can be resolved for this
            // closed generic type.
            return _kernel.TryGet<IPolicyProductConfiguration<T>>();
        }
    }
}
