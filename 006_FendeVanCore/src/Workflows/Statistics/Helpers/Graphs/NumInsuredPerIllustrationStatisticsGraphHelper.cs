/*
 * Builds a pie chart of how many illustrations have one through five insured lives, using the
 * stored statistics filter. The available product codes are joined into one comma-separated string
 * and passed with the filter to a stored-procedure query that returns one row per policy with its
 * insured count. Rows are bucketed by exact count, each bucket becomes a localized pie slice, and
 * the total row count is returned as a sub-section value beside the chart.
 */
using FendeVan.Core.Infrastructure.Charts.Highcharts;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Statistics.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Statistics.Helpers.Graphs
{
    [Bind("NumInsuredPerIllustration")]
    public class NumInsuredPerIllustrationStatisticsGraphHelper : IStatisticsGraphHelper
    {
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;
        private readonly IStatisticsQueryHelper _statisticsQueryHelper;
        private readonly Core.Tools.Interfaces.IResourceTool _resourceTool;

        public NumInsuredPerIllustrationStatisticsGraphHelper(IStatisticsFilterHelper statisticsFilterHelper, IStatisticsQueryHelper statisticsQueryHelper, Core.Tools.Interfaces.IResourceTool resourceTool)
        {
            _statisticsFilterHelper = statisticsFilterHelper;
            _statisticsQueryHelper = statisticsQueryHelper;
            _resourceTool = resourceTool;
        }

        /// <summary>
        /// The culture and displayOption parameters do not affect the output; the filter entity and
        /// the product list drive the query.
        /// </summary>
        public async Task<GenerateGraphQueryResponse> GetGraph(IFendeVanDbContext dbContext, Models.StatisticsFilter filterEntity, CultureInfo culture, string displayOption)
        {
            // Joins the product values with commas, so values A, B and C become "A,B,C"; Aggregate
            // with no seed needs at least one product and throws on an empty list.
            var products = _statisticsFilterHelper.GetAvailableProducts().Select(x => x.Value).Aggregate((i, j) => i + ',' + j);

            // The parameter names in this call text are filled by QueryDatabase from the filter
            // entity and the products string.
            const string proc = "GetInsuredCountByIllustration @ProductCode, @FromDate, @ToDate, @Role";
            var results = _statisticsQueryHelper.QueryDatabase<NumInsuredPerIllustrationQueryResult>(dbContext, filterEntity, proc, products);

            // Buckets use exact equality; a row with an insured count outside 1 to 5 falls into no
            // slice but still counts in TotalIllustrations.
            var oneInsured = results.Count(r => r.InsuredCount == 1);
            var twoInsured = results.Count(r => r.InsuredCount == 2);
            var threeInsured = results.Count(r => r.InsuredCount == 3);
            var fourInsured = results.Count(r => r.InsuredCount == 4);
            var fiveInsured = results.Count(r => r.InsuredCount == 5);

            // Slice order fixes the legend order, one through five; names come from resource keys
            // so they follow the resource culture.
            var pieData = new List<Core.Infrastructure.Charts.Highcharts.PieSeriesData>
            {
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_OneInsured"),
                    Y = oneInsured
                },
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_TwoInsured"),
                    Y = twoInsured
                },
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_ThreeInsured"),
                    Y = threeInsured
                },
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_FourInsured"),
                    Y = fourInsured
                },
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_FiveInsured"),
                    Y = fiveInsured
                }
            };

            // The same pie settings apply whatever the data; an all-zero result still yields a
            // chart with five empty slices.
            var pieChart = GetPieChart(pieData);

            // TotalIllustrations is the number of rows returned, for example 12 when seven
            // policies have one insured, four have two and one has six, even though the slices sum
            // to 11.
            return new GenerateGraphQueryResponse
            {
                HighChart = pieChart,
                SubSectionValues = new Dictionary<string, string>
                {
                    { "TotalIllustrations", results.Count.ToString() }
                }
            };
        }

        /// <summary>
        /// Builds a 350-pixel-high pie with no credits or title, a horizontal legend with an
        /// underlined localized heading and round 12-pixel markers, data labels off so values
        /// appear only via the legend and point selection.
        /// </summary>
        private Highcharts GetPieChart(List<PieSeriesData> pieData)
        {
            return new Highcharts
            {
                Chart = new Chart
                {
                    PlotBackgroundColor = null,
                    PlotBorderWidth = null,
                    PlotShadow = new Shadow
                    {
                        Enabled = false
                    },
                    Type = ChartType.Type.Pie,
                    Height = "350"
                },
                Credits = new Credits
                {
                    Enabled = false
                },
                Title = new Title
                {
                    Text = ""
                },
                Legend = new Legend
                {
                    Title = new Title
                    {
                        Text = _resourceTool.GetString("Statistics_NumberOfInsured"),
                        Style = new ItemStyle
                        {
                            TextDecoration = "underline"
                        }
                    },
                    Layout = "horizontal",
                    ItemWidth = 110,
                    SymbolHeight = 12,
                    SymbolWidth = 12,
                    SymbolRadius = 6
                },
                PlotOptions = new PlotOptions
                {
                    Pie = new PlotOptionsPie
                    {
                        AllowPointSelect = true,
                        Cursor = "pointer",
                        DataLabels = new PlotOptionsPieDataLabels
                        {
                            Enabled = false
                        },
                        ShowInLegend = true,
                        Size = 150
                    }
                },
                Series = new List<Series>
                {
                    new PieSeries
                    {
                        Name = _resourceTool.GetString("Statistics_Illustrations"),
                        Data = pieData
                    }
                }
            };
        }
    }

    /// <summary>
    /// Row shape that QueryDatabase fills for the insured-count procedure, one row per policy.
    /// </summary>
    class NumInsuredPerIllustrationQueryResult
    {
        public int PolicyId { get; set; }

        public int InsuredCount { get; set; }
    }
}
