/*
 * Request and response pair for a graph in report form, selected by id, type, scenario and
 * culture. The response returns the chart data and its options as separate JSON strings.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Globalization;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    public class GraphReportQuery : IAsyncRequest<GraphReportQueryResponse>
    {
#pragma warning disable 1591
        public int GraphId { get; set; }
        public GraphType GraphType { get; set; }
        public string Scenario { get; set; }
        public CultureInfo Culture { get; set; }
#pragma warning restore 1591
    }

    public class GraphReportQueryResponse
    {
#pragma warning disable 1591
        public string GraphJSON { get; set; }
        public string Options { get; set; }
#pragma warning restore 1591
    }    
}
