/*
 * Answers column filter queries. The handler ignores the policy id and always returns an empty
 * filter list, so nothing is filtered.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Spreadsheets.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Spreadsheets.Queries
{
    [Bind(typeof (IAsyncRequestHandler<SpreadsheetColumnsFilterQuery, SpreadsheetColumnsFilterQueryResponse>))]
    public class SpreadsheetColumnsFilterQueryHandler :
        IAsyncRequestHandler<SpreadsheetColumnsFilterQuery, SpreadsheetColumnsFilterQueryResponse>
    {
        /// <summary>
        /// Contains no await, so the returned task is already complete. The list is new and empty
        /// on every call and is never null.
        /// </summary>
        public virtual async Task<SpreadsheetColumnsFilterQueryResponse> HandleAsync(SpreadsheetColumnsFilterQuery query)
        {
            return new SpreadsheetColumnsFilterQueryResponse
            {
                SpreadsheetColumnsFilterItems = new List<SpreadsheetColumnsFilterItem>()
            };
        }
    }
}
