/*
 * Exposes product-protection lookups as ReponseService results by delegating to a business
 * component, and for one query to a business workflow. Overloads without a date pass
 * DateTimeIPA.Today to the dated overload, which does the work. In the dated overloads,
 * estCotationSpeciale chooses between two variants of the component call: the unrestricted one
 * returns the most recent product or all products, and the other is filtered by availability on
 * the given date. ConstruireReponse wraps each result and derives success from whether the data is
 * null. The shortname lookups take neither a date nor the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using CoverageProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CoverageProduct;
using IProduitProtectionBusinessComponent = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IProduitProtection;
using IProduitProtectionBusinessWorkflow = VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow.IProduitProtection;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Service
{
    public class ProduitProtection : IProduitProtection
    {
        /// <summary>
        /// Supplies every product, family and platform lookup in this class.
        /// </summary>
        private readonly IProduitProtectionBusinessComponent _bcProtection;
        /// <summary>
        /// Used only by ObtenirMaladieGraveCoverageProducCode.
        /// </summary>
        private readonly IProduitProtectionBusinessWorkflow _bwProtection;

        public ProduitProtection(IProduitProtectionBusinessComponent bcProtection, IProduitProtectionBusinessWorkflow bwProtection)
        {
            _bcProtection = bcProtection;
            _bwProtection = bwProtection;
        }

        /// <summary>
        /// EstSucces is true exactly when donnees is non-null, so an empty list still counts as
        /// success. For value-type results such as an enum, the check can never be false.
        /// </summary>
        private static ReponseService<T> ConstruireReponse<T>(T donnees)
        {
            return new ReponseService<T>
            {
                EstSucces = donnees != null,
                Donnees = donnees
            };
        }
        public ReponseService<CoverageProduct> ObtenirProduit(CoverageProductCode productCode, bool estCotationSpeciale)
        {
            // Delegates to the dated overload with today's date from DateTimeIPA. With
            // estCotationSpeciale true, that overload ignores the date anyway.
            return ObtenirProduit(productCode, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<CoverageProduct> ObtenirProduit(string shortname)
        {
            // No date or flag filtering here. A null from the component yields EstSucces false.
            return ConstruireReponse(_bcProtection.ObtenirProduitPourShortName(shortname));
        }

        public ReponseService<CoverageProduct> ObtenirProduit(CoverageProductCode productCode, DateTime date, bool estCotationSpeciale)
        {
            // Protection via param sans spécification de la période pourrait être interprété comme une protection qui n'est plus disponible.
            // Si le paramètre estCotationSpeciale = True on retourne quand meme le produit.
            var produit = estCotationSpeciale ?
                _bcProtection.ObtenirProduitPlusRecent(productCode) :
                _bcProtection.ObtenirProduitDisponibleSelonDate(productCode, date);
            // A null product gives EstSucces false with null Donnees.
            return ConstruireReponse(produit);
        }

        public ReponseService<CoverageProduct> ObtenirProduit(string codeProtection, CoverageLivesType typeProtection, bool estCotationSpeciale)
        {
            return ObtenirProduit(codeProtection, typeProtection, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<CoverageProduct> ObtenirProduit(string codeProtection, CoverageLivesType typeProtection, DateTime date, bool estCotationSpeciale)
        {
            // Same choice as the code-based overload, but the lookup also narrows by
            // CoverageLivesType.
            var produit = estCotationSpeciale ?
                _bcProtection.ObtenirProduitPlusRecent(codeProtection, typeProtection) :
                _bcProtection.ObtenirProduitDisponibleSelonDate(codeProtection, typeProtection, date);
            return ConstruireReponse(produit);
        }

        public ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits(IEnumerable<CoverageProductCode> productCodes, bool estCotationSpeciale)
        {
            return ObtenirProduits(productCodes, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits(IEnumerable<CoverageProductCode> productCodes, DateTime date, bool estCotationSpeciale)
        {
            // With the flag, the component returns all products for the codes. Without it, only
            // those valid on date are returned, so the date is unused in the first case.
            var produits = estCotationSpeciale ?
                _bcProtection.ObtenirProduitsTous(productCodes) :
                _bcProtection.ObtenirProduitsValidesSelonDate(productCodes, date);
            return ConstruireReponse(produits);
        }

        public ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits(string codeProtection, bool estCotationSpeciale)
        {
            return ObtenirProduits(codeProtection, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits(string codeProtection, DateTime date, bool estCotationSpeciale)
        {
            // Same split for a single protection code, which can match several products.
            var produits = estCotationSpeciale ?
                _bcProtection.ObtenirProduitsTous(codeProtection) :
                _bcProtection.ObtenirProduitsValidesSelonDate(codeProtection, date);
            return ConstruireReponse(produits);
        }

        public ReponseService<IEnumerable<CoverageProduct>> ObtenirProduitsPourPlateforme(string plateforme, DateTime date, bool estCotationSpeciale)
        {
            // Selects products by platform code. RegroupementProduit uses the same two component
            // calls.
            var produits = estCotationSpeciale ?
                _bcProtection.ObtenirProduitsPourPlateformeTous(plateforme) :
                _bcProtection.ObtenirProduitsPourPlateformeValidesSelonDate(plateforme, date);
            return ConstruireReponse(produits);
        }

        public ReponseService<IEnumerable<CoverageProduct>> ObtenirProduitsPourPlateforme(string plateforme, bool estCotationSpeciale)
        {
            return ObtenirProduitsPourPlateforme(plateforme, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits(string plateforme, PolicyProductType typeProduit, bool estCotationSpeciale)
        {
            return ObtenirProduits(plateforme, typeProduit, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits(string plateforme, PolicyProductType typeProduit, DateTime date, bool estCotationSpeciale)
        {
            // Narrows by both platform and PolicyProductType, which is the Quanedor enum chosen by
            // the alias above.
            var produits = estCotationSpeciale ?
                _bcProtection.ObtenirProduitsTous(plateforme, typeProduit) :
                _bcProtection.ObtenirProduitsValidesSelonDate(plateforme, typeProduit, date);
            return ConstruireReponse(produits);
        }

        public ReponseService<PolicyProductType> ObtenirFamille(CoverageProductCode productCode, bool estCotationSpeciale)
        {
            return ObtenirFamille(productCode, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<PolicyProductType> ObtenirFamille(CoverageProductCode productCode, DateTime date, bool estCotationSpeciale)
        {
            // The flag picks the unrestricted family lookup. Otherwise the family valid on date is
            // returned.
            var produit = estCotationSpeciale ?
                _bcProtection.ObtenirFamilleTous(productCode) :
                _bcProtection.ObtenirFamilleValidesSelonDate(productCode, date);
            // PolicyProductType is an enum, so ConstruireReponse reports success here whatever
            // value the component returns.
            return ConstruireReponse(produit);
        }

        public ReponseService<PolicyProductType> ObtenirFamilleSelonShortname(string shortname)
        {
            // Like the other shortname lookup, this ignores date and flag.
            return ConstruireReponse(_bcProtection.ObtenirFamilleSelonShortname(shortname));
        }


        #region Classes préférentielles

        public ReponseService<IEnumerable<UnderwritingClassProduct>> ObtenirClassesPreferentielle(CoverageProductCode productCode, bool estCotationSpeciale)
        {
            return ObtenirClassesPreferentielle(productCode, DateTimeIPA.Today, estCotationSpeciale);
        }

        public ReponseService<IEnumerable<UnderwritingClassProduct>> ObtenirClassesPreferentielle(CoverageProductCode productCode, DateTime date, bool estCotationSpeciale)
        {
            // Uses the same single-product lookup as ObtenirProduit, then reads the classes from
            // the product found.
            var produit = estCotationSpeciale ?
                _bcProtection.ObtenirProduitPlusRecent(productCode) :
                _bcProtection.ObtenirProduitDisponibleSelonDate(productCode, date);
            // If no product is found, produit is null and an unsuccessful response is returned.
            // The cast to the library type exposes UnderwritingClassProductList.
            return ConstruireReponse(((FendeVan.Core.Models.ACORD2.CoverageProduct)produit)?.UnderwritingClassProductList.AsEnumerable());
        }

        #endregion Classes préférentielles

        public IEnumerable<CoverageProductCode> ObtenirMaladieGraveCoverageProducCode(string plateforme)
        {
            // Returns the workflow's result unwrapped, with no ReponseService and no mapping of
            // null to failure.
            return _bwProtection.ObtenirMaladieGraveCoverageProducCode(plateforme);
        }
    }
}
