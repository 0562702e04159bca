/*
 * Declares formatting of an EPPlus worksheet range; the worksheet is passed by ref, so the
 * caller's variable can be reassigned.
 */
using FendeVan.Core.Workflows.Spreadsheets.Common;
using OfficeOpenXml;

namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    public interface ICellsFormatHelper
    {
        void ApplyFormat(ref ExcelWorksheet excelWorksheet, ExcelRangeInformation information);
    }
}
