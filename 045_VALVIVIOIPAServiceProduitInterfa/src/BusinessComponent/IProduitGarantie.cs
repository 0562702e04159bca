/*
 * Declares lookups of guarantee options (CovOptionProduct) and their IPAGarantieComp counterparts
 * for a platform, keyed by product code, short name, protection code or family. Most lookups come
 * in pairs: one takes a DateTime, and a counterpart with no date is named for the most recent
 * entry. Results are returned bare, while the Service-layer interface of the same name wraps them
 * in ReponseService.
 */
using System;

using System.Collections.Generic;

using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;

using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

using FendeVan.Clients.Quanedor.Core.Types.Enums;

using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent
{
    /// <summary>
    /// La classe ProduitGarantie.
    /// </summary>
    public interface IProduitGarantie
    {
        /// <summary>
        /// Single-result lookup without a date; its dated counterpart is
        /// ObtenirGarantieValidePourDate.
        /// </summary>
        CovOptionProduct ObtenirGarantiePlusRecente(
            string codePlateforme, 
            CoverageProductCode productCode);

        CovOptionProduct ObtenirGarantieValidePourDate(
            string codePlateforme, 
            CoverageProductCode productCode, 
            DateTime date);

        IEnumerable<CovOptionProduct> ObtenirGarantiesValidesPourDate(
            string codePlateforme, 
            DateTime date);

        /// <summary>
        /// Uses the same key as ObtenirGarantiePlusRecente but returns IPAGarantieComp instead of
        /// CovOptionProduct.
        /// </summary>
        IPAGarantieComp ObtenirIPAGarantieCompPlusRecente(
             string codePlateforme, 
             CoverageProductCode productCode);

        CovOptionProduct ObtenirGarantiePourShortName(
            string codePlateforme, 
            string shortName);

        IPAGarantieComp ObtenirGarantieCompPourShortName(
            string codePlateforme, 
            string shortName);

        IPAGarantieComp ObtenirIPAGarantieCompValidePourDate(
            string codePlateforme, 
            CoverageProductCode productCode, 
            DateTime date);

        /// <summary>
        /// Here the product code names the protection the guarantees are offered for, not a
        /// guarantee itself.
        /// </summary>
        IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourProtectionEtDate(
            string codePlateforme,
            CoverageProductCode productCodeProtection, 
            DateTime date);

        IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourProtectionPlusRecente(
            string codePlateforme,
            CoverageProductCode productCodeProtection);

        IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourDateEtFamille(
            string codePlateforme,
            PolicyProductType famille,
            DateTime date);

        /// <summary>
        /// Filters by product family, whatever the date.
        /// </summary>
        IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPlusRecentePourFamille(
            string codePlateforme,
            PolicyProductType famille);

        /// <summary>
        /// The only member here that takes no platform argument.
        /// </summary>
        IEnumerable<CovOptionProduct> ObtenirGarantiesToutes();
    }
}
