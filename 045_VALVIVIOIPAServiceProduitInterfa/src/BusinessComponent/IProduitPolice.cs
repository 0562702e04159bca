/*
 * Declares PolicyProduct lookups by protection code, platform code, platform plus family, or
 * coverage product code, plus the list of known platform codes; results are returned bare.
 */
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

using FendeVan.Clients.Quanedor.Core.Types.Enums;

using FendeVan.Core.Models.ACORD2;

using FendeVan.Core.Models.Constants;

using System.Collections.Generic;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent
{
    /// <summary>
    /// La classe ProduitPolice.
    /// </summary>
    public interface IProduitPolice
    {
        PolicyProduct ObtenirProduitPourCodeProtection(string codeProtection);

        /// <summary>
        /// Platform plus family yields a single PolicyProduct, while
        /// ObtenirProduitsPourCodePateforme returns every product of a platform.
        /// </summary>
        PolicyProduct ObtenirProduit(string codePlateforme,PolicyProductType typeProduit);

        PolicyProduct ObtenirProduitPourCodePateforme(string codePlateforme);

        IEnumerable<PolicyProduct> ObtenirProduitsPourCodePateforme(string codePlateforme);

        PolicyProduct ObtenirProduitPourProductCode(CoverageProductCode productCode);

        IEnumerable<string> ObtenirCodesPlateforme();
    }
}
