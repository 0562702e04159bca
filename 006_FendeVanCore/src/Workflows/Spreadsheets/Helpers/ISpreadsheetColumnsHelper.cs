using System.Collections.Generic;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    /// <summary>
    /// Defines methods to manage spreadsheet columns
    /// </summary>
    public interface ISpreadsheetColumnsHelper
    {
        /// <summary>
        /// Sets a value to columns that doesn't have value in all rows 
        /// </summary>
        void FillNotFullColumns(IList<DataItem> calcValues);
    }
}
