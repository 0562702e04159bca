/*
 * Answers a calculation-tool policy query in two steps. It first finds or creates the policy for
 * the query's portfolio and product, then reads that policy's product group code. Both steps run
 * on one FendeVan schema context, so the second read uses the same context the helper was given.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Workflows.Tools.Commands.Helpers;
using FendeVan.Core.Workflows.Tools.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    [Bind]
    public class CalcToolPolicyQueryHandler : IAsyncRequestHandler<CalcToolPolicyQuery, CalcToolPolicyQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IGetCalcToolPolicyHelper _getCalcToolPolicyHelper;

        public CalcToolPolicyQueryHandler(IFendeVanDbContextFactory dbContextFactory, IGetCalcToolPolicyHelper getCalcToolPolicyHelper)
        {
            _dbContextFactory = dbContextFactory;
            _getCalcToolPolicyHelper = getCalcToolPolicyHelper;
        }

        public async Task<CalcToolPolicyQueryResponse> HandleAsync(CalcToolPolicyQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);

            // The query itself serves as the CalcToolPolicyInformation. The helper returns the
            // matching policy's id, or creates a policy and returns its id.
            var policyId = await _getCalcToolPolicyHelper.Get(query, dbContext);

            // If no Policies row has this id, FirstOrDefaultAsync gives the default
            // PolicyProductGroupCode value.
            var productGroup = await dbContext.Policies
                                             .Where(p => p.PolicyId == policyId)
                                             .Select(p => p.PolicyProductGroupCode)
                                             .FirstOrDefaultAsync();

            return new CalcToolPolicyQueryResponse
            {
                PolicyId = policyId,
                PolicyProductGroupCode = productGroup
            };
        }
    }
}
