using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;

#pragma warning disable 1998

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Service
{
    /// <summary>
    /// Ce service permet d'obtenir les projections des illustrations
    /// </summary>
    public class Projection : Interface.Service.IProjection
    {
        /// <summary>
        /// La couche d'accès aux BC
        /// </summary>
        private readonly IProjection _bcProjection;

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="bcProjection">Couche d'accès au bc</param>
        public Projection(IProjection bcProjection)
        {
            // The service keeps no state of its own apart from this reference, so one instance can
            // be shared by every request.
            _bcProjection = bcProjection;
        }

        /// <summary>
        /// Permet d'obtenir les colonnes de données des projections par le type de projection, le
        /// produit et la date d'entrée en vigueur.
        /// </summary>
        /// <param name="requete">La requête pour obtenir les colonnes de données des
        /// projections</param>
        /// <returns>Les colonnes de données des projections par le type de projection, le produit
        /// et la date d'entrée en vigueur.</returns>
        public Task<ReponseService<ObtenirColonnesDonneesProjectionReponse>>
            ObtenirColonnesDonneesProjection(ObtenirColonnesDonneesProjectionRequete requete)
        {
            // The task comes straight from the business component without being awaited, so its
            // result, its faults and its cancellation reach the caller unchanged.
            return _bcProjection.ObtenirColonnesDonneesProjection(requete);
        }

        /// <summary>
        /// Permet d'enregistrer les colonnes de projections pour une illustration.
        /// </summary>
        /// <param name="requete">Requête pour enregistrer les colonnes de projection</param>
        /// <returns>Retourne le résultat de l'enregistrement.</returns>
        public Task<ReponseService<EnregistrerColonnesProjectionReponse>>
            EnregistrerColonnesProjection(EnregistrerColonnesProjectionRequete requete)
        {
            // Nothing is checked here before the save, so any validation of the selected columns
            // has to happen in the business component.
            return _bcProjection.EnregistrerColonnesProjection(requete);
        }

        /// <summary>
        /// Permet de supprimer les colonnes de projections obsolètes
        /// </summary>
        /// <param name="requete">Requête pour supprimer les colonnes de projection obsolètes</param>
        /// <returns>Retourne le résultat de la suppression.</returns>
        public Task<ReponseService<SupprimerColonnesProjectionsObsoletesReponse>>
            SupprimerColonnesProjectionsObsoletes(SupprimerColonnesProjectionsObsoletesRequete requete)
        {
            // Deciding which column selections count as obsolete is left entirely to the business
            // component.
            return _bcProjection.SupprimerColonnesProjectionsObsoletes(requete);
        }

        /// <summary>
        /// Permet d'obtenir les colonnes des projections par le type de projection, le produit et la date d'entrée en vigueur
        /// </summary>
        /// <param name="requete">Requête pour obtenir les colonnes de projection</param>
        /// <returns>Retourne le résultat de la recherche</returns>
        public Task<ReponseService<ObtenirColonnesProjectionReponse>> ObtenirColonnesProjection(ObtenirColonnesProjectionRequete requete)
        {
            // This reads the column selections that were saved, whereas
            // ObtenirColonnesDonneesProjection reads the data columns that are available.
            return _bcProjection.ObtenirColonnesProjection(requete);
        }

        /// <summary>
        /// Obtient le plus grand nombre de colonnes sélectionnables par l'utilisateur selon la plateforme donnée
        /// </summary>
        /// <param name="plateforme">La plateforme dont on désire connaître la limite</param>
        /// <returns>Le plus grand nombre de colonnes sélectionnables selon la plateforme donnée</returns>
        public int ObtenirLimiteColonnesPourPlateforme(int plateforme)
        {
            // Unlike the other members, this one is synchronous and returns the number straight
            // from the business component, with no ReponseService wrapper to carry errors.
            return _bcProjection.ObtenirLimiteColonnesPourPlateforme(plateforme);
        }
    }
}
