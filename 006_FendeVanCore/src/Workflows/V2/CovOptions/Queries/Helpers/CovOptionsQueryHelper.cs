/*
 * Loads the cov-option coverages that belong to one policy and returns them as
 * CovOptionInformation objects. Get chooses between two queries depending on whether a product
 * code is given, and maps each coverage through ICovOptionMapper. When the kernel resolves an
 * IExtendedPropertiesMapper named "CovOptionsQueryHelper", each result is replaced with the
 * awaited output of that mapper. Both queries eagerly load Transactions and InsuredCoverages,
 * which the mapper reads for transactions and insured relations.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.CovOptions.Common;
using FendeVan.Core.Workflows.V2.CovOptions.Mappers;
using FendeVan.Core.Workflows.V2.Common.Mappers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers
{
    [Bind]
    public class CovOptionsQueryHelper : ICovOptionsQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICovOptionMapper _covOptionMapper;

        public CovOptionsQueryHelper(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel,
            ICovOptionMapper covOptionMapper)
        {
            _covOptionMapper = covOptionMapper;
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<List<CovOptionInformation>> Get(int policyId,
            CoverageProductCode? coverageProductCode = null, IFendeVanDbContext dbContext = null)
        {
            var covOptionInformationList = new List<CovOptionInformation>();

            // Reuses the caller's context when one is given. Without one, a context for the
            // Operational schema is obtained from the factory.
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Operational);

            // A null code means no product filter. Any value selects the filtered query, which
            // also admits coverages that have no parent product code.
            var allCoverages = coverageProductCode == null
                ? await ReturnAllCoveragesRelatedToPolicy(policyId, dbContext)
                : await ReturnAllCoveragesRelatedToPolicyForGivenCoverageProductCode(policyId,
                    ((CoverageProductCode)coverageProductCode), dbContext);

            foreach (var allCoverage in allCoverages)
            {
                covOptionInformationList.Add(_covOptionMapper.MapToCovOptionInformation(allCoverage));
            }

            var mapper = _fendeVanKernel.TryGet<IExtendedPropertiesMapper>("CovOptionsQueryHelper");

            // Without a binding under that name, the mapped list is returned unchanged.
            if (mapper == null)
            {
                return covOptionInformationList;
            }

            var updateCovOptionInformationList = new List<CovOptionInformation>();
            // Each item is awaited before the next one starts, so the calls never overlap and the
            // order matches the query's.
            foreach (var covOptionInformation in covOptionInformationList)
            {
                updateCovOptionInformationList.Add(await mapper.MapExtendedProperties(covOptionInformation));
            }

            return updateCovOptionInformationList;
        }

        private async Task<List<Coverage>> ReturnAllCoveragesRelatedToPolicy(int policyId,
            IFendeVanDbContext dbContext)
        {
            return await
                dbContext.Coverages
                    .Where(x => x.PolicyId == policyId
                                && x.CoverageType == CoverageType.CovOption)
                    .Include(x => x.Transactions)
                    .Include(x => x.InsuredCoverages)
                    .ToListAsync();
        }

        private async Task<List<Coverage>>
            ReturnAllCoveragesRelatedToPolicyForGivenCoverageProductCode(int policyId,
                CoverageProductCode coverageProductCode, IFendeVanDbContext dbContext)
        {
            // For example, asking for code X returns the policy's CovOption coverages whose parent
            // product code is X or null, and skips those with any other code.
            return await dbContext.Coverages
                .Where(x => x.PolicyId == policyId
                            && (x.ParentCoverageProductProductCode == null ||
                                (int?)x.ParentCoverageProductProductCode == (int?)coverageProductCode)
                            && (int)x.CoverageType == (int)CoverageType.CovOption)
                .Include(x => x.Transactions)
                .Include(x => x.InsuredCoverages)
                .ToListAsync();
        }
    }
}
