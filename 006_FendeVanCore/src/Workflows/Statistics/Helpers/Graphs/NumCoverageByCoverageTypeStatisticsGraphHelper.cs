/*
 * Builds a two-ring pie chart of coverage counts. The inner pie has one slice per available
 * product, and the outer ring has one slice per base coverage product of each product. GetGraph
 * fetches coverage rows for all available products in one stored-procedure call, then slices that
 * single result in memory by product code and coverage short name. Each slice's Y is its row count
 * and its ExtraValue is its count of distinct policies, which GetPieChart's tooltip shows as
 * illustrations. The count of distinct policies across all rows is returned as a sub-section value
 * beside the chart.
 */
using FendeVan.Core.Infrastructure.Charts.Highcharts;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.Statistics.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Statistics.Helpers.Graphs
{
    /// <summary>
    /// Graph helper tagged with the key NumCoverageByCoverageType. Products come from
    /// GetAvailableProducts rather than from the filter's Product field, and the filter entity is
    /// only handed on to QueryDatabase.
    /// </summary>
    [Bind("NumCoverageByCoverageType")]
    public class NumCoverageByCoverageTypeStatisticsGraphHelper : IStatisticsGraphHelper
    {
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;
        private readonly IStatisticsQueryHelper _statisticsQueryHelper;
        private readonly ICoverageProductManager _coverageProductManager;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IResourceTool _resourceTool;
        private readonly IProductCodeHelper _productCodeHelper;

        public NumCoverageByCoverageTypeStatisticsGraphHelper(IStatisticsFilterHelper statisticsFilterHelper, IStatisticsQueryHelper statisticsQueryHelper, IProductCodeHelper productCodeHelper, ICoverageProductManager coverageProductManager, IFendeVanKernel fendeVanKernel, IResourceTool resourceTool)
        {
            _statisticsFilterHelper = statisticsFilterHelper;
            _statisticsQueryHelper = statisticsQueryHelper;
            _productCodeHelper = productCodeHelper;
            _coverageProductManager = coverageProductManager;
            _fendeVanKernel = fendeVanKernel;
            _resourceTool = resourceTool;
        }

        /// <summary>
        /// The culture and displayOption arguments are not read. Slices follow the order of
        /// GetAvailableProducts, and each product's coverage slices are appended to the outer ring
        /// in that same product order.
        /// </summary>
        public async Task<GenerateGraphQueryResponse> GetGraph(IFendeVanDbContext dbContext, StatisticsFilter filterEntity, CultureInfo culture, string displayOption)
        {
            var availableProducts = _statisticsFilterHelper.GetAvailableProducts();
            // Joins every available product code with commas into one parameter, e.g. codes "A"
            // and "B" become "A,B". Aggregate without a seed throws when GetAvailableProducts
            // returns nothing.
            var selectedProductCode = availableProducts.Select(x => x.Value).Aggregate((i, j) => i + "," + j);
            // Positional parameter list for the GetListOfCoverages call; QueryDatabase receives
            // the joined product codes and CoverageType.Coverage as the values to supply.
            var sqlCommand = $"GetListOfCoverages @ProductCode, @FromDate, @ToDate, @Role, @CoverageType";
            var coverageType = CoverageType.Coverage;
            var queryResponse = _statisticsQueryHelper.QueryDatabase<NumIllustrationsByCoverageTypeQueryResult>(dbContext, filterEntity, sqlCommand, selectedProductCode, coverageType);

            // Inner pie at half the plot size; its slices appear in the legend through the
            // plot-level ShowInLegend.
            var productPieSeries = new PieSeries
            {
                Name = _resourceTool.GetString("Statistics_PlanTypes"),
                Size = "50%",
            };

            // Outer ring drawn between 60% and 80% of the plot, around the inner pie. ShowInLegend
            // false keeps coverage names out of the legend, so the legend lists only products.
            var coveragePieSeries = new PieSeries
            {
                Name = _resourceTool.GetString("Statistics_PlanTypes"),
                Size = "80%",
                InnerSize = "60%",
                ShowInLegend = false
            };

            foreach (var productInfo in availableProducts)
            {
                // Rows for one product, matched on product code. Rows whose code is not among the
                // available products are left out of both rings but still count toward
                // TotalIllustrations.
                var productGroup = queryResponse.Where(x => x.PolicyProductCode == productInfo.Value).ToList();

                var totalIllustrationCount = productGroup.Count;
                // Row count versus distinct PolicyId count: rows for policies 1, 1 and 2 give Y 3
                // and ExtraValue 2.
                var uniqueIllustrationCount = productGroup.GroupBy(x => x.PolicyId).Count();

                // Key serves as the slice's display name and Value as the product code, as the two
                // uses in this loop show.
                productPieSeries.Data.Add(new PieSeriesData
                {
                    Name = productInfo.Key,
                    Y = totalIllustrationCount,
                    ExtraValue = (double)uniqueIllustrationCount
                });

                // The policy product is resolved through the kernel on each pass, and its base
                // coverage products decide which outer-ring slices this product gets.
                var policyProduct = _fendeVanKernel.Get<IPolicyProductHelper>().GetPolicyProduct(productInfo.Value, null);
                // Coverage products that share a ShortName are collapsed to the first one, because
                // rows are matched only by ShortName and duplicates would add repeated slices with
                // identical counts.
                var availableCoverageProducts = _coverageProductManager.AllAvailableCoverageProducts(CoverageProductCode.Base, null, policyProduct).GroupBy(x => x.ShortName).Select(x => x.First());
                foreach (var coverageProduct in availableCoverageProducts)
                {
                    var coverageProductIdentifier = coverageProduct.CoverageProductIdentifier();
                    var coverageSeriesName = _productCodeHelper.GetTermName(productInfo.Value, coverageProductIdentifier);
                    // A coverage with no rows still gets a slice with Y 0. Rows whose ShortName
                    // matches none of the listed coverage products count toward the product slice
                    // but not toward the ring.
                    var coverageProductGroup = productGroup.Where(x => x.ShortName == coverageProduct.ShortName).ToList();

                    var totalCoverageCount = coverageProductGroup.Count;

                    var uniqueCoverageCount = coverageProductGroup.GroupBy(x => x.PolicyId).Count();

                    coveragePieSeries.Data.Add(new PieSeriesData
                    {
                        Name = coverageSeriesName,
                        Y = totalCoverageCount,
                        ExtraValue = (double)uniqueCoverageCount
                    });
                }
            }

            // The product series is passed first, so it is drawn as the inner pie beneath the
            // coverage ring.
            var highChart = GetPieChart(productPieSeries, coveragePieSeries);
            // Counts distinct policies over the whole result, so a policy with several coverages
            // counts once.
            var subSectionValues = new Dictionary<string, string>
            {
                { "TotalIllustrations", queryResponse.GroupBy(x => x.PolicyId).Count().ToString() }
            };

            return new GenerateGraphQueryResponse
            {
                HighChart = highChart,
                SubSectionValues = subSectionValues
            };
        }

        private Highcharts GetPieChart(PieSeries productPieSeries, PieSeries coverageOptionsPieSeries)
        {
            // Localised label for the tooltip's second line.
            var illustrationsString = _resourceTool.GetString("Statistics_Illustrations");

            // The tooltip shows the series name with point.y, then the illustrations label with
            // point.extraValue, which is the distinct-policy count set in GetGraph. The legend
            // click handler calls preventDefault, so clicking a product in the legend does not
            // hide its slice. The Size set on each series takes precedence over the plot-level
            // Size of 150.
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
                Tooltip = new Tooltip
                {
                    PointFormat = "● {series.name}: <b>{point.y}</b><br/>● " + illustrationsString + ": <b>{point.extraValue}</b>"
                },
                Legend = new Legend
                {
                    Title = new Title
                    {
                        Text = _resourceTool.GetString("Statistics_LegendTitle_Products"),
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
                        Size = 150,
                        Point = new PlotOptionsPiePoint
                        {
                            Events = new PlotOptionsPiePointEvents()
                            {
                                LegendItemClick = "function(event){ event.preventDefault() }"
                            }
                        }
                    }
                },
                Series = new List<Series>
                {
                    productPieSeries,
                    coverageOptionsPieSeries
                }
            };
        }
    }

    /// <summary>
    /// One row of GetListOfCoverages output. GetGraph treats each row as one coverage, PolicyId as
    /// the illustration it belongs to, and ShortName as the coverage key.
    /// </summary>
    internal class NumIllustrationsByCoverageTypeQueryResult
    {
        public string PolicyProductCode { get; set; }
        public int PolicyId { get; set; }
        public int CoverageId { get; set; }
        public string ShortName { get; set; }
    }
}
