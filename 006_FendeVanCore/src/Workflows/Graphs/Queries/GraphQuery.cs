/*
 * Request and response pair for one graph rendered as a Highcharts chart. The request picks the
 * graph by id, type and scenario and passes the culture that drives number formatting. The
 * response carries the pieces a chart needs: titled series, a list of y axes, one x axis and
 * global options such as the thousands separator.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Graphs.Common;
using FendeVan.Core.Workflows.Graphs.Queries.HighChart;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Collections.Generic;
using System.Globalization;
using System.Data.Entity;
using FendeVan.Core.Models;
using Newtonsoft.Json;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    public class GraphQuery : IAsyncRequest<GraphQueryResponse>
    {
#pragma warning disable 1591
        public int GraphId { get; set; }
        public GraphType GraphType { get; set; }
        public string Scenario { get; set; }
        public CultureInfo Culture { get; set; }

        public bool UseDefaultValue { get; set; }
#pragma warning restore 1591
    }

    public class GraphQueryResponse
    {
#pragma warning disable 1591
        public int GraphId { get; set; }
        public string Title { get; set; }
        public List<GraphGraphOptionInformation> GraphGraphOptionInformationList { get; set; }
        public List<HighChartBaseSeries> Series { get; set; }
        /// <summary>
        /// Each series' integer yAxis is an index into this list, so the list order decides which
        /// axis a series is drawn against.
        /// </summary>
        public List<HighChartAxis> yAxis { get; set; }
        /// <summary>
        /// A single x axis is shared by every series in the chart.
        /// </summary>
        public HighChartAxis xAxis { get; set; }
        public HighChartOptions Options { get; set; }
#pragma warning restore 1591
    }
}
