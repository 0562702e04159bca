/*
 * Joins one agent to one role, keeping both ids and both references.
 */
namespace FendeVan.Core.Models
{
    public class AgentRole
    {
        public int RoleId { get; set; }

        public int AgentId { get; set; }

        public virtual Role Role { get; set; }

        public virtual Agent Agent { get; set; }
    }
}
