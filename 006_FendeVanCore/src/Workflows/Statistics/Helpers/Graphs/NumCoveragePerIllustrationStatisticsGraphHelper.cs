/*
 * Builds a pie chart of how many coverages each illustration holds. GetGraph calls
 * GetCoverageCountByIllustration for all available products and receives one row per illustration
 * with its coverage count. It counts the rows with exactly one, two, three and four coverages into
 * four fixed slices. GetPieChart wraps those slices in a single series, and the number of rows
 * returned is reported as the total illustrations.
 */
using FendeVan.Core.Infrastructure.Charts.Highcharts;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Statistics.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Statistics.Helpers.Graphs
{
    /// <summary>
    /// Graph helper tagged with the key NumCoveragePerIllustration. The filter's Product field is
    /// not read here; product codes come from GetAvailableProducts.
    /// </summary>
    [Bind("NumCoveragePerIllustration")]
    public class NumCoveragePerIllustrationStatisticsGraphHelper : IStatisticsGraphHelper
    {
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;
        private readonly IStatisticsQueryHelper _statisticsQueryHelper;
        private readonly IResourceTool _resourceTool;

        public NumCoveragePerIllustrationStatisticsGraphHelper(IStatisticsFilterHelper statisticsFilterHelper, IStatisticsQueryHelper statisticsQueryHelper, IResourceTool resourceTool)
        {
            _statisticsFilterHelper = statisticsFilterHelper;
            _statisticsQueryHelper = statisticsQueryHelper;
            _resourceTool = resourceTool;
        }

        public async Task<GenerateGraphQueryResponse> GetGraph(IFendeVanDbContext dbContext, StatisticsFilter filterEntity, CultureInfo culture, string displayOption)
        {
            // Comma-joined list of every available product code, e.g. "A,B". Aggregate throws if
            // the list is empty.
            var selectedProductCode = _statisticsFilterHelper.GetAvailableProducts().Select(x => x.Value).Aggregate((i, j) => i + "," + j);
            var sqlCommand = $"GetCoverageCountByIllustration @ProductCode, @FromDate, @ToDate, @Role";
            // No coverage-type value is passed, matching the four placeholders in this procedure
            // call.
            var queryResponse = _statisticsQueryHelper.QueryDatabase<NumCoveragePerIllustrationQueryResult>(dbContext, filterEntity, sqlCommand, selectedProductCode);

            // Only counts 1 to 4 get a slice. For counts [1, 1, 2, 5] the slices are 2, 1, 0 and 0
            // while TotalIllustrations is 4, so illustrations with zero or five or more coverages
            // are in the total but in no slice.
            var illustrationWithCoverageCountOne = queryResponse.Count(r => r.CoverageCount == 1);
            var illustrationWithCoverageCountTwo = queryResponse.Count(r => r.CoverageCount == 2);
            var illustrationWithCoverageCountThree = queryResponse.Count(r => r.CoverageCount == 3);
            var illustrationWithCoverageCountFour= queryResponse.Count(r => r.CoverageCount == 4);

            // Slice order here is also the legend order, from one coverage up to four.
            var pieData = new List<PieSeriesData>
            {
                new PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_OneCoverage"),
                    Y = illustrationWithCoverageCountOne
                },
                new PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_TwoCoverages"),
                    Y = illustrationWithCoverageCountTwo
                },
                new PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_ThreeCoverages"),
                    Y = illustrationWithCoverageCountThree
                },
                new PieSeriesData
                {
                    Name = _resourceTool.GetString("Statistics_FourCoverages"),
                    Y = illustrationWithCoverageCountFour
                }
            };

            var highChart = GetPieChart(pieData);
            // Row count of the query result, which is one per returned illustration and includes
            // rows outside the four slices.
            var subSectionValues = new Dictionary<string, string>
            {
                { "TotalIllustrations", queryResponse.Count.ToString() }
            };

            return new GenerateGraphQueryResponse
            {
                HighChart = highChart,
                SubSectionValues = subSectionValues
            };
        }

        /// <summary>
        /// Unlike the coverage-type chart, this one sets no tooltip format and no legend click
        /// handler, so Highcharts defaults apply and clicking a legend item toggles its slice.
        /// </summary>
        private Highcharts GetPieChart(List<PieSeriesData> pieData)
        {
            // A single series carries all four slices, named with the localised illustrations
            // label.
            var policyProductChartSeries = new PieSeries
            {
                Name = _resourceTool.GetString("Statistics_Illustrations"),
                Data = pieData
            };

            return new Highcharts()
            {
                Chart = new Chart()
                {
                    PlotBackgroundColor = null,
                    PlotBorderWidth = null,
                    PlotShadow = new Shadow { Enabled = false },
                    Type = ChartType.Type.Pie,
                    Height = "350"
                },
                Credits = new Credits()
                {
                    Enabled = false,
                },
                Title = new Title()
                {
                    Text = ""
                },
                Legend = new Legend
                {
                    Title = new Title
                    {
                        Text = _resourceTool.GetString("Statistics_NumberOfCoverages"),
                        Style = new ItemStyle
                        {
                            TextDecoration = "underline",
                        },
                    },
                    Layout = "horizontal",
                    ItemWidth = 120,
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
                            Enabled = false,
                        },
                        ShowInLegend = true,
                        Size = 150
                    }
                },
                Series = new List<Series>
                {
                    policyProductChartSeries,
                }
            };
        }
    }

    /// <summary>
    /// Query row: one illustration, identified by PolicyId, together with the number of coverages
    /// it holds.
    /// </summary>
    internal class NumCoveragePerIllustrationQueryResult
    {
        public int PolicyId { get; set; }
        public int CoverageCount { get; set; }
    }
}
