/*
 * Response to a spreadsheet update, echoing the command's EntityId on success.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Spreadsheets.Commands
{
    public class UpdateSpreadsheetCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
    }
}
