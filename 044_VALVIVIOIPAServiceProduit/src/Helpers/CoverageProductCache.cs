/*
 * Builds lookups of coverage products from policy products once, at construction, and answers
 * queries by platform, by policy product type and by sale date. The constructor first gives each
 * coverage its family from the policy product cache. It then fills three stores: a flat array from
 * the repository, a per-platform dictionary from the repository, and a platform-then-type
 * dictionary from the policy product cache. Date queries share one predicate and return new lists,
 * while the "Tous" members return the stored sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VALVIVIO.IPA.Service.Produit.Interface.Helpers;

using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;

using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Helpers
{
    public class CoverageProductCache : ICoverageProductCache, IInternalCoverageProductCache
    {
        private readonly IEnumerable<CoverageProduct> _coverageProducts;
        private readonly Dictionary<string, IEnumerable<CoverageProduct>> _coverageProductsParPlateforme;
        private readonly Dictionary<string, Dictionary<string, IEnumerable<CoverageProduct>>> _coverageProductsParPlateformeEtType;

        /// <summary>
        /// Coverages whose product code is in this set are skipped in the family assignment and in
        /// all three stores, so no query returns them.
        /// </summary>
        private static readonly HashSet<CoverageProductCode> _codesTemplatesGaranties = new HashSet<CoverageProductCode>
        {
            (CoverageProductCode)1037419000,
            (CoverageProductCode)1037429000
        };

        /// <summary>
        /// A DateTime.MinValue bound counts as open and both bounds are inclusive: a coverage with
        /// both dates at MinValue passes for any date, and one with only an expiration date passes
        /// for every date up to and including it.
        /// </summary>
        private static readonly Func<CoverageProduct, DateTime, bool> _conditionParDate = (coverageProduct, date) => (coverageProduct.SaleEffectiveDate <= date || coverageProduct.SaleEffectiveDate == DateTime.MinValue) &&
            (date <= coverageProduct.SaleExpirationDate || coverageProduct.SaleExpirationDate == DateTime.MinValue);

        public CoverageProductCache(IPolicyProductsRepository policyProductsRepository, IInternalPolicyProductCache policyProductCache)
        {
            // Each coverage takes its family's settings (type, age method, disability settings,
            // categories) from the policy product of the family that holds it.
            foreach (var produitPolice in policyProductCache.DictPlateformeEtType.SelectMany(x => x.Value.Values))
            {
                foreach (var coverageProduct in produitPolice.LifeProduct.CoverageProductList.OfType<CoverageProduct>().Where(c => !_codesTemplatesGaranties.Contains(c.ProductCode)))
                {
                    coverageProduct.OLifEExtension.IPAFamilleProduit.Assigner(produitPolice);
                }
            }

            // Unlike the per-platform store, this keeps policy products with a null type code, so
            // Tous can hold coverages that no platform query returns.
            _coverageProducts = policyProductsRepository.PolicyProducts
                .SelectMany(x => x.LifeProduct.CoverageProductList)
                .OfType<CoverageProduct>()
                .Where(c => !_codesTemplatesGaranties.Contains(c.ProductCode))
                .ToArray();

            // Policy products sharing a product code merge into one entry with their coverage
            // lists concatenated; that code is the platform key used by the ObtenirPourPlateforme
            // methods.
            _coverageProductsParPlateforme = policyProductsRepository.PolicyProducts
                .Where(p => p.PolicyProductTypeCode.Attributes.tc != null)
                .GroupBy(p => p.ProductCode)
                .Select(x => new
                {
                    Code = x.Key,
                    CoverageProduits = x.SelectMany(p => p.LifeProduct.CoverageProductList)
                        .OfType<CoverageProduct>()
                        .Where(c => !_codesTemplatesGaranties.Contains(c.ProductCode))
                        .ToArray()
                        .AsEnumerable()
                }).ToDictionary(x => x.Code, x => x.CoverageProduits);

            // Inner keys are the type keys of the policy product cache; the query methods build
            // them from the enum's integer, so a type value of 3 is looked up as "3".
            _coverageProductsParPlateformeEtType = policyProductCache.DictPlateformeEtType
                .Select(x => new
                {
                    CodePlateforme = x.Key,
                    TypePlateforme = x.Value
                        .ToDictionary(y => y.Key, y => y.Value.LifeProduct.CoverageProductList
                                .OfType<CoverageProduct>()
                                .Where(c => !_codesTemplatesGaranties.Contains(c.ProductCode))
                                .ToArray()
                                .AsEnumerable())
                })
                .ToDictionary(x => x.CodePlateforme, x => x.TypePlateforme);
        }

        public IEnumerable<CoverageProduct> ValidesSelonDate(DateTime date) => Tous
            .Where(x => _conditionParDate(x, date)).ToList();

        public IEnumerable<CoverageProduct> Tous => _coverageProducts;

        /// <summary>
        /// An unknown platform code makes the indexer throw KeyNotFoundException instead of
        /// returning an empty list.
        /// </summary>
        public IEnumerable<CoverageProduct> ObtenirPourPlateformeValidesSelonDate(string codePlateforme, DateTime date) => _coverageProductsParPlateforme[codePlateforme]
            .Where(x => _conditionParDate(x, date)).ToList();

        public IEnumerable<CoverageProduct> ObtenirPourPlateformeTous(string codePlateforme) => _coverageProductsParPlateforme[codePlateforme];

        /// <summary>
        /// Throws KeyNotFoundException when either the platform or the type key is absent.
        /// </summary>
        public IEnumerable<CoverageProduct> ObtenirPourPlateformeEtTypeValidesSelonDate(string codePlateforme, PolicyProductType typeProduit, DateTime date)
            => _coverageProductsParPlateformeEtType[codePlateforme][((int)typeProduit).ToString()]
                .Where(x => _conditionParDate(x, date)).ToList();

        public IEnumerable<CoverageProduct> ObtenirPourPlateformeEtTypeTous(string codePlateforme, PolicyProductType typeProduit)
            => _coverageProductsParPlateformeEtType[codePlateforme][((int)typeProduit).ToString()];

        /// <summary>
        /// Flattens the platform's type entries into type-key/coverage pairs, keeps those valid at
        /// the date and groups them back by type key, so a type with no valid coverage is missing
        /// from the result. Nothing is materialized, so the filter runs again on each enumeration.
        /// </summary>
        public IEnumerable<IGrouping<string, CoverageProduct>> ObtenirParType(string codePlateforme, DateTime date) =>
            _coverageProductsParPlateformeEtType[codePlateforme]
                .SelectMany(x => x.Value, (p, c) => new
                {
                    PolicyProductTypeCode = p.Key,
                    CoverageProduct = c
                })
                .Where(x => _conditionParDate(x.CoverageProduct, date))
                .GroupBy(x => x.PolicyProductTypeCode, x => x.CoverageProduct);
    }
}
