/*
 * Resolves plan-code management data for a coverage product code on a platform. ObtenirDefinition
 * searches the date-valid coverage products first and uses the guarantee service only when no
 * product has that code. ObtenirListeGestionCodePlanInfo searches coverage products, then coverage
 * options, and passes the matches to the ICodeDePlan assembler.
 */
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections;
using System.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.Assembleur;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;

namespace VALVIVIO.IPA.Service.Produit.BusinessComponent
{
    public class GestionCodeDePlan : IGestionCodeDePlan
    {
        private readonly ICoverageProductCache _coverageProductCache;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IPolicyProductCache _policyProductCache;
        private readonly ICodeDePlan _assembleurCodeDePlan;

        public GestionCodeDePlan(ICoverageProductCache coverageProductCache, IProduitGarantie serviceProduitGarantie, IPolicyProductCache policyProductCache, ICodeDePlan assembleurCodeDePlan)
        {
            _coverageProductCache = coverageProductCache;
            _serviceProduitGarantie = serviceProduitGarantie;
            _policyProductCache = policyProductCache;
            _assembleurCodeDePlan = assembleurCodeDePlan;
        }

        public IPAGestionCodePlan ObtenirDefinition(CoverageProductCode productCode, DateTime date, string plateForme)
        {
            var productsList = _coverageProductCache.ObtenirPourPlateformeValidesSelonDate(plateForme, date);
            // Only the first product with the code is kept, and null sends the lookup to the
            // guarantee fallback.
            var product = productsList.FirstOrDefault(x => x.ProductCode == productCode);

            if (product != null)
            {
                // A found product without an extension returns null without trying the guarantee
                // fallback.
                return product.OLifEExtension?.IPAGestionCodePlan;
            }
            else
            {
                var garantie = _serviceProduitGarantie.ObtenirGarantieValidePourDate(plateForme, productCode, date);
                return garantie?.OLifEExtension?.IPAGarantieComp?.IPAGestionCodePlan;
            }
        }

        public IEnumerable<GestionCodePlanInfo> ObtenirListeGestionCodePlanInfo(string plateforme, CoverageProductCode productCode)
        {

            // Every coverage product of every policy product on the platform is flattened into one
            // list, which both searches below reuse.
            var productsOnValidPolicies = _policyProductCache.ObtenirPourPlateforme(plateforme)
               .SelectMany(p => p.LifeProduct.CoverageProductList)
               .ToList();

            // Cast throws InvalidCastException if a matching element is not the VALVIVIO
            // CoverageProduct subtype.
            var result = productsOnValidPolicies
                .Where(x => x.ProductCode == productCode)
                .Cast<VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CoverageProduct>()
                .ToList();

            // Coverage matches take priority, and options are searched only when no coverage has
            // the code.
            if (result.Any())
            {
                return _assembleurCodeDePlan.AssemblerGestionCodePlanInfo(result);
            }

            // When no option matches either, the assembler still receives an empty sequence.
            return _assembleurCodeDePlan.AssemblerGestionCodePlanInfo(
                productsOnValidPolicies
                    .SelectMany(x => x.CovOptionProductList)
                    .Where(x => x.ProductCode == productCode)
                    .Cast<VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct>()
                ).ToList();
        }
    }
}
