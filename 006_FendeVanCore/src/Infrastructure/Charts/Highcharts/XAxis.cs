/*
 * Category labels for the x axis, null until a list is assigned.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class XAxis
    {
        public List<string> Categories { get; set; }
    }
}
