/*
 * Coordinates the illustration workflow for a policy. It delegates to injected business components
 * and workflows and adds the ordering and checks between them. Creating an illustration validates
 * the requested coverage product and creates the policy, then adds a first protection,
 * platform-specific data, an optional option and rente amounts before marking the policy not
 * obsolete. Changing a policy's platform product code deletes its coverages, the old platform's
 * data, report options and stored results, then rebuilds them for the new code. Other paths
 * reassign illustrations under a permission check, refresh and read report options, write and read
 * a journey id, duplicate or rename portfolios, and forward queries unchanged. Database contexts
 * come from the factory per call, keyed by the Workspace or Snapshot schema, and are disposed when
 * the call ends.
 */
using VALVIVIO.IPA.Service.Illustration.Interface;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.ProPo.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Infrastructure.AutoMapper;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Persistence.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Core.Workflows.Persistence.Commands;
using FendeVan.Core.Workflows.Validation.Common;
using Ninject;
using VALVIVIO.IPA.Service.Illustration.Properties;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Interface.Illustration.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Securite;
using Message = FendeVan.Clients.Quanedor.Core.Types.Services.Message;
using IIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration;
using IIllustrationBC = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration;
using IEpargneBC = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IEpargne;
using ICoordonneesRepresentantBC = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.ICoordonneesRepresentant;
using IIllustrationSoinsSanteBC = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustrationSoinsSante;
using IOptionRapport = VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IOptionRapport;
using IPoliceWF = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice;
using IParticipationBC = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation;
using IAssembleurRapport = VALVIVIO.IPA.Service.Illustration.Interface.Assembleur.IRapport;
using IRapport = VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.IRapport;
using IProtectionWF = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IOptionWF = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption;
using IMontantRenteMaximumWF = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMontantRenteMaximum;
using IAppliquerMontantRenteBC = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAppliquerMontantRente;
using ICreerProtectionRequetePlateformeAssembleur = VALVIVIO.IPA.Service.Protection.Interface.Assembleur.ICreerProtectionRequete;
using ICreerOptionRequetePlateformeAssembleur = VALVIVIO.IPA.Service.Protection.Interface.Assembleur.ICreerOptionRequete;
using IReseau = VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.IReseau;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Illustration.BusinessWorkflow
{
    /// <summary>
    /// Implements the illustration workflow interface. Each public method either forwards to the
    /// business component _illustration or sequences several collaborators. Apart from the injected
    /// services, the only instance state is the lazily resolved report-option component.
    /// </summary>
    public class Illustration : IIllustration
    {
        #region Private methods and attributes

        /// <summary>
        /// Cache for the OptionRapport property; it stays null until the first read resolves it
        /// from the kernel or a caller assigns it.
        /// </summary>
        private IOptionRapport _bcOptionRapport;

        #endregion

        #region Constructors and Dependency Injection Connector

        private readonly ICurrentInformationService _currentInformationService;
        private readonly IIllustrationBC _illustration;
        private readonly IEpargneBC _serviceEpargne;
        private readonly IPlacement _servicePlacement;
        private readonly IProtectionWF _serviceProtection;
        private readonly IOptionWF _serviceOption;
        private readonly ICreerProtectionRequetePlateformeAssembleur _assembleurRequete;
        private readonly ICreerOptionRequetePlateformeAssembleur _assembleurOptionRequete;
        private readonly ICoordonneesRepresentantBC _coordonneesRepresentantComponent;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IMediator _mediator;
        private readonly IPoliceWF _servicePolice;
        private readonly IMontantRenteMaximumWF _montantRenteMaximum;
        private readonly IIllustrationSoinsSanteBC _illustrationSoinsSante;
        /// <summary>
        /// Every database access in this class asks this factory for a context by schema name and
        /// wraps it in a using block, so contexts handed to collaborators only live for the length
        /// of that block.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAssembleurRapport _assembleurRapport;
        private readonly IParticipationBC _serviceParticipation;
        private readonly IProduitPolice _serviceProduitPolice;
        /// <summary>
        /// Used as a service locator in two places: the lazy OptionRapport getter and the named
        /// "PersistenceAutoMapper" configuration needed by DupliquerIllustration.
        /// </summary>
        private readonly IKernel _kernel;
        private readonly IRenseignementsProfessionnels _renseignementsProfessionnels;
        private readonly IProduitProtection _produitProtection;
        private readonly IAppliquerMontantRenteBC _appliquerMontantRente;
		/// <summary>
		/// Only CreerPropoV2 uses this export workflow; its return code and correlation id drive
		/// the journey-id updates.
		/// </summary>
		private readonly IExporterDonneesIllustration _exporterDonneesIllustrationWf;

        /// <summary>
        /// Only stores the injected collaborators and makes no calls, so nothing depends on the
        /// order in which the container builds them.
        /// </summary>
        public Illustration(ICurrentInformationService currentInformationService,
                            IIllustrationBC illustration,
                            IEpargneBC serviceEpargne,
                            IPlacement servicePlacement,
                            IProtectionWF serviceProtection,
                            IOptionWF serviceOption,
                            IPoliceWF servicePolice,
							ICreerProtectionRequetePlateformeAssembleur assembleurRequete,
							ICreerOptionRequetePlateformeAssembleur assembleurOptionRequete,
                            ICoordonneesRepresentantBC coordonneesRepresentantComponent,
                            IOutilsEstObsolete outilsEstObsolete,
                            IMediator mediator,
                            IKernel kernel,
							IFendeVanDbContextFactory dbContextFactory,
                            IAssembleurRapport assembleurRapport,
                            IParticipationBC serviceParticipation,
                            IProduitPolice serviceProduitPolice,
                            IRenseignementsProfessionnels renseignementsProfessionnels,
                            IProduitProtection produitProtection,
                            IMontantRenteMaximumWF montantRenteMaximum,
                            IAppliquerMontantRenteBC appliquerMontantRente,
                            IIllustrationSoinsSanteBC illustrationSoinsSante,
			                IExporterDonneesIllustration exporterDonneesIllustrationWf
                            )
        {
            _currentInformationService = currentInformationService;
            _illustration = illustration;
            _serviceEpargne = serviceEpargne;
            _servicePlacement = servicePlacement;
            _serviceProtection = serviceProtection;
            _assembleurRequete = assembleurRequete;
            _coordonneesRepresentantComponent = coordonneesRepresentantComponent;
            _outilsEstObsolete = outilsEstObsolete;
            _mediator = mediator;
            _serviceOption = serviceOption;
            _assembleurOptionRequete = assembleurOptionRequete;
            _servicePolice = servicePolice;
            _dbContextFactory = dbContextFactory;
            _assembleurRapport = assembleurRapport;
            _serviceParticipation = serviceParticipation;
            _serviceProduitPolice = serviceProduitPolice;
            _kernel = kernel;
            _renseignementsProfessionnels = renseignementsProfessionnels;
            _produitProtection = produitProtection;
            _montantRenteMaximum = montantRenteMaximum;
            _appliquerMontantRente = appliquerMontantRente;
            _illustrationSoinsSante = illustrationSoinsSante;
			_exporterDonneesIllustrationWf = exporterDonneesIllustrationWf;


		}

		#endregion

		/// <summary>
		/// Resolved on first get and cached. Assigning a value replaces the cached component, and
		/// assigning null makes the next get resolve a fresh one from the kernel.
		/// </summary>
		public IOptionRapport OptionRapport
        {
            get { return _bcOptionRapport ?? (_bcOptionRapport = _kernel.Get<IOptionRapport>()); }
            set => _bcOptionRapport = value;
        }

        /// <summary>
        /// Creates the platform-specific data for a freshly created policy, chosen by the platform
        /// code string. Codes that match no case, including null, fall out of the switch with
        /// nothing done.
        /// </summary>
        public async Task InitialiserPolice(string plateforme, int policeId)
        {
            switch (plateforme)
            {
                // For this code the Epargne data and then the placement funds are created, each
                // awaited before the next starts.
                case "1037400002":
                    await _serviceEpargne.InitialiserEpargne(new BusinessEntity.Requete.InitialiserEpargneRequete
                                                                  {
                                                                      PoliceId = policeId
                                                                  });
                    await _servicePlacement.InitialiserFondPlacement(new Placement.Interface.BusinessEntity.Requete.InitialiserFondPlacementRequete
                                                               {
                                                                   IdPolice = policeId
                                                               });
                    break;

                case "1037400003":
                    await _serviceParticipation.InitialiserParticipation(new Interface.BusinessEntity.Requete.Participation.InitialiserParticipationRequete
                                                                  {
                                                                      IdPolice = policeId
                                                                  });
                    break;

                // Listed explicitly but does no work, so it behaves like any unmatched code.
                case "1037400001":
                    break;
            }
        }

        /// <summary>
        /// Forwarded unchanged to the business component.
        /// </summary>
        public ReponseService<Interface.BusinessEntity.IIllustration> ObtenirPolice(int policeId)
        {
            return _illustration.ObtenirPolice(policeId);
        }

        /// <summary>
        /// Moves a set of illustrations to another agent. Authorisation is checked before any data
        /// is read, and a destination agent without access to the illustrations yields a failure
        /// response rather than an exception.
        /// </summary>
        public async Task<ReponseService> ReattribuerIllustrations(int agentDestinataireId, IEnumerable<int> illustrationIds)
        {
            // Holding any one of the three permissions is enough, and the || operator stops at the
            // first permission that is granted.
            var controlAccesPortefeuille = Autorisation.AAcces("DSIGN_IREATRIBILLUSTR")
                                           || Autorisation.AAcces("DSIGN_IREATRIBILLUSTRRES")
                                           || Autorisation.AAcces("DSIGN_IREATRIBILLUSTRSS");

            if (!controlAccesPortefeuille)
            {
                throw new SecurityException();
            }

            // If none of the ids resolve to an illustration, the block below is skipped and
            // success is returned without looking up the destination agent's card.
            var illustrations = await _illustration.ObtenirIllustrations(illustrationIds);

            if (illustrations.Any())
            {
                var carte = await _coordonneesRepresentantComponent.ObtenirBusinessCardParAgentId(agentDestinataireId);
                // The card's agent must be an IPAAgentEx; any other type, or null, stops the
                // reassignment with a ServiceException.
                var agentDestinataire = carte.Agent as IPAAgentEx ?? throw new ServiceException("L'agent n'est pas un IPAAgentEx");

                // Checked against all loaded illustrations at once. When it fails, nothing is
                // reassigned and the caller gets EstSucces false with the journal_0039 resource
                // text as an error message.
                if (!_illustration.AgentAAcces(agentDestinataire, illustrations))
                {
                    return new ReponseService
                    {
                        EstSucces = false,
                        Messages = new List<Message>
                        {
                            new Message
                            {
                                Description = Resources.journal_0039,
                                Severite = Message.SeveriteEnum.Erreur
                            }
                        }
                    };
                }

                // The original id list is passed, not the loaded illustrations, together with the
                // destination agent and its card.
                await _illustration.Reattribuer(illustrationIds, agentDestinataire, carte);
            }

            return new ReponseService {EstSucces = true};
        }

        /// <summary>
        /// Network queries are forwarded unchanged.
        /// </summary>
        public ReponseService<IEnumerable<IReseau>> ObtenirReseaux(IObtenirReseauxRequete requete)
        {
            return _illustration.ObtenirReseaux(requete);
        }

        public ReponseService<IReseau> ObtenirReseau(IObtenirReseauRequete requete)
        {
            return _illustration.ObtenirReseau(requete);
        }

        /// <summary>
        /// EstSucces only reflects whether the component returned a collection, so an empty list
        /// still counts as success while null counts as failure.
        /// </summary>
        public async Task<ReponseService<IEnumerable<IPreferenceUtilisateur>>> ObtenirPreferenceUtilisateur(IObtenirPreferenceUtilisateurRequete requete)
        {
            var prefsUtilisateur = await _illustration.ObtenirPreferenceUtilisateur(requete.agentId, requete.optionRapportId);
            return new ReponseService<IEnumerable<IPreferenceUtilisateur>>
            {
                EstSucces = prefsUtilisateur != null,
                Donnees = prefsUtilisateur
            };
        }

        /// <summary>
        /// Reports success whenever the update completes; failures surface only as exceptions from
        /// the component.
        /// </summary>
        public async Task<ReponseService> ActualiserPreferenceUtilisateur(IActualiserPreferenceUtilisateurRequete requete)
        {
            await _illustration.ActualiserPreferenceUtilisateur(requete.agentId, requete.reportId, requete.reportOptionKey, requete.valeur);

            return new ReponseService
            {
                EstSucces = true
            };
        }

        public async Task<ReponseService<IObtenirNomRapportReponse>> ObtenirNomRapport(IObtenirNomRapportRequete requete)
        {
            return await _illustration.ObtenirNomRapport(requete);
        }

        /// <summary>
        /// Only policies whose product code is "1037400003" are touched. Their participation data
        /// is deleted and then created again, in that order, so they end with freshly initialised
        /// data; any other code leaves the policy as it is.
        /// </summary>
        public async Task ReinitialiserParticipation(IPAPolicyEx policyEF)
        {
            if(policyEF.PolicyProductCode == "1037400003")
            {
                await _serviceParticipation.SupprimerParticipation(new Interface.BusinessEntity.Requete.Participation.SupprimerParticipationRequete
                {
                    IdPolice = policyEF.PolicyId
                });
                await _serviceParticipation.InitialiserParticipation(new Interface.BusinessEntity.Requete.Participation.InitialiserParticipationRequete
                {
                    IdPolice = policyEF.PolicyId
                });
            }
        }

        /// <summary>
        /// Wraps the component's boolean in Donnees; EstSucces is not assigned here.
        /// </summary>
        public async Task<ReponseService<Boolean>> EstCPP(int policeId)
        {
            return new ReponseService<Boolean>
            {
                Donnees = await _illustration.EstCPP(policeId)
            };
        }

        /// <summary>
        /// The Workspace context is cast to IIPAFendeVanDbContext and stays open until the
        /// component call finishes, because the await sits inside the using block.
        /// </summary>
        public async Task<int> ObtenirPlateforme(int policeId)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Workspace))
            {
                return await _illustration.ObtenirPlateforme(policeId, contexteBD);
            }
        }

        /// <summary>
        /// Same pattern as ObtenirPlateforme: the component works on a Workspace context that is
        /// disposed only after its task completes.
        /// </summary>
        public async Task<ReponseService> ApparierReference(IApparierReferenceRequete apparierReferenceRequete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Workspace)) {
                return await _illustration.ApparierReference(apparierReferenceRequete, contexteBD);
            }
        }

        /// <summary>
        /// Sends the illustration summary to the export workflow, stores the returned correlation
        /// id as IdParcours on the policy in both the Workspace and the Snapshot schema, and
        /// returns that id.
        /// </summary>
        public async Task<ReponseService<string>> CreerPropoV2(int policeId, string donneesSommaireJson)
        {
            var retourExport = _exporterDonneesIllustrationWf.EnvoyerDonneesMSIllustration(policeId, donneesSommaireJson);

            // Only a return code of 1 is treated as failure; any other value continues to the
            // updates.
            if (retourExport.CodeRetour == 1)
            {
                throw new Exception("Erreur retour Export données MS illustration.");
            }

            // mise a jour de l'id parcours dans le workspace
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Workspace))
            {
                var police =
                    contexteBD.IPAPolicyEx.FirstOrDefault(x => x.PolicyId == policeId);

                police.IdParcours = retourExport.IdCorrelationParcours;
                contexteBD.SaveChanges();
            }

            // mise a jour de l'id parcours dans le snapshot
            using (var contexteBD = (IPASnapshotDbContext)_dbContextFactory.Get(SchemaName.Snapshot))
            {
                // The Workspace change was already saved above; the Snapshot schema uses a second
                // context with its own SaveChanges, so a failure here leaves the workspace change
                // committed.
                var police =
                    contexteBD.IPAPolicyEx.FirstOrDefault(x => x.PolicyId == policeId);

                police.IdParcours = retourExport.IdCorrelationParcours;
                contexteBD.SaveChanges();
            }

            return new ReponseService<string>
            {
                EstSucces = true,
                Donnees = retourExport.IdCorrelationParcours
            };
        }

        /// <summary>
        /// Reverse lookup of the id written by CreerPropoV2: finds the first Workspace policy whose
        /// IdParcours matches and returns its PortfolioId.
        /// </summary>
        public async Task<ReponseService<int>> ObtenirPortfolioIdDuParcours(string idParcours)
        {
            using (var contexteBD = _dbContextFactory.Get(SchemaName.Workspace) as IPAFendeVanDbContext)
            {
                // Proxies and lazy loading are switched off and the query uses AsNoTracking, since
                // only a scalar is read and nothing is saved.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var policyEntity = await contexteBD.IPAPolicyEx.AsNoTracking().Where(p => p.IdParcours == idParcours).FirstOrDefaultAsync();

                var reponse = new ReponseService<int>();

                // With no matching policy, the response is returned with EstSucces and Donnees
                // left at the values the parameterless constructor gives them.
                if (policyEntity != null)
                {
                    reponse.EstSucces = true;
                    reponse.Donnees = policyEntity.PortfolioId;
                }

                return reponse;
            }
        }

        /// <summary>
        /// This query and the four after it are forwarded unchanged; their differences in scope
        /// live entirely in the component.
        /// </summary>
        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotParID(IObtenirPortfolioRequete requete)
        {
            return _illustration.ObtenirPortfolioSnapshotParID(requete);
        }

        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotParIDPourToutAgent(IObtenirPortfolioRequete requete)
        {
            return _illustration.ObtenirPortfolioSnapshotParIDPourToutAgent(requete);
        }

        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotNonProposeParID(IObtenirPortfolioRequete requete)
        {
            return _illustration.ObtenirPortfolioSnapshotNonProposeParID(requete);
        }

        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioCommonParID(IObtenirPortfolioRequete requete)
        {
            return _illustration.ObtenirPortfolioCommonParID(requete);
        }

        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioCommonNonProposeParID(IObtenirPortfolioRequete requete)
        {
            return _illustration.ObtenirPortfolioCommonNonProposeParID(requete);
        }

        /// <summary>
        /// Refreshes the report's options first, in a separate context that saves its changes, and
        /// only then reads the report, so the read sees the refreshed options.
        /// </summary>
        public async Task<ReponseService<IRapport>> ObtenirRapport(IObtenirRapportRequete requete)
        {
            // on actualise les options manquantes
            await ActualiserOptionsRapport(requete.PoliceId, requete.CodeAgent);

            // This second context reads with AsNoTracking and never saves, so changes made while
            // assembling the result are not written back.
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Workspace))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Lazy loading is off, so the policy's coverages and each link's ReportOption are
                // loaded eagerly; without these Includes those navigation properties would stay
                // empty for the option and report assemblers.
                var rapportEF = await contexteBD.Reports.Include(i => i.Policy.Coverages)
                    .Include(i => i.ReportOptions.Select(s => s.ReportOption))
                    .AsNoTracking()
                    .FirstOrDefaultAsync(p => p.PolicyId == requete.PoliceId);

                // Options are computed from the entity before assembly and then assigned over
                // whatever ReportOptions the assembler produced.
                var reportOptions = OptionRapport.ObtenirOptionsRapport(rapportEF);

                var rapport = _assembleurRapport.AssemblerRapport(rapportEF);
                rapport.ReportOptions = reportOptions;

                // EstSucces follows whether the assembler returned a report.
                return new ReponseService<IRapport> {EstSucces = rapport != null, Donnees = rapport};
            }
        }

        /// <summary>
        /// Brings a policy's report options up to date inside one tracked context. Platform options
        /// are removed, missing ones are added for the agent, display rules are applied, and
        /// everything is saved with a single SaveChangesAsync at the end.
        /// </summary>
        private async Task ActualiserOptionsRapport(int policeId, int codeAgent)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Workspace))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Unlike the read in ObtenirRapport, this query does not use AsNoTracking, because
                // the changes made to this entity are saved below.
                var rapportEF = await contexteBD.Reports.Include(i => i.Policy.Coverages)
                    .Include(i => i.ReportOptions.Select(s => s.ReportOption))
                    .FirstOrDefaultAsync(p => p.PolicyId == policeId);

                var agentEF = await contexteBD.Agents.FirstOrDefaultAsync(x => x.AgentId == codeAgent);

                // Both lookups run before either check. A missing report (journal_0045) or agent
                // (journal_0046) raises a ServiceException before anything is modified, which also
                // aborts ObtenirRapport.
                if (rapportEF is null)
                    throw new ServiceException(Resources.journal_0045);
                if (agentEF is null)
                    throw new ServiceException(Resources.journal_0046);

                // Removal, addition and rule application run in this order on the same tracked
                // entity, and nothing is persisted until the single save at the end.
                await OptionRapport.RetirerOptionsRapportPlateforme(rapportEF, contexteBD);

                await OptionRapport.AjouterOptionsRapportManquantes(rapportEF, agentEF, contexteBD);

                //on applique les options de rapport par défaut au nouveau rapport.
                await AppliquerReglesAffichageReportReportOption(rapportEF);

                await contexteBD.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Applies a display rule to each option link of the report, chosen by the option's
        /// RegleAffichage. Links whose rule is null or matches none of the five handled values are
        /// left unchanged.
        /// </summary>
        private async Task AppliquerReglesAffichageReportReportOption(Report rapport)
        {
            foreach (var reportReportOption in rapport.ReportOptions)
            {
                // The option is read as IPAReportOptionEx to reach RegleAffichage, which is
                // compared against the enum values cast to int.
                var regleAffichage = (reportReportOption.ReportOption as IPAReportOptionEx).RegleAffichage;

                if (regleAffichage != null)
                    switch (regleAffichage)
                    {
                        case (int)ReportOptionRegleAffichage.Defaut:

                            OptionRapport.AppliquerRegleReseau(reportReportOption);
                            break;

                        // A link whose rule equals (int)ReportOptionRegleAffichage.MaladieGrave is
                        // passed with the report's PolicyId read through .Value, so PolicyId must
                        // be set; the same holds for ProjectionGlobale.
                        case (int)ReportOptionRegleAffichage.MaladieGrave:

                            OptionRapport.AppliquerRegleMaladieGrave(rapport.PolicyId.Value, reportReportOption);
                            break;

                        case (int)ReportOptionRegleAffichage.ProjectionGlobale:

                            OptionRapport.AppliquerRegleProjectionGlobale(rapport.PolicyId.Value, reportReportOption);
                            break;

                        case (int)ReportOptionRegleAffichage.ProjectionParProtection:

                            OptionRapport.AppliquerRegleProjectionParProtection(reportReportOption);
                            break;

                        case (int)ReportOptionRegleAffichage.DonneesFiscales:

                            OptionRapport.AppliquerRegleDonneesFiscales(reportReportOption);
                            break;
                    }
            }
        }

        /// <summary>
        /// Copies an existing portfolio into a new one inside the Workspace schema through the
        /// mediator, naming it with NomIllustration and assigning it to the current agent.
        /// </summary>
        public async Task<ReponseService<IDupliquerIllustrationReponse>> DupliquerIllustration(IDupliquerIllustrationRequete requete)
        {
            // Request properties are validated before any command is sent.
            requete.ValiderProprietes();

            // The mapping engine comes from the named "PersistenceAutoMapper" binding. Source and
            // destination are both Workspace, so the copy stays in the working schema and nothing
            // is written to Snapshot.
            var nouveauPortfolioReponse = await _mediator.RequestThrowAsync(new NewPortfolioFromExistingPortfolioCommand
                                                                                 {
                                                                                     MappingEngine = _kernel.Get<IAutoMapperConfiguration>("PersistenceAutoMapper").GetMappingEngine(),
                                                                                     AgentId = _currentInformationService.GetCurrentAgentSync().AgentId,
                                                                                     PortfolioId = requete.PortfolioId,
                                                                                     PortfolioDescription = requete.NomIllustration,
                                                                                     SourceSchema = SchemaName.Workspace,
                                                                                     DestinationSchema = SchemaName.Workspace
                                                                                 });

            // The success flag and the new portfolio id are taken straight from the command's
            // result data.
            return new ReponseService<IDupliquerIllustrationReponse>
            {
                EstSucces = nouveauPortfolioReponse.Data.Success,
                Donnees = new BusinessEntity.Reponse.DupliquerIllustrationReponse
                {
                    PortfolioId = nouveauPortfolioReponse.Data.PortfolioId
                }
            };
        }

        /// <summary>
        /// Applies up to three independent changes, each only when its request field is set, in a
        /// fixed order: rename, platform change, then status in both schemas. A request with none
        /// of them set does nothing and still reports success.
        /// </summary>
        public async Task<ReponseService> ModifierIllustration(IModifierIllustrationRequete requete)
        {
            if (!string.IsNullOrEmpty(requete.NomIllustration))
            {
                await RenommerIllustration(requete);
            }
            if (!string.IsNullOrEmpty(requete.PolicyProductCode))
            {
                await ModifierIllustrationWorkflow(requete);
            }
            // Status is written to Workspace first and Snapshot second through separate component
            // calls; an exception from either propagates after the rename and platform steps have
            // already run.
            if (requete.Status != null)
            {
                await _illustration.ModifierStatus(requete, SchemaName.Workspace);
                await _illustration.ModifierStatus(requete, SchemaName.Snapshot);
            }

            return new ReponseService
            {
                EstSucces = true
            };
        }

        /// <summary>
        /// Renames by saving the current portfolio from Workspace to Snapshot under the new case
        /// name. The portfolio id comes from the current information service, not from the request,
        /// and must have a value.
        /// </summary>
        private async Task RenommerIllustration(IModifierIllustrationRequete requete)
        {
            var savePortfolioCommandResponse = await _mediator.RequestThrowAsync(new SavePortfolioCommand
                                                                                      {
                                                                                          AgentId = _currentInformationService.GetCurrentAgentSync().AgentId,
                                                                                          PortfolioId = _currentInformationService.GetPortfolioId().Value,
                                                                                          CaseName = requete.NomIllustration,
                                                                                          ForceSameCaseName = false,
                                                                                          OpeningCase = false,
                                                                                          SourceSchema = SchemaName.Workspace,
                                                                                          DestinationSchema = SchemaName.Snapshot
                                                                                      });

            // Validation messages returned by the save count as failure: they are attached to a
            // ServiceException under the "ValidationMessages" key of Data so callers can read
            // them.
            if (savePortfolioCommandResponse.Data.ValidationMessages.Any())
            {
                var exception = new ServiceException(Resources.journal_0051);
                exception.Data["ValidationMessages"] = savePortfolioCommandResponse.Data.ValidationMessages;

                throw exception;
            }
        }

        /// <summary>
        /// Switches the policy to a new platform product code; each step below works on the state
        /// left by the previous one. This method never calls SaveChanges itself; the removals it
        /// stages are on the same context later passed to InvaliderCalculsEtSauvegarder.
        /// </summary>
        private async Task ModifierIllustrationWorkflow(IModifierIllustrationRequete requete)
        {
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Workspace))
            {
                var policeId = requete.PoliceId;

                // First throws when no policy has this id, which stops the change before anything
                // is altered.
                var police = contexteBD.IPAPolicyEx.First(c => c.PolicyId == policeId);
                // Repeats the caller's check, so the method does nothing when called with an empty
                // code.
                if (!string.IsNullOrEmpty(requete.PolicyProductCode))
                {
                    // The previous code must be captured before it is overwritten, because the
                    // cleanup step below chooses what to delete from it.
                    var ancienProductCode = police.PolicyProductCode;

                    // on met a jour la police avec la nouvelle plateforme
                    police.PolicyProductCode = requete.PolicyProductCode;
                    // The current information service is updated as well, so it holds the new code
                    // from here on.
                    _currentInformationService.SetProductCode(requete.PolicyProductCode);

                    // All coverages are removed before the new protection is created, so that
                    // protection replaces the coverages of the old platform.
                    _serviceProtection.SupprimerTouteCouvertures(new SupprimerTouteCouverturesRequete
                    {
                        Police = police,
                        ContexteBD = contexteBD
                    });

                    // on crée la couverture avec le code de produit transmis
                    var protection = await _serviceProtection.CreerProtection(new Protection.BusinessEntity.Requete.CreerProtetionRequete
                                                                                   {
                                                                                       PoliceId = police.PolicyId,
                                                                                       DoitEffectuerNotification = false
                                                                                   });

                    // Cleanup uses the old code and runs after the new protection exists but
                    // before the new platform's data is initialised.
                    await EffectuerMenageChangementPlateforme(police, ancienProductCode, contexteBD);

                    // Suppression des options de rapports créées par la plateforme précédente
                    await SupprimerAnciennesOptionsRapport(police, contexteBD);

                    // The product code of the protection just created, not the request's code,
                    // selects the family for the 1037400004 and 1037400005 platforms.
                    await InitialiserDonneesIllustration(police.PolicyProductCode, police, protection.Donnees.ProductCode, police.EstCotationSpeciale, contexteBD);

                    // Stored illustration results of the policy are staged for removal, since they
                    // were calculated under the old product code.
                    SupprimerMessagesCalcul(contexteBD, police.PolicyId);

                    await _servicePolice.InvaliderCalculsEtSauvegarder(police, contexteBD);
                    // Finally the platform is marked not obsolete for this policy.
                    await _servicePolice.RendrePlateformeNonObsolete(police.PolicyId);
                }
            }
        }

        /// <summary>
        /// Stages removal of every option link of every report of the policy and of all its
        /// IPAProjectionPerso rows; nothing is saved here. Each report costs one extra query for
        /// its links.
        /// </summary>
        private async Task SupprimerAnciennesOptionsRapport(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD)
        {
            var policeId = police.PolicyId;

            var rapports = await contexteBD.Reports.Where(x => x.PolicyId == policeId).ToListAsync();
            foreach (var rapport in rapports)
            {
                var reportId = rapport.ReportId;

                var optionsRapport = await contexteBD.ReportReportOptions.Where(x => x.ReportId == reportId).ToListAsync();
                foreach (var optionRapport in optionsRapport)
                {
                    contexteBD.ReportReportOptions.Remove(optionRapport);
                }
            }

            var projectionsPerso = await contexteBD.IPAProjectionPerso.Where(x => x.PoliceId == policeId).ToListAsync();
            foreach (var projectionPerso in projectionsPerso)
            {
                contexteBD.IPAProjectionPerso.Remove(projectionPerso);
            }
        }

        /// <summary>
        /// Looks up only the first JsonResults document with key "IllustrationResult" for the
        /// policy. Its data row, if any, is removed before its definition, and both removals are
        /// only staged on the context.
        /// </summary>
        private static void SupprimerMessagesCalcul(IIPAFendeVanDbContext contexteBD, int policeId)
        {
            var binaryDef = contexteBD.BinaryDocumentDefs.FirstOrDefault(bdd => bdd.PolicyId == policeId && bdd.DocumentKey == "IllustrationResult" && bdd.DocumentType == BinaryDocumentType.JsonResults);
            if (binaryDef != null)
            {
                var data = contexteBD.BinaryDocumentDatas.FirstOrDefault(f => f.DocumentId == binaryDef.DocumentId);
                if (data != null)
                {
                    contexteBD.BinaryDocumentDatas.Remove(data);
                }
                contexteBD.BinaryDocumentDefs.Remove(binaryDef);
            }
        }

        /// <summary>
        /// Deletes data belonging to the platform the policy is leaving, chosen by the old code;
        /// codes with no case, such as "1037400001", get no cleanup.
        /// </summary>
        private async Task EffectuerMenageChangementPlateforme(IPAPolicyEx police, string ancienProductCode, IIPAFendeVanDbContext contexteBD)
        {
            switch (ancienProductCode)
            {
                case "1037400002":
                    await _serviceEpargne.SupprimerEpargne(new BusinessEntity.Requete.SupprimerEpargneRequete
                                                                  {
                                                                      PoliceId = police.PolicyId
                                                                  });
                    // Placement funds are removed with notification turned off.
                    await _servicePlacement.SupprimerFondPlacement(new Placement.Interface.BusinessEntity.Requete.SupprimerFondPlacementRequete
                                                               {
                                                                   IdPolice = police.PolicyId,
                                                                   EffectuerNotification = false
                                                               });
                    break;

                case "1037400003":
                    await _serviceParticipation.SupprimerParticipation(new Interface.BusinessEntity.Requete.Participation.SupprimerParticipationRequete
                                                                  {
                                                                      IdPolice = police.PolicyId
                                                                  });
                    break;
                
                // This component receives the caller's context rather than one opened through the
                // factory here.
                case "1037400004":
                    _renseignementsProfessionnels.Supprimer(police.PolicyId, contexteBD);
                    break;

                // For this code, only two policy fields are cleared on the tracked entity.
                case "1037400005":
                    police.SituationFamiliale = null;
                    police.AppliquerRabais = null;
                    break;
            }
        }

        /// <summary>
        /// Creates the data required by the new platform code, matching InitialiserPolice for the
        /// first two codes. Every path, including unmatched codes, ends by resetting
        /// AppliquerFraisPoliceSecondaire and DesactiverCalculRabais to false.
        /// </summary>
        private async Task InitialiserDonneesIllustration(string productCode, IPAPolicyEx police, CoverageProductCode coverageProductCode, bool estCotationSpecial, IIPAFendeVanDbContext contexteBD)
        {
            switch (productCode)
            {
                case "1037400002":
                    await _serviceEpargne.InitialiserEpargne(new BusinessEntity.Requete.InitialiserEpargneRequete
                                                                  {
                                                                      PoliceId = police.PolicyId
                                                                  });
                    await _servicePlacement.InitialiserFondPlacement(new Placement.Interface.BusinessEntity.Requete.InitialiserFondPlacementRequete
                                                               {
                                                                   IdPolice = police.PolicyId
                                                               });
                    // AppliquerRabais is cleared for codes 1037400002, 1037400003 and 1037400004
                    // but left as is for 1037400005.
                    police.AppliquerRabais = null;
                    break;

                case "1037400003":
                    await _serviceParticipation.InitialiserParticipation(new Interface.BusinessEntity.Requete.Participation.InitialiserParticipationRequete
                                                                  {
                                                                      IdPolice = police.PolicyId
                                                                  });
                    police.AppliquerRabais = null;
                    break;

                case "1037400004":
                    // The family comes from the new protection's product code and the
                    // EstCotationSpeciale flag. It decides both the RenseignementsProfessionnels
                    // record created and whether rente amounts are set.
                    var familleInvalidite = _produitProtection.ObtenirFamille(coverageProductCode, estCotationSpecial).Donnees;
                    _renseignementsProfessionnels.Creer(police.PolicyId, productCode, familleInvalidite, contexteBD);

                    // First throws when the policy has no coverage of type Coverage; only this
                    // first coverage gets the rente amount.
                    var premiereProtection = (IPACoverageEx)police.Coverages.First(x => x.CoverageType == CoverageType.Coverage);

                    switch (familleInvalidite)
                    {
                        case PolicyProductType.Temporaire:
                        case PolicyProductType.Vie:

                            // Only the Temporaire and Vie families get a maximum rente; other
                            // families keep their current amounts.
                            var obtenirMontantRenteMaximumReponse = _montantRenteMaximum.Obtenir(new ObtenirMontantRenteMaximumRequete
                            {
                                CodeFamille = familleInvalidite,
                                PolicyId = police.PolicyId
                            }, contexteBD);

                            foreach(var caseTransaction in premiereProtection.CaseTransactions)
                            {
                                // Every transaction of the first coverage receives the same value:
                                // a RenteMaximale of 2500 gives each CaseTransaction an Amount of
                                // 2500m.
                                caseTransaction.Amount = (decimal)obtenirMontantRenteMaximumReponse.RenteMaximale;
                            }

                            break;
                    }

                    police.AppliquerRabais = null;
                    break;

                case "1037400005":
                    var familleSoinsSante = _produitProtection.ObtenirFamille(coverageProductCode, estCotationSpecial).Donnees;

                    // The soins-sante component receives the policy entity itself, along with its
                    // new product code and family.
                    _illustrationSoinsSante.InitialiserPoliceSoinsSante(police, police.PolicyProductCode, familleSoinsSante);
                    break;
            }
            police.AppliquerFraisPoliceSecondaire = false;
            police.DesactiverCalculRabais = false;
        }

        /// <summary>
        /// Validates the requested coverage product, creates the illustration through the
        /// component, then runs the shared post-creation steps.
        /// </summary>
        public async Task<ReponseService<IPAPolicyEx>> CreerIllustration(CreerIllustrationRequete requete)
        {
            ValiderProduit(requete);

            var reponseCreerIllustration = await _illustration.CreerIllustration(requete);
            return await PostCreationIllustration(requete, reponseCreerIllustration);
        }

        /// <summary>
        /// Same sequence as CreerIllustration, except that the component also receives the agent id
        /// and the ABF information.
        /// </summary>
        public async Task<ReponseService<IPAPolicyEx>> CreerIllustrationPourABF(CreerIllustrationRequete requete, int agentId,
            InformationABFRequete informationAbf)
        {
            ValiderProduit(requete);

            var reponseCreerIllustration = await _illustration.CreerIllustrationPourABF(requete, agentId, informationAbf);
            return await PostCreationIllustration(requete, reponseCreerIllustration);
        }

        /// <summary>
        /// Rejects a product code that the chosen platform and family do not offer; a null or empty
        /// ProductCode skips the check.
        /// </summary>
        private void ValiderProduit(CreerIllustrationRequete requete)
        {
            if (!string.IsNullOrEmpty(requete.ProductCode))
            {
                var produitPolice = _serviceProduitPolice.ObtenirProduit(requete.CodePlateforme, requete.Famille);

                // Each offered coverage's ProductCode is compared to the request as a string. All
                // is true on an empty list, so a product with no coverage products rejects any
                // code.
                if (produitPolice.Donnees.LifeProduct.CoverageProductList.All(a => a.ProductCode.ToString() != requete.ProductCode))
                {
                    throw new ServiceException(Resources.journal_0077);
                }
            }
        }

        /// <summary>
        /// Completes a created illustration. Failure responses are returned untouched. Otherwise
        /// the first protection, platform data and optional option are added, unless an empty
        /// policy was requested, and then rente amounts and obsolete flags are handled.
        /// </summary>
        private async Task<ReponseService<IPAPolicyEx>> PostCreationIllustration(CreerIllustrationRequete requete,
                                                                                 ReponseService<IPAPolicyEx> reponseCreerIllustration)
        {
            if (!reponseCreerIllustration.EstSucces)
            {
                return reponseCreerIllustration;
            }

            if (!requete.CreerPoliceVide)
            {
                // The protection request takes the policy id, the literal "-1", the requested
                // product code, the family as its numeric string (a family value of 3 becomes "3")
                // and false.
                var creerProtectionRequete = _assembleurRequete.AssemblerCreerProtectionRequete(
                                                                                                reponseCreerIllustration.Donnees.PolicyId,
                                                                                                "-1",
                                                                                                requete.ProductCode,
                                                                                                ((int) requete.Famille).ToString(),
                                                                                                false
                                                                                               );

                var reponseCreerProtection = await _serviceProtection.CreerProtection(creerProtectionRequete);

                if (!reponseCreerProtection.EstSucces)
                {
                    // A failed protection is returned as a policy response built from the
                    // protection response, and the remaining steps, including the obsolete flags,
                    // are skipped.
                    return new ReponseService<IPAPolicyEx>(reponseCreerProtection);
                }

                // Platform data is created only after the protection exists, using the product
                // code recorded on the created policy.
                await InitialiserPolice(reponseCreerIllustration.Donnees.PolicyProductCode, reponseCreerIllustration.Donnees.PolicyId);

                if (!string.IsNullOrEmpty(requete.OptionProductCode))
                {
                    // The option is attached to the coverage just created, for the first insured
                    // of that coverage. OptionProductCode must parse as an integer, or int.Parse
                    // throws a FormatException.
                    await _serviceOption.AjouterOption(
                       _assembleurOptionRequete.AssemblerCreerOptionRequete(
                                                                    reponseCreerIllustration.Donnees.PolicyId,
                                                                    reponseCreerProtection.Donnees.CoverageId,
                                                                    (CoverageProductCode) int.Parse(requete.OptionProductCode),
                                                                    reponseCreerProtection.Donnees.InsuredCoverages.First().InsuredId,
                                                                    0,
                                                                    false,
                                                                    false)
                                                                   );
                }
            }


            // Runs even when an empty policy was requested, but only for the Temporaire and Vie
            // families.
            if (requete.Famille == PolicyProductType.Temporaire || requete.Famille == PolicyProductType.Vie)
            {
                await _illustration.MettreAJourMontantRente(reponseCreerIllustration.Donnees.PolicyId, requete.Famille);
            }

            // On s'assure que la nouvelle police créée soit non obsolète
            _outilsEstObsolete.RendreNonObsolete(reponseCreerIllustration.Donnees.PolicyId);
            // The policy and then its platform are marked not obsolete, the second call awaited,
            // before the original creation response is returned.
            await _servicePolice.RendrePlateformeNonObsolete(reponseCreerIllustration.Donnees.PolicyId);

            return reponseCreerIllustration;
        }
    }
}
