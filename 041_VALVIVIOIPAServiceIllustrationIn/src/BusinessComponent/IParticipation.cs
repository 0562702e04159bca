using System.Collections.Generic;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FluentValidation.Results;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    /// <summary>
    /// Component-level operations on participation. Updating is split into input checks, validation
    /// and recalculation, and each step is exposed on its own so a caller can run them separately.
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
        /// Mettre À jour participation
        /// </summary>
        /// <param name="police">The police</param>
        /// <param name="requete">The requete</param>
        /// <param name="adjustorRuleSet">The adjustor Rule Set</param>
        /// <returns>Task&lt;List&lt;ValidationMessage&gt;&gt;.</returns>
        Task<List<ValidationMessage>> MettreAJourParticipation(IPAPolicyEx police, MettreAJourParticipationRequete requete, List<string> adjustorRuleSet);

        /// <summary>
        /// Lancers si changement participation invalide
        /// </summary>
        /// <param name="police">The police</param>
        /// <param name="requete">The requete</param>
        void LancerSiIntrantsChangementInvalide(IPAPolicyEx police, MettreAJourParticipationRequete requete);

        /// <summary>
        /// Valider changement participation
        /// </summary>
        /// <param name="police">The police</param>
        /// <param name="requete">The requete</param>
        /// <returns>The changement valide</returns>
        IEnumerable<ValidationResult> ValiderChangement(
            IPAPolicyEx police,
            MettreAJourParticipationRequete requete
        );

        /// <summary>
        /// Recalcules montants
        /// </summary>
        /// <param name="police">The police</param>
        /// <param name="requete">The requete</param>
        /// <returns>Task.</returns>
        Task RecalculerMontants(IPAPolicyEx police, MettreAJourParticipationRequete requete);
    }
}
