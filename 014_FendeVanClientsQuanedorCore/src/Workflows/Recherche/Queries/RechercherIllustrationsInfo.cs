/*
 * Flat data carrier for one illustration search result, inheriting QueryResponse: portfolio,
 * policy and agent ids, policy details, the PremierPreneur, PremierAssure and Representant names,
 * a RaisonSocialeNom, a status number and a zip file name. It holds no logic, and every property
 * can be set freely.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries
{
    using System;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Workflows.Common.Responses;

    public class RechercherIllustrationsInfo : QueryResponse
    {
        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }

        public string Description { get; set; }

        public string PolicyProductCode { get; set; }

        /// <summary>
        /// Nullable, so a result can carry no date.
        /// </summary>
        public DateTime? ModifiedDate { get; set; }

        public string PremierPreneurFirstName { get; set; }

        public string PremierPreneurLastName { get; set; }

        public string PremierPreneurInitiale { get; set; }

        public string PremierAssureFirstName { get; set; }

        public string PremierAssureLastName { get; set; }

        public string PremierAssureInitiale { get; set; }

        public string RaisonSocialeNom { get; set; }

        public string RepresentantFirstName { get; set; }

        public string RepresentantLastName { get; set; }

        public bool EstCotationSpeciale { get; set; }

        public CoverageProductCode? ProductCodePremiereProtection { get; set; }

        /// <summary>
        /// A plain int rather than an enum, so any integer is accepted.
        /// </summary>
        public int StatutIllustration { get; set; }

        public int AgentId { get; set; }

        public string NomFichierZip { get; set; }

    }
}
