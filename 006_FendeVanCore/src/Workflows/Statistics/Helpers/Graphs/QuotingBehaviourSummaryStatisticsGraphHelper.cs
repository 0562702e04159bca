/*
 * Summarises quoting activity as three averages per new illustration: calculations run,
 * spreadsheets generated and reports generated. GetGraph passes the filter's product, role and
 * date range to the GetUsageMetric procedure and counts the returned usage metrics by type. It
 * then divides each activity count by the NewIllustration count. The three results are shown as
 * single-point columns and also returned as invariant-formatted sub-section values.
 */
using FendeVan.Core.Infrastructure.Charts.Highcharts;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.Statistics.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Tools.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Statistics.Helpers.Graphs
{
    /// <summary>
    /// Graph helper tagged with the key QuotingBehaviourSummary. Unlike the coverage graphs, it
    /// builds its own SQL parameters, calls the procedure directly on the context, and uses the
    /// filter's product and role.
    /// </summary>
    [Bind("QuotingBehaviourSummary")]
    public class QuotingBehaviourSummaryStatisticsGraphHelper : IStatisticsGraphHelper
    {
        private readonly IProductCodeHelper _productCodeHelper;
        private readonly IResourceTool _resourceTool;
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;

        public QuotingBehaviourSummaryStatisticsGraphHelper(IProductCodeHelper productCodeHelper, IResourceTool resourceTool, IStatisticsFilterHelper statisticsFilterHelper)
        {
            _productCodeHelper = productCodeHelper;
            _resourceTool = resourceTool;
            _statisticsFilterHelper = statisticsFilterHelper;
        }

        public async Task<GenerateGraphQueryResponse> GetGraph(IFendeVanDbContext dbContext, StatisticsFilter filterEntity, CultureInfo culture, string displayOption)
        {
            // When the filter's product is "all", null is used and later sent as DBNull, so the
            // procedure receives NULL. Any other product is mapped to its product code.
            var selectedProductCode = _statisticsFilterHelper.IsAll(filterEntity.Product) ? null : _productCodeHelper.GetProductCode(filterEntity.Product);
            // Role follows the same rule: "all" becomes NULL, and any other value is passed
            // through unchanged.
            var selectedRole = _statisticsFilterHelper.IsAll(filterEntity.Role) ? null : filterEntity.Role;

            // Parameter names match the placeholders in the exec text. MetricType is always sent
            // as NULL, and the grouping below separates the metric types in memory.
            var sqlParameters = new List<SqlParameter>
            {
                new SqlParameter("@ProductCode", (object)selectedProductCode ?? DBNull.Value),
                new SqlParameter("@FromDate", filterEntity.DateFrom),
                new SqlParameter("@ToDate", filterEntity.DateTo),
                new SqlParameter("@MetricType", DBNull.Value),
                new SqlParameter("@Role", (object)selectedRole ?? DBNull.Value)
            };

            var usageMetrics = dbContext.SqlQuery<UsageMetric>("exec [dbo].[GetUsageMetric] @ProductCode, @FromDate, @ToDate, @MetricType, @Role", sqlParameters.ToArray());
            // One entry per metric type, holding that type's row count.
            var usageMetricGroups = usageMetrics.GroupBy(x => x.UsageMetricTypeNew).Select(x => new { UsageMetricTypeNew = x.Key, Count = x.Count() });

            // A metric type absent from the result yields 0 through the null-conditional and ??,
            // instead of throwing.
            var totalNewIllustrations = usageMetricGroups.FirstOrDefault(u => u.UsageMetricTypeNew == "NewIllustration")?.Count ?? 0;
            var totalRunCalcTimes = usageMetricGroups.FirstOrDefault(u => u.UsageMetricTypeNew == "RunCalcTime")?.Count ?? 0;
            var totalGenerateSpreadsheets = usageMetricGroups.FirstOrDefault(u => u.UsageMetricTypeNew == "GenerateSpreadsheet")?.Count ?? 0;
            var totalGenerateReportTimes = usageMetricGroups.FirstOrDefault(u => u.UsageMetricTypeNew == "GenerateReportTime")?.Count ?? 0;

            // Each average is rounded to one decimal: 7 calculation runs over 3 new illustrations
            // is 2.333, shown as 2.3. With no new illustrations all three averages are 0, which
            // avoids dividing by zero. Math.Round sends midpoints to the even digit, so 1 over 4
            // gives 0.2.
            var avgCalcPerIllustration = totalNewIllustrations > 0 ? Math.Round((double)totalRunCalcTimes / totalNewIllustrations, 1) : 0;
            var avgResultsDetails = totalNewIllustrations > 0 ? Math.Round((double)totalGenerateSpreadsheets / totalNewIllustrations, 1) : 0;
            var avgReports = totalNewIllustrations > 0 ? Math.Round((double)totalGenerateReportTimes / totalNewIllustrations, 1) : 0;

            // Column chart with three series of one point each over a single empty category. The
            // three averages stand side by side as one group, the legend names them, and the empty
            // tooltip header hides the blank category name.
            var highChart = new Highcharts
            {
                Chart = new Chart
                {
                    Type = ChartType.Type.Column,
                    Height = "250"
                },
                Title = new Title
                {
                    Text = ""
                },
                Credits = new Credits
                {
                    Enabled = false
                },
                Tooltip = new Tooltip
                {
                    HeaderFormat = ""
                },
                Legend = new Legend
                {
                    ItemStyle = new ItemStyle
                    {
                        FontSize = "9"
                    },
                    Layout = "horizontal",
                    SymbolHeight = 12,
                    SymbolWidth = 12,
                    SymbolRadius = 6
                },
                Series = new List<Series>
                {
                    new ColumnSeries
                    {
                        // Series names are localised; the plotted values are averages per new
                        // illustration.
                        Name = _resourceTool.GetString("Statistics_AvgCalculations"),
                        Data = new List<ColumnSeriesData>
                        {
                            new ColumnSeriesData
                            {
                                Y = avgCalcPerIllustration
                            }
                        }
                    },
                    new ColumnSeries
                    {
                        Name = _resourceTool.GetString("Statistics_AvgSpreadsheets"),
                        Data = new List<ColumnSeriesData>
                        {
                            new ColumnSeriesData
                            {
                                // GenerateSpreadsheet counts feed this average, which is returned
                                // as AverageResultDetails.
                                Y = avgResultsDetails
                            }
                        }
                    },
                    new ColumnSeries
                    {
                        Name = _resourceTool.GetString("Statistics_AvgReports"),
                        Data = new List<ColumnSeriesData>
                        {
                            new ColumnSeriesData
                            {
                                // GenerateReportTime counts feed this average, returned as
                                // AverageReports.
                                Y = avgReports
                            }
                        }
                    }
                },
                YAxis = new YAxis
                {
                    Title = new Title
                    {
                        Text = _resourceTool.GetString("Statistics_SystemActivity")
                    }
                },
                XAxis = new XAxis
                {
                    Categories = new List<string> { "" }
                }
            };

            // Invariant culture keeps the decimal separator a dot regardless of the culture
            // argument, which this method never reads.
            var subSectionValues = new Dictionary<string, string>
            {
                { "AverageCalcPerIllustration", avgCalcPerIllustration.ToString(CultureInfo.InvariantCulture) },
                { "AverageResultDetails", avgResultsDetails.ToString(CultureInfo.InvariantCulture) },
                { "AverageReports", avgReports.ToString(CultureInfo.InvariantCulture) }
            };

            return new GenerateGraphQueryResponse
            {
                HighChart = highChart,
                SubSectionValues = subSectionValues
            };
        }
    }
}
