/*
 * Legend options: layout, item width, symbol size and rounding, a title, item text style and an
 * on/off switch. The nullable types let an unset option be told apart from zero or false.
 */
namespace FendeVan.Core.Infrastructure.Charts.Highcharts
{
    public class Legend
    {
        public double? ItemWidth
        {
            get;
            set;
        }

        public string Layout
        {
            get;
            set;
        }

        public Title Title
        {
            get;
            set;
        }

        public double? SymbolHeight
        {
            get;
            set;
        }

        public double? SymbolWidth
        {
            get;
            set;
        }

        public double? SymbolRadius
        {
            get;
            set;
        }

        public ItemStyle ItemStyle
        {
            get;
            set;
        }

        public bool? Enabled
        {
            get;
            set;
        }
    }
}
