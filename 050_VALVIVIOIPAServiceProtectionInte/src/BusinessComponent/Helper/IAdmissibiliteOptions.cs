using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper
{
    /// <summary>
    /// Decides which options apply and whether an insured person is eligible for them.
    /// </summary>
    public interface IAdmissibiliteOptions
    {
        /// <summary>
        /// Obtenir les options applicables pour une date actuelle.
        /// </summary>
        /// <param name="productCode">Le code produit de la protection</param>
        /// <param name="policyProduct">Le produit de police</param>
        /// <returns>La liste des options applicables</returns>
        IEnumerable<VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct> ObtenirOptionsApplicablesPourDateDuJour(CoverageProductCode productCode, PolicyProduct policyProduct);

        /// <summary>
        /// Vérifier si l'assuré est âgé de 18 ans ou plus ou s'il n'a pas d'identifiant unique.
        /// Dans les deux cas, il est impossible de savoir si l'assuré est âgé de 18 ans.
        /// </summary>
        /// <param name="covOptionProduct">Une option.</param>
        /// <param name="assureCouverture">Un assuré pour valider son âge et son identifiant.</param>
        /// <param name="estCotationSpeciale">Permet de savoir si la couverture est à surprime spéciale pour le calcul de l'âge</param>
        /// <param name="protection">Une protection pour vérifier si le montant de l'invalidité de revenu est une valeur virtuelle</param>
        /// <returns>Retourne vrai si l'assuré possède un identifiant unique et a plus de 18ans.</returns>
        bool ValiderAdmissibiliteAssureSurOption(
            CovOptionProduct covOptionProduct,
            InsuredCoverage assureCouverture,
            IPACoverageEx protection,
            bool estCotationSpeciale);
    }
}
