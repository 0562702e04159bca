/*
 * Result carrying the newer updates in a public field, oldest version first.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdatePlanQueryResponse
    {
        public ICollection<Update> Updates;
    }
}
