/*
 * Result carrying one page of updates in a public field, newest first.
 */
using FendeVan.Core.Models;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdateListWithPagingQueryResponse
    {
        public ICollection<Update> Updates;
    }
}
