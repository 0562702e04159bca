/*
 * Adds an Avenant value to EntityType by casting the integer 15.
 */
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Constants
{
    public static class EntityTypes
    {
        public const EntityType Avenant = (EntityType)15;
    }
}
