using System.Collections.Generic;


using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;

using FendeVan.Clients.Quanedor.Core.Types.Enums;

using FendeVan.Core.Models.ACORD2;

namespace VALVIVIO.IPA.Service.Produit.Interface.Helpers
{
    /// <summary>
    /// Le helper de cache des produits Police
    /// </summary>
    public interface IPolicyProductCache
    {
        #region Methods




        /// <summary>
        /// Returns the platform's configuration, as opposed to its products.
        /// </summary>
        IPAPolicyProductConfiguration ObtenirConfigPourPlateforme(string codePlateforme);

        #region ObtenirPourPlateforme - IEnumerable(Of PolicyProduct)

        /// <summary>
        /// Permet d'obtenir la liste des produits de Police selon la plateforme fournie.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <returns>Retourne la liste des <see cref="PolicyProduct"/>.</returns>
        IEnumerable<PolicyProduct> ObtenirPourPlateforme(string codePlateforme);

        #endregion ObtenirPourPlateforme - IEnumerable(Of PolicyProduct)

        #region Resoudre - PolicyProduct

        /// <summary>
        /// Permet de résoudre le <see cref="PolicyProduct"/> en fonction de la plateforme et de son type.
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme.</param>
        /// <param name="typeProduit">Le type du produit de police.</param>
        /// <returns>Le <see cref="PolicyProduct"/> correspondant à la plateforme et son type.</returns>
        PolicyProduct ObtenirPourPlateformeEtType(string codePlateforme, PolicyProductType typeProduit);

        #endregion Resoudre - PolicyProduct

        /// <summary>
        /// Retourne la liste des codes de plateforme disponibles;
        /// </summary>
        /// <returns>
        /// La liste des codes de plateforme.
        /// </returns>
        IEnumerable<string> ObtenirCodesPlateforme();
        /// <summary>
        /// Obtenir la liste des familles correspondantes à la plateforme choisi
        /// </summary>
        /// <returns>
        /// La liste de famille
        /// </returns>
        IEnumerable<string> ObtenirFamillesDeLaPlateforme(string codePlateforme);


        #endregion Methods
    }
}
