/*
 * Declares the main illustration service. It covers reading a policy and networks, creating
 * illustrations (plain, or with ABF details and an agent), checking and reassigning agent access
 * to portfolios, report names and user preferences. It also covers status changes, platform
 * lookup, reference matching, portfolio snapshot queries and annuity updates. Several members
 * accept a database context so they can run inside the caller's context.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Interface.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface IIllustration

    {
        ReponseService<BusinessEntity.IIllustration> ObtenirPolice(int policeId);
        /// <summary>
        /// The two network request types come from different imported namespaces
        /// (Illustration.Interface and Interface.Illustration), so both are written fully qualified
        /// to avoid ambiguity.
        /// </summary>
        ReponseService<IEnumerable<BusinessEntity.IReseau>> ObtenirReseaux(VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.IObtenirReseauxRequete requete);
        ReponseService<BusinessEntity.IReseau> ObtenirReseau(VALVIVIO.IPA.Service.Interface.Illustration.BusinessEntity.Requete.IObtenirReseauRequete requete);
        Task<ReponseService<IPAPolicyEx>> CreerIllustration(CreerIllustrationRequete requete);
        /// <summary>
        /// Unlike CreerIllustration, this also takes the agent id and the ABF details (reference
        /// number, transits and clients) alongside the same request.
        /// </summary>
        Task<ReponseService<IPAPolicyEx>> CreerIllustrationPourABF(CreerIllustrationRequete requete, int agentId, InformationABFRequete informationAbf);
        Task<IEnumerable<Portfolio>> ObtenirIllustrations(IEnumerable<int> illustrationIds);
        /// <summary>
        /// This is a synchronous check over portfolios already in hand, such as those returned by
        /// ObtenirIllustrations.
        /// </summary>
        bool AgentAAcces(IPAAgentEx agent, IEnumerable<Portfolio> illustrations);
        Task Reattribuer(IEnumerable<int> illustrations, Agent agent, BusinessCard carte);
        Task<ReponseService<BusinessEntity.Reponse.IObtenirNomRapportReponse>> ObtenirNomRapport(IObtenirNomRapportRequete requete);
        /// <summary>
        /// The second overload also takes a database context, so the read can run against the
        /// caller's own context.
        /// </summary>
        Task<IEnumerable<BusinessEntity.IPreferenceUtilisateur>> ObtenirPreferenceUtilisateur(int agentId, int optionRapportId);
        Task<IEnumerable<BusinessEntity.IPreferenceUtilisateur>> ObtenirPreferenceUtilisateur(int agentId, int optionRapportId, IIPAFendeVanDbContext contexteBD);
        Task ActualiserPreferenceUtilisateur(int agentId, int reportId, string reportOptionKey, string valeur);
        Task ModifierStatus(IModifierIllustrationRequete requete, SchemaName schema);
        Task<int> ObtenirPlateforme(int policeId, IIPAFendeVanDbContext contexteBD);
        Task<ReponseService> ApparierReference(IApparierReferenceRequete apparierReferenceRequete, IIPAFendeVanDbContext contexteBD);
        /// <summary>
        /// These five portfolio queries share one request type and one response shape, so a caller
        /// can switch variants without changing what it passes.
        /// </summary>
        ReponseService<IEnumerable<BusinessEntity.Reponse.IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotParID(IObtenirPortfolioRequete requete);
        ReponseService<IEnumerable<BusinessEntity.Reponse.IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotParIDPourToutAgent(IObtenirPortfolioRequete requete);
        ReponseService<IEnumerable<BusinessEntity.Reponse.IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotNonProposeParID(IObtenirPortfolioRequete requete);
        ReponseService<IEnumerable<BusinessEntity.Reponse.IObtenirPortfolioReponse>> ObtenirPortfolioCommonParID(IObtenirPortfolioRequete requete);
        ReponseService<IEnumerable<BusinessEntity.Reponse.IObtenirPortfolioReponse>> ObtenirPortfolioCommonNonProposeParID(IObtenirPortfolioRequete requete);
        Task<bool> EstCPP(int policeId);
        /// <summary>
        /// The family enum is written fully qualified so it cannot be confused with a type of the
        /// same name from another imported namespace.
        /// </summary>
        Task MettreAJourMontantRente(int policyId, FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType famille);
    }
}
