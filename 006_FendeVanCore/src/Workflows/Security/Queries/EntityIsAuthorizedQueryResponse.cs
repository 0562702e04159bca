/*
 * Result of EntityIsAuthorizedQuery: true only when the entity was found.
 */
namespace FendeVan.Core.Workflows.Security.Queries
{
    public class EntityIsAuthorizedQueryResponse
    {
        public bool IsAuthorized { get; set; }
    }
}
