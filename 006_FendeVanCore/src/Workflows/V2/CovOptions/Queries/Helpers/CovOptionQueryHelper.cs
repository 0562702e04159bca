/*
 * Loads one coverage row of the cov-option type together with its transactions and maps it to a
 * CovOptionInformation. It then asks the kernel for an extended-properties mapper registered under
 * the name "CovOptionQueryHelper" and, if one is found, lets it enrich the result. If no mapper is
 * found, the plainly mapped object is returned.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.CovOptions.Common;
using FendeVan.Core.Workflows.V2.CovOptions.Mappers;
using FendeVan.Core.Workflows.V2.Insureds.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries.Helpers
{
    [Bind]
    public class CovOptionQueryHelper : ICovOptionQueryHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICovOptionMapper _covOptionMapper;

        public CovOptionQueryHelper(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel,
            ICovOptionMapper covOptionMapper)
        {
            _covOptionMapper = covOptionMapper;
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<CovOptionInformation> Get(int CoverageId, IFendeVanDbContext dbContext = null)
        {
            // A caller may pass its own context so that the read takes part in its unit of work;
            // otherwise the factory supplies one.
            dbContext = dbContext ?? _dbContextFactory.Get();

            // Transactions are included in the same query, so they are already populated on the
            // entity handed to the mapper. The type filter makes an id that belongs to a regular
            // coverage return no row.
            var coverage = await dbContext.Coverages
                .Include(x => x.Transactions)
                .Where(x => x.CoverageId == CoverageId && x.CoverageType == CoverageType.CovOption)
                .FirstOrDefaultAsync();

            if(coverage == null)
            {
                return null;
            }
            var covOption = _covOptionMapper.MapToCovOptionInformation(coverage);

            // The null check after this lookup covers the case where the kernel yields no mapper
            // for this name, which skips the enrichment step.
            var extendedPropertyMapper = _fendeVanKernel.TryGet<V2.Common.Mappers.IExtendedPropertiesMapper>("CovOptionQueryHelper");
            if (extendedPropertyMapper != null && covOption != null)
            {
                covOption = await extendedPropertyMapper.MapExtendedProperties<CovOptionInformation>(covOption);
            }

            return covOption;
        }
    }
}
