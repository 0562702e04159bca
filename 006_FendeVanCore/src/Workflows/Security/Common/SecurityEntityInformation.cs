/*
 * One entity reachable from a policy, identified by its id and a string entity type.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Core.Workflows.Security.Common
{
    public class SecurityEntityInformation
    {
        public int PolicyId { get; set; }
        public int EntityId { get; set; }
        public string EntityType { get; set; }
    }
}
