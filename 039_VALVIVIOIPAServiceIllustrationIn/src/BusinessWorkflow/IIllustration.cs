/*
 * Illustration workflow contract: read, create, modify, duplicate and reassign illustrations, look
 * up networks, reports, report names and user preferences, and list portfolio rows. Lookups of the
 * police, networks and portfolios are synchronous; the rest return Tasks. Most results come
 * wrapped in ReponseService, while InitialiserPolice, ReinitialiserParticipation and
 * ObtenirPlateforme return bare Tasks.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Interface.Illustration.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow
{
    public interface IIllustration
    {
        /// <summary>
        /// Returns the entity IIllustration, qualified because this workflow interface has the same
        /// name.
        /// </summary>
        ReponseService<BusinessEntity.IIllustration> ObtenirPolice(int policeId);

        Task<ReponseService<IPAPolicyEx>> CreerIllustration(CreerIllustrationRequete requete);

        /// <summary>
        /// Same result as CreerIllustration but also takes an agent id and an
        /// InformationABFRequete.
        /// </summary>
        Task<ReponseService<IPAPolicyEx>> CreerIllustrationPourABF(CreerIllustrationRequete requete, int agentId, InformationABFRequete informationAbf);

        Task<ReponseService> ReattribuerIllustrations(int agentDestinataireId, IEnumerable<int> illustrationIds);

        /// <summary>
        /// Its request type lives in VALVIVIO.IPA.Service.Interface.Illustration, brought in by the
        /// using above.
        /// </summary>
        ReponseService<IReseau> ObtenirReseau(IObtenirReseauRequete requete);

        ReponseService<IEnumerable<IReseau>> ObtenirReseaux(IObtenirReseauxRequete requete);

        Task<ReponseService<IRapport>> ObtenirRapport(IObtenirRapportRequete requete);

        Task<ReponseService<IEnumerable<IPreferenceUtilisateur>>> ObtenirPreferenceUtilisateur(IObtenirPreferenceUtilisateurRequete requete);

        Task<ReponseService> ActualiserPreferenceUtilisateur(IActualiserPreferenceUtilisateurRequete requete);

        Task<ReponseService<IObtenirNomRapportReponse>> ObtenirNomRapport(IObtenirNomRapportRequete requete);

        Task<ReponseService> ModifierIllustration(IModifierIllustrationRequete requete);

        /// <summary>
        /// The five portfolio listings share one request and row type; their signatures differ only
        /// by name.
        /// </summary>
        ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotParID(IObtenirPortfolioRequete requete);

        ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotParIDPourToutAgent(IObtenirPortfolioRequete requete);

        ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotNonProposeParID(IObtenirPortfolioRequete requete);
        ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioCommonParID(IObtenirPortfolioRequete requete);

        ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioCommonNonProposeParID(IObtenirPortfolioRequete requete);

        Task<ReponseService<IDupliquerIllustrationReponse>> DupliquerIllustration(IDupliquerIllustrationRequete requete);

        Task InitialiserPolice(string plateforme, int policeId);

        /// <summary>
        /// Takes a loaded IPAPolicyEx instead of an id.
        /// </summary>
        Task ReinitialiserParticipation(IPAPolicyEx policyEF);

        Task<ReponseService<bool>> EstCPP(int policeId);

        /// <summary>
        /// Returns a bare int, with no ReponseService wrapper unlike EstCPP above.
        /// </summary>
        Task<int> ObtenirPlateforme(int policeId);

        Task<ReponseService> ApparierReference(IApparierReferenceRequete apparierReferenceRequete);
        /// <summary>
        /// Takes the summary data as one string, not a typed object, and returns a string.
        /// </summary>
        Task<ReponseService<string>> CreerPropoV2(int policeId, string donneesSommaireJson);

        Task<ReponseService<int>> ObtenirPortfolioIdDuParcours(string idParcours);
    }
}
