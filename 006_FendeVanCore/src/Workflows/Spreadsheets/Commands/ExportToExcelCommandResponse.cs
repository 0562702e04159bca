/*
 * Response to the Excel export, carrying the workbook bytes when generation succeeds.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Spreadsheets.Commands
{
    public class ExportToExcelCommandResponse : CommandResponse
    {
        public byte[] ExcelDocument { get; set; }
    }
}
