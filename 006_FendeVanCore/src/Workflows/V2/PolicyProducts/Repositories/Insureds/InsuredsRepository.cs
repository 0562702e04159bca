/*
 * Loads insureds from the workflow schema as InsuredFilterObject, looked up by coverage, by
 * insured or by policy, using the projections from the insured extensions. The
 * WithCoverageRelation variants keep only insureds linked to at least one coverage, optionally one
 * with a given product code. The policy lookups add a role filter that runs in memory after the
 * query has been materialized.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Insureds.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Insureds
{
    [Bind]
    public class InsuredsRepository : IInsuredsRepository
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public InsuredsRepository(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Starts from link rows, so one object is returned per link row for this coverage; a
        /// coverage with no linked insured gives an empty list.
        /// </summary>
        public async Task<IList<InsuredFilterObject>> GetByCoverageIdAsync(int coverageId)
        {
            return await _dbContextFactory.Get(SchemaName.Workflow).InsuredCoverages
                .Where(x => x.CoverageId == coverageId)
                .SelectInsuredFilterObjectFromInsuredCoverageEntity()
                .AsNoTracking()
                .ToListAsync();
        }

        public async Task<InsuredFilterObject> GetByInsuredIdAsync(int insuredId)
        {
            // FirstAsync throws when the id does not exist, unlike the WithCoverageRelation lookup
            // below, which returns null instead.
            return await _dbContextFactory.Get(SchemaName.Workflow).Insureds
                .Where(x => x.InsuredId == insuredId)
                .SelectInsuredFilterObjectFromInsuredEntity()
                .AsNoTracking()
                .FirstAsync();
        }

        public async Task<InsuredFilterObject> GetByInsuredIdWithCoverageRelationAsync(
            int insuredId, 
            CoverageProductCode? coverageProductCode = null)
        {
            var insuredQuery = _dbContextFactory.Get(SchemaName.Workflow).Insureds
                .Where(x => x.InsuredId == insuredId);

            // The insured is kept only if it has a coverage link, and, when a product code is
            // given, only if a linked coverage has that code. Otherwise FirstOrDefaultAsync
            // returns null.
            if (coverageProductCode.HasValue) 
                insuredQuery = insuredQuery.Where(x => x.InsuredCoverages.Any(y => y.Coverage.ProductCode == coverageProductCode.Value));
            else
                insuredQuery = insuredQuery.Where(x => x.InsuredCoverages.Any());

            return await insuredQuery
                .SelectInsuredFilterObjectFromInsuredEntity()
                .AsNoTracking()
                .FirstOrDefaultAsync();
        }

        public async Task<IList<InsuredFilterObject>> GetByPolicyIdAsync(
            int policyId, 
            RoleCodeType insuredRoleCodeType = RoleCodeType.Insured)
        {
            // The role filter runs on the loaded list after ToListAsync. An insured with no role
            // entries is kept whatever role is requested. An insured holding only other roles is
            // dropped, while one holding the requested role among others is kept.
            return (await _dbContextFactory
                .Get(SchemaName.Workflow)
                .Insureds
                .Where(x => x.PolicyId == policyId)
                .SelectInsuredFilterObjectFromInsuredEntity()
                .AsNoTracking()
                .ToListAsync()).Where(x => !x.InsuredRoleCodeTypes.Any() || x.InsuredRoleCodeTypes.Any(y => y.RoleCodeType == insuredRoleCodeType))
                               .ToList();
        }

        public async Task<IList<InsuredFilterObject>> GetByPolicyIdWithCoverageRelationAsync(
            int policyId, 
            RoleCodeType insuredRoleCodeType = RoleCodeType.Insured,
            CoverageProductCode? coverageProductCode = null)
        {
            var insuredQuery = _dbContextFactory
                .Get(SchemaName.Workflow)
                .Insureds
                .Where(x => x.PolicyId == policyId);

            // Applies the same coverage-link filter as the single-insured variant, in SQL and
            // before the in-memory role filter, so an insured must pass both to be returned.
            if (coverageProductCode.HasValue) 
                insuredQuery = insuredQuery.Where(x => x.InsuredCoverages.Any(y => y.Coverage.ProductCode == coverageProductCode.Value));
            else
                insuredQuery = insuredQuery.Where(x => x.InsuredCoverages.Any());


            return (await insuredQuery.SelectInsuredFilterObjectFromInsuredEntity()
                .AsNoTracking()
                .ToListAsync()).Where(x => !x.InsuredRoleCodeTypes.Any() || x.InsuredRoleCodeTypes.Any(y => y.RoleCodeType == insuredRoleCodeType))
                               .ToList();
        }
    }
}
