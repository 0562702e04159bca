/*
 * Returns the solved amount for a policy's base coverage. It looks up the top-level coverage of
 * type Coverage with the Base product code on the given policy. It then asks the transaction
 * amount helper, resolved from the kernel, for that coverage's solved amount. When no such
 * coverage exists, the response carries an error message and keeps the default SolvedAmount of 0.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Queries
{
    [Bind]
    public class CoverageSolvedAmountQueryHandler : IAsyncRequestHandler<CoverageSolvedAmountQuery, CoverageSolvedAmountQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public CoverageSolvedAmountQueryHandler(IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }
        public async Task<CoverageSolvedAmountQueryResponse> HandleAsync(CoverageSolvedAmountQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Tenant);
            var commandResponse = new CoverageSolvedAmountQueryResponse();

            // ParentCoverage == null limits the match to top-level coverages. If several match,
            // FirstOrDefaultAsync takes whichever the database returns first, since no order is
            // given.
            var coverageId = await dbContext.Coverages.Where(x =>
                x.PolicyId == query.PolicyId && x.CoverageType == CoverageType.Coverage &&
                x.ProductCode == CoverageProductCode.Base && x.ParentCoverage == null).Select(x => x.CoverageId).FirstOrDefaultAsync();

            // FirstOrDefaultAsync yields 0 for an int when nothing matches, so 0 serves as the
            // not-found signal.
            if (coverageId == 0)
            {
                commandResponse.Messages.Add(new Message("ErrorQueryingCoverage", MessageSeverity.Error, "CoverageSolvedNotFound"));
                return commandResponse;
            }

                var coverageAmountHelper = _fendeVanKernel.Get<ICoverageTransactionAmountHelper>();
            commandResponse.SolvedAmount = await coverageAmountHelper.RetrieveSolved(coverageId);
            return commandResponse;
        }
    }
}
