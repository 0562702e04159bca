/*
 * Describes a rectangular worksheet range by start and end row and column, with a header key,
 * value type, scenario and percentage format flag.
 */
using System;

namespace FendeVan.Core.Workflows.Spreadsheets.Common
{
    public class ExcelRangeInformation
    {
        public string HeaderKey { get; set; }
        public Type RangeType { get; set; }
        public int FromRow { get; set; }
        public int FromCol { get; set; }
        public int ToRow { get; set; }
        public int ToCol { get; set; }
        public bool HasPercentageFormat { get; set; }

        public string Scenario { get; set; }
    }
}
