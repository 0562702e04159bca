/*
 * Options for the chart's credits label, which can be switched on or off.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class Credits
    {
        public bool? Enabled
        {
            get;
            set;
        }
    }
}
