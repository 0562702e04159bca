/*
 * Pads list-valued data items in place so each decimal and integer list has as many entries as the
 * longest list among all items. This lets the columns line up row by row.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
   using FendeVan.Shared.Infrastructure.Ninject;
   using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
   using System.Collections.Generic;
   using System.Linq;
   using DataItem = FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItem;

   [Bind(typeof(ConnectionStringAlternativeBindingDefinition<SpreadsheetColumnsHelper>))]
   public class SpreadsheetColumnsHelper :ISpreadsheetColumnsHelper
   {
      public void FillNotFullColumns(IList<DataItem> calcValues)
      {
         // Non-list values count as 0 rows, and DefaultIfEmpty makes an empty input give 0 instead
         // of making Max throw. Example: lists of 10, 7 and 3 entries give 10.
         var numberOfRows = calcValues.Select(di => (di.Value as System.Collections.IList)?.Count ?? 0).DefaultIfEmpty(0).Max();
         foreach (var dataItem in calcValues)
         {
            var listValue = dataItem.Value as System.Collections.IList;
            if (listValue != null)
            {
               if (listValue.Count != numberOfRows)
               {
                  // Only values whose TypeOfValue is exactly List<decimal> or List<int> are
                  // padded; other lists, such as List<string>, keep their shorter length.
                  if (dataItem.TypeOfValue == typeof(List<decimal>))
                  {
                     FillDecimalColumn((List<decimal>)listValue, numberOfRows);
                  }
                  else if (dataItem.TypeOfValue == typeof(List<int>))
                  {
                     FillIntegerColumn((List<int>)listValue, numberOfRows);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Appends zeros until the count reaches rowCount; a list of 7 entries with rowCount 10 gains
      /// three 0 entries.
      /// </summary>
      private void FillIntegerColumn(List<int> values, int rowCount)
      {
         while (values != null && values.Count < rowCount)
         {
            values.Add(0);
         }
      }

      /// <summary>
      /// Same padding as the integer case, using 0.00m.
      /// </summary>
      private void FillDecimalColumn(List<decimal> values, int rowCount)
      {
         while (values != null && values.Count < rowCount)
         {
            values.Add(0.00m);
         }
      }
   }
}
