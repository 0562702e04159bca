using System;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// Query used to check if the case is Dirty. The case becomes dirty user makes any
    /// change / updates if the case is Cloned and does not have any save done after it is created.
    /// </summary>
    public class CaseIsDirtyQuery : ShortBus.IAsyncRequest<CaseIsDirtyQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
    }

    /// <summary>
    /// Query handler for checking if the case is Dirty
    /// </summary>
    public class CaseIsDirtyQueryHandler : ShortBus.IAsyncRequestHandler<CaseIsDirtyQuery, CaseIsDirtyQueryResponse>
    {
        // Query services
        private readonly IPortfolioQueryHelper _portfolioQueryHelper;

        public CaseIsDirtyQueryHandler(IPortfolioQueryHelper portfolioQueryHelper)
        {
            _portfolioQueryHelper = portfolioQueryHelper;
        }

        public async Task<CaseIsDirtyQueryResponse> HandleAsync(CaseIsDirtyQuery request)
        {
            var portfolioQueryResponse = new CaseIsDirtyQueryResponse();
            // The dirty state comes from the query helper for the portfolio only; PolicyId does
            // not affect the result.
            portfolioQueryResponse.IsDirty = (await _portfolioQueryHelper.CaseIsDirtyAsync(request.PortfolioId));
            return portfolioQueryResponse;
        }
    }

    public class CaseIsDirtyQueryResponse : QueryResponse
    {
        public bool IsDirty { get; set; }
    }
}
