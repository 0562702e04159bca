using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent
{
    /// <summary>
    /// Resolves plan-code definitions for a product on a platform.
    /// </summary>
    public interface IGestionCodeDePlan
    {
        #region Methods

        #region ObtenirDefinition - IPAGestionCodePlan

        /// <summary>
        /// La méthode permettant d'obtenir la définition.
        /// </summary>
        /// <param name="productCode">
        /// Le produit concerné.
        /// </param>
        /// <param name="date">
        /// La date.
        /// </param>
        /// <param name="plateForme">
        /// La plateforme.
        /// </param>
        /// <returns>
        /// Le <see cref="IPAGestionCodePlan"/>.
        /// </returns>
        IPAGestionCodePlan ObtenirDefinition(CoverageProductCode productCode, DateTime date, string plateForme);

        #endregion ObtenirDefinition - IPAGestionCodePlan

        #region ObtenirListeGestionCodePlanInfo - IEnumerable(Of GestionCodePlanInfo)

        /// <summary>
        /// La méthode permettant d'obtenir la liste des <see cref="GestionCodePlanInfo"/>.
        /// </summary>
        /// <param name="plateforme">
        /// La plateforme.
        /// </param>
        /// <param name="productCode">
        /// Le produit concerné.
        /// </param>
        /// <returns>
        /// Retourne la liste des <see cref="GestionCodePlanInfo"/>.
        /// </returns>
        IEnumerable<GestionCodePlanInfo> ObtenirListeGestionCodePlanInfo(string plateforme, CoverageProductCode productCode);

        #endregion ObtenirListeGestionCodePlanInfo - IEnumerable(Of GestionCodePlanInfo)

        #endregion Methods
    } // Interface: end
} // Namespace: end
