/*
 * Gives a coverage its 1-based position among its policy's base coverages, in the order
 * FilterCoveragesForIndex returns them for CoverageType.Coverage. The public methods find the
 * policy from the coverage id or take a policy id directly. They then load that id list and turn a
 * list position into a result with GetCoverageIndexFromList. When no context is passed, one is
 * taken from the factory for the Policy schema.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using SchemaName = FendeVan.Core.Models.Constants.SchemaName;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    [Bind]
    public class IndexOfCoverageHelper : IIndexOfCoverageHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public IndexOfCoverageHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public int? IndexOfCoverage(Coverage coverage)
        {
            return GetCoverageIndex(coverage.CoverageId);
        }

        /// <summary>
        /// This synchronous path has no waiver-specified-premium shortcut, unlike
        /// GetCoverageIndexAsync.
        /// </summary>
        public int GetCoverageIndex(int coverageId, IFendeVanDbContext inputDbContext = null)
        {
            var policyCoverageIdList = GetFilteredListOfCoverageIds(coverageId, inputDbContext);
            var index = GetCoverageIndexFromList(policyCoverageIdList, coverageId);

            return index;
        }

        /// <summary>
        /// A WaiverSpecifiedPremium coverage is reported at position 1 without loading the list.
        /// When no context is passed, the factory is called here and again in
        /// GetFilteredListOfCoverageIdsAsync.
        /// </summary>
        public async Task<int> GetCoverageIndexAsync(int coverageId, IFendeVanDbContext inputDbContext = null)
        {
            var isWaiverSpecifiedPremCoverage =
                await (inputDbContext ?? _dbContextFactory.Get(SchemaName.Policy)).Coverages.AnyAsync(x =>
                    x.CoverageId == coverageId && x.ProductCode == CoverageProductCode.WaiverSpecifiedPremium);

            if (isWaiverSpecifiedPremCoverage)
            {
                return 1;
            }

            var policyCoverageIdList = await GetFilteredListOfCoverageIdsAsync(coverageId, inputDbContext);
            var index = GetCoverageIndexFromList(policyCoverageIdList, coverageId);

            return index;
        }

        /// <summary>
        /// Maps each base coverage id of the policy to its position, so ids [11, 15, 20] give
        /// {11:1, 15:2, 20:3}. Every entry scans the whole list again with IndexOf.
        /// </summary>
        public async Task<Dictionary<int, int>> GetCoveragesIndexAsync(int policyId, IFendeVanDbContext inputDbContext = null)
        {
            var returnValue = new Dictionary<int, int>();

            var policyCoverageIdList = await (inputDbContext ?? _dbContextFactory.Get(SchemaName.Policy)).Coverages.FilterCoveragesForIndex(policyId, CoverageType.Coverage).Select(x => x.CoverageId).ToListAsync();

            foreach (var policyCoverageId in policyCoverageIdList)
            {
                var index = GetCoverageIndexFromList(policyCoverageIdList, policyCoverageId);

                returnValue.Add(policyCoverageId, index);
            }

            return returnValue;
        }

        private List<int> GetFilteredListOfCoverageIds(int coverageId, IFendeVanDbContext inputDbContext = null)
        {
            var ctx = inputDbContext ?? _dbContextFactory.Get(SchemaName.Policy);
            // First throws InvalidOperationException when no coverage has this id, so an unknown
            // id fails here instead of producing a position.
            var policyId = ctx.Coverages.Where(x => x.CoverageId == coverageId).Select(x => x.PolicyId).First();
            return ctx.Coverages.FilterCoveragesForIndex(policyId, CoverageType.Coverage).Select(x => x.CoverageId).ToList();
        }

        private async Task<List<int>> GetFilteredListOfCoverageIdsAsync(int coverageId, IFendeVanDbContext inputDbContext = null)
        {
            var dbContext = inputDbContext ?? _dbContextFactory.Get(SchemaName.Policy);
            var policyId = await dbContext.Coverages.Where(x => x.CoverageId == coverageId).Select(x => x.PolicyId).FirstAsync();
            return await dbContext.Coverages.FilterCoveragesForIndex(policyId, CoverageType.Coverage).Select(x => x.CoverageId).ToListAsync();
        }

        private int GetCoverageIndexFromList(List<int> coverageIdList, int coverageId)
        {
            var coverageIndex = coverageIdList.IndexOf(coverageId);
            // An id missing from the list (IndexOf gives -1) is treated as position 0 and comes
            // out as 1, the same as the first coverage. For [11, 15, 20], 15 maps to 1 and then 2,
            // while 99 maps to -1 and then 1.
            var coverageListIndexAsVscript = coverageIndex > -1 ? coverageIndex : 0;

            //We need one index added, since VScript does index from 1 and .Net does it from 0
            return coverageListIndexAsVscript + 1;
        }
    }
}
