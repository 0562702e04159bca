namespace FendeVan.Core.Workflows.Spreadsheets.Common
{
    /// <summary>
    /// The area a spreadsheet message belongs to; its name is the message id.
    /// </summary>
    public enum MessageArea
    {
        ExportToExcel
    }

    /// <summary>
    /// What went wrong in a spreadsheet area; its name is the message description id.
    /// </summary>
    public enum MessageCode
    {
        ErrorCreatingDocument
    }
}
