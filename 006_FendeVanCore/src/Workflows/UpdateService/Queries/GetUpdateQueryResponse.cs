/*
 * Result with the matching update and its content, or null when none matched.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdateQueryResponse
    {
        public Update Update;
    }
}
