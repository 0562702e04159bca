/*
 * Runs the component's shared operations on portfolios, policies and report preferences, each with
 * a database context from the injected factory for the schema it needs. Reassigning illustrations
 * is split into steps. ObtenirIllustrations loads the portfolios with their agents, and
 * AgentAAcces reads those agents to check network rights. Reattribuer then writes the new agent
 * and card to the Common and Snapshot schemas in turn. Methods that take a context from the caller
 * work and save inside it, while the others open and dispose their own. The two mutable instance
 * fields at the top hold state for the report-name lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using VALVIVIO.IPA.Service.Illustration.Interface;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Interface.Illustration.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Client.Interface.Assembleur;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Repositories.Services;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Engines.Limitation;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Data.Entity;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using VALVIVIO.IPA.Service.Core.Models.Models;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Securite;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IEpargne = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IEpargne;
using IPolice = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice;
using IParticipation = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation;
using IRapport = VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IRapport;
using IMontantRenteMaximum = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMontantRenteMaximum;
using IAppliquerMontantRente = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAppliquerMontantRente;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public partial class Illustration : VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration
    {
        /// <summary>
        /// Filled by the report-name helpers and read by ObtenirNomFichierPDF;
        /// InitObtenirNomRapport replaces it at the start of ObtenirNomRapport, and every call on
        /// the same instance shares it.
        /// </summary>
        private IInfosNomRapport infosNomRapport;
        /// <summary>
        /// Set by ObtenirNomRapport to the policy it reads; CreerIllustration uses a local variable
        /// of the same name instead of this field.
        /// </summary>
        private IPAPolicyEx policyEntity;
        /// <summary>
        /// Supplies the current agent, the desktop-mode flag and the product code used during
        /// illustration creation.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Gives a new context per schema; each method here disposes the context it opens.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IClient _serviceClient;
        private readonly VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IPreneurs _servicePreneur;
        private readonly IProtection _serviceProtectionPrincipale;
        private readonly IEpargne _serviceEpargne;
        private readonly IPlacement _servicePlacement;
        private readonly IPolice _servicePolice;
        private readonly IParticipation _serviceParticipation;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly VALVIVIO.IPA.Service.Client.Interface.Assembleur.IInfoClient _assembleurClient;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IIllustration _assembleurIllustration;
        private readonly IRapport _assembleurRapport;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IReseau _assembleurReseau;
        private readonly IIllustrationObtenirPortfolio _assembleurPortfolio;
        private readonly VALVIVIO.IPA.Service.Client.Interface.Assembleur.IPreneurs _assembleurPreneurs;
        private readonly IResourceTool _resourceTool;
        private readonly IDateTool _dateTool;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IRenseignementsProfessionnels _renseignementsProfessionnels;
        private readonly IIllustrationSoinsSante _illustrationSoinsSante;
        private readonly IMontantRenteMaximum _montantRenteMaximum;
        private readonly IAppliquerMontantRente _appliquerMontantRente;

        /// <summary>
        /// Gives the product limitator whose MaxNbOfInsureds caps the ABF clients added to a new
        /// policy.
        /// </summary>
        private readonly ILimitatorFactory _limitatorFactory;

        /// <summary>
        /// Each dependency is stored as given, with no other setup.
        /// </summary>
        public Illustration(ICurrentInformationService currentInformationService,
                            IFendeVanDbContextFactory dbContextFactory,
                            IResourceTool resourceTool,
                            IDateTool dateTool,
                            IProtection serviceProtectionPrincipale,
                            IClient serviceClient,
                            VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IPreneurs servicePreneur,
                            IEpargne serviceEpargne,
                            IPlacement servicePlacement,
                            IPolice servicePolice,
                            VALVIVIO.IPA.Service.Client.Interface.Assembleur.IInfoClient assembleurClient,
                            IRapport assembleurRapport,
                            VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IReseau assembleurReseau,
                            VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IIllustration assembleurIllustration,
                            VALVIVIO.IPA.Service.Client.Interface.Assembleur.IPreneurs assembleurPreneurs,
                            IIllustrationObtenirPortfolio assembleurPortfolio,
                            IOutilsEstObsolete outilsEstObsolete,
                            IPersistenceHelper persistenceHelper,
                            IParticipation serviceParticipation,
                            IConfigurationProduit serviceConfigurationProduit,
                            IProduitProtection serviceProduitProtection,
                            IProduitPolice serviceProduitPolice,
                            IRenseignementsProfessionnels renseignementsProfessionnels,
                            IIllustrationSoinsSante illustrationSoinsSante,
                            IMontantRenteMaximum montantRenteMaximum,
                            IAppliquerMontantRente appliquerMontantRente,
                            ILimitatorFactory limitatorFactory)
        {
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
            _resourceTool = resourceTool;
            _serviceClient = serviceClient;
            _servicePreneur = servicePreneur;
            _serviceEpargne = serviceEpargne;
            _servicePlacement = servicePlacement;
            _serviceProtectionPrincipale = serviceProtectionPrincipale;
            _servicePolice = servicePolice;
            _serviceParticipation = serviceParticipation;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceProduitProtection = serviceProduitProtection;
            _assembleurClient = assembleurClient;
            _assembleurIllustration = assembleurIllustration;
            _assembleurReseau = assembleurReseau;
            _assembleurRapport = assembleurRapport;
            _assembleurPreneurs = assembleurPreneurs;
            _assembleurPortfolio = assembleurPortfolio;
            _dateTool = dateTool;
            _outilsEstObsolete = outilsEstObsolete;
            _persistenceHelper = persistenceHelper;
            _serviceProduitPolice = serviceProduitPolice;
            _renseignementsProfessionnels = renseignementsProfessionnels;
            _illustrationSoinsSante = illustrationSoinsSante;
            _montantRenteMaximum = montantRenteMaximum;
            _appliquerMontantRente = appliquerMontantRente;
            _limitatorFactory = limitatorFactory;
        }
        #region Public

        /// <summary>
        /// Obtient une liste d'illustrations à partir d'une liste d'Identifiants d'illustration
        /// </summary>
        /// <param name="illustrationIds">Liste d'identifiants d'illustration</param>
        /// <returns>Liste d'illustrations</returns>
        public async Task<IEnumerable<Portfolio>> ObtenirIllustrations(IEnumerable<int> illustrationIds)
        {
            // Reads from the Common schema. Reattribuer writes to both Common and Snapshot, but this
            // method reads only Common.
            using (IFendeVanDbContext contexteDB = _dbContextFactory.Get(SchemaName.Common))
            {
                // Agents are included so that AgentAAcces can read each portfolio's network.
                var illustrations = await contexteDB.Portfolios
                    .Include(x => x.Agent)
                    .Where(x => illustrationIds.Contains(x.PortfolioId))
                    .ToArrayAsync();

                // Any id with no portfolio throws, and so do duplicate ids: the list 5, 5 finds
                // one portfolio, and 1 differs from 2.
                if (illustrations.Length != illustrationIds.Count())
                    throw new ServiceException(Properties.Resources.journal_0004);

                return illustrations;
            }
        }

        /// <summary>
        /// Valide qu'un agent a accès aux illustrations selon les autorisations de son réseau
        /// </summary>
        /// <param name="agentDestinataire">Nouvel agent</param>
        /// <param name="illustrations">Illustrations transférées</param>
        /// <returns>Vrai si l'agent a accès, sinon faux</returns>
        public bool AgentAAcces(IPAAgentEx agentDestinataire, IEnumerable<FendeVan.Core.Models.Portfolio> illustrations)
        {
            using (IIPAFendeVanDbContext contexteDB = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Live))
            {
                // Reads the destination agent's network code; First throws when the network id has
                // no row.
                var typeAutorisation = contexteDB.IPAReseau
                        .Where(f => f.IPA_ReseauId == agentDestinataire.IPA_ReseauId)
                        .Select(s => s.IPA_CodeReseau)
                        .First();

                // Access is granted by any of three permissions, tried in order. The first
                // permission alone suffices, the second also needs network code 0, and the third
                // also needs every illustration's agent to be in the destination network.
                return Autorisation.AAcces("DSIGN_IREATRIBILLUSTRRES")
                    || (Autorisation.AAcces("DSIGN_IREATRIBILLUSTRSS") && typeAutorisation == 0)
                    || (Autorisation.AAcces("DSIGN_IREATRIBILLUSTR") && AppartiennentAuReseau(illustrations, agentDestinataire.IPA_ReseauId));
            }
        }

        private bool AppartiennentAuReseau(IEnumerable<FendeVan.Core.Models.Portfolio> illustrations, int reseauId)
        {
            // With no illustrations, All returns true. A portfolio whose Agent is not loaded or is
            // not an IPAAgentEx makes the result false; ObtenirIllustrations includes the agents
            // this check reads.
            return illustrations
                .Select(x => x.Agent as IPAAgentEx)
                .All(x => x != null && x.IPA_ReseauId == reseauId);
        }

        /// <summary>
        /// Réattribue des illustrations à un agent
        /// </summary>
        public async Task Reattribuer(IEnumerable<int> illustrationIds, Agent agent, BusinessCard carte)
        {
            // The working copy (Common) is saved before the saved one (Snapshot, which the search
            // reads), each in its own context. If the Snapshot save fails, Common has already been
            // reassigned, because the two saves share no transaction.
            await Reattribuer(illustrationIds, agent, carte, SchemaName.Common);
            await Reattribuer(illustrationIds, agent, carte, SchemaName.Snapshot);
        }

        public async Task<int> ObtenirPlateforme(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            // FirstAsync throws when the policy does not exist, and int.Parse throws when the
            // product code is not a whole number.
            return int.Parse(await contexteBD.IPAPolicyEx
                                             .Where(f => f.PolicyId == policeId)
                                             .Select(s => s.PolicyProductCode)
                                             .FirstAsync());
        }

        /// <summary>
        /// Méthode pour apparier une référence à une police
        /// </summary>
        /// <param name="apparierReferenceRequete">Reference à appariée</param>
        public async Task<ReponseService> ApparierReference(IApparierReferenceRequete apparierReferenceRequete, IIPAFendeVanDbContext contexteBD)
        {
            // The policy is read tracked through the caller's context, so the changes below are
            // saved by it.
            var police = await contexteBD.IPAPolicyEx
                                              .FirstAsync(x => x.PolicyId == apparierReferenceRequete.PoliceId);

            // A policy without a pairing reference gets a new one; an existing reference is
            // updated in place.
            if (police.ReferenceAppariement == null)
            {
                police.ReferenceAppariement = new IPAReferenceAppariement();
            }

            IPAReferenceAppariement referenceAppariement = police.ReferenceAppariement;
            // All four fields are overwritten, so a null value in the request clears the stored
            // one.
            referenceAppariement.NumeroReferenceAppariement = apparierReferenceRequete.NumeroReferenceAppariement;
            referenceAppariement.TransitRemunere = apparierReferenceRequete.TransitRemunere;
            referenceAppariement.TransitSource = apparierReferenceRequete.TransitSource;
            referenceAppariement.CodeOrigineCapsil = apparierReferenceRequete.CodeOrigineCapsil;

            // This save also writes any other pending change in the caller's context.
            await contexteBD.SaveChangesAsync();

            // The returned response is new and nothing is set on it; failures surface as
            // exceptions.
            ReponseService reponse = new ReponseService();
            return reponse;
        }

        /// <summary>
        /// Runs once per schema, each time in its own context with its own save.
        /// </summary>
        private async Task Reattribuer(IEnumerable<int> illustrationIds, Agent agent, BusinessCard carte, SchemaName schemaName)
        {
            using (var contexteDB = _dbContextFactory.Get(schemaName))
            {
                // Ids with no portfolio in this schema are skipped with no error.
                var portfolios = await contexteDB.Portfolios
                    .Where(x => illustrationIds.Contains(x.PortfolioId))
                    .ToArrayAsync();

                // Every found portfolio gets the same agent and card.
                foreach (var illustration in portfolios)
                {
                    // Clearing each navigation property leaves the id as the only value naming the
                    // new agent and card.
                    illustration.Agent = null;
                    illustration.AgentId = agent.AgentId;

                    illustration.BusinessCard = null;
                    illustration.BusinessCardId = carte.BusinessCardId;

                    // Marking the whole entity Modified makes the save write all its columns.
                    contexteDB.Entry(illustration).State = EntityState.Modified;
                }

                await contexteDB.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Computes the maximum annuity for the family and policy and applies it to the policy's
        /// first protection, both through this one context.
        /// </summary>
        public async Task MettreAJourMontantRente(int policyId, PolicyProductType famille)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Live))
            {
                // The maximum is computed from the family and policy id in the same context used
                // to read the protection.
                var obtenirMontantRenteMaximumReponse = _montantRenteMaximum.Obtenir(new ObtenirMontantRenteMaximumRequete { CodeFamille = famille, PolicyId = policyId }, contexteBD);
                // Only the first protection (Coverage) of the policy is updated. First() throws when the
                // policy has no protection (Coverage).
                var premiereProtection = contexteBD.IPACoverageEx.First(x => x.PolicyId == policyId && x.CoverageType == CoverageType.Coverage);
                // The update is awaited inside the using block, so the context is still open while
                // it runs.
                await _appliquerMontantRente.ModifierMontantRente(premiereProtection, obtenirMontantRenteMaximumReponse.RenteMaximale);
            }
        }

        public async Task ActualiserPreferenceUtilisateur(int agentId, int reportId, string reportOptionKey, string valeur)
        {
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Live))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // The checks run in order, each throwing its own message: report, then agent, then
                // option key. A blank key fails before any query on options.
                if (!await contexteBD.Reports.AnyAsync(r => r.ReportId == reportId))
                    throw new ServiceException(Properties.Resources.journal_0045);

                if (!await contexteBD.Agents.AnyAsync(x => x.AgentId == agentId))
                    throw new ServiceException(Properties.Resources.journal_0046);

                if (string.IsNullOrWhiteSpace(reportOptionKey) || !await contexteBD.ReportOptions.AnyAsync(x => x.ReportOptionKey == reportOptionKey))
                    throw new ServiceException(Properties.Resources.journal_0047);

                // The report is known to exist from the first check; its options are loaded with
                // their definitions so the key can be matched.
                Report reportToUpdate = await contexteBD.Reports.Include(i => i.ReportOptions.Select(s => s.ReportOption)).FirstOrDefaultAsync(r => r.ReportId == reportId);
                // The key is matched only among the options attached to this report.
                ReportReportOption reportOptionToUpdate = reportToUpdate.ReportOptions.FirstOrDefault(x => x.ReportOption.ReportOptionKey == reportOptionKey);

                // Only options flagged as saved in user preferences are stored; a null or false
                // flag leaves everything unchanged, with no error.
                if (((IPAReportOptionEx)reportOptionToUpdate.ReportOption).EnregistreeDansPreferenceUtilisateur.HasValue && ((IPAReportOptionEx)reportOptionToUpdate.ReportOption).EnregistreeDansPreferenceUtilisateur.Value)
                {
                    // At most one preference per agent and option is read and updated.
                    PreferenceUtilisateur valeurPrefUtil = await contexteBD.PreferenceUtilisateur.Where(x => x.IdAgent == agentId && x.IdOptionRapport == reportOptionToUpdate.ReportOptionId).FirstOrDefaultAsync();
                    
                    if (valeurPrefUtil == null)
                    {
                        // A missing preference is created for this agent and option, and its value
                        // is set just below.
                        valeurPrefUtil = new PreferenceUtilisateur()
                        {
                            IdOptionRapport = reportOptionToUpdate.ReportOptionId,
                            IdAgent = agentId
                        };
                    }

                    valeurPrefUtil.Valeur = valeur;

                    // A new preference still has IdPreferenceUtilisateur 0 and is added; a loaded
                    // one, say with id 12, is marked Modified and updated.
                    contexteBD.Entry(valeurPrefUtil).State = valeurPrefUtil.IdPreferenceUtilisateur == 0 ? EntityState.Added : EntityState.Modified;
                    await contexteBD.SaveChangesAsync();
                }
            }
        }

        /// <summary>
        /// Opens a Live context without proxies or lazy loading and delegates to the overload that
        /// takes a context.
        /// </summary>
        public async Task<IEnumerable<IPreferenceUtilisateur>> ObtenirPreferenceUtilisateur(int agentId, int optionRapportId)
        {
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Live))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                return await ObtenirPreferenceUtilisateur(agentId, optionRapportId, contexteBD);
            }
        }

        /// <summary>
        /// Returns a list of zero or one entry: the agent's stored value for the option, or an
        /// empty list when none exists.
        /// </summary>
        public async Task<IEnumerable<IPreferenceUtilisateur>> ObtenirPreferenceUtilisateur(int agentId, int optionRapportId, IIPAFendeVanDbContext contexteBD)
        {
            List<IPreferenceUtilisateur> prefUtils = new List<IPreferenceUtilisateur>();

            var valeurPrefUtil = await contexteBD.PreferenceUtilisateur
                                .Where(x => x.IdAgent == agentId && x.IdOptionRapport == optionRapportId)
                                .FirstOrDefaultAsync();

            if (valeurPrefUtil != null)
            {
                // The entity's values are copied into a business object, so callers receive a copy
                // rather than the entity.
                prefUtils.Add(new BusinessEntity.PreferenceUtilisateur()
                {
                    agentId = valeurPrefUtil.IdAgent,
                    optionRapportId = valeurPrefUtil.IdOptionRapport,
                    valeur = valeurPrefUtil.Valeur
                });
            }

            return prefUtils;
        }

        #endregion
    }
}
