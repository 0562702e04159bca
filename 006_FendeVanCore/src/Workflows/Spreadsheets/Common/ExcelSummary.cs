/*
 * Writes label and value rows into an EPPlus worksheet. Row by row, section by section, column 1
 * gets the label and column 2 gets a formula or a value. A row counter shared across sections
 * advances after each row. ExcelSummaryRow stores its value as text and converts it when read,
 * choosing a matching number format.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Spreadsheets.Common
{
    public class ExcelSummary
    {
        public List<ExcelSection> Sections { get; set; }
        public ExcelWorksheet Worksheet;
        /// <summary>
        /// The next row to write starts at 1 and is never reset, so a second DrawSummary call on
        /// the same instance writes below the first.
        /// </summary>
        private int _row = 1;
        private const int LabelCol = 1;
        private const int ValueCol = 2;

        public ExcelWorksheet DrawSummary()
        {
            foreach (var section in Sections)
            {
                DrawSection(section);
            }
            return Worksheet;
        }

        private void DrawSection(ExcelSection section)
        {
            foreach (var row in section.Rows)
            {
                Worksheet.Cells[_row, LabelCol].Value = row.Label;
                // The format is applied to formula rows too, where it still comes from the
                // explicit format or the stored text.
                Worksheet.Cells[_row, ValueCol].Style.Numberformat.Format = row.GetFormat();

                if (row.Formula != null)
                {
                    Worksheet.Cells[_row, ValueCol].Formula = row.Formula;
                }
                else
                {
                    Worksheet.Cells[_row, ValueCol].Value = row.GetValue();
                }
                _row++;
            }
        }
    }

    public class ExcelSummaryRow : IExcelSummaryRow
    {
        public string Label { get; set; }
        public string Formula { get; set; }
        
        private readonly string _value;
        private readonly string _format;

        public ExcelSummaryRow(string label = "", string value = "", string format = null, string formula = null)
        {
            Label = label;
            _value = value;
            _format = format;
            Formula = formula;
        }

        /// <summary>
        /// Parse order matters: "true" gives "Yes", "42" becomes int 42 before the decimal test can
        /// take it, "3.5" becomes decimal 3.5, and other text comes back unchanged.
        /// </summary>
        public object GetValue()
        {
            bool bVal;
            if(bool.TryParse(_value, out bVal))
            {
                return BoolToYesNo(bVal);
            }

            int intVal;
            if (int.TryParse(_value, out intVal))
            {
                return intVal;
            }

            decimal decVal;
            if (decimal.TryParse(_value, out decVal))
            {
                return decVal;
            }

            return _value;

        }

        /// <summary>
        /// An explicit format always wins; otherwise any decimal-parsable value gets "#0.00##", so
        /// 42 shows as 42.00 and 3.14159 as 3.1416, while "true" gets an empty format.
        /// </summary>
        public string GetFormat()
        {
            if (!string.IsNullOrEmpty(_format))
            {
                return _format;
            }

            decimal val;

            if (decimal.TryParse(_value, out val))
            {
                return "#0.00##";
            }
            return string.Empty;
        }

        private static string BoolToYesNo(bool val)
        {
            return val ? "Yes" : "No";
        }
    }
}
