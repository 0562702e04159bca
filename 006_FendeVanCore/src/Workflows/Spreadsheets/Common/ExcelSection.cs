/*
 * Groups summary rows into one section; the constructor creates an empty Rows list so initializers
 * can add to it.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Common
{
   using System.Collections.Generic;

   public class ExcelSection
   {
      public List<IExcelSummaryRow> Rows { get; set; }

      public ExcelSection()
      {
         Rows = new List<IExcelSummaryRow>();
      }
   }
}
