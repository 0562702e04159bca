/*
 * Request and response pair for a graph's base configuration. The request may carry a policy id or
 * none, and the response returns the configuration as one JavaScript string.
 */
using FendeVan.Core.Workflows.Graphs.Queries.HighChart;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Newtonsoft.Json;
using ShortBus;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    public class GraphBaseConfigQuery : IAsyncRequest<GraphBaseConfigQueryResponse>
    {
#pragma warning disable 1591
        /// <summary>
        /// Nullable, so a request without a policy is still valid.
        /// </summary>
        public int? PolicyId { get; set; }
#pragma warning restore 1591
    }

    public class GraphBaseConfigQueryResponse
    {
#pragma warning disable 1591
        public string JavascriptConfig { get; set; }
#pragma warning restore 1591
    }
}
