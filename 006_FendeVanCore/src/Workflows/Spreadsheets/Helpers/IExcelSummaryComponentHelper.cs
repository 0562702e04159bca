/*
 * Declares an awaitable build of the list of spreadsheet sections for one policy id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Spreadsheets.Common;

namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    public interface IExcelSummaryComponentHelper
    {
        Task<List<ExcelSection>> GetSections(int policyId);
    }
}
