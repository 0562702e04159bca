/*
 * Declares a lookup of a column header's resource key from a DataItem and its policy.
 */
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    public interface ISpreadsheetColumnHeaderHelper
    {
        string GetColumnHeaderRessourceKey(DataItem dataItem, Models.Policy policy);
    }
}
