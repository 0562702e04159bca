using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    /// <summary>
    /// Defines methods to get specific information from columns
    /// </summary>
    public interface ISpreadsheetMapperHelper
    {
        /// <summary>
        /// Gets the header string from the data item
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        /// <returns>Returns the value of the first attribute in the Decorators collection with Category = Header if found</returns>
        string GetHeaderInformationFromDataItem(DataItem dataItem);

        /// <summary>
        /// Gets the value of the format from the attributes Fromat
        /// or from the attributes DataType and KeyDataType
        /// </summary>
        /// <param name="source">The type of the DataItem.</param>
        /// <param name="columnKey">The column name.</param>
        /// <returns>The value of the format</returns>
        [System.Obsolete("Use SpreadsheetColumnFormatHelper instead of this method")]
        string GetColumnFormatValueFromType(System.Type source, string columnKey);

        /// <summary>
        /// Gets the ResourceKey form the data item
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        /// <returns>Returns the value of the first attribute in the Decorators collection with Category = ResourceKey if found</returns>
        string GetResourceKeyFromDataItem(DataItem dataItem);
    }
}
