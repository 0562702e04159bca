/*
 * An empty base type that PieSeries derives from; it adds no members.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class Series
    {
    }
}
