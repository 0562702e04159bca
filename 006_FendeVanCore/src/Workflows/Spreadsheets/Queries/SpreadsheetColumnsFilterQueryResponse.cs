/*
 * Response to a column filter query, holding its filter items; the handler shown always sets an
 * empty list.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Spreadsheets.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Spreadsheets.Queries
{
    public class SpreadsheetColumnsFilterQueryResponse : QueryResponse
    {
        public List<SpreadsheetColumnsFilterItem> SpreadsheetColumnsFilterItems { get; set; }
    }
}
