/*
 * Reads coverage rows from the workflow schema and returns them either as projected filter objects
 * or as conflict objects. Each method gets the workflow context from the injected factory and
 * filters by coverage, insured or policy id. The projection happens inside the query, so only the
 * needed columns are loaded. The filter-object lookups then fill UniqueIdentifier in memory from
 * product code, short name, level term period and initial guaranteed premium period. The conflict
 * lookups return only coverage type and product code pairs.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Coverages.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Coverages
{
    [Bind]
    public class CoveragesRepository : ICoveragesRepository
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CoveragesRepository(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<CoverageFilterObject> GetByCoverageIdAsync(int coverageId)
        {
            // FirstAsync throws when no coverage has this id, so an unknown id gives an exception
            // rather than null.
            var coverage = await _dbContextFactory
                .Get(SchemaName.Workflow)
                .Coverages
                .Where(x => x.CoverageId == coverageId)
                .SelectCoverageFilterObjectFromCoverageEntity()
                .AsNoTracking()
                .FirstAsync();
            // The projection does not fill UniqueIdentifier; it is built here on the loaded
            // object, so it never becomes part of the SQL.
            coverage.UniqueIdentifier = coverage.ProductCode.CoverageProductIdentifierFormat(
                coverage.ShortName, 
                coverage.LevelTermPeriod, 
                coverage.InitialGuaranteedPremiumPeriod);
            return coverage;
        }

        /// <summary>
        /// Starts from the insured-to-coverage link rows, so one object comes back per link row of
        /// this insured. An empty list means the insured has no linked coverage, or none with the
        /// requested product code.
        /// </summary>
        public async Task<IList<CoverageFilterObject>> GetByInsuredIdAsync(
            int insuredId, 
            CoverageProductCode? coverageProductCode = null)
        {
            var coverageQuery = _dbContextFactory
                .Get(SchemaName.Workflow)
                .InsuredCoverages
                .Where(x => x.InsuredId == insuredId);

            // With no product code, every linked coverage is returned; otherwise the filter on the
            // linked coverage's product code is added before the projection runs in SQL.
            if (coverageProductCode.HasValue) 
                coverageQuery = coverageQuery.Where(x => x.Coverage.ProductCode == coverageProductCode.Value);
                
            var coverages = await coverageQuery
                .SelectCoverageFilterObjectFromInsuredCoverageEntity()
                .AsNoTracking()
                .ToListAsync();

            // This is the same identifier step as in the single lookup, applied to each loaded
            // row; an empty list skips it.
            foreach (var coverage in coverages)
                coverage.UniqueIdentifier = coverage.ProductCode.CoverageProductIdentifierFormat(
                    coverage.ShortName, 
                    coverage.LevelTermPeriod,
                    coverage.InitialGuaranteedPremiumPeriod);

            return coverages;
        }

        /// <summary>
        /// Reads coverage rows directly by policy id, optionally narrowed to one product code, and
        /// returns an empty list when nothing matches.
        /// </summary>
        public async Task<IList<CoverageFilterObject>> GetByPolicyIdAsync(
            int policyId, 
            CoverageProductCode? coverageProductCode = null)
        {
            var coverageQuery = _dbContextFactory
                .Get(SchemaName.Workflow)
                .Coverages
                .Where(x => x.PolicyId == policyId);

            if (coverageProductCode.HasValue) 
                coverageQuery = coverageQuery.Where(x => x.ProductCode == coverageProductCode.Value);
                
            var coverages = await coverageQuery
                .SelectCoverageFilterObjectFromCoverageEntity()
                .AsNoTracking()
                .ToListAsync();

            foreach (var coverage in coverages)
                coverage.UniqueIdentifier = coverage.ProductCode.CoverageProductIdentifierFormat(
                    coverage.ShortName, 
                    coverage.LevelTermPeriod,
                    coverage.InitialGuaranteedPremiumPeriod);

            return coverages;

        }

        /// <summary>
        /// Returns only the type and product code of each coverage on the policy; no identifier is
        /// built for these objects.
        /// </summary>
        public async Task<IList<CoverageEntityConflictObject>> GetByConflictObjectsByPolicyIdAsync(int policyId)
        {
            return await _dbContextFactory.Get(SchemaName.Workflow)
                                          .Coverages
                                          .Where(x => x.PolicyId == policyId)
                                          .Select(x => new CoverageEntityConflictObject
                                          {
                                              CoverageType = x.CoverageType,
                                              ProductCode = x.ProductCode
                                          })
                                          .ToListAsync();
        }

        /// <summary>
        /// Goes from the insured to its policy and returns every coverage on that policy, not just
        /// the ones linked to this insured; an unknown insured id gives an empty list.
        /// </summary>
        public async Task<IList<CoverageEntityConflictObject>> GetByConflictObjectsByInsuredIdAsync(int insuredId)
        {
            return await _dbContextFactory.Get(SchemaName.Workflow)
                                          .Insureds
                                          .Where(x => x.InsuredId == insuredId)
                                          .SelectMany(x => x.Policy.Coverages.Select(c => new CoverageEntityConflictObject
                                          {
                                              CoverageType = c.CoverageType,
                                              ProductCode = c.ProductCode
                                          }))
                                          .ToListAsync();
        }

        /// <summary>
        /// Uses the coverage only to reach its policy, then returns all coverages of that policy,
        /// the given one included. For example, a policy with coverages A and B gives two entries
        /// whichever of the two ids is passed.
        /// </summary>
        public async Task<IList<CoverageEntityConflictObject>> GetByConflictObjectsByCoverageIdAsync(int coverageId)
        {
            return await _dbContextFactory.Get(SchemaName.Workflow)
                                          .Coverages
                                          .Where(x => x.CoverageId == coverageId)
                                          .SelectMany(x => x.Policy.Coverages.Select(c => new CoverageEntityConflictObject
                                          {
                                              CoverageType = c.CoverageType,
                                              ProductCode = c.ProductCode
                                          }))
                                          .ToListAsync();
        }
    }
}
