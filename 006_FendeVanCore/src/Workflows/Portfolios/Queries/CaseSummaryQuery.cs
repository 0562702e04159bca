using ShortBus;
using System;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Portfolios.Components;
using FendeVan.Shared.Workflows.Validation;
using FendeVan.Core.Workflows.Policies.Queries;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// A query file to retrieve the main fields of <see cref="Portfolio"/> as result.
    /// </summary>
    public class CaseSummaryQuery : IAsyncRequest<CaseSummaryQueryResponse>
    {
        /// <summary>
        /// PortfolioId of the case to retrieve summary for.
        /// </summary>
        public int PortfolioId { get; set; }
        /// <summary>
        /// The id of the primary policy.
        /// </summary>
        public int PolicyId { get; set; }
        /// <summary>
        /// The connection id of the client, for notifications.
        /// </summary>
        public String ConnectionId { get; set; }
        /// <summary>
        /// If called from refresh case summary, only then need to forcefully run calc chain if the calcs are not in sync
        /// </summary>
        public Boolean ForceRunCalc { get; set; }
        /// <summary>
        /// A flag used to indicate if the client should trigger refresh case summary
        /// </summary>
        public Boolean TriggerRefresh { get; set; }
    }
}
