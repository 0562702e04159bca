using FendeVan.Core.Models.Constants;
using System;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// One row of a portfolio listing, returned in sequences by all five IIllustration
    /// ObtenirPortfolio methods: portfolio and policy ids, description, product code,
    /// PremierPreneur, PremierAssure and representant names with initials, RaisonSocialeNom, a
    /// special-quote flag, search name and integer status.
    /// </summary>
    public interface IObtenirPortfolioReponse
    {
        int PortfolioId { get; set; }
        int PolicyId { get; set; }
        string Description { get; set; }
        string PolicyProductCode { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no modification date.
        /// </summary>
        DateTime? ModifiedDate { get; set; }
        string PremierPreneurFirstName { get; set; }
        string PremierPreneurLastName { get; set; }
        string PremierPreneurInitiale { get; set; }
        string PremierAssureFirstName { get; set; }
        string PremierAssureLastName { get; set; }
        string PremierAssureInitiale { get; set; }
        string RaisonSocialeNom { get; set; }
        string RepresentantFirstName { get; set; }
        string RepresentantLastName { get; set; }
        bool EstCotationSpeciale { get; set; }
        /// <summary>
        /// Nullable, so a row may have no CoverageProductCode for its first protection.
        /// </summary>
        CoverageProductCode? ProductCodePremiereProtection { get; set; }
        string IPA_NomIllustrationRecherche { get; set; }
        int StatutIllustration { get; set; }
    }
}
