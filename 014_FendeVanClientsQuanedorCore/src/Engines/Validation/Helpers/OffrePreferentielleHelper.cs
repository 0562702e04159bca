using System;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Common;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers
{
    /// <summary>
    /// Preferential offer checks of the coverage validator. Eligibility is the protection
    /// service's own (049), as when the offer is chosen on the coverage; the offer with an extra
    /// premium is read from the preferential offer of the coverage's product.
    /// </summary>
    public class OffrePreferentielleHelper : IOffrePreferentielleHelper
    {
        private readonly IOffrePreferentielle _serviceOffrePreferentielle;
        private readonly IProduitProtection _serviceProduitProtection;

        public OffrePreferentielleHelper(IOffrePreferentielle serviceOffrePreferentielle, IProduitProtection serviceProduitProtection)
        {
            _serviceOffrePreferentielle = serviceOffrePreferentielle;
            _serviceProduitProtection = serviceProduitProtection;
        }

        public bool EstAdmissible(IPACoverageEx protection)
        {
            return _serviceOffrePreferentielle.EstAdmissible(protection);
        }

        /// <summary>
        /// Each insured of the coverage with an extra premium (set on the insured coverage, as the
        /// protection service sets it) needs a class of the product's preferential offer of the
        /// same tobacco basis ("Non-Smoker" for a non-smoker) and underwriting class (tc) whose
        /// MaxTableRating (tc) is at least the insured's permanent table rating. A class without
        /// MaxTableRating admits no extra premium; a coverage without a rated insured passes.
        /// </summary>
        public bool EstDisponibleAvecSurprime(Coverage protection)
        {
            var assuresAvecSurprime = protection.InsuredCoverages.OfType<IPAInsuredCoverageEx>().Where(ic => ic.IPA_InsuredHasRating).ToList();
            if (!assuresAvecSurprime.Any())
            {
                return true;
            }

            var estCotationSpeciale = (protection.Policy as IPAPolicyEx)?.EstCotationSpeciale ?? false;
            var extension = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, estCotationSpeciale).Donnees?.OLifEExtension as IPACoverageProductOLifEExtension;
            var classes = extension?.IPAOffrePreferentielle?.IPAUnderwritingClassProductList;
            if (classes == null)
            {
                return false;
            }

            return assuresAvecSurprime.All(assure => classes.Any(c =>
                !assure.IPA_TobaccoUse == (c.TobaccoPremiumBasis?.Value == "Non-Smoker")
                && assure.IPA_UWClass == Code(c.UnderwritingClass)
                && (assure.IPA_PermTableRating ?? 0) <= Code(c.MaxTableRating)));
        }

        private static int? Code(AttributeValueItem item)
        {
            object tc = item?.Attributes?.tc;
            return tc == null ? (int?)null : Convert.ToInt32(tc);
        }
    }
}
