/*
 * Declares a lookup of a column's format string by source type and column name.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    public interface ISpreadsheetColumnFormatHelper
    {
        string GetColumnFormat(System.Type source, string columnName);
    }
}
