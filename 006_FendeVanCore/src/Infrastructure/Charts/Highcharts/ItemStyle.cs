/*
 * Text styling for legend items.
 */
using Newtonsoft.Json;

namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class ItemStyle
    {
        public string FontSize
        {
            get;
            set;
        }

        /// <summary>
        /// Mapped to the CSS-style hyphenated key, since the C# name would serialize without the
        /// hyphen.
        /// </summary>
        [JsonProperty(PropertyName = "text-decoration")]
        public string TextDecoration
        {
            get;
            set;
        }
    }
}
