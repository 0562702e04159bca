/*
 * Loads a graph record to find its policy, reads the scenario's yearly arrays from the product's
 * data provider, and builds a Highcharts options object from them. That object is serialised to
 * JSON, together with the culture's global options. The three key tables decide which arrays
 * become series: Total gives one per group, and Details gives three per group. Nothing is shared
 * between calls except the static tables, so each request is handled from its query alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Graphs.Queries.HighChart;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Newtonsoft.Json;
using ShortBus;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    /// <summary>
    /// A graph of a scenario's projection by age, as Highcharts options for a report: the deposits
    /// and withdrawals by year as columns, the market value as an area; the totals (Total) or each
    /// class apart, investments, estate and income (Details). The series are the calculation's
    /// arrays that GraphDetailsQuery reads.
    /// </summary>
    [Bind]
    public class GraphReportQueryHandler : IAsyncRequestHandler<GraphReportQuery, GraphReportQueryResponse>
    {
        /// <summary>
        /// The tables are keyed by graph type, and a type missing here makes the indexer throw
        /// KeyNotFoundException. In Details the order is investments, estate, pension, and that
        /// order is also the colour order, which the withdrawal and market-value tables keep too.
        /// </summary>
        private static readonly Dictionary<GraphType, string[]> Deposits = new Dictionary<GraphType, string[]>
        {
            { GraphType.Total, new[] { "OUTPUT_Total_DepositArray" } },
            { GraphType.Details, new[] { "OUTPUT_Inv_DepositArray", "OUTPUT_Estate_DepositArray", "OUTPUT_Pension_DepositArray" } }
        };

        /// <summary>
        /// The pension entry reads a differently named array from the other classes. It stays at
        /// position 2 so that it keeps the pension colour.
        /// </summary>
        private static readonly Dictionary<GraphType, string[]> Withdrawals = new Dictionary<GraphType, string[]>
        {
            { GraphType.Total, new[] { "OUTPUT_Total_TotalYearlyWithdrawalArray" } },
            { GraphType.Details, new[] { "OUTPUT_Inv_TotalYearlyWithdrawalArray", "OUTPUT_Estate_TotalYearlyWithdrawalArray", "OUTPUT_Pension_TotalYearlyWithdrawalNoGIArray" } }
        };

        private static readonly Dictionary<GraphType, string[]> MarketValues = new Dictionary<GraphType, string[]>
        {
            { GraphType.Total, new[] { "OUTPUT_Total_MarketValueArray" } },
            { GraphType.Details, new[] { "OUTPUT_Inv_MarketValueArray", "OUTPUT_Estate_MarketValueArray", "OUTPUT_Pension_MarketValueArray" } }
        };

        /// <summary>
        /// The series' colours, by class (chosen).
        /// </summary>
        private static readonly string[] Colors = { "#1f77b4", "#2ca02c", "#ff7f0e" };

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDataProviderFactory _dataProviderFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IResourceTool _resourceTool;

        public GraphReportQueryHandler(IFendeVanDbContextFactory dbContextFactory, IDataProviderFactory dataProviderFactory,
            ICurrentInformationService currentInformationService, IResourceTool resourceTool)
        {
            _dbContextFactory = dbContextFactory;
            _dataProviderFactory = dataProviderFactory;
            _currentInformationService = currentInformationService;
            _resourceTool = resourceTool;
        }

        public async Task<GraphReportQueryResponse> HandleAsync(GraphReportQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            // FirstAsync throws InvalidOperationException when no graph has the id. The annuity is
            // included because its policy id is the fallback on the next line.
            var graph = await dbContext.Graphs.Include(g => g.Annuity).FirstAsync(g => g.GraphId == query.GraphId);
            var policyId = graph.PolicyId ?? graph.Annuity.PolicyId;
            // The data provider is chosen by the current policy product, not by the graph's own
            // policy.
            var dataProvider = _dataProviderFactory.GetDataProvider(_currentInformationService.GetPolicyProduct());
            // A null culture falls back to the thread's current culture. The culture only shapes
            // the y-axis and the global options; ages are always written with the invariant
            // culture.
            var culture = query.Culture ?? CultureInfo.CurrentCulture;

            // The ages become the x-axis categories, and each series' values line up with them by
            // position only.
            var ages = await Values(dataProvider, policyId, query.Scenario, "OUTPUT_YearlyCalendarAgeArray");
            var series = new List<HighChartBaseSeries>();
            // Pairing each key with its position picks the colour. In Details the estate arrays
            // sit at index 1, so the estate deposit, withdrawal and market-value series all take
            // Colors[1]. The arrays are fetched one at a time, in series order.
            foreach (var (calcKey, index) in Deposits[query.GraphType].Select((k, i) => (k, i)))
            {
                series.Add(HighChartHelper.GetColumnSeries(null, 0, _resourceTool.GetString(calcKey), calcKey, true, Colors[index], await Values(dataProvider, policyId, query.Scenario, calcKey), "Deposits", 1));
            }
            foreach (var (calcKey, index) in Withdrawals[query.GraphType].Select((k, i) => (k, i)))
            {
                // Withdrawals reuse the deposits' colours and differ only by the group string
                // passed to the helper.
                series.Add(HighChartHelper.GetColumnSeries(null, 0, _resourceTool.GetString(calcKey), calcKey, true, Colors[index], await Values(dataProvider, policyId, query.Scenario, calcKey), "Withdrawals", 1));
            }
            foreach (var (calcKey, index) in MarketValues[query.GraphType].Select((k, i) => (k, i)))
            {
                // Market values are area series, with the class colour passed as both colour
                // arguments.
                series.Add(HighChartHelper.GetAreaSeries(0, _resourceTool.GetString(calcKey), calcKey, true, Colors[index], Colors[index], await Values(dataProvider, policyId, query.Scenario, calcKey)));
            }

            // This is an anonymous object, so its property names become the option names in the
            // JSON.
            var chart = new
            {
                chart = new { type = "column" },
                title = new { text = "" },
                xAxis = HighChartHelper.GetxAxis(null, ages.Select(a => a?.ToString("0", CultureInfo.InvariantCulture)).ToArray()),
                yAxis = HighChartHelper.GetLeftyAxis(null, null, null, culture),
                series
            };
            // Ignoring nulls drops the helpers' unset properties instead of writing them as null.
            var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
            return new GraphReportQueryResponse
            {
                GraphJSON = JsonConvert.SerializeObject(chart, settings),
                Options = JsonConvert.SerializeObject(HighChartHelper.GetOptions(culture), settings)
            };
        }

        /// <summary>
        /// An array of the scenario's calculation, one value a year; none when the key is absent.
        /// </summary>
        private static async Task<decimal?[]> Values(IDataProvider dataProvider, int policyId, string scenario, string calcKey)
        {
            // When the item is absent or its value is not a list, an empty array is returned.
            // Otherwise each element is converted with the invariant culture and nulls are kept,
            // so [12.5, null, "3"] gives [12.5, null, 3]. An element that cannot be converted
            // makes Convert throw.
            var dataItem = await dataProvider.GetValueAsync(policyId, scenario, calcKey);
            return dataItem?.Value is IList values
                ? values.Cast<object>().Select(v => v == null ? (decimal?)null : Convert.ToDecimal(v, CultureInfo.InvariantCulture)).ToArray()
                : new decimal?[0];
        }
    }
}
