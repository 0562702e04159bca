/*
 * Links an agent to a delegate agent, and gives each of the two both by id and by reference.
 */
namespace FendeVan.Core.Models
{
    public class AgentDelegate
    {
        public int AgentId { get; set; }

        public int DelegateId { get; set; }

        public virtual Agent Agent { get; set; }

        public virtual Agent Delegate { get; set; }
    }
}
