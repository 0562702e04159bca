/*
 * Title text with an ItemStyle; YAxis uses it for its axis title.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class Title
    {
        public string Text { get; set; }
        public ItemStyle Style { get; set; }
    }
}
