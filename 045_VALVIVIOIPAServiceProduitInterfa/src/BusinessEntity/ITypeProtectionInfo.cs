/*
 * Declares one protection type within a grouping, together with its two integer bounds
 * NbreMinimumAssur and NbreMaximumAssur.
 */
namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{

    using FendeVan.Core.Models.Constants;

    public interface ITypeProtectionInfo
    {
        #region Properties

        #region NbreMaximumAssur - Integer

        int NbreMaximumAssur { get; set; }

        #endregion NbreMaximumAssur - Integer

        #region NbreMinimumAssur - Integer

        int NbreMinimumAssur { get; set; }

        #endregion NbreMinimumAssur - Integer


        #region TypeProtection - L'énum TypeProtectionEnum

        /// <summary>
        /// Typed as CoverageLivesType, the same enum passed as typeProtection to
        /// IRegroupementProduit.ObtenirProduitsRegroupementProduits.
        /// </summary>
        CoverageLivesType TypeProtection { get; set; }

        #endregion TypeProtection - L'énum TypeProtectionEnum

        #endregion Properties
    } // Interface: end
} // Namespace: end
