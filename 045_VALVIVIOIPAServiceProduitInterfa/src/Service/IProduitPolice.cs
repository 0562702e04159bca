/*
 * Declares the service-layer PolicyProduct lookups, each matching a
 * BusinessComponent.IProduitPolice lookup by its arguments but returning its value wrapped in
 * ReponseService.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Interface.Service
{
    public interface IProduitPolice
    {

        /// <summary>
        /// Keyed by CoverageProductCode with no platform argument, as is the lookup by protection
        /// code below.
        /// </summary>
        ReponseService<PolicyProduct> ObtenirProduitPourProductCode(
            CoverageProductCode productCode);

        ReponseService<PolicyProduct> ObtenirProduitPourCodeProtection(
            string codeProtection);

        ReponseService<PolicyProduct> ObtenirProduitPourCodePateforme(
            string codePlateforme);

        /// <summary>
        /// Platform plus family gives a single product, while ObtenirProduitsPourCodePateforme
        /// returns the whole list for a platform.
        /// </summary>
        ReponseService<PolicyProduct> ObtenirProduit(
            string codePlateforme, PolicyProductType typeProduit);

        ReponseService<IEnumerable<PolicyProduct>> ObtenirProduitsPourCodePateforme(
            string codePlateforme);


        ReponseService<IEnumerable<string>> ObtenirCodesPateforme();
    }
}
