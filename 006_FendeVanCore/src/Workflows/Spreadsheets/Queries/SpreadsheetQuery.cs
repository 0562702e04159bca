/*
 * Spreadsheet query request carrying the policy, the agent, and the choice of calculation result.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Spreadsheets.Queries
{
    /// <summary>
    /// Query to retrieve all values from Policies/Compares to display in the Spreadsheet component
    /// </summary>
    public class SpreadsheetQuery : IAsyncRequest<SpreadsheetQueryResponse>
    {
        public int PolicyId { get; set; }
        public bool IsCompare { get; set; }
        public string AgentCode { get; set; }
        public bool FilterColumn { get; set; }
        public int AgentId { get; set; }
        /// <summary>
        /// CalcResponseKey, IllustrationLevel and Scenario mirror the fields of the same names on
        /// ExportToExcelCommand.
        /// </summary>
        public string CalcResponseKey { get; set; }
        public string IllustrationLevel { get; set; }
        public string Scenario { get; set; }
    }
}
