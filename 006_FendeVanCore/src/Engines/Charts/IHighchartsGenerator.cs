/*
 * Generate returns a string built from chart and global option strings; the script name and format
 * default to highcharts-convert.js and SVG.
 */
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Engines.Charts
{
    public interface IHighchartsGenerator
    {
        string Generate(string chartOptions, string globalOptions, string highchartsConvertFileName = "highcharts-convert.js", GraphicFormat graphicFormat = GraphicFormat.SVG);
    }
}
