/*
 * Loads one policy row from the FendeVan schema and projects it into a PolicyFilterObject. The
 * PolicyInformation it carries holds the product, group, issue state and effective date that
 * product filtering works from.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Core.Workflows.V2.Policies.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Policy
{
    [Bind]
    public class PoliciesRepository : IPoliciesRepository
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PoliciesRepository(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<PolicyFilterObject> GetByIdAsync(int policyId)
        {
            // The Select projection is translated into the query, so only the listed columns are
            // read. AsNoTracking keeps the result out of the context's change tracker. FirstAsync
            // throws InvalidOperationException when no policy has this id, so callers get an
            // exception rather than null.
            var policy = await ((IFendeVanBaseDbContext)_dbContextFactory.Get(SchemaName.FendeVan))
                .Policies.Where(x => x.PolicyId == policyId)
                .Select(x => new PolicyFilterObject
                {
                    PolicyId = x.PolicyId,
                    PolicyInformation = new PolicyInformation
                    {
                        PolicyId = x.PolicyId,
                        PolicyProductCode = x.PolicyProductCode,
                        PolicyProductGroupCode = x.PolicyProductGroupCode,
                        IssueStateCode = x.IssueStateCode,
                        EffectiveDate = x.EffectiveDate
                    }
                })
                .AsNoTracking()
                .FirstAsync();

            return policy;
        }
    }
}
