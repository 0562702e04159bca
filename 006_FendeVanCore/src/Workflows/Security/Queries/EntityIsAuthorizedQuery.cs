/*
 * Asks whether an entity of a given type belongs to the portfolio, or to the policy when PolicyId
 * is set.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Security.Queries
{
    public class EntityIsAuthorizedQuery : IRequest<EntityIsAuthorizedQueryResponse>
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public int EntityId { get; set; }
        public string EntityType { get; set; }
    }
}
