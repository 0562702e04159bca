/*
 * Finds the underwriting-class products that apply to one insured. It loads the insured's policy
 * from the Common schema and asks the mediator for every product matching that policy's product
 * code and its portfolio's issue state. It then narrows that set with
 * FilterByApplicableUnderwritingClasses, using the current policy product and the insured. A query
 * error from the mediator, or no current information, gives an empty list instead of an error
 * response.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using ShortBus;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class ApplicableUnderwritingClassProductsQueryHandler : IAsyncRequestHandler<ApplicableUnderwritingClassProductsQuery, ApplicableUnderwritingClassProductsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator mediator;
        private readonly ICurrentInformationService currentInformationService;

        public ApplicableUnderwritingClassProductsQueryHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, ICurrentInformationService currentInformationService)
        {
            this.dbContextFactory = dbContextFactory;
            this.mediator = mediator;
            this.currentInformationService = currentInformationService;
        }

        [Logging]
        public virtual async Task<ApplicableUnderwritingClassProductsQueryResponse> HandleAsync(ApplicableUnderwritingClassProductsQuery query)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            // The policy is looked up by the insured's PolicyId. Its product code and its
            // portfolio's IssueStateCode become the two filters for the product request below.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == query.Insured.PolicyId);

            var allUnderwritingClassProductsQueryResponse =
                await mediator.RequestAsync(
                    new AllUnderwritingClassProductsQuery
                    {
                        PolicyProductCode = policy.PolicyProductCode,
                        JurisdictionCode = policy.Portfolio.IssueStateCode
                    });

            // A query error becomes an empty list, so the filtering step below still runs and the
            // response simply carries no products.
            var allUnderwritingClassProducts = !allUnderwritingClassProductsQueryResponse.HasQueryError()
                ? allUnderwritingClassProductsQueryResponse.Data.UnderwritingClassProducts
                : new List<UnderwritingClassProductInfo>();

            // Filtering needs the current policy product from the service. Without current
            // information the result is empty, even when the mediator returned products.
            var applicableUnderwritingClassProducts = currentInformationService.HasCurrentInformation()
                ? allUnderwritingClassProducts.FilterByApplicableUnderwritingClasses(currentInformationService.GetPolicyProduct(), query.Insured)
                : new List<UnderwritingClassProductInfo>();

            return new ApplicableUnderwritingClassProductsQueryResponse
            {
                UnderwritingClassProducts = applicableUnderwritingClassProducts
            };
        }
    }
}
