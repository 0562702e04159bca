/*
 * One selectable column option for a spreadsheet filter: display text, value, and enabled and
 * selected flags.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Common
{
    public class SpreadsheetColumnsFilterItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public bool IsEnabled { get; set; }
        public bool Selected { get; set; }
    }
}
