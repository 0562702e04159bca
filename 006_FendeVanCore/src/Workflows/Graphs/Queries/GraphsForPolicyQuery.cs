/*
 * Request that asks for all graphs belonging to one policy. It returns the same list-shaped
 * response used for the annuity lookup.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Graphs.Common;
using FendeVan.Core.Workflows.Graphs.Queries.HighChart;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    public class GraphsForPolicyQuery : IAsyncRequest<GraphsQueryResponse>
    {
#pragma warning disable 1591
        /// <summary>
        /// Non-nullable, so the lookup always filters on a concrete id.
        /// </summary>
        public int PolicyId { get; set; }
#pragma warning restore 1591
    }
}
