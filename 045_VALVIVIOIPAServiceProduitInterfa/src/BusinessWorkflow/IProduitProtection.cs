using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessWorkflow
{
    /// <summary>
    /// Service effectuant des requêtes reliées aux produits de protection.
    /// </summary>
    public interface IProduitProtection
    {
        /// <summary>
        /// Permet d'obtenir les codes produits des protection Maladie grave.
        /// </summary>
        /// <param name="plateforme">Le code de la plateforme.</param>
        /// <returns>Les codes des produits de protection Maladie grave.</returns>
        IEnumerable<CoverageProductCode> ObtenirMaladieGraveCoverageProducCode(string plateforme);
    }
}
