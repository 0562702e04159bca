/*
 * Response shapes for the IPAPolicyEx queries. The minimal one carries the province, two flags and
 * IdParcours; the full one adds the policy and portfolio ids, the product code and the policy's
 * companies. Both extend QueryResponse, whose Messages carry the not-found error.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Policies.Queries
{
    public class IPAPolicyExMinQueryResponse : QueryResponse
    {
        public ProvinceAcordCode Province { get; set; }
        public bool EstObsolete { get; set; }
        public bool EstCotationSpeciale { get; set; }
        public string IdParcours { get; set; }
    }

    public class IPAPolicyExQueryResponse : QueryResponse
    {
        public int PolicyId { get; set; }
        public int PortfolioId { get; set; }
        public ProvinceAcordCode Province { get; set; }
        public List<IPAEntreprise> Entreprises { get; set; }
        public bool EstObsolete { get; set; }
        public bool EstCotationSpeciale { get; set; }

        public string PolicyProductCode { get; set; }
    }
}
