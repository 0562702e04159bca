/*
 * Static factory that builds Highcharts series, axis and options objects with fixed styling, so
 * callers supply only data, names, colours and limits. Every series builder sets showInLegend to
 * false, and the line and area builders also turn point markers off. The y-axis builders return
 * lists. The left axis comes first and the opposite right axis second, which matches the yAxis
 * indexes 0 and 1 that series use. Global options carry only the culture's currency group
 * separator for thousands.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FendeVan.Core.Workflows.Graphs.Queries.HighChart
{
    /// <summary>
    /// Zie voorbeeld Cascaded Columns - Stacked + Grouped op http://www.highcharts.com/demo/column-stacked
    /// </summary>
    public static class HighChartHelper
    {
        /// <summary>
        /// Builds a stepped line with markers off, so values show as flat runs that jump at each
        /// point rather than sloping between them.
        /// </summary>
        public static HighChartLineSeries GetLineSeries(
            int axis,
            string name,
            string id,
            bool visible,
            string color,
            decimal?[] data)
        {
            return new HighChartLineSeries
            {
                marker = new HighChartMarker { enabled = false },
                color = color,
                data = data,
                name = name,
                yAxis = axis,
                id = id,
                type = "line",
                step = true,
                visible = visible,
                showInLegend = false
            };
        }

        /// <summary>
        /// Builds a column series. Columns sharing the same stack string pile on top of each other,
        /// and different stack strings stand side by side; this is how stacked and grouped bars are
        /// combined. A null barWidth leaves column width to the chart.
        /// </summary>
        public static HighChartColumnSeries GetColumnSeries(
            int? barWidth,
            int axis,
            string name,
            string id,
            bool visible,
            string color,
            decimal?[] data,
            string stack,
            int zIndex)
        {
            // borderWidth is fixed at 0 so stacked segments touch without outlines, and zIndex
            // orders this series against overlapping ones.
            return new HighChartColumnSeries
            {
                name = name,
                data = data,
                yAxis = axis,
                id = id,
                type = "column",
                pointWidth = barWidth,
                color = color,
                visible = visible,
                stack = stack,
                showInLegend = false,
                zIndex = zIndex,
                borderWidth = 0
            };
        }

        /// <summary>
        /// Builds an area series with markers off. The line and fill colours are each given as a
        /// gradient, but both stops in each gradient use the same colour, so the result renders as
        /// a solid colour.
        /// </summary>
        public static HighChartAreaSeries GetAreaSeries(
            int axis,
            string name,
            string id,
            bool visible,
            string lineColor,
            string color,
            decimal?[] data)
        {
            // The gradient vector runs from (0,0) to (0,1), that is, top to bottom. The stops at
            // offsets "0" and "1" share one colour, so no visible blend occurs.
            return new HighChartAreaSeries
            {
                marker = new HighChartMarker { enabled = false },
                lineColor = new HighChartColor
                {
                    linearGradient = new HighChartLinearGradient
                    {
                        x1 = 0,
                        x2 = 0,
                        y1 = 0,
                        y2 = 1
                    },
                    stops = new[]
                {
                    new[]
                    {
                        "0",
                        lineColor
                    },
                    new[]
                    {
                        "1",
                        lineColor
                    }
                },
                },
                color = new HighChartColor
                {
                    linearGradient = new HighChartLinearGradient
                    {
                        x1 = 0,
                        x2 = 0,
                        y1 = 0,
                        y2 = 1
                    },
                    stops = new[]
                    {
                        new[]
                        {
                            "0",
                            color
                        },
                        new[]
                        {
                            "1",
                            color
                        }
                    },
                },
                data = data,
                name = name,
                yAxis = axis,
                id = id,
                type = "area",
                visible = visible,
                showInLegend = false
                
            };
        }

        /// <summary>
        /// Builds the x axis with bold title text. gridLineWidth defaults to 1, and categories and
        /// title may be null; a null title still emits a text key because the title's text member
        /// is always included.
        /// </summary>
        public static HighChartAxis GetxAxis(int? tickInterval, string[] categories = null, string title = null, int gridLineWidth = 1)
        {
            return new HighChartAxis
            {
                gridLineWidth = gridLineWidth,
                minorGridLineWidth = 1,
                title = new HighChartTitle
                {
                    text = title,
                    style = new HighChartStyle { fontWeight = "bold" }
                },
                tickInterval = tickInterval == null ? (decimal?)null : tickInterval.GetValueOrDefault(),
                tickLength = 0,
                categories = categories
            };
        }

        private static string GetFormat()
        {
            // Returns a fixed label format with no currency symbol, used by both y-axis builders.
            return "{value:point.y:.0f}";
        }

        /// <summary>
        /// Builds a currency label format from the culture's region. The culture must be specific,
        /// such as en-US, because RegionInfo built from a neutral culture's LCID throws.
        /// </summary>
        private static string GetFormat(CultureInfo culture)
        {
            var regionInfo = new RegionInfo(culture.LCID);

            // The test is a substring match on the lower-cased culture name. For en-US it gives "$
            // {value:point.y:,.0f}", with the symbol placed first.
            if (culture.Name.ToLowerInvariant().Contains("en"))
            {
                return regionInfo.CurrencySymbol + " {value:point.y:,.0f}";
            }

            // Any other culture gets the symbol after the number; de-DE gives
            // "{value:point.y:,.0f} €".
            return "{value:point.y:,.0f} " + regionInfo.CurrencySymbol;
        }

        private static string GetThousandSeparator(CultureInfo culture)
        {
            // Uses the currency group separator: "," for en-US and "." for de-DE.
            return culture.NumberFormat.CurrencyGroupSeparator;
        }

        /// <summary>
        /// Concatenates left and right into one list. The left axis must come first so that index 0
        /// refers to it and index 1 to the right axis.
        /// </summary>
        public static List<HighChartAxis> GetyAxis(decimal? maxLeft, decimal? maxRight, decimal? tickIntervalLeft, decimal? tickIntervalRight, string leftAxisText, string rightAxisText, CultureInfo culture)
        {
            var leftAxis = GetLeftyAxis(maxLeft, tickIntervalLeft, leftAxisText, culture);

            leftAxis.AddRange(GetRightyAxis(maxRight, tickIntervalRight, rightAxisText, culture));

            return leftAxis;
        }

        /// <summary>
        /// Returns a one-element list so it can be combined with the right axis. min is fixed at 0,
        /// and a null max or tick interval is omitted so the chart chooses them.
        /// </summary>
        public static List<HighChartAxis> GetLeftyAxis(decimal? maxLeft, decimal? tickIntervalLeft, string leftAxisText, CultureInfo culture)
        {
            var leftAxis = new List<HighChartAxis>();

            // Unlike the right axis, this one sets a minor grid width and a 12px title font size.
            leftAxis.Add(new HighChartAxis
            {
                gridLineWidth = 1,
                minorGridLineWidth = 1,
                min = 0,
                max = maxLeft,
                tickInterval = tickIntervalLeft,
                title = new HighChartTitle { text = leftAxisText, style = new HighChartStyle { fontWeight = "bold", fontSize = "12px" } },
                labels = new HighChartLabels { format = GetFormat() }
            });

            return leftAxis;
        }

        /// <summary>
        /// Returns a one-element list with opposite set, so the axis draws on the right side. min
        /// is fixed at 0, and the title is bold without a set font size.
        /// </summary>
        public static List<HighChartAxis> GetRightyAxis(decimal? maxRight, decimal? tickIntervalRight, string rightAxisText, CultureInfo culture)
        {
            var leftAxis = new List<HighChartAxis>();   
            leftAxis.Add(new HighChartAxis
            {
                gridLineWidth = 1,
                min = 0,
                max = maxRight,
                tickInterval = tickIntervalRight,
                title = new HighChartTitle { text = rightAxisText, style = new HighChartStyle { fontWeight = "bold" } },
                labels = new HighChartLabels { format = GetFormat() },
                opposite = true
            });

            return leftAxis;
        }

        /// <summary>
        /// Options carry only the language settings; chart is left null and is omitted when
        /// serialised.
        /// </summary>
        public static HighChartOptions GetOptions(CultureInfo culture)
        {
            return new HighChartOptions
            {
                lang = new HighChartLang { thousandsSep = GetThousandSeparator(culture) }
            };
        }
    }
}
