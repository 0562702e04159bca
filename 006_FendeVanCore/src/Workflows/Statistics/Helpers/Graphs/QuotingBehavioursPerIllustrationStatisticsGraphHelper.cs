/*
 * Builds a column chart that shows, for each calendar month in the filter range, the average
 * number of calculation, spreadsheet and report events per policy, optionally narrowed by product
 * and role. GetPeriodList makes the month-name categories for the x-axis. GetPeriodValues walks
 * the same months, calling AddValuesForDateRange once per slice; each call runs GetUsageMetric for
 * that slice and appends one point to each of the three series held in a
 * QuotingBehaviourValueResult. Categories and points come from separate loops and line up only
 * while both yield one entry per month. DateFrom and DateTo must have values, because .Value
 * throws on null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Statistics.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Charts.Highcharts;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.Statistics.Helpers.Graphs
{
    [Bind("QuotingBehavioursPerIllustration")]
    public class QuotingBehavioursPerIllustrationStatisticsGraphHelper : IStatisticsGraphHelper
    {
        private readonly IProductCodeHelper _productCodeHelper;
        private readonly IResourceTool _resourceTool;
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;
        // ReSharper disable once SuggestBaseTypeForParameter

        public QuotingBehavioursPerIllustrationStatisticsGraphHelper(
            IProductCodeHelper productCodeHelper,
            IResourceTool resourceTool,
            IStatisticsFilterHelper statisticsFilterHelper
        )
        {
            _productCodeHelper = productCodeHelper;
            _resourceTool = resourceTool;
            _statisticsFilterHelper = statisticsFilterHelper;
        }

        public async Task<GenerateGraphQueryResponse> GetGraph(IFendeVanDbContext dbContext,
            StatisticsFilter filterEntity, CultureInfo culture, string displayOption = null)
        {
            // NULL or * means no product code specified.
            var productCode = _statisticsFilterHelper.IsAll(filterEntity.Product) ? null : _productCodeHelper.GetProductCode(filterEntity.Product);

            // NULL or * means no user role specified.
            var role = _statisticsFilterHelper.IsAll(filterEntity.Role) ? null : filterEntity.Role;

            // Both dates are cut to midnight, so any time of day in the filter is dropped before
            // the periods are built.
            var periodList = await GetPeriodList(filterEntity.DateFrom.Value.Date, filterEntity.DateTo.Value.Date);
            var quotingBehaviourValueResult = await GetPeriodValues(filterEntity.DateFrom.Value.Date,
                filterEntity.DateTo.Value.Date, productCode, role, dbContext);
            
            // Series order here is fixed as calculations, spreadsheets, reports. A 12-pixel legend
            // symbol with radius 6 draws as a circle.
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
                Credits = new Credits { Enabled = false },
                Legend = new Legend()
                {
                    ItemStyle = new ItemStyle()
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
                    new ColumnSeries {Name =  _resourceTool.GetString("Statistics_AvgCalculations"), Data = quotingBehaviourValueResult.Calculations},
                    new ColumnSeries {Name = _resourceTool.GetString("Statistics_AvgSpreadsheets"), Data = quotingBehaviourValueResult.Spreadsheets},
                    new ColumnSeries {Name = _resourceTool.GetString("Statistics_AvgReports"), Data = quotingBehaviourValueResult.Reports}
                },
                YAxis = new YAxis
                {
                    Title = new Title()
                    {
                        Text = ""
                    }
                },
                XAxis = new XAxis()
                {
                    Categories = periodList
                }
            };

            return new GenerateGraphQueryResponse
            {
                HighChart = highChart
            };
        }

        /// <summary>
        /// Splits the range at month starts and adds one point per slice. Example: Jan 15 to Mar 10
        /// gives three slices, Jan 15–Feb 1, Feb 1–Mar 1 and Mar 1–Mar 10, matching the three month
        /// names from GetPeriodList.
        /// </summary>
        private async Task<QuotingBehaviourValueResult> GetPeriodValues(DateTime dateFrom, DateTime dateTo,
            string productCode, string role, IFendeVanDbContext dbContext
        )
        {
            // The first boundary is the first day of the month after dateFrom.
            var endPeriod = new DateTime(dateFrom.Year, dateFrom.Month, 1);
            endPeriod = endPeriod.AddMonths(1);

            var startPeriod = dateFrom;
            var valueResult = new QuotingBehaviourValueResult();

            // Each boundary date is the ToDate of one call and the FromDate of the next.
            while (endPeriod < dateTo)
            {
                valueResult = await AddValuesForDateRange(valueResult, productCode, role, startPeriod, endPeriod, dbContext);

                startPeriod = endPeriod;
                endPeriod = endPeriod.AddMonths(1);
            }

            // The last slice, from the final boundary to dateTo, is always added, so at least one
            // point per series is produced.
            valueResult = await AddValuesForDateRange(valueResult, productCode, role, startPeriod, dateTo, dbContext);
            return valueResult;
        }

        /// <summary>
        /// Appends to the passed-in object and returns that same object.
        /// </summary>
        private async Task<QuotingBehaviourValueResult> AddValuesForDateRange(
            QuotingBehaviourValueResult valueResult, string productCode, string role, DateTime startPeriod, DateTime endPeriod,
            IFendeVanDbContext dbContext
        )
        {
            // MetricType is sent as SQL NULL, and the rows are later told apart by
            // UsageMetricTypeNew.
            var queryParameters = new List<SqlParameter>
            {
                new SqlParameter("@ProductCode", (object)productCode ?? DBNull.Value),
                new SqlParameter("@FromDate", startPeriod),
                new SqlParameter("@ToDate", endPeriod),
                new SqlParameter("@MetricType", DBNull.Value),
                new SqlParameter("@Role", (object)role ?? DBNull.Value)
            };

            const string query = "exec [dbo].[GetUsageMetric] @ProductCode, @FromDate, @ToDate, @MetricType, @Role";

            // Groups rows per policy, then counts that policy's rows per metric type.
            var results = dbContext.SqlQuery<Core.Models.UsageMetric>(query, queryParameters.ToArray()).GroupBy(x => x.PolicyId)
                .Select(x => new { 
                    PolicyId = x.Key,
                    Results = x.GroupBy(y => y.UsageMetricTypeNew).Select(z => new { 
                        Key = z.Key, 
                        Count = z.Count() 
                    }) 
                });

            // Averages per-policy counts, with a policy lacking a type counting as 0. Example: P1
            // with 3 RunCalcTime rows and P2 with none gives (3+0)/2 = 1.5. The Any() guard is
            // needed because Average on an empty sequence throws.
            var averageCalculations = results.Any() ? results.Average(x => x.Results.FirstOrDefault(y => y.Key == "RunCalcTime")?.Count ?? 0.0) : 0.0;
            var averageSpreadsheets = results.Any() ? results.Average(x => x.Results.FirstOrDefault(y => y.Key == "GenerateSpreadsheet")?.Count ?? 0.0) : 0.0;
            var averageReports = results.Any() ? results.Average(x => x.Results.FirstOrDefault(y => y.Key == "GenerateReportTime")?.Count ?? 0.0) : 0.0;

            // Name stays empty because the x-axis categories label the columns. Math.Round uses
            // banker's rounding, so 1.25 becomes 1.2.
            valueResult.Calculations.Add(new ColumnSeriesData
            {
                Name = "",
                Y = Math.Round(averageCalculations, 1)
            });

            valueResult.Spreadsheets.Add(new ColumnSeriesData
            {
                Name = "",
                Y = Math.Round(averageSpreadsheets, 1)
            });

            valueResult.Reports.Add(new ColumnSeriesData
            {
                Name = "",
                Y = Math.Round(averageReports, 1)
            });

            return valueResult;
        }

        /// <summary>
        /// Month names come from CultureInfo.CurrentCulture, not from the culture argument passed
        /// to GetGraph.
        /// </summary>
        private async Task<List<string>> GetPeriodList(DateTime startDate, DateTime endDate)
        {

            var cultureInfo = new CultureInfo(CultureInfo.CurrentCulture.Name);

            // fr-CA and es-MX are swapped for fr-FR and es-ES for month names; every other culture
            // is used as it is.
            switch (CultureInfo.CurrentCulture.Name)
            {
                case "fr-CA":
                    cultureInfo = new CultureInfo("fr-FR");
                    break;
                case "es-MX":
                    cultureInfo = new CultureInfo("es-ES");
                    break;
            }

            var dateTimeFormat = cultureInfo.DateTimeFormat;
            
            // Starts at the first of the start month, so a partial first month still gets a
            // category.
            var currentDate = new DateTime(startDate.Year, startDate.Month, 1);
            var itemsToShow = new List<string>();
            while (currentDate < endDate) // Loop while date is less than end date
            {
                // Only the month name is added, with no year, so a range longer than a year
                // repeats names.
                itemsToShow.Add(dateTimeFormat.GetMonthName(currentDate.Month));
                currentDate = currentDate.AddMonths(1); // Increase currentDate by 1 month.
            }
            return itemsToShow;
        }

        /// <summary>
        /// Holds the three series. After each AddValuesForDateRange call all three lists are one
        /// entry longer. The properties are get-only, so the lists can be added to but not
        /// replaced.
        /// </summary>
        private class QuotingBehaviourValueResult
        {
            public List<ColumnSeriesData> Calculations { get; }
            public List<ColumnSeriesData> Spreadsheets { get; }
            public List<ColumnSeriesData> Reports { get; }

            public QuotingBehaviourValueResult()
            {
                Calculations = new List<ColumnSeriesData>();
                Spreadsheets = new List<ColumnSeriesData>();
                Reports = new List<ColumnSeriesData>();
            }
        }
    }
}
