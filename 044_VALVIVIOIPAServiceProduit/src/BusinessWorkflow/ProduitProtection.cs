using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Produit.Helpers;
using BC = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Produit.BusinessWorkflow
{
    /// <summary>
    /// Lists the product codes of coverages and riders classed as critical illness ("CI") for a
    /// platform, with the result cached per platform for the current day.
    /// </summary>
    public class ProduitProtection : IProduitProtection
    {
        private readonly BC.IProduitProtection _bcProtection;
        private readonly BC.IProduitPolice _bcPolice;
        private readonly BC.IProduitGarantie _bcGarantie;
        private readonly IRuntimeCacheHelper _RuntimeCacheHelper;
        public ProduitProtection(BC.IProduitProtection bcProtection,
            BC.IProduitPolice bcPolice,
            BC.IProduitGarantie bcGarantie,
            IRuntimeCacheHelper runtimeCacheHelper)
        {
            _bcProtection = bcProtection;
            _bcPolice = bcPolice;
            _bcGarantie = bcGarantie;
            _RuntimeCacheHelper = runtimeCacheHelper;
        }

        #region public IEnumerable<CoverageProductCode> ObtenirMaladieGraveCoverageProducCode(string plateforme)
        /// <summary>
        ///  Obtenir la liste des protections (produits et garanties) qui sont des maladies graves CI selon la plateforme
        ///  avec le cache exécuté une fois à la date du jour
        /// </summary>
        public IEnumerable<CoverageProductCode> ObtenirMaladieGraveCoverageProducCode(string plateforme)
        {
            //recherche de la liste de coverage product code dans le cache
            var cache = _RuntimeCacheHelper.ObtenirParDate<IEnumerable<CoverageProductCode>>("VALVIVIO.IPA.Service.Produit.BusinessWorkflow.ProduitProtection.ObtenirMaladieGraveCoverageProducCode", plateforme, DateTimeIPA.Today);
            // A null from the cache means no entry for this platform and date, so the list is
            // rebuilt and stored; an empty list is cached like any other result.
            if (cache == null)
            {
                //si cache a null
                cache = ObtenirMaladieGraveCoverageProducCodeInterne(plateforme);
                // The key, platform and date must match the lookup above exactly, or the next call
                // would miss the cache and rebuild the list.
                _RuntimeCacheHelper.AssignerParDate("VALVIVIO.IPA.Service.Produit.BusinessWorkflow.ProduitProtection.ObtenirMaladieGraveCoverageProducCode", plateforme, DateTimeIPA.Today, 24, cache);
            }
            return cache;
        }
        #endregion

        /// <summary>
        /// Coverage product codes are added only when the platform has at least one policy product
        /// in category "CI"; rider codes are added regardless.
        /// </summary>
        public IEnumerable<CoverageProductCode> ObtenirMaladieGraveCoverageProducCodeInterne(string plateforme)
        {
            //création liste qui sera retournée
            List<CoverageProductCode> listeCodeProtection = new List<CoverageProductCode>();
            //récupération des produits de polices qui ont comme catégorie IPA "CI"
            var listepolicyProduct = _bcPolice.ObtenirProduitsPourCodePateforme(plateforme).Where(policyProduct => policyProduct.OLifEExtension?.IPACategorie == "CI");
            // Without any CI policy product the coverage products are never fetched, so the first
            // source contributes nothing.
            if (listepolicyProduct.Any())
            {
                //récupération des produit de protections (CoverageProduct valide à la date du jour)
                var listeCoverageProduct = _bcProtection.ObtenirProduitsPourPlateformeValidesSelonDate(plateforme, DateTimeIPA.Today);
                //ajout dans liste à retourner les codes de produit des coverrages product d'une catégorie CI
                listeCodeProtection.AddRange(listeCoverageProduct.Where(coverageProduct => coverageProduct.OLifEExtension.IPAFamilleProduit.IPACategorie == "CI")
                    .Select(x => x.ProductCode).Distinct());
            }
            //récupération des garanties (CovOptionProduct)
            var listeCovOptionProduct = _bcGarantie.ObtenirGarantiesValidesPourDate(plateforme, DateTimeIPA.Today);
            //ajout dans liste à retourner les codes de produit des cov option product d'une catégorie CI
            listeCodeProtection.AddRange(listeCovOptionProduct.Where(y => y.OLifEExtension?.IPAGarantieComp?.IPACategorie == "CI")
                .Select(z => z.ProductCode).Distinct());

            // Duplicates are removed within each source only, so a code found among both coverages
            // and riders appears twice.
            return listeCodeProtection;
        }
    }
}
