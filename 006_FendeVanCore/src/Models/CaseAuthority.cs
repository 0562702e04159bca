/*
 * Links an agent to a portfolio, with optional claim and last-action dates and the host name and
 * client address involved.
 */
using System;

namespace FendeVan.Core.Models
{
    public class CaseAuthority
    {
        public int PortfolioId { get; set; }

        public int AgentId { get; set; }

        public DateTime? ClaimDate { get; set; }

        public DateTime? LastActionDate { get; set; }

        public string HostName { get; set; }

        public string ClientAddress { get; set; }

        public virtual Portfolio Portfolio { get; set; }

        public virtual Agent Agent { get; set; }
    }
}
