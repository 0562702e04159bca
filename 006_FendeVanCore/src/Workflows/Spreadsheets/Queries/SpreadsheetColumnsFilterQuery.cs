/*
 * Request for the spreadsheet column filter items of one policy.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Spreadsheets.Queries
{
    public class SpreadsheetColumnsFilterQuery : IAsyncRequest<SpreadsheetColumnsFilterQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
