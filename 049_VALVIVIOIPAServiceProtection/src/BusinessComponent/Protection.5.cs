using FluentValidation;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Properties;
using FendeVan.Clients.Quanedor.Core.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Helpers;
using Ninject;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using IProtectionWF = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public partial class Protection : VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection, VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAssure
    {
        /// <summary>
        /// Resolved from the kernel on first use rather than injected, and cached in the backing
        /// field afterwards.
        /// </summary>
        private IProtectionWF _protectionWF => __protectionWF ?? (__protectionWF = _kernel.Get<IProtectionWF>());
        private IEpargne _bcEpargne => __bcEpargne ?? (__bcEpargne = _kernel.Get<IEpargne>());

        public Protection(IFendeVanDbContextFactory dbContextFactory,
            VALVIVIO.IPA.Service.Protection.Interface.Assembleur.IAssure assureAS,
            IMediator mediateur,
            VALVIVIO.IPA.Service.Protection.Interface.Assembleur.IProtection assembleurProtection,
            IValidationHelper validationHelper,
            ICurrentInformationService currentInformationService,
            IOption optionWF,
            IPolice policeWF,
            IOutilsEstObsolete outilsEstObsolete,
            IUtilitaireIllustration serviceUtilitaireIllustration,
            IKernel kernel,
            IDateTool dateTool, IResourceTool ressourceTool, IAssembleurRequeteServiceProtection assembleurRequeteServiceProtection,
            IParticipation participationWF,
            IProduitProtection serviceProduitProtection,
            IConfigurationProduit configurationProduitService,
            IProduitGarantie serviceProduitGarantie,
            IBinarySerializationHelper binarySerializationHelper,
            IDeterminationCodePlan determinationCodePlan,
            IGarantie serviceGarantie,
            IOffrePreferentielle serviceOffrePreferentielle,
            IProduitPolice serviceProduitPolice,
            IAdjustmentHelper adjustmentHelper,
            IFendeVanValidatorFactory validatorFactory,
            IMethodeCalculAge methodeCalculAge)
        {
            _dbContextFactory = dbContextFactory;
            _assembleurProtection = assembleurProtection;
            _assureAS = assureAS;
            _mediateur = mediateur;
            _validationHelper = validationHelper;
            _currentInformationService = currentInformationService;
            _optionWF = optionWF;
            _policeWF = policeWF;
            _outilsEstObsolete = outilsEstObsolete;
            _serviceUtilitaireIllustration = serviceUtilitaireIllustration;
            _kernel = kernel;
            _dateTool = dateTool;
            _ressourceTool = ressourceTool;
            _participationWF = participationWF;
            _serviceProduitProtection = serviceProduitProtection;
            _configurationProduitService = configurationProduitService;
            _serviceProduitGarantie = serviceProduitGarantie;
            _binarySerializationHelper = binarySerializationHelper;
            _determinationCodePlan = determinationCodePlan;
            _assembleurRequeteServiceProtection = assembleurRequeteServiceProtection;
            _serviceGarantie = serviceGarantie;
            _serviceOffrePreferentielle = serviceOffrePreferentielle;
            _serviceProduitPolice = serviceProduitPolice;
            _adjustmentHelper = adjustmentHelper;
            _methodeCalculAge = methodeCalculAge;
            // Validators are requested only when a factory is supplied; with a null factory the
            // list stays null.
            _coverageValidators = validatorFactory?.GetValidators<IPACoverageEx>();
        }

        public void ConfigurerContexteBD(IIPAFendeVanDbContext contexteBD)
        {
            // Proxies and lazy loading are turned off so entities carry only what Include
            // explicitly loads; navigation properties not included stay null.
            contexteBD.Configuration.ProxyCreationEnabled = false;
            contexteBD.Configuration.LazyLoadingEnabled = false;
        }

        public ReponseService<IPAInsuredCoverageEx> AjouterNouvelAssure(AjouterNouvelAssureRequete requete)
        {
            // Ids of insureds already on the coverage; a HashSet keeps membership checks
            // constant-time and collapses duplicate links to one id.
            var idAssureProtections = new HashSet<int>(requete.Protection.InsuredCoverages.Select(x => x.InsuredId));

            // AssureId 0 means "pick the next insured not yet on this coverage"; any other id is
            // loaded directly and First throws if no insured has that id.
            Insured assureNouveau = requete.AssureId == 0
                ? ObtenirProchainAssure(requete.Protection, requete.ContexteBD, idAssureProtections)
                : requete.ContexteBD.Insureds.Include(i => i.Participant).First(w => w.InsuredId == requete.AssureId);

            // Reached only on the AssureId 0 path, when no unused insured remains on the policy.
            if (assureNouveau == null)
            {
                return new ReponseService<IPAInsuredCoverageEx>
                {
                    EstSucces = false,
                    Messages = new List<Message>
                    {
                        new Message
                        {
                            Description = Resources.message_IPA0072,
                            Severite = Message.SeveriteEnum.Erreur
                        }
                    }
                };
            }

            // Underwriting defaults come from the platform configuration of the policy's product;
            // a failed lookup is passed back to the caller as is.
            var reponsePlateforme = _configurationProduitService.ObtenirConfigurationPlateforme(requete.Protection.Policy.PolicyProductCode);
            if (!reponsePlateforme.EstSucces)
            {
                return new ReponseService<IPAInsuredCoverageEx>(reponsePlateforme);
            }

            var configurationAssure = reponsePlateforme.Donnees.InsuredConfiguration;

            var ipaInsuredCoverageEx = new IPAInsuredCoverageEx
            {
                InsuredId = assureNouveau.InsuredId,
                Insured = assureNouveau,
                InsuredType = requete.TypeAssure ?? (idAssureProtections.Any() ? InsuredType.Accidental : InsuredType.Principal),
                IPA_UWClass = (int)configurationAssure.UnderwritingClass,
                IPA_TobaccoUse = assureNouveau.TobaccoUse,
                IPA_InsuredHasRating = configurationAssure.InsuredHasRating,
                IPA_PermTableRating = requete.SurprimePerm ?? configurationAssure.PermTableRating,
                IPA_TempFlatExtra = configurationAssure.TempFlatExtra,
                IPA_TempFlatExtraDuration = configurationAssure.TempFlatExtraDuration
            };

            // The new link is only added to the in-memory coverage; nothing here saves it, so
            // persisting is left to the caller's context.
            requete.Protection.InsuredCoverages.Add(ipaInsuredCoverageEx);

            return new ReponseService<IPAInsuredCoverageEx>
            {
                EstSucces = true,
                Donnees = ipaInsuredCoverageEx
            };
        }

        static Insured ObtenirProchainAssure(IPACoverageEx protection, IIPAFendeVanDbContext contexteBD, HashSet<int> assureIds)
        {
            // The policy's loaded Insureds are preferred; when that collection is null or empty
            // the insureds are read from the database by PolicyId, with Participant included.
            var insureds = protection.Policy.Insureds is null || !protection.Policy.Insureds.Any()
                ? contexteBD.Insureds.Include(i => i.Participant).Where(w => w.PolicyId == protection.PolicyId).AsEnumerable()
                : protection.Policy.Insureds;

            var assureUtilisesSurLaProtection = insureds.Where(x => assureIds.Contains(x.InsuredId));
            // Except compares Insured instances by reference unless Insured overrides equality, so
            // the used set must come from the same sequence; FirstOrDefault yields null when every
            // insured of the policy already has a coverage here.
            var assureNouveau = insureds.Except(assureUtilisesSurLaProtection).FirstOrDefault();
            return assureNouveau;
        }

        private async Task ReinitialiserParticipation(IPAPolicyEx policyEF)
        {
            // Participation is deleted then re-created only for this one product code; every other
            // product is left untouched.
            if (policyEF.PolicyProductCode == "1037400003")
            {
                await _participationWF.SupprimerParticipation(new VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation.SupprimerParticipationRequete
                {
                    IdPolice = policyEF.PolicyId
                });

                // Initialisation runs after deletion so the policy ends with a fresh participation
                // rather than two.
                await _participationWF.InitialiserParticipation(new VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation.InitialiserParticipationRequete
                {
                    IdPolice = policyEF.PolicyId
                });
            }
        }

        /// <summary>
        /// Returns the ids of the removed options in reverse order, and an empty list when the
        /// coverage has no options.
        /// </summary>
        private async Task<List<int>> SupprimerOptions(
            IPACoverageEx protection,
            bool effectuerNotifications = true)
        {
            List<int> listeOptionsSupprimes = new List<int>();
            // Walks the options from last to first so that removals made by SupprimerOption do not
            // shift the positions still to be visited.
            for (int i = protection.ChildCoverages.Count - 1; i >= 0; i--)
            {
                // The id is recorded before the option is removed, while the element at position i
                // still exists.
                listeOptionsSupprimes.Add(protection.ChildCoverages.ElementAt(i).CoverageId);
                await _optionWF.SupprimerOption(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.SupprimerOptionRequete
                {
                    ProtectionId = protection.ChildCoverages.ElementAt(i).CoverageId,
                    EffectuerNotification = effectuerNotifications
                });
            }

            return listeOptionsSupprimes;
        }

        public async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>>> ObtenirAssures(IObtenirAssuresRequete requete)
        {
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Quanedor_UI_IPA))
            {
                ConfigurerContexteBD(contexteBD);
                // Age is computed at the request's date when given, otherwise at the policy's
                // effective date.
                var dateEffective = requete.DateEffective;
                if (!dateEffective.HasValue)
                {
                    var police = await contexteBD.Policies.AsNoTracking().FirstOrDefaultAsync(x => x.PolicyId == requete.PoliceId);
                    // An unknown policy id is reported as a service error rather than falling
                    // through to a default date.
                    if (police == null)
                        throw new ServiceException(Resources.journal_0004);
                    dateEffective = police.EffectiveDate;
                }

                // The current date is used only when the policy itself has no effective date.
                var dateEffectiveNonNullable = dateEffective.HasValue ? dateEffective.Value : DateTimeIPA.Now;

                var assuresEF = await contexteBD.IPAInsuredCoverageEx.AsNoTracking()
                    .Include(i => i.Insured.Participant)
                    .Where(w =>
                        w.Coverage.PolicyId == requete.PoliceId &&
                        w.Coverage.CoverageType == CoverageType.Protection)
                    .OrderBy(x => x.InsuredId)
                    .ToListAsync();

                // All insureds share the age-calculation method of the policy's first protection
                // coverage; First throws when the policy has none.
                var premiereProtection = contexteBD.IPACoverageEx.First(x => x.PolicyId == requete.PoliceId && x.CoverageType == CoverageType.Protection);
                var methodeCalculAge = _methodeCalculAge.ObtenirMethode(premiereProtection);
                // An empty coverage list still reaches the assembler; only a null result is
                // treated as an error.
                var assuresBE = _assureAS.AssemblerAssure(assuresEF, methodeCalculAge, dateEffectiveNonNullable);
                if (assuresBE == null)
                {
                    throw new ServiceException(Resources.journal_0004);
                }

                return new ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>>
                {
                    EstSucces = true,
                    Donnees = assuresBE
                };
            }
        }

        public async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>>> ObtenirProtections(ObtenirProtectionsRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            var policeId = requete.PoliceId;

            var requeteEF = contexteBD.IPACoverageEx.AsNoTracking()
                .Where(w =>
                    w.PolicyId == policeId &&
                    w.CoverageType == CoverageType.Protection);

            if (requete.TypeAssure.HasValue)
            {
                var typeAssure = requete.TypeAssure.Value;
                // Keeps only coverages that have at least one insured of the requested type.
                requeteEF = requeteEF.Where(x => x.InsuredCoverages.Any(y => y.InsuredType == typeAssure));
            }

            var protectionsEF = await requeteEF.ToListAsync();

            // ToDictionary requires unique CoverageId values, which holds because each row is a
            // distinct coverage.
            var ageCalculationMethodByCoverageId = protectionsEF.ToDictionary(x => x.CoverageId, x => _methodeCalculAge.ObtenirMethode(x));
            // Policy is read without an Include; with lazy loading off it is set only if the
            // context already tracks that policy or the caller's query loads it. An empty result
            // falls back to the current date.
            var effectiveDate = protectionsEF.Any() ? protectionsEF.First().Policy.EffectiveDate : DateTimeIPA.Now;

            return new ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>>
            {
                EstSucces = true,
                Donnees = _assembleurProtection.AssemblerProtections(protectionsEF, ageCalculationMethodByCoverageId, effectiveDate)
            };
        }

        private async Task<Dictionary<int, ObtenirOptionsReponse>> ObtenirOptionsParProtection(IEnumerable<IPACoverageEx> protectionsEF)
        {
            Dictionary<int, ObtenirOptionsReponse> optionsParProtection = new Dictionary<int, ObtenirOptionsReponse>();
            foreach (var protection in protectionsEF)
            {
                var result = await _optionWF.ObtenirOptions(new ObtenirOptionsRequete
                {
                    EstEnValidation = false,
                    ProtectionId = protection.CoverageId
                });
                // Donnees is stored even when the call reports failure, so an entry may be null.
                var reponse = result.Donnees;
                // Add throws if the same coverage appears twice in the input.
                optionsParProtection.Add(protection.CoverageId, reponse);
            }
            return optionsParProtection;
        }

        public IPACoverageEx ObtenirProtectionBD(int protectionId)
        {
            using (var contexteBD = _dbContextFactory.Get(SchemaName.Quanedor_UI_IPA))
            {
                // The cast fails with an exception when the coverage row is not an IPACoverageEx;
                // FirstOrDefault gives null for an unknown id.
                return (IPACoverageEx)contexteBD.Coverages.AsNoTracking().FirstOrDefault(c => c.CoverageId == protectionId);
            }
        }
    }
}
