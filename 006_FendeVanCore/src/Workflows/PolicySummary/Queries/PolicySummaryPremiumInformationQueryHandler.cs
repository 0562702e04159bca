/*
 * Builds the premium summary for one policy from its base coverage and two kinds of transactions
 * in the default schema. The handler first looks up the policy's base coverage, and without one it
 * returns a response with every field at its default. Otherwise a helper resolved from the kernel
 * at call time formats the premium option. The first plus-premium transaction then supplies the
 * start and end years, and the first premium-offset transaction supplies the offset year. The two
 * transaction lookups are independent, so either set of years can be present without the other.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicySummary.Queries
{
    [Bind]
    public class PolicySummaryPremiumInformationQueryHandler :
        IAsyncRequestHandler<PolicySummaryPremiumInformationQuery, PolicySummaryPremiumInformationQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public PolicySummaryPremiumInformationQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<PolicySummaryPremiumInformationQueryResponse> HandleAsync(
            PolicySummaryPremiumInformationQuery request)
        {
            var response = new PolicySummaryPremiumInformationQueryResponse();

            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Default);

            var coverage = await dbContext.Coverages.FirstOrDefaultAsync(
                c =>
                    c.PolicyId == request.PolicyId
                    && c.ProductCode == Core.Models.Constants.CoverageProductCode.Base
            );

            // With no base coverage, the response goes back with PremiumOption null and all three
            // years null, and no transactions are queried.
            if (coverage == null)
            {
                return response;
            }

            // The helper is resolved from the kernel on each call rather than injected through the
            // constructor.
            var queryHelper = _fendeVanKernel.Get<IPolicySummaryPremiumInformationQueryHelper>();

            response.PremiumOption = queryHelper.GetPremiumOptionString(coverage);

            var plusPremium = await dbContext.Transactions.FirstOrDefaultAsync(
                t =>
                    t.PolicyId == request.PolicyId
                    && t.TransactionType == Core.Models.Constants.TransactionType.PlusPremium
            );

            if (plusPremium != null)
            {
                // GetValueOrDefault turns a missing year into 0. A found plus-premium transaction
                // with no StartYear therefore reports 0, while null means no such transaction was
                // found.
                response.StartYear = plusPremium.StartYear.GetValueOrDefault();
                response.EndYear = plusPremium.EndYear.GetValueOrDefault();
            }

            var offsetPremium = await dbContext.Transactions.FirstOrDefaultAsync(
                t =>
                    t.PolicyId == request.PolicyId
                    && t.TransactionType == Core.Models.Constants.TransactionType.PremiumOffset
            );

            if (offsetPremium != null)
            {
                // Only StartYear of the offset transaction is used, and a missing value becomes 0
                // rather than null.
                response.OffsetYear = offsetPremium.StartYear.GetValueOrDefault();
            }

            return response;
        }
    }
}
