/*
 * Pairs an entity, identified by EntityId and EntityType together, with an AgentId and a
 * CreatedDate.
 */
using System;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Models
{
    public class EntityLoadTracking
    {
        public int EntityLoadingId { get; set; }
        public int EntityId { get; set; }
        public EntityType EntityType { get; set; }
        public DateTime CreatedDate { get; set; }
        public int AgentId { get; set; }
    }
}
