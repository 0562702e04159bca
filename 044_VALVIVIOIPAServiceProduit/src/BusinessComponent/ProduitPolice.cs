/*
 * Resolves policy products in two ways: by scanning the repository's full product list for a
 * matching coverage, or by passing platform-based lookups to the product cache. A repository scan
 * returns the first product, in repository order, that has any coverage with the requested
 * protection code or product code. Platform lookups go through the cache, and the single-product
 * form is fixed to the DEFAULT product type. No state is held beyond the two injected
 * dependencies.
 */
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.BusinessComponent
{
    public class ProduitPolice : IProduitPolice
    {
        private readonly IPolicyProductsRepository _policyProductsRepository;
        private readonly IPolicyProductCache _policyProductCache;

        public ProduitPolice(IPolicyProductsRepository policyProductsRepository, IPolicyProductCache policyProductCache)
        {
            _policyProductsRepository = policyProductsRepository;
            _policyProductCache = policyProductCache;
        }

        public PolicyProduct ObtenirProduitPourCodeProtection(string codeProtection)
        {
            // If several products share the protection code, the earliest one wins; with no match,
            // FirstOrDefault returns default.
            return _policyProductsRepository.PolicyProducts.FirstOrDefault(x => x.LifeProduct.CoverageProductList.Any(y => y.OLifEExtension.IPACodeProtection == codeProtection));
        }

        public PolicyProduct ObtenirProduit(string codePlateforme, PolicyProductType typeProduit)
        {
            return _policyProductCache.ObtenirPourPlateformeEtType(codePlateforme, typeProduit);
        }

        public PolicyProduct ObtenirProduitPourCodePateforme(string codePlateforme)
        {
            // This is the same as ObtenirProduit(codePlateforme, PolicyProductType.DEFAULT).
            return ObtenirProduit(codePlateforme, PolicyProductType.DEFAULT);
        }

        public IEnumerable<PolicyProduct> ObtenirProduitsPourCodePateforme(string codePlateforme)
        {
            return _policyProductCache.ObtenirPourPlateforme(codePlateforme);
        }

        public PolicyProduct ObtenirProduitPourProductCode(CoverageProductCode productCode)
        {
            // Matching is by equality on the coverage's ProductCode.
            return _policyProductsRepository.PolicyProducts.FirstOrDefault(x => x.LifeProduct.CoverageProductList.Any(y => y.ProductCode == productCode));
        }

        public IEnumerable<string> ObtenirCodesPlateforme()
        {
            return _policyProductCache.ObtenirCodesPlateforme();
        }
    }
}
