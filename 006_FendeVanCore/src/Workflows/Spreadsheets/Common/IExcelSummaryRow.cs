/*
 * Describes one summary spreadsheet row through its formula, label, value and format string.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Common
{
    public interface IExcelSummaryRow
    {
        string Formula { get; }

        string Label { get; }

        object GetValue();

        string GetFormat();
    }
}
