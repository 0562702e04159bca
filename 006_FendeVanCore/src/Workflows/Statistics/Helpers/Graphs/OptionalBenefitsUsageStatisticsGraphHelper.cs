/*
 * Builds a pie chart of how many illustrations use each of four optional benefits, from the stored
 * statistics filter. All available product codes are joined into a comma-separated string and
 * passed, with the filter and the option coverage type, to a stored-procedure query that returns
 * one row per coverage. For each benefit code the rows are grouped by policy, so a slice counts
 * policies rather than coverages. The number of distinct policies across all returned rows is
 * exposed as a sub-section value beside the chart.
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
    [Bind("OptionalBenefitsUsage")]
    public class OptionalBenefitsUsageStatisticsGraphHelper : IStatisticsGraphHelper
    {
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;
        private readonly IStatisticsQueryHelper _statisticsQueryHelper;
        private readonly Core.Tools.Interfaces.IResourceTool _resourceTool;

        public OptionalBenefitsUsageStatisticsGraphHelper(IStatisticsFilterHelper statisticsFilterHelper, IStatisticsQueryHelper statisticsQueryHelper, Core.Tools.Interfaces.IResourceTool resourceTool)
        {
            _statisticsFilterHelper = statisticsFilterHelper;
            _statisticsQueryHelper = statisticsQueryHelper;
            _resourceTool = resourceTool;
        }

        /// <summary>
        /// The culture and displayOption parameters do not change the result; the filter entity and
        /// product list drive it.
        /// </summary>
        public async Task<GenerateGraphQueryResponse> GetGraph(IFendeVanDbContext dbContext, Models.StatisticsFilter filterEntity, CultureInfo culture, string displayOption)
        {
            // Comma-joins the product values, so A and B give "A,B"; with no seed, Aggregate
            // throws when no products are available.
            var products = _statisticsFilterHelper.GetAvailableProducts().Select(x => x.Value).Aggregate((i, j) => i + ',' + j);

            const string proc = "GetListOfCoverages @ProductCode, @FromDate, @ToDate, @Role, @CoverageType";
            // Restricts the procedure to option coverages, which is why it receives an extra
            // coverage-type argument after the products.
            var coverageType = CoverageType.CovOption;
            var results = _statisticsQueryHelper.QueryDatabase<OptionalBenefitsUsageQueryResult>(dbContext, filterEntity, proc, products, coverageType);

            // Grouping by PolicyId counts each policy once; if policy 7 has two accidental-death
            // rows and policy 9 has one, adbCount is 2.
            var adbCount = results.Where(r => r.ProductCode == CoverageProductCode.AccidentalDeathBenefit)
                .GroupBy(r => r.PolicyId).Count();

            var cltCount = results.Where(r => r.ProductCode == CoverageProductCode.ChildrensLevelTermRider)
                .GroupBy(r => r.PolicyId).Count();

            var giCount = results.Where(r => r.ProductCode == CoverageProductCode.GuaranteedInsurability)
                .GroupBy(r => r.PolicyId).Count();

            var tdwCount = results.Where(r => r.ProductCode == CoverageProductCode.DisabilityIncome)
                .GroupBy(r => r.PolicyId).Count();

            // Slices follow the order of the four counts above; a policy holding several benefits
            // adds to each matching slice, so the slices can sum to more than the total.
            var pieData = new List<Core.Infrastructure.Charts.Highcharts.PieSeriesData>
            {
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("OptionalBenefitType_AccidentalDeath"),
                    Y = adbCount
                },
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("OptionalBenefitType_ChildTerm"),
                    Y = cltCount
                },
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("OptionalBenefitType_GuaranteedInsurability"),
                    Y = giCount
                },
                new Core.Infrastructure.Charts.Highcharts.PieSeriesData
                {
                    Name = _resourceTool.GetString("OptionalBenefitType_TotalDisabilityWaiver"),
                    Y = tdwCount
                }
            };

            var pieChart = GetPieChart(pieData);

            // The total counts distinct policies over every returned row, including rows whose
            // product code is none of the four charted benefits.
            return new GenerateGraphQueryResponse
            {
                HighChart = pieChart,
                SubSectionValues = new Dictionary<string, string>
                {
                    { "TotalIllustrationsWithOptionalBenefits", results.Select(x => x.PolicyId).GroupBy(x => x).Count().ToString() }
                }
            };
        }

        /// <summary>
        /// Same pie layout as the insured-count chart except for a vertical legend with no fixed
        /// item width and a different localized legend heading.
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
                        Text = _resourceTool.GetString("Statistics_OptionalBenefits"),
                        Style = new ItemStyle
                        {
                            TextDecoration = "underline"
                        }
                    },
                    Layout = "vertical",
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
    /// Row shape that QueryDatabase fills for the coverage-list procedure, one row per coverage,
    /// with several rows allowed per policy.
    /// </summary>
    class OptionalBenefitsUsageQueryResult
    {
        public int PolicyId { get; set; }

        public int CoverageId { get; set; }

        public CoverageProductCode ProductCode { get; set; }
    }
}
