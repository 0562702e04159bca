/*
 * Declares an awaitable, parameterless fetch of a scenario string for spreadsheet export.
 */
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    public interface IExportToExcelScenarioHelper
    {
        Task<string> GetScenario();
    }
}
