using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessComponent
{
    /// <summary>
    /// Le BusinessComponent s'occupant des requetes de ProjectionsPersonnalisees
    /// </summary>
    public interface IProjection
    {
        /// <summary>
        /// Obtenir les données de la projection personnalisée d'une police
        /// </summary>
        Task<ReponseService<ObtenirColonnesDonneesProjectionReponse>> ObtenirColonnesDonneesProjection(ObtenirColonnesDonneesProjectionRequete requete);
        /// <summary>
        /// Enregistrer la projection personnalisée d'une police
        /// </summary>
        Task<ReponseService<EnregistrerColonnesProjectionReponse>> EnregistrerColonnesProjection(EnregistrerColonnesProjectionRequete requete);
        /// <summary>
        /// Supprimer les colonnes de projection personnalisées obsolètes sur une police
        /// </summary>
        Task<ReponseService<SupprimerColonnesProjectionsObsoletesReponse>> SupprimerColonnesProjectionsObsoletes(SupprimerColonnesProjectionsObsoletesRequete requete);
        /// <summary>
        /// Obtenir des colonnes de projections
        /// </summary>
        Task<ReponseService<ObtenirColonnesProjectionReponse>> ObtenirColonnesProjection(ObtenirColonnesProjectionRequete requete);
        /// <summary>
        /// Synchronous, unlike the other operations, and takes the policy id directly rather than a
        /// request object.
        /// </summary>
        ReponseService<bool> ColonnesPersonnaliseesExistent(int idPolice);

        /// <summary>
        /// Returns the maximum number of custom columns allowed for the given platform code.
        /// </summary>
        int ObtenirLimiteColonnesPourPlateforme(int plateforme);
        /// <summary>
        /// Maps a column's integer Format code to its value format string.
        /// </summary>
        string ObtenirFormat(int colonneFormat);
    }
}
