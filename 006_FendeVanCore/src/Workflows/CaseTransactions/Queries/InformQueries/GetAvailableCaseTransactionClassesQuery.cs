/*
 * Works out which transaction classes an annuity allows for a given case transaction type. If the
 * query has no AnnuityId, the policy's annuity is first looked up through the mediator, and its id
 * is written back into the query. The current policy's annuity product manager then supplies the
 * classes, with values cast between the two enums. If no manager is available, the response keeps
 * an empty list.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Annuities.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups;
using ShortBus;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.InformQueries
{
    public class GetAvailableCaseTransactionClassesQuery : IAsyncRequest<GetAvailableCaseTransactionClassesQueryResponse>
    {
        public int? PolicyId { get; set; }

        public CaseTransactionType CaseTransactionType { get; set; }

        public int AnnuityId { get; set; }
    }

    public class GetAvailableCaseTransactionClassesQueryHandler : IAsyncRequestHandler<GetAvailableCaseTransactionClassesQuery, GetAvailableCaseTransactionClassesQueryResponse>
    {
        private readonly ICurrentInformationService currentInformationService;
        private readonly IMediator mediator;

        public GetAvailableCaseTransactionClassesQueryHandler(ICurrentInformationService currentInformationService, IMediator mediator)
        {
            this.currentInformationService = currentInformationService;
            this.mediator = mediator;
        }

        [Logging]
        public virtual async Task<GetAvailableCaseTransactionClassesQueryResponse> HandleAsync(GetAvailableCaseTransactionClassesQuery query)
        {
            var queryResponse = new GetAvailableCaseTransactionClassesQueryResponse();
            queryResponse.Classes = new System.Collections.Generic.List<CaseTransactionClass>();

            // Zero means no annuity was given; in that case PolicyId.Value throws when PolicyId is
            // null.
            if (query.AnnuityId == 0)
            {
                var annuityInformation = await mediator.RequestAsync(new AnnuityQuery { PolicyId = query.PolicyId.Value });
                // If the annuity lookup reports an exception, AnnuityId stays 0 and is still
                // passed on to the product manager.
                if (annuityInformation.HasException() == false)
                {
                    // Writes into the caller's query object, so the resolved id remains visible on
                    // it after the call.
                    query.AnnuityId = annuityInformation.Data.Annuity.AnnuityId;
                }
            }

            var policyProductManager = currentInformationService.GetPolicyProductManager<IPolicyAnnuityProductManager>();
            if (policyProductManager != null)
            {
                // Converts between CaseTransactionType and TransactionType by underlying value,
                // and converts the results back to CaseTransactionClass the same way.
                queryResponse.Classes = policyProductManager.RetrieveAvailableCaseTransactionClasses(query.AnnuityId, (TransactionType)query.CaseTransactionType).Select(x => (CaseTransactionClass)x).ToList();
            }

            return queryResponse;
        }
    }
}
