/*
 * Comparison result: the precision used and the data items whose values did not match.
 */
using System.Collections.Generic;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    public class GetCompareCalcValuesQueryResponse
    {
        public decimal ComparePrecision { get; set; }
        public List<DataItem> ErrorValues { get; set; }
    }
}
