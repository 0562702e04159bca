/*
 * Requests an agent's list of business-card summaries, optionally narrowed by portfolio or policy.
 * The response returns the summaries with a nullable portfolio id.
 */
using System.Collections.Generic;
using System.Data.Entity;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.BusinessCards.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Queries
{
    public class BusinessCardsQuery
        : IAsyncRequest<BusinessCardsQueryResponse>
    {
        public int AgentId { get; set; }
        /// <summary>
        /// Null means the request gives no portfolio.
        /// </summary>
        public int? PortfolioId { get; set; }
        public int? PolicyId { get; set; }
    }

    public class BusinessCardsQueryResponse
        : QueryResponse
    {
        public List<BusinessCardMiniInformation> BusinessCards { get; set; }
        public int? PortFolioId { get; set; }
    }
}
