/*
 * Declares guarantee lookups for several protection product codes at once on one platform, one
 * variant taking a date and one without.
 */
using System;

using System.Collections.Generic;

using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;

using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow
{
    public interface IProduitGarantie
    {
        IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourProtectionsEtDate(
            string codePlateforme,
            IEnumerable<CoverageProductCode> productCodeProtections,
            DateTime date);

        /// <summary>
        /// Undated counterpart of the call above, taking the same platform and code arguments.
        /// </summary>
        IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourProtectionsPlusRecente(
            string codePlateforme,
            IEnumerable<CoverageProductCode> productCodeProtections);
    }
}
