/*
 * Two request messages, each answered with one BusinessCardInformation. One looks up by portfolio
 * and an optional card id, the other by agent for the default card.
 */
using System.Data.Entity;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.BusinessCards.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Queries
{
    public class BusinessCardQuery
        : IAsyncRequest<BusinessCardQueryResponse>
    {
        /// <summary>
        /// Nullable, so a request can leave the card unspecified and give only PortfolioId.
        /// </summary>
        public int? BusinessCardId { get; set; }

        public int PortfolioId { get; set; }
    }

    public class BusinessCardQueryResponse
        : QueryResponse
    {
        public BusinessCardInformation BusinessCard{get;set;}
    }

    public class DefaultBusinessCardQuery
        : IAsyncRequest<BusinessCardQueryResponse>
    {
        public int AgentId { get; set; }
    }
}
