/*
 * Result of the pre-spreadsheet step: whether it finished and whether a calc it ran reported
 * errors.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Helpers.Information
{
   public class PreSpreadsheetQueryInformation
   {
      public bool IsSuccessful { get; set; }

      public bool CalcFailed { get; set; }
   }
}
