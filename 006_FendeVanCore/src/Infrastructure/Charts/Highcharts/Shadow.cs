/*
 * One optional flag, Enabled, left null when not set.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class Shadow
    {
        public bool? Enabled { get; set; }
    }
}
