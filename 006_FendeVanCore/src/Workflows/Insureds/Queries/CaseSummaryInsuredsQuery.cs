/*
 * Answers a case-summary request for one policy. It returns the ID and participant name of each of
 * the policy's insureds that is neither flagged as owner nor of the additional type, ordered by
 * insured ID. The request carries only the policy ID. The handler gets a database context from the
 * factory, then filters and projects in a single query. A policy ID of zero returns an empty list
 * without reaching the database.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class CaseSummaryInsuredsQuery : IAsyncRequest<CaseSummaryInsuredsQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    public class CaseSummaryInsuredsQueryResponse : QueryResponse
    {
        public List<InsuredInformation> Insureds { get; set; }
    }

    [Bind]
    public class CaseSummaryInsuredsQueryHandler : IAsyncRequestHandler<CaseSummaryInsuredsQuery, CaseSummaryInsuredsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CaseSummaryInsuredsQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CaseSummaryInsuredsQueryResponse> HandleAsync(CaseSummaryInsuredsQuery query)
        {
            // The list is created up front so that the zero-ID early return still hands back an
            // empty, non-null collection.
            var response = new CaseSummaryInsuredsQueryResponse
            {
                Insureds = new List<InsuredInformation>()
            };

            // Zero is treated as no policy, so a request with PolicyId 0 gets an empty Insureds
            // list rather than a query.
            if (query.PolicyId == 0)
            {
                return response;
            }

            response.Insureds = await _dbContextFactory.Get()
                                                       .Insureds
                                                       .Where(insured => insured.PolicyId == query.PolicyId &&
                                                                         (insured.IsOwner == null || insured.IsOwner == false) &&
                                                                         insured.InsuredType != InsuredType.Additional)
                                                       .OrderedByInsuredIdAsc()
                                                       .Select(insured => new InsuredInformation
                                                       {
                                                           InsuredId = insured.InsuredId,
                                                           FirstName = insured.Participant.FirstName,
                                                           LastName = insured.Participant.LastName,
                                                       })
                                                       .ToListAsync();

            return response;
        }
    }
}
