using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow
{
    /// <summary>
    /// Workflow-level entry points for participation. Unlike the component contract, the update
    /// here takes only the request and wraps its outcome in ReponseService instead of returning
    /// validation messages.
    /// </summary>
    public interface IParticipation
    {
        /// <summary>
        /// Initialiser la participation
        /// </summary>
        /// <param name="requete">The requete</param>
        /// <returns>ReponseService&lt;InitialiserParticipationReponse&gt;.</returns>
        Task<ReponseService<InitialiserParticipationReponse>> InitialiserParticipation(InitialiserParticipationRequete requete);

        /// <summary>
        /// Supprimer la participation
        /// </summary>
        /// <param name="requete">The requete</param>
        /// <returns>ReponseService&lt;SupprimerParticipationReponse&gt;.</returns>
        Task<ReponseService<SupprimerParticipationReponse>> SupprimerParticipation(SupprimerParticipationRequete requete);

        /// <summary>
        /// Obtenir la participation
        /// </summary>
        /// <param name="requete">The requete</param>
        /// <returns>ReponseService&lt;ObtenirParticipationReponse&gt;.</returns>
        ReponseService<ObtenirParticipationReponse> ObtenirParticipation(ObtenirParticipationRequete requete);

        /// <summary>
        /// The policy, database context and field to change all come from the request, since this
        /// overload takes no separate policy argument.
        /// </summary>
        Task<ReponseService<MettreAJourParticipationReponse>> MettreAJourParticipation(MettreAJourParticipationRequete requete);
        
        /// <summary>
        /// Valider s'il s'agit d'un paiement abrégé
        /// </summary>
        /// <param name="requete">The requete</param>
        /// <returns>Vrai s'il s'agit d'un paiement abrégé.</returns>
        bool ObtenirEstPaiementAbrege(ObtenirParticipationRequete requete);

    }
}
