/*
 * Builds a pie chart of how many "NewIllustration" usage rows each available product has between
 * the filter's dates, optionally narrowed to one product and one role, plus a label-to-text list
 * for display under the chart. The GetUsageMetric procedure is called once, and its rows are
 * grouped by product code. The available-product list is then projected twice, once into pie
 * slices and once into a sorted dictionary. Available products with no rows still appear with a
 * count of zero, and rows whose product code matches no available product are left out of both.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Statistics.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Charts.Highcharts;
using FendeVan.Core.Models;
using FendeVan.Core.Tools.Interfaces;
using System;
using System.Threading.Tasks;
using System.Linq;
// ReSharper disable PossibleInvalidOperationException
// ReSharper disable CoVariantArrayConversion

namespace FendeVan.Core.Workflows.Statistics.Helpers.Graphs
{
    [Bind("ProductUsage")]
    public class ProductUsageStatisticsGraphHelper : IStatisticsGraphHelper
    {
        private readonly IProductCodeHelper _productCodeHelper;
        private readonly IResourceTool _resourceTool;
        private readonly IStatisticsFilterHelper _statisticsFilterHelper;
        // ReSharper disable once SuggestBaseTypeForParameter

        public ProductUsageStatisticsGraphHelper(
            IProductCodeHelper productCodeHelper, 
            IResourceTool resourceTool,
            IStatisticsFilterHelper statisticsFilterHelper
        )
        {
            _productCodeHelper = productCodeHelper;
            _resourceTool = resourceTool;
            _statisticsFilterHelper = statisticsFilterHelper;
        }


        /// <summary>
        /// The culture and displayOption arguments are not read.
        /// </summary>
        public async Task<GenerateGraphQueryResponse> GetGraph(
            IFendeVanDbContext dbContext, StatisticsFilter filterEntity, CultureInfo culture, string displayOption
        )
        {
            // NULL or * means no product code specified.
            var productCode = _statisticsFilterHelper.IsAll(filterEntity.Product) ? null : _productCodeHelper.GetProductCode(filterEntity.Product);

            // NULL or * means no user role specified.
            var selectedRole = _statisticsFilterHelper.IsAll(filterEntity.Role) ? null : filterEntity.Role;

            var queryParameters = new List<SqlParameter>
            {
                new SqlParameter("@ProductCode", (object)productCode ?? DBNull.Value),
                new SqlParameter("@FromDate", filterEntity.DateFrom),
                new SqlParameter("@ToDate", filterEntity.DateTo),
                new SqlParameter("@MetricType", "NewIllustration"),
                new SqlParameter("@Role", (object)selectedRole ?? DBNull.Value)
            };

            const string query = "exec [dbo].[GetUsageMetric] @ProductCode, @FromDate, @ToDate, @MetricType, @Role";

            // The grouped query below is a deferred LINQ query, so each FirstOrDefault lookup
            // regroups dbResult.
            var dbResult = dbContext.SqlQuery<Core.Models.UsageMetric>(query, queryParameters.ToArray());


            // Store the usage count per product code, based on which we can build the graphs
            var illustrationCountPerProductCode = dbResult.GroupBy(x=>x.ProductCode).Select(x=>new { Key= x.Key, Count = x.Count()});

            // get all the available products
            var allUsageMetric = _statisticsFilterHelper.GetAvailableProducts();

            // Each available product's Key becomes the slice name, and its Value is matched
            // against the grouped ProductCode. Example: rows with codes A, A, B and available
            // products {"Alpha"→A, "Gamma"→C} give Alpha 2 and Gamma 0, and the B rows are
            // dropped.
            var illustrationCountPerProducts = allUsageMetric.Select(x=> new PieSeriesData()
            {
                Name = x.Key,
                Y = illustrationCountPerProductCode.FirstOrDefault(u=>u.Key == x.Value)?.Count ?? 0
            }).ToList();


            // Update the illustration count for displaying in the list below the graph
            var illustrationsLabel = _resourceTool.GetString("Statistics_LegendIllustrations");

            // Value is sorted as a number, so "10" sorts above "9". Ties on count
            // fall back to the label. ToDictionary throws if two available products share a
            // display name.
            var subSectionValues = allUsageMetric.Select(x=> new
            {
                
                Label = x.Key,
                Value = illustrationCountPerProductCode.FirstOrDefault(u => u.Key == x.Value)?.Count ?? 0
            }).OrderByDescending(v=>v.Value).ThenBy(x=>x.Label).ToDictionary(x => x.Label, x => x.Value + " " + illustrationsLabel);

            // Legend and data labels are both disabled and the title is empty, so the chart itself
            // shows no text. The returned sub-section values carry the per-product counts in
            // readable form.
            var highChart = new Highcharts
            {
                Chart = new Chart
                {
                    PlotBackgroundColor = null,
                    PlotBorderWidth = null,
                    PlotShadow = new Shadow() {Enabled = false},
                    Type = ChartType.Type.Pie,
                    Height = "250"
                },
                Credits = new Credits() {Enabled = false},
                Title = new Title() {Text = ""},
                Legend = new Legend()
                {
                    Enabled = false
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
                        ShowInLegend = true
                    }
                },

                Series = new List<Series>
                {
                    new PieSeries { Name = _resourceTool.GetString("Statistics_Illustrations"), Data = illustrationCountPerProducts }
                }
            };


            // The SubSectionValues dictionary keeps the count-descending, label-ascending order it
            // was built in when read in insertion order.
            return new GenerateGraphQueryResponse
            {
                HighChart = highChart,
                SubSectionTitle = _resourceTool.GetString("LifeProductUsageSubTitle"),
                SubSectionValues = subSectionValues
            };
        }

    }
}
