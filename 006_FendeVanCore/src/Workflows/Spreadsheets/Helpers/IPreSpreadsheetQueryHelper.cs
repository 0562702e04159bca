using System.Security.Principal;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Spreadsheets.Helpers.Information;

namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    /// <summary>
    /// Defines methods to get specific data before getting spreadsheet values.
    /// </summary>
    public interface IPreSpreadsheetQueryHelper
    {
        /// <summary>
        /// Returns data needed before the spreadsheet values are read; isCalcEnabled and the user
        /// decide what is loaded.
        /// </summary>
        Task<PreSpreadsheetQueryInformation> Execute(int policyId, bool isCalcEnabled, IPrincipal user);

        /// <summary>
        /// Resets the policy's spreadsheet filter to its default.
        /// </summary>
        void SetFilterToDefault(int policyId);
    }
}
