/*
 * Coordinates the workflows for a policy's benefits (prestations): resetting all coverages, adding
 * one protection with its riders, changing the permanent surcharge, and assigning accident and
 * illness protections for a chosen product group. Each public method opens its own IPA database
 * context, loads the policy or its coverages, and hands that same context to the injected services
 * so their reads and writes share one unit of work. Most paths end by invalidating the policy's
 * calculations and saving through an illustration service. The product family (PolicyProductType)
 * drives the branching, mainly whether a maximum annuity amount is needed and which surcharge
 * routine applies. Mediator notifications are sent after the data changes so listeners see the
 * final state.
 */
using System;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    using AutoMapper;
    using VALVIVIO.IPA.Service.Client.Interface.BusinessComponent;
    using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
    using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
    using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Protection.Interface.Services;
    using VALVIVIO.IPA.Service.Produit.Interface.Service;
    using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
    using FluentValidation;
    using FendeVan.Clients.Quanedor.Core.Constants;
    using FendeVan.Clients.Quanedor.Core.Models;
    using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
    using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
    using FendeVan.Clients.Quanedor.Core.Types.Enums;
    using FendeVan.Clients.Quanedor.Core.Types.Services;
    using FendeVan.Clients.Quanedor.Core.Workflows.Prestation.Notifications;
    using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
    using FendeVan.Core.Engines.Validation;
    using FendeVan.Core.Engines.Validation.Extensions;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Repositories.Services;
    using FendeVan.Core.Workflows.Coverages.Notifications;
    using ShortBus;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Data.Entity;
    using FendeVan.Core.Infrastructure.Types.Enums;
    using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;
    using IAvenant = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAvenant;
    using IMontantRenteMaximum = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMontantRenteMaximum;
    using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
    using IOption = VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IOption;
    using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
    using CoverageType = FendeVan.Core.Models.Constants.CoverageType;

    /// <summary>
    /// Classe de Prestation
    /// </summary>
    public class Prestation : Interface.BusinessWorkflow.IPrestation
    {
        #region Attributs

        /// <summary>
        /// Context des données
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// Service de BW Protection
        /// </summary>
        private readonly IProtection _serviceProtectionBW;

        /// <summary>
        /// Service de BC Prestation
        /// </summary>
        private readonly Interface.BusinessComponent.IPrestation _prestationService;

        /// <summary>
        /// Service BC pour obtenir les prestations
        /// </summary>
        private readonly IObtenirPrestations _serviceObtenirPrestations;

        /// <summary>
        /// Service de BC Illustration
        /// </summary>
        private readonly Illustration.Interface.BusinessComponent.IPolice _serviceIllustrationBC;

        /// <summary>
        /// Service de BW Police
        /// </summary>
        private readonly Illustration.Interface.BusinessWorkflow.IPolice _policeWF;

        /// <summary>
        /// Le médiateur
        /// </summary>
        private readonly IMediator _mediateur;

        /// <summary>
        /// Service de RenseignementsProfessionnels
        /// </summary>
        private readonly IRenseignementsProfessionnels _serviceRenseignementsProfessionnels;

        /// <summary>
        /// Le validateur
        /// </summary>
        private readonly IEnumerable<IValidator<IPAPolicyEx>> _policyValidators;

        /// <summary>
        /// Le service de renseignement sur la transaction
        /// </summary>
        protected readonly ICurrentInformationService _currentInformationService;

        /// <summary>
        /// Service de options
        /// </summary>
        private readonly IOption _serviceOptions;

        /// <summary>
        /// Service des produits
        /// </summary>
        private readonly IProduitProtection _serviceProduitProtection;

        /// <summary>
        /// Service des avenants
        /// </summary>
        private readonly IAvenant _avenantService;

        /// <summary>
        /// Service de configuration de produit
        /// </summary>
        private readonly IConfigurationProduit _configurationProduit;

        /// <summary>
        /// Service de rente
        /// </summary>
        private readonly IRente _rente;

        /// <summary>
        /// Service de rente maximum
        /// </summary>
        private readonly IMontantRenteMaximum _montantRenteMaximum;

        #endregion Attributs


        #region Constructeur
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Prestation"/>.
        /// </summary>
        /// <param name="dbContextFactory">Le context des données.</param>
        /// <param name="serviceProtectionBW">Le context des données de BW Protection.</param>
        /// <param name="prestationService">Le service BC Prestation.</param>
        /// <param name="serviceObtenirPrestations">Le service BC permettant d'obtenir les prestations.</param>
        /// <param name="serviceIllustrationBC">Le service BC de Illustration.</param>
        /// <param name="servicePoliceBW">Le service BW de Police.</param>
        /// <param name="validatorFactory">Le validator factory.</param>
        /// <param name="mediateur">Le médiateur.</param>
        /// <param name="serviceRenseignementsProfessionnels">Le service RenseignementsProfessionnels.</param>
        /// <param name="currentInformationService">Le service pour obtenir la connexion id et la version d'application.</param>
        /// <param name="serviceOptions">Le service Options</param>
        /// <param name="serviceProduitProtection">Le service de produit protection</param>
        /// <param name="avenantService">Service des avenants</param>
        /// <param name="configurationProduit">Service de configuration de produit</param>
        /// <param name="rente">Service de rente</param>
        /// <param name="montantRenteMaximum">Service de montant maximal de rente</param>
        public Prestation(IFendeVanDbContextFactory dbContextFactory
                        , IProtection serviceProtectionBW
                        , Interface.BusinessComponent.IPrestation prestationService
                        , IObtenirPrestations serviceObtenirPrestations
                        , Illustration.Interface.BusinessComponent.IPolice serviceIllustrationBC
                        , Illustration.Interface.BusinessWorkflow.IPolice servicePoliceBW
                        , IMediator mediateur
                        , IFendeVanValidatorFactory validatorFactory
                        , IRenseignementsProfessionnels serviceRenseignementsProfessionnels
                        , ICurrentInformationService currentInformationService
                        , IOption serviceOptions
                        , IProduitProtection serviceProduitProtection
                        , IAvenant avenantService
                        , IConfigurationProduit configurationProduit
                        , IRente rente
                        , IMontantRenteMaximum montantRenteMaximum)
        {
            // Only stores the injected services; no work is done until a public method is called.
            _dbContextFactory = dbContextFactory;
            _serviceProtectionBW = serviceProtectionBW;
            _prestationService = prestationService;
            _serviceObtenirPrestations = serviceObtenirPrestations;
            _serviceIllustrationBC = serviceIllustrationBC;
            _policeWF = servicePoliceBW;
            _mediateur = mediateur;
            // The policy validators are fetched once here and reused by every call to
            // Validation900.
            _policyValidators = validatorFactory.GetValidators<IPAPolicyEx>();
            _currentInformationService = currentInformationService;
            _serviceOptions = serviceOptions;
            _serviceProduitProtection = serviceProduitProtection;
            _avenantService = avenantService;
            _configurationProduit = configurationProduit;
            _rente = rente;
            _montantRenteMaximum = montantRenteMaximum;
            _serviceRenseignementsProfessionnels = serviceRenseignementsProfessionnels;
        }
        #endregion Constructeur

        #region Methode public
        /// <summary>
        /// Reinitialiser les prestations.
        /// </summary>
        /// <param name="requete">La requete.</param>
        /// <returns>Les informations des prestations.</returns>
        public async Task<ReponseService<IEnumerable<Interface.BusinessEntity.Protection>>> ReinitialiserPrestations(ReinitialiserPrestationsRequete requete)
        {
            // The context lives for the whole reset and is passed to the helper services, so the
            // deletions, recreation and invalidation all go through the same unit of work before
            // disposal.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // With proxies and lazy loading off, only the navigations named in the Include
                // calls below are populated; anything else on the loaded graph stays empty.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Coverages are loaded with their insured coverages, case transactions and child
                // coverages so the delete step has the full tree; First throws if no policy
                // matches PoliceId.
                var police = contexteBD.IPAPolicyEx
                                    .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                                    .Include(i => i.Coverages.Select(s => s.InsuredCoverages))
                                    .Include(i => i.Coverages.Select(s => s.ChildCoverages.Select(s2 => s2.InsuredCoverages)))
                                    .Include(i => i.Coverages.Select(s => s.ChildCoverages.Select(s2 => s2.CaseTransactions)))
                                    .First(c => c.PolicyId == requete.PoliceId);
                // Both product codes must be read now, because the existing coverages they come
                // from are removed by SupprimerTouteCouvertures further down.
                CoverageProductCode? productCodePremiereProtection = null;
                CoverageProductCode? productCodeDeuximeProtectionEssentielle = null;
                PolicyProductType famille;
                // Without a family in the request, the family is derived from the product of the
                // first coverage of type Coverage; with one, no product code is kept and creation
                // gets a null code.
                if (!requete.FamilleId.HasValue)
                {
                    // Deferred query over the loaded collection; First, Count and Last each
                    // enumerate it again in memory.
                    var protections = police.Coverages.Where(x => x.CoverageType == CoverageType.Coverage);
                    productCodePremiereProtection = protections.First().ProductCode;
                    // The family lookup takes the special-quotation flag into account, so the same
                    // product code can map to a different family for a special quotation.
                    famille = _serviceProduitProtection.ObtenirFamille(productCodePremiereProtection.Value, police.EstCotationSpeciale).Donnees;
                    // A second protection is only recreated for the PretNoussesse family with more
                    // than one coverage; with three coverages the last one, not the second, is the
                    // one kept.
                    if (famille == PolicyProductType.PretNoussesse && protections.Count() > 1)
                    {
                        productCodeDeuximeProtectionEssentielle = protections.Last().ProductCode;
                    }
                }
                else
                {
                    // A supplied family wins and both product codes stay null.
                    famille = requete.FamilleId.Value;
                }

                // Order matters: all coverages are removed first, then the professional
                // information is deleted and recreated for the family just determined, before any
                // protection is created.
                _serviceProtectionBW.SupprimerTouteCouvertures(new SupprimerTouteCouverturesRequete { ContexteBD = contexteBD, Police = police });
                _serviceRenseignementsProfessionnels.Supprimer(requete.PoliceId, contexteBD);
                _serviceRenseignementsProfessionnels.Creer(requete.PoliceId, police.PolicyProductCode, famille, contexteBD);

                decimal? montantRenteMaximum = null;
                // Only the two loan families need a maximum annuity amount; for every other family
                // it stays null and creation receives no cap.
                if (famille == PolicyProductType.PretPersonnel || famille == PolicyProductType.PretNoussesse)
                {
                    // This lookup uses the current context, unlike the one in CreerProtection,
                    // which goes through the rente service without a context.
                    var montantEtConditionneRenteMax = _montantRenteMaximum.Obtenir(new ObtenirMontantRenteMaximumRequete { CodeFamille = famille, PolicyId = requete.PoliceId }, contexteBD);
                    montantRenteMaximum = montantEtConditionneRenteMax.RenteMaximale;
                }

                // Creates the first protection; its result is kept because the notification below
                // needs its CoverageId and coverage.
                var retourCreerProtection = await _serviceProtectionBW.CreerProtection(new CreerProtetionRequete
                {
                    PoliceId = police.PolicyId,
                    Famille = famille,
                    ProductCode = productCodePremiereProtection.HasValue ? productCodePremiereProtection.ToString() : null,
                    AssureId = requete.AssureId,
                    MontantMaximumRente = montantRenteMaximum
                });

                // Set only in the PretNoussesse case with several coverages, so at most two
                // protections are recreated.
                if (productCodeDeuximeProtectionEssentielle.HasValue)
                {
                    // The second protection reuses the same family, insured and maximum amount;
                    // its result is not kept.
                    await _serviceProtectionBW.CreerProtection(new CreerProtetionRequete
                    {
                        PoliceId = police.PolicyId,
                        Famille = famille,
                        ProductCode = productCodeDeuximeProtectionEssentielle.ToString(),
                        AssureId = requete.AssureId,
                        MontantMaximumRente = montantRenteMaximum
                    });
                }

                // Both flags are reset on the tracked policy before the invalidation call, so they
                // are part of the state handed to it.
                police.AppliquerFraisPoliceSecondaire = false;
                police.DesactiverCalculRabais = false;

                // The illustration BC invalidates the calculations and saves through the shared
                // context; here it runs before the platform is made obsolete.
                await _serviceIllustrationBC.InvaliderCalculsEtSauvegarder(police, contexteBD, true);

                //On force l'appel a rendre la plateforme obsolete
                _serviceIllustrationBC.RendrePlateformeObsolete(police, contexteBD);

                // The field-change notification is sent only when an insured was given; an
                // AssureId of zero or less skips it.
                if (requete.AssureId > 0)
                {
                    // FieldValue is the product code from the request, not the code used to
                    // recreate the protection, and the entity is the first created coverage.
                    await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                    {
                        ActionType = CommandActionType.Update,
                        EntityId = retourCreerProtection.Donnees.CoverageId,
                        FieldName = "ProduitSelectionne",
                        FieldValue = requete.ProductCode,
                        ModelFieldName = nameof(IPAInsuredCoverageEx.InsuredId),
                        ConnectionId = null,
                        Coverage = retourCreerProtection.Donnees,
                        PolicyId = requete.PoliceId,
                        AdjustmentMessages = null
                    });
                }

                // Recuperer les infos de la prestation
                return await _serviceObtenirPrestations.Obtenir(new Interface.BusinessEntity.Requete.ObtenirPrestationsRequete { PoliceId = police.PolicyId }, contexteBD);
            }
        }


        /// <summary>
        /// Creer une prestation avec les parametres donnes dans la requete.
        /// </summary>
        /// <param name="requete">La requete.</param>
        /// <returns>La réponse de création de la prestation.</returns>
        public async Task<ReponseService<CreerPrestationReponse>> CreerPrestation(CreerPrestationRequete requete)
        {
            // Starts out successful. When the validation fails, this empty response is returned
            // with EstSucces set to false and Donnees null.
            var reponseService = new ReponseService<CreerPrestationReponse> { EstSucces = true };

            // Both values are declared outside the using block because they are needed after the
            // context has been disposed.
            PolicyProductType codeFamille;
            ReponseService<IEnumerable<Interface.BusinessEntity.Protection>> infosPrestation;

            // This context is used only to read the policy and existing prestations and, when none
            // exist, to create the professional information.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // Read with AsNoTracking: the policy is only inspected for validation and its
                // product code, never changed through this context.
                var police = contexteBD.IPAPolicyEx.AsNoTracking()
                            .Include(i => i.Coverages)
                 .First(f => f.PolicyId == requete.PoliceId);

                // Runs only the MaxPrestationsInvalidite ruleset against the policy.
                var validationResult = Validation900(police);
                // A failed rule blocks creation only for a regular quotation; with
                // EstCotationSpeciale true, invalid results are ignored and creation continues.
                if (!validationResult.All(a => a.IsValid) && !police.EstCotationSpeciale)
                {
                    reponseService.EstSucces = false;
                    return reponseService;
                }

                // Reads the policy's existing prestations; a null Donnees means the policy has
                // none yet.
                infosPrestation = await _serviceObtenirPrestations.Obtenir(new Interface.BusinessEntity.Requete.ObtenirPrestationsRequete { PoliceId = requete.PoliceId }, contexteBD);
                if (infosPrestation.Donnees == null)
                {
                    // First prestation on the policy: the family is the default for the policy
                    // product, and the professional information is created for that family.
                    codeFamille = _configurationProduit.ObtenirFamilleParDefaut(police.PolicyProductCode).Donnees;
                    _serviceRenseignementsProfessionnels.Creer(requete.PoliceId, police.PolicyProductCode, codeFamille, contexteBD);
                }
                else
                {
                    // Otherwise the family of the first existing prestation is reused so the new
                    // protection matches it.
                    codeFamille = infosPrestation.Donnees.First().CategorieId;
                }
            }

            // Called after the context is disposed, so the protection is created outside that unit
            // of work.
            var reponseCreerProtection = await CreerProtection(requete, codeFamille, infosPrestation);

            // Riders are copied only when prestations already existed; the first prestation of a
            // policy is created without options.
            if (infosPrestation.Donnees != null)
            {
                // Ajout des options de prestation (Avenants)
                await AjouterOptionsPrestation(reponseCreerProtection.Donnees);
            }

            // The response carries only the new coverage id; EstSucces keeps the true value set at
            // the start.
            reponseService.Donnees = new CreerPrestationReponse
            {
                CoverageId = reponseCreerProtection.Donnees.CoverageId
            };

            return reponseService;
        }

        /// <summary>
        /// Création d'une protection
        /// </summary>
        /// <param name="requete">La requete.</param>
        /// <param name="codeFamille">Le code de famille</param>
        /// <param name="infosPrestation">Informations sur la prestation</param>
        /// <returns>Protection créée</returns>
        private async Task<ReponseService<IPACoverageEx>> CreerProtection(CreerPrestationRequete requete, PolicyProductType codeFamille, ReponseService<IEnumerable<Interface.BusinessEntity.Protection>> infosPrestation)
        {
            // Example: a request with 1500 keeps 1500; a null amount with family PretPersonnel is
            // looked up; a null amount with any other family stays null.
            var montantRenteMaximum = requete.MontantMaximumRente;
            // A supplied maximum overrides the lookup. Only the loan families look it up.
            if (!montantRenteMaximum.HasValue && (codeFamille == PolicyProductType.PretPersonnel || codeFamille == PolicyProductType.PretNoussesse))
            {  // Perception que le montant maximum est obtenu à part par le W2
                montantRenteMaximum = _rente.ObtenirMontantRenteMaximum(new ObtenirMontantRenteMaximumRequete { CodeFamille = codeFamille, PolicyId = requete.PoliceId }).Donnees.RenteMaximale;
            }

            // ProductCode and SurprimePerm are left unset here and are filled only when the policy
            // already has a prestation.
            var requeteCreerProtection = new CreerProtetionRequete
            {
                PoliceId = requete.PoliceId,
                Famille = codeFamille,
                ConnectionId = null,
                DoitEffectuerNotification = requete.EffectuerNotifications,
                AssureId = requete.AssureId,
                MontantMaximumRente = montantRenteMaximum,
                PeriodeAttente = requete.PeriodeAttente
            };

            if (infosPrestation.Donnees != null)
            {
                var prestation = infosPrestation.Donnees.First();
                // The request's product code wins; when it is null the first existing prestation's
                // code is used, converted to its integer value and then to a string.
                requeteCreerProtection.ProductCode = (requete.ProductCode ?? (int)prestation.ProductCode).ToString();
                // The permanent surcharge is copied from the first insured of the existing
                // prestation so the new protection keeps the same rating.
                requeteCreerProtection.SurprimePerm = ObtenirSurprime(prestation);
            }

            return await _serviceProtectionBW.CreerProtection(requeteCreerProtection);
        }

        /// <summary>
        /// Ajout des options de prestation (Avenants)
        /// </summary>
        /// <param name="protection">La nouvelle protection.</param>
        private async Task AjouterOptionsPrestation(IPACoverageEx protection)
        {
            // Fetches the riders available for the policy of the protection just created.
            var avenants = await _avenantService.ObtenirAvenants(new ObtenirAvenantsRequete { PoliceId = protection.PolicyId });
            // Keeps riders attached to a parent and typed as Option; sub-options and parentless
            // riders are not copied.
            var options = avenants.Donnees.AvenantsDisponibles.Where(x => x.ParentCoverageId.HasValue && x.TypeCovOption == CoverageType.Option).ToList();
            // Computed once over the whole list: when the rapproché total incapacity rider is
            // available, every other added option also gets it as a sub-option.
            var contientGRP = options.Any(x => x.ProductCode == CoverageProductCode.AvenantProtectionIncapaciteTotaleRapproche);

            foreach (var option in options)
            {
                // An option is skipped only when it is in AvenantsPPPH and the indemnity period is
                // "2"; e.g. a PPPH rider with period "5" is still added.
                if ((!FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsPPPH.Contains(option.ProductCode)) || protection.PeriodeIndemnisation != "2")
                {
                    // The first insured coverage supplies the insured id and permanent rating for
                    // every option added to this protection.
                    var assure = (IPAInsuredCoverageEx)protection.InsuredCoverages.First();
                    // The created option is kept because its CoverageId becomes the parent of the
                    // sub-option added below.
                    var nouvelleOption = (await _serviceOptions.AjouterOption(new AjouterOptionRequete
                    {
                        PoliceId = protection.PolicyId,
                        ProtectionParentId = protection.CoverageId,
                        CodeProduit = option.ProductCode,
                        AssureId = assure.InsuredId,
                        SurprimePerm = assure.IPA_PermTableRating,
                        TypeProduit = CoverageType.Option,
                        PeriodeProlongation = option.PeriodeProlongation
                    })).Donnees;

                    // Un groupe a été ajouté, il faut ajouter l'avenant correspondant.
                    if (contientGRP && option.ProductCode != CoverageProductCode.AvenantProtectionIncapaciteTotaleRapproche)
					{
                        // Added as a SousOption under the option just created, without an
                        // extension period; the rapproché rider itself never gets this sub-option.
                        await _serviceOptions.AjouterOption(new AjouterOptionRequete
						{
                            PoliceId = protection.PolicyId,
                            ProtectionParentId = nouvelleOption.CoverageId,
                            CodeProduit = CoverageProductCode.AvenantProtectionIncapaciteTotaleRapproche,
                            AssureId = assure.InsuredId,
                            SurprimePerm = assure.IPA_PermTableRating,
                            TypeProduit = CoverageType.SousOption
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Obtenir le surprime d'un assuré
        /// </summary>
        /// <param name="infosPrestation">La protection.</param>
        /// <returns>Le surprime</returns>
        public int? ObtenirSurprime(Interface.BusinessEntity.Protection infosPrestation)
        {
            // A null prestation or null insured list yields null, but an empty insured list makes
            // First throw instead of returning null.
            return infosPrestation?.Assures?.First()?.IPA_PermTableRating;
        }

        /// <summary>
        /// Validation du contexte de souscription
        /// </summary>
        /// <param name="police">la police</param>
        /// <returns>Les validations</returns>
        private IEnumerable<FluentValidation.Results.ValidationResult> Validation900(IPAPolicyEx police)
        {
            // The selector limits validation to the rules in the MaxPrestationsInvalidite ruleset.
            var selector = new FluentValidation.Internal.RulesetValidatorSelector("MaxPrestationsInvalidite");
            // Runs every registered policy validator with that selector and returns one result per
            // validator.
            var validationResult = police.ValidateEntity(_policyValidators, selector);

            // Every failure across all results is visited so its message can be keyed by the error
            // text.
            foreach (var failure in validationResult.SelectMany(x => x.Errors))
            {
                // CustomState is either already the core ValidationMessage or the other
                // ValidationMessage type in scope, which is mapped to the core type with
                // AutoMapper.
                var message = failure.CustomState as FendeVan.Core.Workflows.Validation.Common.ValidationMessage ?? Mapper.Map<ValidationMessage, FendeVan.Core.Workflows.Validation.Common.ValidationMessage>((ValidationMessage)failure.CustomState);
                // The key is set to the failure's error message on the object obtained above.
                message.Key = failure.ErrorMessage;
            }
            // The results are returned unchanged; the caller decides from their IsValid values.
            return validationResult;
        }

        /// <summary>
        /// Modifier le surprime d'une prestation
        /// </summary>
        /// <param name="requete">le requete</param>
        /// <returns>La réponse du service.</returns>
        public async Task<ReponseService<Interface.BusinessEntity.Protection>> ModifierSurprime(ModifierSurprimePrestationRequete requete)
        {
            // Proxies and lazy loading are off, so only coverages with their case transactions and
            // insured coverages are available to the surcharge services.
            using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                dbContext.Configuration.ProxyCreationEnabled = false;
                dbContext.Configuration.LazyLoadingEnabled = false;

                var police = await dbContext.IPAPolicyEx
                                .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                                .Include(i => i.Coverages.Select(s => s.InsuredCoverages))
                                .FirstOrDefaultAsync(f => f.PolicyId == requete.IdPolice);
                // The first coverage of type Coverage is the main protection whose product decides
                // the family.
                var protectionPrincipale = police.Coverages.First(x => x.CoverageType == CoverageType.Coverage);

                // The special-quotation flag is passed so the product definition matches the
                // policy's quotation type.
                var coverageProduct = _serviceProduitProtection.ObtenirProduit(protectionPrincipale.ProductCode, police.EstCotationSpeciale);

                var familleProduit = (IPAFamilleProduit)coverageProduct.Donnees.OLifEExtension.IPAFamilleProduit;
                // The family comes from the tc attribute of the product's family extension;
                // int.Parse throws if it is not numeric.
                var famille = int.Parse(familleProduit.PolicyProductTypeCode.Attributes.tc);
                // PretPersonnel and SOLO_PROPRIO use the generic surcharge change; PretNoussesse
                // uses the Solo Essentiel routine only for a special quotation; any other family
                // changes nothing but is still invalidated.
                if (famille == (int)PolicyProductType.PretPersonnel ||
                    famille == (int)PolicyProductType.OLI_PRODTYPE_SOLO_PROPRIO)
                {
                    await _prestationService.ModifierSurprimeGenerique(requete, police);
                }
                else if (famille == (int)PolicyProductType.PretNoussesse && police.EstCotationSpeciale)
                {
                    await _prestationService.ModifierSurprimeSoloEssentiel(requete, police);
                }

                // On force l'appel a rendre la plateforme obsolete
                _policeWF.RendrePlateformeObsolete(police, dbContext);
                // Here the platform is made obsolete before the calculations are invalidated and
                // saved through the police workflow.
                await _policeWF.InvaliderCalculsEtSauvegarder(police, dbContext, true);
            }
            // Returns success with no data whether or not a surcharge routine ran.
            return new ReponseService<Interface.BusinessEntity.Protection> { EstSucces = true };
        }

        /// <summary>
        /// Configurer les protections perte d'emploi, maladie et accident pour le code de produit de protection principale.
        /// </summary>
        /// <param name="requete">La requête contenant les informations sur le produit sélectionné (groupe de produit).</param>
        /// <returns>Le contexte de Prestations.</returns>
        public async Task<ReponseService<DefinirProtectionsAccidentMaladieReponse>> DefinirProtectionsAccidentMaladie(DefinirProtectionsAccidentMaladieRequete requete)
        {
            // The response is filled step by step: modified accident id, illness result, then
            // validation messages.
            var retour = new DefinirProtectionsAccidentMaladieReponse();

            using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // Proxies and lazy loading are on here, so navigation properties of the loaded
                // coverages load on first access.
                dbContext.Configuration.ProxyCreationEnabled = true;
                dbContext.Configuration.LazyLoadingEnabled = true;

                // This is a deferred query: each First, Select or other enumeration below runs it
                // against the database again.
                var protections = dbContext.Coverages.OfType<IPACoverageEx>()
                                        .Include(c => c.Policy)
                                        .Include(c => c.InsuredCoverages)
                                        .Where(c => c.CoverageType == CoverageType.Coverage && c.PolicyId == requete.PoliceId);

                // Life coverage type codes of the protections currently in the database.
                var bdLifeCovTypeCodes = _prestationService.ObtenirLifeCovTypeCodes(protections.Select(x => (int)x.ProductCode));
                // The first protection is the main one whose product family defines the available
                // product groups.
                var protectionPrincipale = protections.First();
                var coverageProduct = _serviceProduitProtection.ObtenirProduit(protectionPrincipale.ProductCode, protectionPrincipale.EstCotationSpeciale);
                IPAFamilleProduit familleProduit = (IPAFamilleProduit)coverageProduct.Donnees.OLifEExtension.IPAFamilleProduit;

                List<IPAGroupeProduit> listeGroupeProduit = familleProduit.IPAInvalidite.IPAListeGroupeProduit;
                // The requested group must exist in the family's disability list; with no match
                // the group is null and the next line throws.
                IPAGroupeProduit groupeProduit = listeGroupeProduit.FirstOrDefault(x => x.Attributes.tc == requete.GroupeProduit);

                // Life coverage type codes of the products in the selected group, compared with
                // those in the database by the assignment steps.
                var selectionLifeCovTypeCodes = _prestationService.ObtenirLifeCovTypeCodes(groupeProduit.IPAListeProductCode.Select(x => x.ProductCode));

                // Returns the id of the accident protection it modified, or 0 when nothing was
                // modified.
                retour.IdProtectionAccidentModifie = await _prestationService.AssignerProtectionTypeAccident(protections, bdLifeCovTypeCodes, selectionLifeCovTypeCodes);
                // Returns the ids of the illness protection added and removed, with 0 meaning
                // none.
                var reponseTypeMaladie = await _prestationService.AssignerProtectionTypeMaladie(protections, bdLifeCovTypeCodes, selectionLifeCovTypeCodes, familleProduit.IPAInvalidite);
                retour.ProtectionMaladieReponse = reponseTypeMaladie;


                // The policy is taken from the main protection's Policy navigation and invalidated
                // and saved through the police workflow.
                await _policeWF.InvaliderCalculsEtSauvegarder((IPAPolicyEx)protectionPrincipale.Policy, dbContext, true);

                CoverageProductCode? codeProtectionAccidentModifie = null;
                // Only a modified accident protection has its product code reported and is
                // validated.
                if (retour.IdProtectionAccidentModifie != 0)
                {
                    // Queried again by id so the protection is read after the assignment step.
                    var protectionAccidentModifie = protections.First(x => x.CoverageId == retour.IdProtectionAccidentModifie);
                    codeProtectionAccidentModifie = protectionAccidentModifie.ProductCode;

                    retour.ValidationMessages.AddRange(_prestationService.Valider302(protectionAccidentModifie));
                }

                if (retour.ProtectionMaladieReponse.IdProtectionMaladieAjoute != 0)
                {
                    // The added illness protection is loaded separately, with its case
                    // transactions, before Valider302 checks it.
                    var protectionAjoute = dbContext.Coverages.OfType<IPACoverageEx>()
                                                .Include(x => x.CaseTransactions)
                                                .First(x => x.CoverageId == retour.ProtectionMaladieReponse.IdProtectionMaladieAjoute);

                    retour.ValidationMessages.AddRange(_prestationService.Valider302(protectionAjoute));
                }

                // Listeners get the ids, the modified accident code (null when none) and all
                // validation messages; the special-quotation flag is read from the first
                // protection's policy.
                await _mediateur.NotifyAsync(new GroupeProduitNotification
                {
                    PoliceId = requete.PoliceId,
                    EstCotationSpeciale = ((IPAPolicyEx)protections.First().Policy).EstCotationSpeciale,
                    IdProtectionAccidentModifie = retour.IdProtectionAccidentModifie,
                    CodeProtectionAccidentModifie = codeProtectionAccidentModifie,
                    IdProtectionMaladieAjoute = retour.ProtectionMaladieReponse.IdProtectionMaladieAjoute,
                    IdProtectionMaladieRetire = retour.ProtectionMaladieReponse.IdProtectionMaladieRetire,
                    ValidationMessages = retour.ValidationMessages
                });

                // Always reports success; problems found are carried only in ValidationMessages.
                return new ReponseService<DefinirProtectionsAccidentMaladieReponse>
                {
                    EstSucces = true,
                    Donnees = retour
                };
            }
        }

        #endregion Methode public
    }
}
