/*
 * Response carrying a business card, its agent and a list of professional-designation names; the
 * list starts empty rather than null, so callers can add to it or enumerate it without a null
 * check.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Workflows.Common;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.BusinessCards.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.BusinessCards
{
    public class BusinessCardQueryResponse : QueryResponse
    {
        public BusinessCardInformation BusinessCard { get; set; }
        public AgentInformation Agent { get; set; }
        public List<DesignationProNom> IPADesignationProNoms { get; set; } = new List<DesignationProNom>();
    }
}
