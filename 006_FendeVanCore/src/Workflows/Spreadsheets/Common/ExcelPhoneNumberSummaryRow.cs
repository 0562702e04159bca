/*
 * A summary row for phone-like values: it keeps the raw string as the cell value, always gives a
 * text cell format, and sets a quoted formula only when the value parses as an int.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Common
{
   public class ExcelPhoneNumberSummaryRow : IExcelSummaryRow
   {
      private readonly string _value;
      public string Label { get; set; }
      public string Formula { get; set; }

      public ExcelPhoneNumberSummaryRow(string label = "", string value = "")
      {
         Formula = null;
         Label = label;
         _value = value;
         // Example: "5551234" parses, so Formula becomes "\"5551234\"". Dashes, spaces, or a value
         // above int.MaxValue (2147483647), such as a ten-digit number, fail the parse and leave
         // Formula null.
         if (int.TryParse(_value, out var businessPhone))
         {
            Formula = $"\"{_value}\"";
         }
      }

      private static string GetFormatStringFormulaBusinessCardPhoneNumber(int businessPhone)
      {
         return $"\"{businessPhone}\"";
      }

      public object GetValue()
      {
         return _value;
      }

      public string GetFormat()
      {
         // "@" is the Excel text format, so digits stay as typed and are not turned into numbers.
         return "@";
      }
   }
}
