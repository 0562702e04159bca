/*
 * Holds one agent's identity fields and its links to portfolios, case authorities, roles,
 * delegation records and templates, and inherits the created and modified dates from BaseEntity.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Internal representation of the Illustration Server's Agent object.
    /// </summary>
    public class Agent : BaseEntity
    {
        /// <summary>
        /// Every link collection starts empty, so code can add to a new Agent's links at once
        /// without a null check.
        /// </summary>
        public Agent()
        {
            Portfolios = new List<Portfolio>();
            CaseAuthorities = new List<CaseAuthority>();
            AgentRoles = new List<AgentRole>();
            Delegates = new List<AgentDelegate>();
            Delegators = new List<AgentDelegate>();
            Templates = new List<Template>();
        }

        public int AgentId { get; set; }

        public string Code { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string CompanyName { get; set; }

        public string Email { get; set; }

        public bool? IsGuest { get; set; }

        public string UserGroup { get; set; }

        public virtual ICollection<Portfolio> Portfolios { get; set; }

        public virtual ICollection<CaseAuthority> CaseAuthorities { get; set; }

        public virtual ICollection<AgentRole> AgentRoles { get; set; }

        /// <summary>
        /// Delegates and Delegators both hold AgentDelegate rows, and each row names both an Agent
        /// and a Delegate by id and by reference.
        /// </summary>
        public virtual ICollection<AgentDelegate> Delegates { get; set; }

        public virtual ICollection<AgentDelegate> Delegators { get; set; }

        public virtual ICollection<Template> Templates { get; set; }
    }
}
