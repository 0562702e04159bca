/*
 * Hands out one ShortBus mediator per product group and product code. The mediator is created on
 * first request with a dependency resolver built over the Ninject kernel for that pair, then
 * cached for later calls.
 */
using System.Collections.Concurrent;
using Ninject;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.ShortBus;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Repositories
{
    [Bind]
    public class MediatorRepository : IMediatorRepository
    {
        private readonly IKernel _kernel;

        private ConcurrentDictionary<string, IMediator> _mediators { get; set; }

        public MediatorRepository(IKernel kernel)
        {
            _kernel = kernel;
            _mediators = new ConcurrentDictionary<string, IMediator>();
        }

        public IMediator GetInstance(PolicyProductGroupCode? policyProductGroupCode, string productCode)
        {
            string mediatorKey = this.BuildMediatorKey(policyProductGroupCode, productCode);

            // The check and the creation are separate steps, so concurrent first calls may each
            // build a mediator; the last one stored replaces the earlier ones.
            if (!_mediators.ContainsKey(mediatorKey))
            {
                this.CreateMediator(mediatorKey, policyProductGroupCode, productCode);
            }

            return _mediators[mediatorKey];
        }

        private void CreateMediator(string mediatorKey, PolicyProductGroupCode? policyProductGroupCode, string productCode)
        {
            var configurableNinjectDependencyResolver = new FendeVanConfigurableNinjectDependencyResolver(_kernel, policyProductGroupCode, productCode);
            var mediator = new Mediator(configurableNinjectDependencyResolver);
            _mediators.AddOrUpdate(mediatorKey, mediator, (s, oldValueMediator) => mediator);
        }

        private string BuildMediatorKey(PolicyProductGroupCode? policyProductGroupCode, string productCode)
        {
            // The key is the group name, then "_" only when a group is set and the product code is
            // blank, then the product code. Group G with code P1 gives "GP1", group G with no code
            // gives "G_", and code P1 without a group gives "P1".
            return string.Format("{0}{1}{2}", 
                policyProductGroupCode.HasValue ? policyProductGroupCode.ToString() : string.Empty, (policyProductGroupCode.HasValue && string.IsNullOrWhiteSpace(productCode)) ? "_" : string.Empty , productCode);
        }
    }
}
