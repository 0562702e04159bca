using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.Interface.Service
{
    /// <summary>
    /// Représentation du service du regroupement de produit.
    /// </summary>
    public interface IRegroupementProduit
    {
        #region Obtenir regroupement de produit par plateforme

        /// <summary>
        /// Obtenir la liste des regroupements de produit par plateforme à la date actuelle.
        /// </summary>
        /// <param name="codePlateforme">Shortname de la plateforme</param>
        /// <param name="estCotationSpeciale">Est-ce que la cotation est l'une des cotations groupe special ?</param>
        /// <returns>ReponseService de regroupement de produit.</returns>
        ReponseService<IEnumerable<IRegroupementProduitsTypeProtection>> ObtenirRegroupementProduits( string codePlateforme, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir la liste des regroupements de produit par plateforme sous un date spécifique.
        /// </summary>
        /// <param name="codePlateforme">Shortname de la plateforme</param>
        /// <param name="date">Date pour laquelle on fait la recherche</param>
        /// <param name="estCotationSpeciale">Est-ce que la cotation est l'une des cotations groupe special ?</param>
        /// <returns>ReponseService de regroupement de produit.</returns>
        ReponseService<IEnumerable<IRegroupementProduitsTypeProtection>> ObtenirRegroupementProduits( string codePlateforme, DateTime date, bool estCotationSpeciale );
        #endregion

        #region Obtenir Produits par regroupement de produit

        /// <summary>
        /// Service permettant d'obtenir les produits selon le shortname de la plateforme, le type de protection et l'id de regroupement et date de la demande.
        /// </summary>
        /// <param name="codePlateforme">Le shortname de la plateforme recherchée</param>
        /// <param name="regroupementId">L'id du regroupement</param>
        /// <param name="typeProtection">Le type de protection</param>
        /// <returns>ObtenirProduitsRegroupement être de réponse.</returns>
        ReponseService<ObtenirProduitsRegroupementProduitsReponse> ObtenirProduitsRegroupementProduits( string codePlateforme, int regroupementId, CoverageLivesType typeProtection );

        /// <summary>
        /// Service permettant d'obtenir les produits selon le shortname de la plateforme, le type de protection et l'id de regroupement et date de la demande.
        /// </summary>
        /// <param name="codePlateforme">Le shortname de la plateforme recherchée</param>
        /// <param name="date">La date des produits recherchée</param>
        /// <param name="regroupementId">L'id du regroupement</param>
        /// <param name="typeProtection">Le type de protection</param>
        /// <returns>ObtenirProduitsRegroupement être de réponse.</returns>
        ReponseService<ObtenirProduitsRegroupementProduitsReponse> ObtenirProduitsRegroupementProduits( string codePlateforme, DateTime date, int regroupementId, CoverageLivesType typeProtection );
        #endregion
    }
}
