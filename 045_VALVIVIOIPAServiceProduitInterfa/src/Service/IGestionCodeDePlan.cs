using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using Exeps = FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.Interface.Service
{
    /// <summary>
    /// Service facade over plan-code definitions, with results wrapped in ReponseService.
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
        Exeps.ReponseService<IPAGestionCodePlan> ObtenirDefinition(CoverageProductCode productCode, DateTime date, string plateForme);

        #endregion ObtenirDefinition - IPAGestionCodePlan

        /// <summary>
        /// Returns all dated plan-code entries for the product on the platform.
        /// </summary>
        Exeps.ReponseService<IEnumerable<GestionCodePlanInfo>> ObtenirListeGestionCodePlanInfo(string plateforme, CoverageProductCode productCode);

        #endregion Methods
    } // Interface: end
} // Namespace: end
