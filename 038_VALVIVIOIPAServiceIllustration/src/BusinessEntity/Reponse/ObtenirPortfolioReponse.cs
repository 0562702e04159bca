/*
 * One portfolio entry as returned: ids, description, product code, modification date, names of the
 * first holder, first insured, company and representative, and status.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Core.Models.Constants;
using System;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Reponse
{
    public class ObtenirPortfolioReponse : IObtenirPortfolioReponse
    {
        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }

        public string Description { get; set; }

        public string PolicyProductCode { get; set; }

        /// <summary>
        /// Nullable, so a portfolio may have no modification date.
        /// </summary>
        public DateTime? ModifiedDate { get; set; }

        public string PremierPreneurFirstName { get; set; }

        public string PremierPreneurLastName { get; set; }

        /// <summary>
        /// Initials are strings beside the first and last names, for both first holder and first
        /// insured.
        /// </summary>
        public string PremierPreneurInitiale { get; set; }

        public string PremierAssureFirstName { get; set; }

        public string PremierAssureLastName { get; set; }

        public string PremierAssureInitiale { get; set; }

        public string RaisonSocialeNom { get; set; }

        public string RepresentantFirstName { get; set; }

        public string RepresentantLastName { get; set; }

        public bool EstCotationSpeciale { get; set; }

        /// <summary>
        /// Nullable enum, so a portfolio without a first protection holds null.
        /// </summary>
        public CoverageProductCode? ProductCodePremiereProtection { get; set; }

        public string IPA_NomIllustrationRecherche { get; set; }

        /// <summary>
        /// Plain int here, while ModifierIllustrationRequete sends Status as int?.
        /// </summary>
        public int StatutIllustration { get; set; }
    }
}
