/*
 * Extends the agent information with financial-centre and network details and a list of insurer
 * links.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Agents.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Common
{
    public class AgentEx : AgentInformation
    {
        /// <summary>
        /// Centre financier id
        /// </summary>
        public int? CentreFinancierId { get; set; }

        /// <summary>
        /// Centre financier nom
        /// </summary>
        public string CentreFinancierNom { get; set; }

        /// <summary>
        /// Réseau nom
        /// </summary>
        public string ReseauNom { get; set; }

        public int CodeReseau { get; set; }
        public List<AgentAssureur> AgentAssureurs { get; set; }

        public AgentEx()
        {
            // The list is created empty here so callers can add insurer links or enumerate them
            // without first checking for null.
            AgentAssureurs = new List<AgentAssureur>();
        }
    }
}
