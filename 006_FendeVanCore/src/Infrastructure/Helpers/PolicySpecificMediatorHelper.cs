/*
 * Resolves the ShortBus mediator for one policy through three overloads that call each other in
 * turn. A schema name is first turned into a db context by the factory. That context supplies the
 * policy's product group and product code, and the repository returns the mediator for that pair.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// Finds the policy's product group and product code, then takes the mediator of that pair from
    /// the mediator repository.
    /// </summary>
    [Bind]
    public class PolicySpecificMediatorHelper : IPolicySpecificMediatorHelper
    {
        private readonly IMediatorRepository _mediatorRepository;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PolicySpecificMediatorHelper(IMediatorRepository mediatorRepository, IFendeVanDbContextFactory dbContextFactory)
        {
            _mediatorRepository = mediatorRepository;
            _dbContextFactory = dbContextFactory;
        }

        public Task<IMediator> GetInstance(int policyId, SchemaName sourceSchemaName)
        {
            return GetInstance(policyId, _dbContextFactory.Get(sourceSchemaName));
        }

        /// <summary>
        /// FirstAsync throws when no policy has this id, so an unknown policy fails instead of
        /// producing a null mediator.
        /// </summary>
        public async Task<IMediator> GetInstance(int policyId, IFendeVanDbContext dbContext)
        {
            // Only the two columns that pick the mediator are read.
            var policyTypeInfo = await dbContext.Policies.Where(p => p.PolicyId == policyId)
                .Select(p => new { p.PolicyProductGroupCode, p.PolicyProductCode })
                .FirstAsync();

            return GetInstance(policyTypeInfo.PolicyProductGroupCode, policyTypeInfo.PolicyProductCode);
        }

        /// <summary>
        /// A null product group is passed to the repository unchanged; how it treats that case
        /// depends on the repository.
        /// </summary>
        public IMediator GetInstance(PolicyProductGroupCode? policyProductGroupCode, string productCode)
        {
            return _mediatorRepository.GetInstance(policyProductGroupCode, productCode);
        }
    }
}
