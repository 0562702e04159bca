/*
 * Result carrying the listed updates in a public field, newest first as filled.
 */
using FendeVan.Core.Models;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdateListQueryResponse
    {
        public ICollection<Update> Updates;
    }
}
