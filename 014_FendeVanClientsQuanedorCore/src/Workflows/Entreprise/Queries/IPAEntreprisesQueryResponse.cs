/*
 * Query result holding the IPAEntreprise rows found for a policy. The list starts empty rather
 * than null.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries
{
    public class IPAEntreprisesQueryResponse : QueryResponse
    {
        public IPAEntreprisesQueryResponse()
        {
            this.IPAEntreprises = new List<IPAEntreprise>();
        }
        public List<IPAEntreprise> IPAEntreprises { get; set; }
    }
}
