/*
 * Declares a blocking authorization check for spreadsheet export, by agent id.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    public interface IExportToExcelAuthorizeHelper
    {
        bool IsAuthorized(int agentId);
    }
}
