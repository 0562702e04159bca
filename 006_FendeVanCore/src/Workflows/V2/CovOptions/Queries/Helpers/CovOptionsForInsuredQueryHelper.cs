/*
 * Loads the cov-option coverages linked to one insured and returns them as CovOptionInformation
 * objects. Get picks one of two queries depending on whether a product code is given, and maps
 * each coverage through ICovOptionMapper. Only when the kernel can resolve an
 * IExtendedPropertiesMapper under the name "CovOptionsQueryHelper" does it then pass every result
 * through that mapper in turn. Results come back in whatever order the database returns them.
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
    public class CovOptionsForInsuredQueryHelper : ICovOptionsForInsuredQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICovOptionMapper _covOptionMapper;

        public CovOptionsForInsuredQueryHelper(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel,
            ICovOptionMapper covOptionMapper)
        {
            _covOptionMapper = covOptionMapper;
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<List<CovOptionInformation>> Get(int insuredId, CoverageProductCode? coverageProductCode = null,
            IFendeVanDbContext dbContext = null)
        {
            var covOptionInformationList = new List<CovOptionInformation>();

            // A context supplied by the caller is used as is, so the query can share it. Without
            // one, a context for the Operational schema is taken from the factory.
            dbContext = dbContext ?? _dbContextFactory.Get(SchemaName.Operational);

            var allCoverages = coverageProductCode == null
                ? await ReturnAllCoveragesRelatedToInsured(insuredId, dbContext)
                : await ReturnAllCoveragesRelatedToInsuredForGivenCoverageProductCode(insuredId,
                    ((CoverageProductCode)coverageProductCode), dbContext);

            foreach (var allCoverage in allCoverages)
            {
                covOptionInformationList.Add(_covOptionMapper.MapToCovOptionInformation(allCoverage));
            }

            // TryGet yields null when no binding with this name exists, and in that case the plain
            // mapped list is returned.
            var mapper = _fendeVanKernel.TryGet<IExtendedPropertiesMapper>("CovOptionsQueryHelper");

            if (mapper == null)
            {
                return covOptionInformationList;
            }

            var updateCovOptionInformationList = new List<CovOptionInformation>();
            // Each result is awaited one at a time, so the extended-property mapping runs
            // sequentially and the output keeps the input order.
            foreach (var covOptionInformation in covOptionInformationList)
            {
                updateCovOptionInformationList.Add(await mapper.MapExtendedProperties(covOptionInformation));
            }

            return updateCovOptionInformationList;
        }

        private async Task<List<Coverage>> ReturnAllCoveragesRelatedToInsured(int insuredId,
            IFendeVanDbContext dbContext)
        {
            // Matches coverages of type CovOption that have at least one link to the insured, and
            // eagerly loads Transactions for the mapper.
            return await
                dbContext.Coverages.Where(x =>
                        x.InsuredCoverages.Any(y => y.InsuredId == insuredId)
                        && x.CoverageType == CoverageType.CovOption)
                    .Include(x => x.Transactions)
                    .ToListAsync();
        }

        private async Task<List<Coverage>>
            ReturnAllCoveragesRelatedToInsuredForGivenCoverageProductCode(int insuredId,
                CoverageProductCode coverageProductCode, IFendeVanDbContext dbContext)
        {
            // Coverages without a parent product code match every requested code. For code X, a
            // coverage whose parent code is null or X is returned, and one with a different code
            // is not. Both sides are compared as nullable ints.
            return await
                dbContext.Coverages
                    .Where(x => x.InsuredCoverages.Any(y => y.InsuredId == insuredId)
                                && (x.ParentCoverageProductProductCode == null ||
                                    (int?)x.ParentCoverageProductProductCode == (int?)coverageProductCode)
                                && (int)x.CoverageType == (int)CoverageType.CovOption)
                    .Include(x => x.Transactions)
                    .ToListAsync();
        }
    }
}
