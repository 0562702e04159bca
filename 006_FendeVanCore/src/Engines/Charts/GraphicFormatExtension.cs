using System.ComponentModel;
using System.Reflection;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Engines.Charts
{
    public static class GraphicFormatExtension
    {
        /// <summary>
        /// The file type Highcharts writes for the format, as its Description gives it ("png", "svg").
        /// </summary>
        public static string ToGraphicFormat(this GraphicFormat graphicFormat)
        {
            return typeof(GraphicFormat).GetField(graphicFormat.ToString()).GetCustomAttribute<DescriptionAttribute>().Description;
        }
    }
}
