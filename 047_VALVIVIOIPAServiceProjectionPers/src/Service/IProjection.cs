using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.Service
{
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
        /// Only limit lookup is exposed at this level; the existence check and format mapping stay
        /// on the business component.
        /// </summary>
        int ObtenirLimiteColonnesPourPlateforme(int plateforme);
    }
}
