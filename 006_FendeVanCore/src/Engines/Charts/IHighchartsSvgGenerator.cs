/*
 * Turns Highcharts chart option text, optionally with global options, into an SVG string.
 */
namespace FendeVan.Core.Engines.Charts
{
    public interface IHighchartsSvgGenerator
    {
        string Generate(string chartOptions);
        string Generate(string chartOptions, string globalOptions);
    }
}
