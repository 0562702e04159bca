/*
 * Savings workflow contract: compute a default projection length, read the savings record with its
 * specified deposits and lump sums, create, update or delete it, and record lump sums and custom
 * deposits. Only CalculerDureeProjectionParDefaut is synchronous; every other member returns a
 * Task. The custom-deposit save and its two Valider methods share one request type, so callers can
 * pass the same object to all three.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow
{
    public interface IEpargne
    {
        ReponseService<ICalculerDureeProjectionParDefautReponse> CalculerDureeProjectionParDefaut(CalculerDureeProjectionParDefautRequete requete);

        Task<ReponseService<IObtenirEpargneReponse>> ObtenirEpargne(ObtenirEpargneRequete requete);

        Task<ReponseService<List<IObtenirDepotsSpecifiesReponse>>> ObtenirDepotsSpecifies(ObtenirDepotsSpecifiesRequete requete);

        Task<ReponseService<List<IObtenirVersementsForfaitairesReponse>>> ObtenirVersementsForfaitaires(ObtenirVersementsForfaitairesRequete requete);

        Task<ReponseService<IInitialiserEpargneReponse>> InitialiserEpargne(IInitialiserEpargneRequete requete);

        Task<ReponseService> MettreAJourEpargne(MettreAJourEpargneRequete requete);

        Task<ReponseService<ISupprimerEpargneReponse>> SupprimerEpargne(ISupprimerEpargneRequete requete);

        Task<ReponseService<EnregistrerVersForfaitaireRetraitReponse>> EnregistrerVersForfaitaireRetrait(EnregistrerVersForfaitaireRetraitRequete requete);
        Task<ReponseService<IEnregistrerDepotsPersoReponse>> EnregistrerDepotsPersonnalises(IEnregistrerDepotsPersoRequete requete);
        /// <summary>
        /// Returns a Task with no result, so its outcome shows only as completion or a faulted
        /// Task.
        /// </summary>
        Task ValiderIntrantsEnregistrerDepotPerson(IEnregistrerDepotsPersoRequete requete);
        /// <summary>
        /// Unlike ValiderIntrants, reports its findings as a sequence of Message wrapped in
        /// ReponseService.
        /// </summary>
        Task<ReponseService<IEnumerable<Message>>> ValiderCoherenceEnregistrerDepotPerson(IEnregistrerDepotsPersoRequete requete);
        Task<ReponseService<bool>> SupprimerDepotsPersonnalises(ISupprimerDepotsPersonnalisesRequete requete);

    }
}
