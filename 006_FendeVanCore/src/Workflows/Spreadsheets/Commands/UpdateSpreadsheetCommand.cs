/*
 * Update request for a spreadsheet field; it adds no members to its base update command.
 */
using FendeVan.Core.Workflows.Common.Commands;
using ShortBus;

namespace FendeVan.Core.Workflows.Spreadsheets.Commands
{
    public class UpdateSpreadsheetCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateSpreadsheetCommandResponse>
    {
    }
}
