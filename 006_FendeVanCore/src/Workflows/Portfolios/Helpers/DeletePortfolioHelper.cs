/*
 * Deletes a portfolio and everything under it, using either a context for a given schema or one
 * supplied by the caller. It deletes each of the portfolio's policies through the policy delete
 * helper, then sends a mediator command to remove other related entities, and only then removes
 * the portfolio row and saves. If any step reports failure, the method returns false before the
 * portfolio row is touched.
 */
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    [Bind]
    public class DeletePortfolioHelper : IDeletePortfolioHelper
    {
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IDeletePolicyHelper _deletePolicyHelper;
        private readonly IMediator _mediator;

        public DeletePortfolioHelper(
            IPersistenceHelper persistenceHelper,
            IDeletePolicyHelper deletePolicyHelper,
            IMediator mediator)
        {
            _persistenceHelper = persistenceHelper;
            _deletePolicyHelper = deletePolicyHelper;
            _mediator = mediator;
        }

        /// <summary>
        /// Schema overload that builds a portfolio context for the schema and hands it to the
        /// context overload, so both entry points share one deletion sequence.
        /// </summary>
        public async Task<bool> Delete(
            SchemaName schema,
            int portfolioId)
        {
            var dbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(schema);
            return await Delete(dbContext, portfolioId);
        }

        public async Task<bool> Delete(IFendeVanDbContext dbContext, int portfolioId)
        {
            bool deletePoliciesSuccessful = true;

            // A portfolio id with no row counts as already deleted, so the method returns true
            // rather than false.
            bool hasPortfolios = await dbContext.Portfolios
               .AnyAsync(p => p.PortfolioId == portfolioId);

            if (!hasPortfolios)
            {
                return true;
            }

            // The ids are loaded into a list before the loop, so the loop does not walk a live
            // query while the policy helper works on the same context.
            var policyIds = await dbContext.Policies
                .Where(p => p.PortfolioId == portfolioId)
                .Select(p => p.PolicyId)
                .ToListAsync();

            // Every policy is attempted even after one fails; the flag only records whether at
            // least one failed.
            foreach (var policyId in policyIds)
            {
                if(!await _deletePolicyHelper.Delete(dbContext, policyId))
                {
                    deletePoliciesSuccessful = false;
                }
            }

            if(!deletePoliciesSuccessful)
            {
                return false;
            }

            var deleteOtherEntitiesRequest = await _mediator.RequestAsync(new DeletePortfolioRelatedEntitesCommand
            {
                PortfolioId = portfolioId,
                SourceDbContext = dbContext
            });

            // A mediator error or an unsuccessful result stops here and leaves the portfolio row
            // in place.
            if (deleteOtherEntitiesRequest.HasError() || !deleteOtherEntitiesRequest.Data.Success)
            {
                return false;
            }

            // Batch delete from Z.EntityFramework.Plus, run in the database without loading the
            // portfolio entity.
            await dbContext.Portfolios
                .Where(x => x.PortfolioId == portfolioId)
                .DeleteAsync();

            await dbContext.SaveChangesAsync(false);

            return true;
        }
    }
}
