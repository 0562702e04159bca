using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent
{
    /// <summary>
    /// Builds groupings of products by protection type.
    /// </summary>
    public interface IRegroupementProduit
    {
        #region Methods

        #region GenererListeRegroupementCodeProtectionTypeProtection - List(Of RegroupementInfo)

        /// <summary>
        ///     Retourne la liste des code de protections et leurs types de protection selon une liste passé en paramètre
        /// </summary>
        /// <param name="CoverageProductList"> Liste des Produits de couverture</param>
        /// <returns>Retourne les codes de protection et leurs famille</returns>
        IEnumerable<RegroupementInfo> GenererListeRegroupementCodeProtectionTypeProtection(
            IEnumerable<CoverageProduct> CoverageProductList);

        #endregion GenererListeRegroupementCodeProtectionTypeProtection - List(Of RegroupementInfo)

        #region ObtenirListeRegroupementTypeProduit - List(Of ICodeRegroupementProduit)

        /// <summary>
        /// Retourne une liste de <see cref="IRegroupementProduitsTypeProtection"/> selon les paramètres passés.
        /// </summary>
        /// <param name="codePlateforme">
        /// Le code de la plateforme.
        /// </param>
        /// <param name="listeResultat">
        /// L'informations de regroupement des codes de protection selon le type protection.
        /// </param>
        /// <returns>
        /// Retourne une liste de <see cref="IRegroupementProduitsTypeProtection"/>.
        /// </returns>
        IEnumerable<IRegroupementProduitsTypeProtection> ObtenirListeRegroupementTypeProduit(
            string codePlateforme, 
            IEnumerable<RegroupementInfo> listeResultat);
        #endregion ObtenirListeRegroupementTypeProduit - List(Of ICodeRegroupementProduit)


        #region ObtenirProduitsRegroupementProduits - ObtenirProduitsRegroupementProduitsReponse

        /// <summary>
        /// Permet d'obtenir des informations de produits groupés en fonction d'arguments.
        /// </summary>
        /// <param name="codePlateforme">Code de la plateforme à requêter.</param>
        /// <param name="date">Date de contrôle de la disponibilité des produits.</param>
        /// <param name="regroupementId">Identifiant du regroupement.</param>
        /// <param name="typeProtection">Le type de la protection voulu.</param>
        ObtenirProduitsRegroupementProduitsReponse ObtenirProduitsRegroupementProduits(
            string codePlateforme,
            System.DateTime date,
            int regroupementId,
            CoverageLivesType typeProtection);

        #endregion ObtenirProduitsRegroupementProduits - ObtenirProduitsRegroupementProduitsReponse

        #endregion Methods
    } // Interface: end
} // Namespace: end
