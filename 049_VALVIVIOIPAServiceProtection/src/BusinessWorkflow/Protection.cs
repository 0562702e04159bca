/*
 * Manages the protections (coverages) of an illustration policy. It refreshes an illustration,
 * checks a requested term against product bounds, lists discounted coverages, and creates,
 * modifies or deletes coverages and insureds, then runs age-driven follow-up treatments. Many
 * public methods pass straight through to the injected protection business component. The longer
 * methods open their own database context from the factory, eagerly load the part of the policy
 * graph they need, change it, and save. ModifierProtection dispatches on the field names in an
 * update command, invalidates calculations, runs post-save actions such as
 * DeclencherTraitementsSelonAge, and publishes mediator notifications. Failures come back as
 * ReponseService messages, or as a ServiceException when any collected message has error severity.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Properties;
using EntityFramework.Extensions;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Coverages.Notifications;
using Ninject;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using TypeProduitConstants = VALVIVIO.IPA.Service.Core.Models.Constants.TypeProduit;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using IMethodeCalculAge = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMethodeCalculAge;
using CoverageType = FendeVan.Core.Models.Constants.CoverageType;
using PoliceCodeProduit = FendeVan.Clients.Quanedor.Core.PolicyProductCode;  // the platform codes
using FendeVan.Core.Workflows.Insureds.Extensions;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    /// <summary>
    /// Implements the protection workflow interface; its collaborators come through the
    /// constructor, and two more are resolved lazily from the Ninject kernel.
    /// </summary>
    public class Protection : Interface.BusinessWorkflow.IProtection
    {
        #region Services Injectés

        /// <summary>
        /// Publishes the CoverageFieldChangedNotification instances produced by ModifierProtection,
        /// after the database work is done.
        /// </summary>
        private readonly ShortBus.IMediator _mediateur;
        /// <summary>
        /// Savings component, used by MettreAJourDepotSiAucuneProtection to recompute and write the
        /// deposit and return durations.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IEpargne _bcEpargne;
        /// <summary>
        /// Same interface type as _protectionBC but set from a separate constructor parameter, so
        /// the container decides whether they are one object; ReactualiserIllustration and most
        /// pass-through methods use this one.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection _protectionBCIllustration;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IObtenirProtectionsRabais _obtenirProtectionsRabais;
        /// <summary>
        /// Adjusts a client's status from their birth date, one insured at a time.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClientRefacto _clientRefactoBW;

        /// <summary>
        /// Supplies the client list of a policy that DeclencherTraitementsSelonAge uses when no
        /// specific insured is targeted.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient _clientBW;

        /// <summary>
        /// Set from the constructor parameter named participationBC; it reads and updates the
        /// participation in MettreAJourMontantSupplementAssurance.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation _participationBW;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IPolice _policeBC;
        /// <summary>
        /// Every method that touches the database asks this factory for its own IPA context and
        /// disposes it at the end of a using block; contexts are never kept in fields.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IGarantie _serviceGarantie;
        private readonly IDateTool _dateTool;
        private readonly VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice _produitPolice;
        private readonly VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection _serviceProduitProtection;

        /// <summary>
        /// Protection component used by CreerProtection, ModifierProtection,
        /// GererActionsPOSTSauvegarde, AjusterLaDuree and ValiderParametres.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection _protectionBC;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice _policeWF;
        /// <summary>
        /// Product configuration service, passed to ContexteModifierProtection when a modification
        /// starts.
        /// </summary>
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IPeriodeIndemnisation _periodeIndemnisationBW;
        /// <summary>
        /// Chooses the age calculation method for a given protection; ObtenirAgeAssure uses it.
        /// </summary>
        private readonly IMethodeCalculAge _methodeCalculAge;
        /// <summary>
        /// Used only as a service locator: it resolves the child protection refresher, the
        /// health-care rider refresher and IMontantRenteMaximum on demand.
        /// </summary>
        private readonly IKernel _kernel;
        /// <summary>
        /// Looks up the display text for a rider as "avenant." followed by its numeric product
        /// code.
        /// </summary>
        private readonly IResourceTool _ressourceTool;

        #endregion

        /// <summary>
        /// Refreshes an illustration. It sets the establishment date, runs the PPPE5 child and
        /// rider updates on every call, and runs the main refresh of protection, options and
        /// underwriting class at most once per day. EstSucces is never set to false; everything
        /// found is returned as messages.
        /// </summary>
        public async Task<ReponseService<VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse.ReactualiserIllustrationReponse>> ReactualiserIllustration(VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete.ReactualiserIllustrationRequete requete)
        {
            var resultat = new ReponseService<VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse.ReactualiserIllustrationReponse>()
            {
                EstSucces = true,
                Donnees= new VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse.ReactualiserIllustrationReponse()
            };

            // Any message about the establishment date and its validity period is kept as the
            // first message of the response.
            var resultatServiceMettreAJourDateEtablissement = await _protectionBCIllustration.MettreAJourDateEtablissementAvecDureeValidation(requete);

            if (resultatServiceMettreAJourDateEtablissement.Donnees != null)
            {
                resultat.Donnees.Messages.Add(resultatServiceMettreAJourDateEtablissement.Donnees);
            }

            // Becomes true when an earlier step changed the database behind requete.Police, so the
            // in-memory policy must be reloaded before options are refreshed.
            var doitRafraichirPolice = false;

            // Child protections and health-care riders are handled only for PPPE5 policies that
            // are not special quotes. These steps come before the daily check, so they also run
            // when the main refresh is skipped.
            if (!requete.Police.EstCotationSpeciale && requete.Police.PolicyProductCode == PoliceCodeProduit.PPPE5)
            {
                // Each message from the child refresh becomes an information ValidationMessage
                // whose key is the message's description text.
                var resultatActualisationProtectionsEnfants = await _actualisationProtectionsEnfants.Actualiser(requete.Police);
                resultat.Donnees.Messages.AddRange(resultatActualisationProtectionsEnfants.Messages.Select(x => new ValidationMessage()
                {
                    Key = x.Description,
                    Type = ValidationMessageType.Information
                }));
                // Any child message means child coverages changed, which forces the reload below.
                doitRafraichirPolice |= resultatActualisationProtectionsEnfants.Messages.Any();

                // Each product code returned by the rider refresh gives one information message on
                // that coverage product, with the rider's resource text as its only parameter; for
                // example, product code 12 is looked up under the key "avenant.12".
                var actualiserAvenants = await _actualiserAvenantsSoinsSante.ActualiserAvenants(requete.Police.PolicyId, requete.DBContext);
                foreach (var productCode in actualiserAvenants.Donnees)
                {
                    resultat.Donnees.Messages.Add(new ValidationMessage()
                    {
                        Key = "AdmissibiliteAvenantSoinsSante",
                        EntityId = (int)productCode,
                        EntityType = IPAEntityType.Coverage,
                        Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Information,
                        Parameters = new List<object>()
                        {
                            _ressourceTool.GetValue(string.Format("avenant.{0}", (int)productCode))
                        }
                    });
                }
            }

            // If the policy was already refreshed today, the method returns here with only the
            // establishment-date and PPPE5 messages, and the stored date is left unchanged.
            var dateDerniereActualisation = await _protectionBCIllustration.ObtenirDateDerniereActualisation(requete.Police);
            if (dateDerniereActualisation == DateTimeIPA.Today)
            {
                return resultat;
            }

            // Returns true when the main protection refresh removed a guarantee or option, which
            // also makes the policy stale.
            var garantieOuOptionAEteSupprime = await _protectionBCIllustration.ReactualiserProtectionPrincipale(requete, resultat, dateDerniereActualisation);
            doitRafraichirPolice |= garantieOuOptionAEteSupprime;

            // The reloaded entity replaces requete.Police, so the calls below and the caller's
            // request object all see the state after the removals.
            if (doitRafraichirPolice)
            {
                requete.Police = await _protectionBCIllustration.ReloadPolice(requete.Police.PolicyId);
            }

            // Options follow the main protection and the reload, and the underwriting class comes
            // next. The refresh date is stamped last, so if an earlier step throws, the date stays
            // old and the next call retries the whole refresh.
            await _protectionBCIllustration.ReactualiserGarantiesEtOptions(requete, resultat, dateDerniereActualisation);
            await _protectionBCIllustration.ReactualiserUnderwritingClass(requete);
            await _protectionBCIllustration.ActualiserDateDerniereActualisation(requete.Police.PolicyId);

            return resultat;
        }

        /// <summary>
        /// A new AgeEquivalentHelper is built on each call around the illustration component; it
        /// holds no state between calls.
        /// </summary>
        public ReponseService<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse.IObtenirAgeEquivalentReponse> ObtenirAgeEquivalent(ObtenirAgeEquivalentRequete requete)
        {
            var helper = new AgeEquivalentHelper(_protectionBCIllustration);
            return helper.ObtenirAgeEquivalent(requete);
        }

        /// <summary>
        /// Returns the coverage ids that receive a discount, or an empty sequence when discounts
        /// are switched off for the policy.
        /// </summary>
        public async Task<IEnumerable<int>> ObtenirProtectionsRabais(int policeId, bool estCotationSpeciale)
        {
            var couvertureARabais = Enumerable.Empty<int>();
            if (!_obtenirProtectionsRabais.VerifierRabaisDesactive(policeId))
            {
                // Unlike the other methods, this context keeps proxies and lazy loading at their
                // defaults.
                using (var contexteBd = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
                {
                    // First throws when no policy has this id, so the id must exist before
                    // discounts are computed.
                    var plateforme = contexteBd.IPAPolicyEx.Where(x => x.PolicyId == policeId).Select(x => x.PolicyProductCode).First();
                    var requete = new ObtenirProtectionsRequete { PoliceId = policeId };
                    var protectionPrincipales = (await _protectionBCIllustration.ObtenirProtections(requete, contexteBd)).Donnees;
                    // Four chained steps: keep the protections eligible for a discount on this
                    // platform, find the insureds that also have a term protection, decide which
                    // discounts apply to each, then map the result to coverage ids.
                    var protectionsRabais = _obtenirProtectionsRabais.ObtenirProtectionAyantDroitRabais(plateforme, protectionPrincipales, estCotationSpeciale);
                    var listAssureProtectionTemporaire = _obtenirProtectionsRabais.ListeProtectionAvecTemporaire(protectionsRabais);
                    var dictAssureProtectionRabaisApplicable = _obtenirProtectionsRabais.ListeProtectionRabaisApplicable(protectionsRabais, listAssureProtectionTemporaire);
                    couvertureARabais = _obtenirProtectionsRabais.ObtenirCouverturesAvecRabais(protectionsRabais, dictAssureProtectionRabaisApplicable);
                }
            }

            return couvertureARabais;
        }

        /// <summary>
        /// Checks that the supplementary product chosen on the policy's first life protection has a
        /// bound that fits DureeGRPTropElevee. The nearest bound above that duration is also
        /// accepted. For example, with bounds 10, 20 and 30 and a duration of 25, products with
        /// bounds 10 and 20 pass, and products with bound 30 are added; with a duration of 20
        /// nothing is added, because 20 is already the largest kept bound.
        /// </summary>
        public async Task<ReponseService<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse.ValiderBesoinsCPPReponse>> ValiderBesoinsCPP(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ValiderBesoinsCPPRequete requete)
        {
            // Takes the first protection (Coverage). First() throws if the policy has none, so a life
            // coverage is a precondition here.
            var protection = (IPACoverageEx)requete.police.Coverages.First(f => f.CoverageType == CoverageType.Coverage);

            // The age is computed once and used both to filter the products and to build the error
            // parameter.
            var ageAssure = ObtenirAgeAssure(protection);

            // The list comes back sorted by ascending Borne, and the First call below depends on
            // that order.
            var listeProduitBorne = ObtenirListeProduitBorne(requete, ageAssure);

            //on prend la liste avec que les produits borne plus petite que la duree GRP
            var nouvelleListeProduitBorne = listeProduitBorne.Where(w => w.Borne <= requete.DureeGRPTropElevee).ToList();

            // All three conditions must hold. Something must already fit; no kept bound may equal
            // the duration exactly; and a larger bound must exist. With a duration below every
            // bound, for example 5 against 10, 20 and 30, nothing fits, nothing is added and the
            // check fails.
            if (nouvelleListeProduitBorne.Any() == true &&
                nouvelleListeProduitBorne.Max(m => m.Borne) != requete.DureeGRPTropElevee &&
                listeProduitBorne.Any(a => a.Borne > requete.DureeGRPTropElevee))
            {
                //on recupere la premiere produit borne superieur a la duree grp et on la rajoute
                var bornSuperieurAccepter = listeProduitBorne.First(a => a.Borne > requete.DureeGRPTropElevee).Borne;
                // Every product that shares the smallest bound above the duration is added, not
                // only the first one.
                var produitsPremiereBorneSupp = listeProduitBorne.Where(a => a.Borne == bornSuperieurAccepter);
                nouvelleListeProduitBorne.AddRange(produitsPremiereBorneSupp);
            }

            // Products are matched by ProductCode against the protection's
            // CodeProduitSupplementaire; a null code never matches.
            var succes = nouvelleListeProduitBorne.Any(a => a.CoverageProduct.ProductCode == protection.CodeProduitSupplementaire);
            var messages = new List<ValidationMessage>();

            if (!succes)
            {
                // The single parameter is the age the insured reaches at the end of the requested
                // duration; for example, age 40 with a duration of 25 gives 65.
                messages.Add(new ValidationMessage()
                {
                    Parameters = new List<object>() { ageAssure + requete.DureeGRPTropElevee },
                    Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Error,
                    Key = "BesoinsDeProtectionCPPInvalide"
                });
            }

            // EstSucces mirrors the check, and Messages is empty when it passes.
            return new ReponseService<Interface.BusinessEntity.Reponse.ValiderBesoinsCPPReponse>()
            {
                EstSucces = succes,
                Donnees = new Interface.BusinessEntity.Reponse.ValiderBesoinsCPPReponse()
                {
                    Messages = messages
                }
            };
        }

        /// <summary>
        /// Uses the insured of the protection's first InsuredCoverage, so a protection with no
        /// insured throws; the age method is chosen for this protection.
        /// </summary>
        private int ObtenirAgeAssure(IPACoverageEx protection)
        {
            var methode = _methodeCalculAge.ObtenirMethode(protection);

            return protection.InsuredCoverages.First().Insured.CalculatedAge(_dateTool, methode);
        }

        /// <summary>
        /// Keeps the policy product's coverage products whose underwriting classes include the
        /// insured's age, with both issue-age limits inclusive, and pairs each with a bound. When
        /// the product's maturity mode is "InitialPremRenewYrs", the bound is the renewal term in
        /// years and the nullable is read with .Value. Otherwise it is the maturity age minus the
        /// current age; for example, maturity 75 at age 40 gives 35. The method is virtual so a
        /// subclass can supply another list.
        /// </summary>
        public virtual List<ProduitBorne> ObtenirListeProduitBorne(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ValiderBesoinsCPPRequete requete, int ageAssure)
        {
            var policeProduit = _produitPolice.ObtenirProduit(requete.police.PolicyProductCode, TypeProduitConstants.IPAPolicyProduct).Donnees;
            var produits = policeProduit.LifeProduct.CoverageProductList.
                Where(w => w.UnderwritingClassProductList.
                Any(a => a.MinIssueAge <= ageAssure &&
                a.MaxIssueAge >= ageAssure)
                );

            return produits.Select(s => new ProduitBorne()
            {
                CoverageProduct = s,
                Borne = ((IPACoverageProductOLifEExtension)s.OLifEExtension).IPAModeEcheance == "InitialPremRenewYrs" ? s.InitialPremRenewYrs.Value : s.MaturityAge - ageAssure,
            }).OrderBy(o => o.Borne).ToList();
        }

        /// <summary>
        /// Stores each dependency in its field with no checks; parameter and field names differ in
        /// places, such as businessComponentProtection going to _protectionBC and participationBC
        /// going to _participationBW.
        /// </summary>
        public Protection(
                          VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection businessComponentProtection,
                          VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IObtenirProtectionsRabais obtenirProtectionsRabais,
                          IMediator mediateur,
                          VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClientRefacto clientRefactoBW,
                          VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IEpargne bcEpargne,
                          VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IParticipation participationBC,
                          VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IPolice policeBC,
                          VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow.IClient clientBW,
                          IFendeVanDbContextFactory dbContextFactory,
                          VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IGarantie serviceGarantie,
                          IDateTool dateTool,
                          VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice produitPolice,
                          VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection serviceProduitProtection,
                          IConfigurationProduit serviceConfigurationProduit,
                          VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IProtection protectionBCIllustration,
                          IAdjustmentHelper adjustmentHelper,
                          VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IPolice policeWF,
                          IOutilsEstObsolete outilsEstObsolete,
                          IPeriodeIndemnisation periodeIndemnisationBW,
                          IMethodeCalculAge methodeCalculAge,
                          IKernel kernel,
                          IResourceTool ressourceTool)
        {
            _protectionBC = businessComponentProtection;
            _obtenirProtectionsRabais = obtenirProtectionsRabais;
            _bcEpargne = bcEpargne;
            _mediateur = mediateur;
            _clientRefactoBW = clientRefactoBW;
            _clientBW = clientBW;
            _participationBW = participationBC;
            _policeBC = policeBC;
            _dbContextFactory = dbContextFactory;
            _serviceGarantie = serviceGarantie;
            _dateTool = dateTool;
            _produitPolice = produitPolice;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _protectionBCIllustration = protectionBCIllustration;
            _adjustmentHelper = adjustmentHelper;
            _policeWF = policeWF;
            _outilsEstObsolete = outilsEstObsolete;
            _periodeIndemnisationBW = periodeIndemnisationBW;
            _methodeCalculAge = methodeCalculAge;
            _kernel = kernel;
            _ressourceTool = ressourceTool;
        }

        /// <summary>
        /// Resolved from the kernel on first access and cached in
        /// __actualisationProtectionsEnfants, so later calls reuse the same instance.
        /// </summary>
        private VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IActualisationProtectionsEnfants _actualisationProtectionsEnfants => __actualisationProtectionsEnfants ?? (__actualisationProtectionsEnfants = _kernel.Get<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IActualisationProtectionsEnfants>());
        /// <summary>
        /// Same lazy pattern; the setter puts a value into the cache directly, and the kernel is
        /// then never asked for this service.
        /// </summary>
        public VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IActualiserAvenantsSoinsSante _actualiserAvenantsSoinsSante { get => __actualiserAvenantsSoinsSante ?? (__actualiserAvenantsSoinsSante = _kernel.Get<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IActualiserAvenantsSoinsSante>()); set => __actualiserAvenantsSoinsSante = value; }
        /// <summary>
        /// Public backing field; assigning it before first use also keeps the kernel from being
        /// asked.
        /// </summary>
        public VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IActualisationProtectionsEnfants __actualisationProtectionsEnfants;
        private IActualiserAvenantsSoinsSante __actualiserAvenantsSoinsSante;

        /// <summary>
        /// Asks the kernel on every call and caches nothing, so the binding's scope decides whether
        /// callers get the same instance.
        /// </summary>
        public VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMontantRenteMaximum ObtenirMontantRenteMaximum() => _kernel.Get<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMontantRenteMaximum>();

        #region Methodes

        /// <summary>
        /// Adds a protection to a policy. It loads the policy, validates it, picks the family and
        /// coverage product, creates the coverage and its transaction, and links the insured. It
        /// then bumps the counter, sets the default duration, saves, resets the duration, creates
        /// mandatory options and notifies. Only ServiceException is turned into a failed response;
        /// other exceptions propagate.
        /// </summary>
        public async Task<ReponseService<IPACoverageEx>> CreerProtection(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ICreerProtectionRequete requete)
        {
            try
            {
                using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
                {
                    // With proxies and lazy loading off, only the navigations named in the Include
                    // calls below are filled, and the component calls work on that graph alone.
                    contexteBD.Configuration.ProxyCreationEnabled = false;
                    contexteBD.Configuration.LazyLoadingEnabled = false;

                    // FirstOrDefaultAsync gives null for an unknown id; the entity goes to the
                    // unit validations before any member is read from it.
                    var policeEntite = await contexteBD.IPAPolicyEx
                                                       .Include(i => i.Coverages.Select(s => s.InsuredCoverages))
                                                       .Include(i => i.Insureds.Select(s => s.Participant))
                                                       .FirstOrDefaultAsync(p => p.PolicyId == requete.PoliceId);

                    _protectionBC.EffectuerValidationsUnitaires(policeEntite);

                    // An explicit family in the request takes precedence; otherwise it is derived
                    // from the request and the policy's product code.
                    var famille = requete.Famille ?? _protectionBC.ObtenirFamille(requete, policeEntite.PolicyProductCode);
                    var coverageProduct = _protectionBC.ObtenirCouverture(policeEntite, requete.ProductCode);
                    // Read before the new coverage is added, so it comes from the existing Life
                    // coverage and not from the new one, unless the request gives one.
                    var surprimePerm = requete.SurprimePerm ?? ObtenirSurprimePerm(policeEntite);

                    ///Ajout d'une protection
                    var protection = _protectionBC.CreerProtection(new Interface.BusinessEntity.Requete.CreerProtectionRequete
                    {
                        PoliceEntite = policeEntite,
                        CoverageProduct = coverageProduct,
                        TypeProduit = famille,
                        PeriodeAttente = requete.PeriodeAttente
                    });

                    // The transaction records the family and the requested maximum annuity amount
                    // together with the new protection.
                    _protectionBC.AjouterTransactionProtection(protection, policeEntite.PolicyProductCode, famille, requete.MontantMaximumRente);

                    _protectionBC.AjouterNouvelAssure(new Interface.BusinessEntity.Requete.AjouterNouvelAssureRequete
                        {
                            Protection = protection,
                            ContexteBD = contexteBD,
                            AssureId = requete.AssureId,
                            SurprimePerm = surprimePerm,
                            TypeAssure = requete.TypeAssure
                        });


                    // CoveragesCounter counts protections only. Once it goes above one, for
                    // example from 1 to 2 when a second protection is added, the platform is
                    // marked obsolete.
                    policeEntite.CoveragesCounter = policeEntite.CoveragesCounter + 1;

                    // Set on the entity before the save below, so the default duration is
                    // persisted in the same save.
                    protection.CoverageDuration = _protectionBC.ObtenirDureeParDefautProtection(protection);

                    if (policeEntite.CoveragesCounter > 1)
                    {
                        _policeBC.RendrePlateformeObsolete(policeEntite, contexteBD);
                    }

                    // This is the save point for everything above; the request decides whether the
                    // invalidation also sends notifications.
                    await _policeBC.InvaliderCalculsEtSauvegarder(policeEntite, contexteBD, requete.DoitEffectuerNotification);
                    // Runs after the save with a null duration, which resets the protection to its
                    // default term.
                    await _protectionBC.ReinitialiserDuree(contexteBD, protection, null);

                    // Throws ServiceException when the product lookup fails; the catch below turns
                    // it into the returned response.
                    var policyProduct = ObtenirPolicyProduct(policeEntite, famille);

                    // Mandatory options are created only after the protection is saved, then
                    // notification is left to the component.
                    await _protectionBC.CreerOptionsObligatoires(policeEntite, protection, policyProduct, coverageProduct);
                    await _protectionBC.Notifier(requete, policeEntite, protection);

                    return new ReponseService<IPACoverageEx>
                    {
                        EstSucces = true,
                        Donnees = protection
                    };
                }
            }
            catch (ServiceException serviceException)
            {
                // The response starts from the source response attached to the exception.
                var reponse = new ReponseService<IPACoverageEx>(serviceException.ReponseSource);
                // The exception's messages are appended to those taken from the source response.
                reponse.Messages = reponse.Messages.Concat(serviceException.Messages).ToList();
                return reponse;
            }
        }

        /// <summary>
        /// Returns the permanent table rating of the first insured on the policy's first life
        /// protection, only for PPPE4 policies that already have coverages. In every other case it
        /// returns null.
        /// </summary>
        private static int? ObtenirSurprimePerm(IPAPolicyEx policeEntite)
        {
            int? surprimePerm = default(int?);
            if (policeEntite.PolicyProductCode == PoliceCodeProduit.PPPE4)
            {
                if (policeEntite.Coverages.Any())
                {
                    // If coverages exist but none is Coverage, First() throws.
                    surprimePerm = ((IPAInsuredCoverageEx)policeEntite.Coverages.First(f => f.CoverageType == CoverageType.Coverage).InsuredCoverages.First()).IPA_PermTableRating;
                }
            }

            return surprimePerm;
        }

        /// <summary>
        /// Ajoute le nouvel assuré sur la police
        /// Retourne l'assuré sur la protection concernée
        /// </summary>
        /// <returns></returns>
        public async Task<ReponseService<IPAInsuredCoverageEx>> AjouterAssure(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.IAjouterAssureRequete requete)
        {
            // Pure pass-through to the illustration component.
            return await _protectionBCIllustration.AjouterAssure(requete);
        }

        /// <summary>
        /// Supprime un assuré sur une protection de la police
        /// Si l'assuré est lié à plus de 1 protection, l'association assuré-protection est supprimée
        /// Sinon l'assuré est supprimé de la police
        /// </summary>
        /// <returns></returns>
        public async Task<ReponseService> SupprimerAssure(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.SupprimerAssureRequete requete)
        {
            return await _protectionBCIllustration.SupprimerAssure(requete);
        }

        /// <summary>
        /// Supprime la protection spécifié sur la police.
        /// </summary>
        /// <returns></returns> 
        public async Task<ReponseService<VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse.SupprimerProtectionReponse>> SupprimerProtection(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.SupprimerProtectionRequete requete)
        {
            // Deletes through the component first. A fresh context then loads the policy with its
            // savings data, runs the age treatments and adjusts the deposit. The deletion response
            // is returned as is, and the treatment result is not merged into it.
            var supprimerProtection = await _protectionBCIllustration.SupprimerProtection(requete);

            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // The policy is read after the deletion, so CoveragesCounter here reflects
                // whatever the component persisted; First throws if the policy is gone.
                var police = contexteBD.IPAPolicyEx.Include(i => i.IPAEpargne).First(f => f.PolicyId == requete.PoliceId);

                // DeclencherTraitementsSelonAge opens its own context, so it does not change the
                // police entity loaded just above.
                await DeclencherTraitementsSelonAge(new Interface.BusinessEntity.Requete.DeclencherTraitementsSelonAgeRequete()
                {
                    PoliceId = requete.PoliceId,
                    ReinitialiserDuree = requete.ReinitialiserDuree
                });

                await MettreAJourDepotSiAucuneProtection(police);
            }

            return supprimerProtection;
        }

        /// <summary>
        /// Only for PPPE2 policies left with no protection. The savings deposit duration and the
        /// return-rate duration are each aligned to the default projection duration, through two
        /// separate update calls. The deposit duration is left alone when the deposit mode is PAD.
        /// For example, with DureeDepot 10, TauxRendementDuree 10, a default of 20 and a non-PAD
        /// mode, both fields become 20.
        /// </summary>
        private async Task MettreAJourDepotSiAucuneProtection(IPAPolicyEx police)
        {
            if (police.PolicyProductCode == PoliceCodeProduit.PPPE2)
            {
                if (police.CoveragesCounter == 0)
                {
                    var reponseDureeProjection = _bcEpargne.CalculerDureeProjectionParDefaut(new Illustration.Interface.BusinessEntity.Requete.CalculerDureeProjectionParDefautRequete { PoliceId = police.PolicyId });
                    // Reads IPAEpargne, so the caller must have included it when loading the
                    // policy.
                    if (police.IPAEpargne.DureeDepot != reponseDureeProjection.Donnees.Duree && police.IPAEpargne.ModeDepot != ModeDepot.PAD)
                    {
                        await _bcEpargne.MettreAJourEpargne(new Illustration.Interface.BusinessEntity.Requete.MettreAJourEpargneRequete
                        {
                            Champs = new List<Illustration.Interface.BusinessEntity.Requete.MettreAJourEpargneNomValeur>
                        {
                            new Illustration.Interface.BusinessEntity.Requete.MettreAJourEpargneNomValeur
                            {
                                NomChamps = Illustration.Interface.BusinessEntity.Requete.ChampMiseAJourEpargne.DureeDepot,
                                Valeur = reponseDureeProjection.Donnees.Duree
                            }
                        },
                            PoliceId = police.PolicyId
                        });
                    }
                    // This check does not depend on the deposit mode, so the return-rate duration
                    // is updated even for PAD deposits.
                    if (police.IPAEpargne.TauxRendementDuree != reponseDureeProjection.Donnees.Duree)
                    {
                        await _bcEpargne.MettreAJourEpargne(new Illustration.Interface.BusinessEntity.Requete.MettreAJourEpargneRequete
                        {
                            Champs = new List<Illustration.Interface.BusinessEntity.Requete.MettreAJourEpargneNomValeur>
                        {
                            new Illustration.Interface.BusinessEntity.Requete.MettreAJourEpargneNomValeur
                            {
                                NomChamps = Illustration.Interface.BusinessEntity.Requete.ChampMiseAJourEpargne.TauxRendementDuree,
                                Valeur = reponseDureeProjection.Donnees.Duree
                            }
                        },
                            PoliceId = police.PolicyId
                        });
                    }

                }
            }
        }

        public async Task<ReponseService<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>> ObtenirProtection(int protectionId)
        {
            // Pure pass-through to the illustration component.
            return await _protectionBCIllustration.ObtenirProtection(protectionId);
        }

        public async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>>> ObtenirProtections(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ObtenirProtectionsRequete requete)
        {
            // The result is awaited inside the using block; returning the task without awaiting
            // would dispose the context before the query finishes.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
            {
                return await ObtenirProtections(requete, contexteBD);
            }
        }

        /// <summary>
        /// Overload that lets the caller share a context it already owns; the caller keeps
        /// ownership and disposes it.
        /// </summary>
        public async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>>> ObtenirProtections(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ObtenirProtectionsRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            return await _protectionBCIllustration.ObtenirProtections(requete, contexteBD);
        }

        public async Task<ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.IAssure>>> ObtenirAssures(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.IObtenirAssuresRequete requete)
        {
            return await _protectionBCIllustration.ObtenirAssures(requete);
        }

        /// <summary>
        /// Gère le remplacement d'assuré.
        /// Crée et ajoute le nouvel assuré
        /// Récupère les protections liées à l'assuré
        /// Supprime l'assuré pour chaque protection de la police
        /// </summary>
        /// <returns></returns>
        public async Task<ReponseService> RemplacerAssure(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.IRemplacerAssureRequete requete)
        {
            return await _protectionBCIllustration.RemplacerAssure(requete.PoliceId, requete.ProtectionId, requete.AssureRetireId, requete.AssureAjouteId, requete.Command);
        }

        /// <summary>
        /// Retourne le nombre de protections sur la police
        /// </summary>
        /// <returns></returns>
        public ReponseService<int> ObtenirNombreProtectionsSurPolice(int policeId)
        {
            return _protectionBCIllustration.ObtenirNombreProtectionsSurPolice(policeId);
        }

        /// <summary>
        /// Retourne la liste de protections liées à un assuré.
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public ReponseService<IEnumerable<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Protection>> ObtenirProtectionsAssure(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.IObtenirProtectionsAssureRequete requete)
        {
            return _protectionBCIllustration.ObtenirProtectionsAssure(requete);
        }

        /// <summary>
        /// Returns the default duration for the protection, not the duration stored on it.
        /// </summary>
        public int ObtenirDuree(IPACoverageEx protection)
        {
            return _protectionBCIllustration.ObtenirDureeParDefautProtection(protection);
        }

        public async Task<ReponseService<VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse.IObtenirAgePremiereProtectionReponse>> ObtenirAgePremiereProtection(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.IObtenirAgePremiereProtectionRequete requete)
        {
            return await _protectionBCIllustration.ObtenirAgePremiereProtection(requete);
        }

        /// <summary>
        /// Removes every coverage from the policy in the caller's context. It walks from the last
        /// index to the first, so if a removal shrinks the collection, the indexes still to visit
        /// stay valid.
        /// </summary>
        public void SupprimerTouteCouvertures(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.SupprimerTouteCouverturesRequete requete)
        {
            for (int i = requete.Police.Coverages.Count() - 1; i >= 0; i--)
            {
                var protection = requete.Police.Coverages.ElementAt(i);
                _protectionBCIllustration.SupprimerCouverture(new Interface.BusinessEntity.Requete.SupprimerCouvertureRequete
                {
                    Couverture = protection,
                    ContexteBD = requete.ContexteBD
                });

                // Only protections (Coverage) are counted in the counter, so removing a rider does not
                // lower it.
                if (protection.CoverageType == CoverageType.Coverage)
                {
                    // For example, a policy with two protections and one rider ends with the
                    // counter lowered by two.
                    requete.Police.CoveragesCounter = requete.Police.CoveragesCounter - 1;
                }
            }
            // One save after all removals; with no coverages the loop does nothing and the save
            // still runs.
            requete.ContexteBD.SaveChanges();
        }

        /// <summary>
        /// Permet de déclencher tous les logiques empêchant une protection ou assuré non admissible
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public async Task<ReponseService> DeclencherTraitementsSelonAge(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.DeclencherTraitementsSelonAgeRequete requete)
        {
            var messages = new List<Message>();

            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                var police = contexteBD.IPAPolicyEx
                                          .Include(i => i.IPAEpargne)
                                          .Include(i => i.Insureds.Select(s => s.Participant))
                                          .Include(i => i.Coverages.Select(s => s.InsuredCoverages))
                                          .Include(i => i.Coverages.Select(s => s.ChildCoverages))
                                          .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                                          .First(f => f.PolicyId == requete.PoliceId);

                Insured assure = null;
                if (requete.InsuredId.HasValue)
                {
                    // An InsuredId that matches no insured of the policy leaves assure null, so
                    // the treatments below then cover every client and every protection.
                    assure = police.Insureds.FirstOrDefault(f => f.InsuredId == requete.InsuredId);
                }

                // The client list is read even when the status update is not requested.
                var clients = _clientBW.ObtenirClients(police.PolicyId).ToList();

                if (requete.MettreAJourSatutClients)
                    MettreAJourSatutClients(police.PolicyId, assure, clients);

                if (police.PolicyProductCode == PoliceCodeProduit.PPPE3)
                    await MettreAJourMontantSupplementAssurance(police.PolicyId);

                // Works in a separate untracked load and context, so options it removes are still
                // present in this method's loaded policy.
                await SupprimerGarantiesRootNonAdmissibleSansAssures(police.PolicyId);

                // Only life protections are visited, and only those of the targeted insured and
                // protection when these are given; null filters match everything.
                foreach (var protection in police.Coverages.Where(x => x.CoverageType == CoverageType.Coverage
                                                              && (assure == null || x.InsuredCoverages.Any(a => a.InsuredId == assure.InsuredId))
                                                              && (requete.ProtectionId == null || x.CoverageId == requete.ProtectionId)))
                {
                    // Durations are adjusted only on PPPE2 policies that have a savings record.
                    if (police.PolicyProductCode == PoliceCodeProduit.PPPE2)
                    {
                        if (police.IdEpargne != null)
                        {
                            await AjusterLaDuree(requete.ReinitialiserDuree, contexteBD, protection);
                        }
                    }
                }

                if (police.PolicyProductCode == PoliceCodeProduit.PPPE5)
                {
                    // The child refresh receives this context's policy, loaded before the
                    // root-option removal above.
                    var reponseActualiserEnfants = await _actualisationProtectionsEnfants.Actualiser(police);
                    messages.AddRange(reponseActualiserEnfants.Messages);
                }
            }

            return new ReponseService
            {
                EstSucces = true,
                Messages = messages
            };
        }

        /// <summary>
        /// With reinitialiserDuree true the duration goes back to the product default; otherwise
        /// the protection's current duration is applied again.
        /// </summary>
        private async Task AjusterLaDuree(bool reinitialiserDuree, IIPAFendeVanDbContext contexteBD, Coverage protection)
        {
            if (reinitialiserDuree)
            {
                await _protectionBC.ReinitialiserDuree(contexteBD, (IPACoverageEx)protection, null);
            }
            else
            {
                await _protectionBC.ReinitialiserDuree(contexteBD, (IPACoverageEx)protection, protection.CoverageDuration);
            }
        }

        /// <summary>
        /// Loads the policy untracked with its coverages' children, transactions and insured links.
        /// It picks the root options with no insured and no child coverage, and hands them off for
        /// removal only if there are any.
        /// </summary>
        private async Task SupprimerGarantiesRootNonAdmissibleSansAssures(int policeValue)
        {
            using (var contexte = (IPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
            {
                var police = contexte.IPAPolicyEx
                 .AsNoTracking()
                 .Include(i => i.Coverages.Select(s => s.ChildCoverages))
                 .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                 .Include(i => i.Coverages.Select(s => s.InsuredCoverages))
                 .FirstOrDefault(w => w.PolicyId == policeValue);

                // A root option is a CovOption with no parent coverage; a null or empty
                // InsuredCoverages collection both count as having no insured.
                var garantiesRootSansAssures =
                    police.Coverages.Where(w => w.PolicyId == policeValue
                                            && w.CoverageType == CoverageType.CovOption
                                            && w.ParentCoverageId == null
                                            && (w.InsuredCoverages == null || !w.InsuredCoverages.Any())
                                            && !w.ChildCoverages.Any()).ToList();

                if (garantiesRootSansAssures.Any())
                {
                    await SupprimerGarantiesNonApplicables(contexte, police, garantiesRootSansAssures);
                }
            }
        }

        /// <summary>
        /// Asks the guarantee service which options apply to the policy. Each root option whose
        /// product code has no applicable entry is deleted: for example, an option whose code is
        /// missing from the list, or listed with IsApplicable false.
        /// </summary>
        private async Task SupprimerGarantiesNonApplicables(IIPAFendeVanDbContext contexte, IPAPolicyEx police, List<Coverage> garantiesRootSansAssures)
        {
            var garantiesApplicables = await _serviceGarantie.ObtenirGaranties(new Interface.BusinessEntity.Requete.ObtenirGarantiesRequete()
            {
                PoliceId = police.PolicyId,
                Police = police
            });

            foreach (var protection in garantiesRootSansAssures)
            {
                if (!garantiesApplicables.Donnees.CovOptions.Any(f => f.ProductCode == protection.ProductCode && f.IsApplicable))
                {
                    // The loaded coverages are untracked, so the entity to remove is fetched again
                    // by id from the context to get a tracked instance.
                    contexte.Coverages.Remove(contexte.Coverages.First(f => f.CoverageId == protection.CoverageId));
                }
            }

            // A single save commits all removals of this pass.
            contexte.SaveChanges();
        }

        /// <summary>
        /// Contient des validations metier qui doivent etre validees avant de flusher les changements de la police en base.
        /// </summary>
        /// <param name="policeId"></param>
        public virtual void ValiderParametres(int? policeId)
        {
            var messages = _protectionBC.ValiderParametres(policeId);
            GererMessagesRetour(messages);
        }

        /// <summary>
        /// With no insured, every client of the policy gets the age-based status adjustment from
        /// its birth date. Otherwise only that insured is adjusted, using its participant's birth
        /// date, so the participant must be loaded.
        /// </summary>
        private void MettreAJourSatutClients(int policeId, Insured insured, IEnumerable<VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoClient> clients)
        {
            if (insured == null)
            {
                foreach (var client in clients)
                {
                    _clientRefactoBW.AjusterStatutClientSelonAge(client.InsuredId, client.DateNaissance);
                }
            }
            else
            {
                _clientRefactoBW.AjusterStatutClientSelonAge(insured.InsuredId, insured.Participant.DateOfBirth);
            }
        }

        /// <summary>
        /// Overload for callers that hold only the policy id; the request carries just IdPolice.
        /// </summary>
        public async Task MettreAJourMontantSupplementAssurance(int policeId)
        {
            var requete = new MettreAJourParticipationRequete
            {
                IdPolice = policeId
            };
            await MettreAJourMontantSupplementAssurance(requete, policeId);
        }

        /// <summary>
        /// Overload for callers that already hold the policy and a context; both go into the
        /// request unchanged.
        /// </summary>
        public async Task MettreAJourMontantSupplementAssurance(IPAPolicyEx police, IIPAFendeVanDbContext dbContext)
        {
            var requete = new MettreAJourParticipationRequete
            {
                Police = police,
                ContexteDB = dbContext
            };
            await MettreAJourMontantSupplementAssurance(requete, police.PolicyId);
        }

        /// <summary>
        /// Reads the participation and, only when its option is SupplementAssurance, writes the
        /// total insurance amount into MontantAssuranceSupplementaire with notification. Messages
        /// from the read and from the update are gathered first, so an error in either one throws.
        /// </summary>
        private async Task MettreAJourMontantSupplementAssurance(MettreAJourParticipationRequete requete, int idPolice)
        {
            var messages = new List<Message>();

            var reponseObtenir = _participationBW.ObtenirParticipation(new ObtenirParticipationRequete() { IdPolice = idPolice });
            messages.AddRange(reponseObtenir.Messages);
            if (reponseObtenir.Donnees.Participation.CodeOptionParticipation == CodeOptionParticipation.SupplementAssurance)
            {
                requete.NomChamps = ChampMiseAJourParticipation.MontantAssuranceSupplementaire;
                requete.DoitEffectuerNotification = true;
                requete.Valeur = reponseObtenir.Donnees.MontantAssuranceTotal;
                var miseAJourReponse = await _participationBW.MettreAJourParticipation(requete);
                messages.AddRange(miseAJourReponse.Messages);
            }

            GererMessagesRetour(messages);
        }

        /// <summary>
        /// Gestion des messages retourner par les appels.
        /// Si un des messages est d'une severité d'erreur une exception est lancé.
        /// </summary>
        /// <param name="messages"></param>
        private void GererMessagesRetour(List<Message> messages)
        {
            if (messages.Any(message => message.Severite == Message.SeveriteEnum.Erreur))
            {
                throw new ServiceException(messages);
            }
        }

        /// <summary>
        /// Applies one update command to a protection. Each field name in the command selects its
        /// own handler. After a successful handler, calculations are invalidated or the policy is
        /// marked obsolete, and the change is saved. Post-save actions and notifications follow.
        /// Without a handled field, success is returned.
        /// </summary>
        public async Task<ReponseService> ModifierProtection(VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.ModifierProtectionRequete modifierProtectionRequete)
        {
            // Stays null when no handled field name is present; the final return then reports
            // success.
            ReponseService reponse = null;
            // Filled by the component handlers and published only after saving and post-save
            // actions.
            var notifications = new List<CoverageFieldChangedNotification>();
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                ///Obtention d'une police
                var police = contexteBD.IPAPolicyEx
                    .Include(i => i.Portfolio)
                    .Include(i => i.IPAParticipation)
                    .Include(i => i.Insureds.Select(s => s.Participant))
                    .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                    .Include(i => i.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
                    .FirstOrDefault(f => f.PolicyId == modifierProtectionRequete.PoliceId);

                // A missing policy and a missing coverage both end in the same ServiceException
                // built from the journal_0007 resource.
                var protectionEF = (IPACoverageEx)police?.Coverages?.FirstOrDefault(c => c.CoverageId == modifierProtectionRequete.ProtectionId);

                if (protectionEF == null)
                {
                    throw new ServiceException(Resources.journal_0007);
                }

                // The context collects product data, notification rules and validation messages
                // for this change. If building it already produced a response, that response is
                // returned before anything is modified.
                var contexte = new ContexteModifierProtection(protectionEF.Policy, modifierProtectionRequete.Protection, _serviceConfigurationProduit,
                    _serviceProduitProtection, _produitPolice, modifierProtectionRequete.Command, protectionEF.ProductCode, police.EstCotationSpeciale);

                if (contexte.ReponseService != null)
                {
                    return contexte.ReponseService;
                }

                // The checks below are independent ifs, not else-ifs. A command naming several
                // fields runs each matching handler in this order, and reponse keeps the last
                // handler's result.
                if (modifierProtectionRequete.Command.ModelFieldNames.Contains("PolicyProductCode"))
                {
                    reponse = await _protectionBC.ModifierFamilleProduit(protectionEF, contexte, modifierProtectionRequete.Command, notifications, contexteBD);
                }

                if (modifierProtectionRequete.Command.ModelFieldNames.Contains("TermID"))
                {
                    reponse = await _protectionBC.ModifierProduitProtection(contexteBD, protectionEF, contexte, modifierProtectionRequete.Command, notifications);
                }

                if (modifierProtectionRequete.Command.ModelFieldNames.Contains("CoverageLivesType"))
                {
                    // The new lives type is written to the entity before the component runs. The
                    // age treatments that follow use a separate context, so they see only what has
                    // already been saved.
                    protectionEF.CoverageLivesType = modifierProtectionRequete.Protection.TypeProtection;
                    reponse = await _protectionBC.ModifierTypeProtection(contexteBD, protectionEF, contexte, modifierProtectionRequete.Command, notifications, modifierProtectionRequete.DoitEffectuerNotifications);

                    await DeclencherTraitementsSelonAge(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.DeclencherTraitementsSelonAgeRequete
                    {
                        PoliceId = modifierProtectionRequete.PoliceId,
                        ProtectionId = protectionEF.CoverageId,
                        ReinitialiserDuree = true
                    });
                }

                if (modifierProtectionRequete.Command.ModelFieldNames.Contains("SolvedAmount"))
                {
                    reponse = await _protectionBC.ModifierMontantProtection(protectionEF, contexte);
                }

                // FieldValue goes through Convert.ToInt16, so "15" gives a 15-year duration, and a
                // non-numeric value throws before anything is saved.
                if (modifierProtectionRequete.Command.ModelFieldNames.Contains(nameof(Interface.BusinessEntity.Protection.Duree)))
                {
                    await _protectionBC.ReinitialiserDuree(contexteBD, protectionEF, Convert.ToInt16(modifierProtectionRequete.Command.FieldValue));
                    reponse = new ReponseService { EstSucces = true };
                }

                if (modifierProtectionRequete.Command.ModelFieldNames.Contains("resetDuree"))
                {
                    // A null duration resets the protection to its product default.
                    await _protectionBC.ReinitialiserDuree(contexteBD, protectionEF, null);
                    reponse = new ReponseService { EstSucces = true };
                }

                if (modifierProtectionRequete.Command.ModelFieldNames.Contains("IPA_OffrePreferentielle"))
                {
                    protectionEF.IPA_OffrePreferentielle = modifierProtectionRequete.Protection.OffrePreferentielle;
                    reponse = _protectionBC.ModifierOffrePreferentielle(protectionEF, contexte);
                }

                if (modifierProtectionRequete.Command.ModelFieldNames.Contains(nameof(Interface.BusinessEntity.Protection.EstTransformation)))
                {
                    protectionEF.EstTransformation = modifierProtectionRequete.Protection.EstTransformation;
                    reponse = await _protectionBC.ModifierEstTransformation(protectionEF, contexte);
                }
                // These fields are only assigned on the entity; they are persisted by the save in
                // the success branch below.
                if (modifierProtectionRequete.Command.ModelFieldNames.Contains(nameof(Interface.BusinessEntity.Protection.CodeProduitSupplementaire)))
                {
                    protectionEF.CodeProduitSupplementaire = modifierProtectionRequete.Protection.CodeProduitSupplementaire;
                    reponse = new ReponseService { EstSucces = true };
                }
                if (modifierProtectionRequete.Command.ModelFieldNames.Contains(nameof(Interface.BusinessEntity.Protection.PeriodeAttente)))
                {
                    protectionEF.PeriodeAttente = modifierProtectionRequete.Protection.PeriodeAttente;
                    reponse = new ReponseService { EstSucces = true };
                }


                // The indemnity period handler receives the entity and the requested period, and
                // its response becomes the result.
                if (modifierProtectionRequete.Command.ModelFieldNames.Contains(nameof(Interface.BusinessEntity.Protection.PeriodeIndemnisation)))
                {
                    reponse = await _periodeIndemnisationBW.Modifier(protectionEF, modifierProtectionRequete.Protection.PeriodeIndemnisation);
                }

                if (modifierProtectionRequete.Command.ModelFieldNames.Contains(nameof(Interface.BusinessEntity.Protection.PeriodeAttente)))
                {
                    protectionEF.PeriodeAttente = modifierProtectionRequete.Protection.PeriodeAttente;
                    reponse = new ReponseService { EstSucces = true };
                }

                // When the handlers collected notification rules, the coverage is adjusted against
                // them. The resulting messages join the context messages sent later with the
                // notification.
                if (contexte.NotificationRuleSet.Any())
                {
                    contexte.ValidationMessages.AddRange(_adjustmentHelper.AdjustEntityAsync(
                                                protectionEF, EntityType.Coverage, contexte.NotificationRuleSet.ToArray()).Result);
                }

                // Nothing is saved or invalidated here unless the last handler reported success.
                if (reponse?.EstSucces ?? false)
                {
                    _policeWF.RendrePlateformeObsolete((IPAPolicyEx)protectionEF.Policy, contexteBD);
                    // When calculation results are current, they are invalidated and saved with
                    // notification; otherwise the policy is marked obsolete by id and the context
                    // is saved directly.
                    if (protectionEF.Policy.CalcResultsAreUpToDate ||
                        protectionEF.Policy.CalcResultsAreUpToDate)
                    {
                        await _policeWF.InvaliderCalculsEtSauvegarder((IPAPolicyEx)protectionEF.Policy, contexteBD, true);
                    }
                    else
                    {
                        _outilsEstObsolete.RendreObsolete(modifierProtectionRequete.PoliceId);
                        contexteBD.SaveChanges();
                    }
                }

                // Runs whether or not a handler succeeded, and after the save, so it sees the
                // persisted state.
                await GererActionsPOSTSauvegarde(modifierProtectionRequete.Command, police, contexte, protectionEF, contexteBD);

                foreach (var notification in notifications)
                {
                    // Handler notifications go out one at a time in the order they were added.
                    await _mediateur.NotifyAsync(notification);
                }

                if (modifierProtectionRequete.DoitEffectuerNotifications)
                {
                    await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                    {
                        ActionType = modifierProtectionRequete.Command.ActionType,
                        EntityId = modifierProtectionRequete.Command.Coverage?.OldInsuredId ?? modifierProtectionRequete.Command.EntityId,
                        FieldName = modifierProtectionRequete.Command.FieldName,
                        FieldValue = modifierProtectionRequete.Command.FieldValue,
                        ModelFieldName = modifierProtectionRequete.Command.ModelFieldName,
                        ConnectionId = modifierProtectionRequete.Command.ConnectionId,
                        Coverage = protectionEF,
                        PolicyId = modifierProtectionRequete.Command.PolicyId,
                        AdjustmentMessages = contexte.ValidationMessages
                    });
                }
            }

            return reponse ?? new ReponseService { EstSucces = true };
        }

        /// <summary>
        /// Follow-up work after a saved modification, chosen by the same field names as the
        /// handlers. It adds the PPPE3 participation update for a new term, mandatory options, age
        /// treatments, option adjustment per insured, underwriting class checks and the PPPH rider
        /// check. Messages go into the context and travel with the notification sent afterwards.
        /// </summary>
        private async Task GererActionsPOSTSauvegarde(UpdateCoverageCommand command, IPAPolicyEx police, ContexteModifierProtection contexte, IPACoverageEx protectionEF, IIPAFendeVanDbContext contextDB)
        {
            if (command.ModelFieldNames.Contains("TermID"))
            {
                switch (police.PolicyProductCode)
                {
                    // Only PPPE3 needs the participation supplement refreshed after a term change;
                    // it reuses the caller's policy and context.
                    case PoliceCodeProduit.PPPE3:
                        {
                            await MettreAJourMontantSupplementAssurance(police, contextDB);
                            break;
                        }
                }

                // The coverage product is looked up from the new protection code and the entity's
                // lives type, so mandatory options match the new term.
                var coverageProduct = _serviceProduitProtection.ObtenirProduit(contexte.Protection.CodeProtection, protectionEF.CoverageLivesType, false).Donnees;

                await _protectionBC.CreerOptionsObligatoires(police, protectionEF, contexte.PolicyProduct, coverageProduct);

                await DeclencherTraitementsSelonAge(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.DeclencherTraitementsSelonAgeRequete
                {
                    PoliceId = police.PolicyId,
                    ProtectionId = protectionEF.CoverageId,
                    ReinitialiserDuree = true
                });
            }

            // The same treatments run for a lives type or product family change; a command naming
            // both TermID and one of these fields reaches DeclencherTraitementsSelonAge from each
            // block.
            if (command.ModelFieldNames.Contains("CoverageLivesType") ||
                command.ModelFieldNames.Contains("PolicyProductCode"))
            {
                await DeclencherTraitementsSelonAge(new VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete.DeclencherTraitementsSelonAgeRequete
                {
                    PoliceId = police.PolicyId,
                    ProtectionId = protectionEF.CoverageId,
                    ReinitialiserDuree = true
                });
            }

            if (command.ModelFieldNames.Contains("PolicyProductCode"))
            {
                // After a family change, the product is looked up by the entity's product code
                // alone.
                var coverageProduct = _serviceProduitProtection.ObtenirProduit(protectionEF.ProductCode, false).Donnees;

                await _protectionBC.CreerOptionsObligatoires(police, protectionEF, contexte.PolicyProduct, coverageProduct);

                var nombreGarantiesSupprimees = 0;
                foreach (var assure in police.Insureds)
                {
                    // Each insured's options are adjusted for the new family; the returned list
                    // counts the options removed.
                    var retourAjusterGaranties = await _protectionBC.AjusterGarantiesSurAssure(assure, command, contextDB);
                    nombreGarantiesSupprimees += retourAjusterGaranties.Count;
                }

                // The shared context is saved only if at least one option was removed.
                if (nombreGarantiesSupprimees > 0)
                {
                    contextDB.SaveChanges();
                }
            }

            if (command.ModelFieldNames.Contains("TermID") ||
                command.ModelFieldNames.Contains("CoverageLivesType"))
            {
                // A separate, untracked reload gives the saved state after the changes above, so
                // the underwriting class check does not read the caller's modified entities.
                using (var contexteBDRafraichir = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
                {
                    contexteBDRafraichir.Configuration.ProxyCreationEnabled = false;
                    contexteBDRafraichir.Configuration.LazyLoadingEnabled = false;
                    var policeRafraichie = contexteBDRafraichir.IPAPolicyEx
                                                                     .AsNoTracking()
                                                                     .Include(i => i.Portfolio)
                                                                     .Include(i => i.IPAParticipation)
                                                                     .Include(i => i.Insureds.Select(s => s.Participant))
                                                                     .Include(i => i.Coverages.Select(s => s.ChildCoverages.Select(s2 => s2.Policy)))
                                                                     .Include(i => i.Coverages.Select(s => s.CaseTransactions))
                                                                     .Include(i => i.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Participant)))
                                                                     .Include(i => i.Coverages.Select(s => s.InsuredCoverages.Select(s2 => s2.Insured.Policy)))
                                                                     .FirstOrDefault(f => f.PolicyId == protectionEF.PolicyId);

                    // Null when the policy or coverage no longer exists; it is passed on as is.
                    var protectionRafraichie = (IPACoverageEx)policeRafraichie?.Coverages?.FirstOrDefault(c => c.CoverageId == protectionEF.CoverageId);

                    contexte.ValidationMessages.AddRange(_protectionBC.ValiderAdmissibiliteUnderwritingClass(protectionRafraichie));
                }
            }
            if (command.ModelFieldNames.Contains(nameof(Interface.BusinessEntity.Protection.PeriodeIndemnisation)))
            {
                //Rappel la méthode afin de ajouter un message au cas qu"il n'y a plus d'avenants PPPH. Dans le dispatcher les messages sont écrasés
                if (police.Coverages.Any(x => FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsPPPH.Contains(x.ProductCode)))
                {
                    // Asks the database in a new context rather than reading police.Coverages,
                    // which may hold riders that were already deleted.
                    using (var dbContext = (IIPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
                    {
                        //Implemente le select en chemin afin de réduire le temps d'exécution reliée au join.
                        var avenantPPHExiste = dbContext.Coverages.Any(x => x.PolicyId == police.PolicyId && FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.AvenantsPPPH.Contains(x.ProductCode));
                        if (!avenantPPHExiste)
                        {
                            // The message is added with only its key set.
                            contexte.ValidationMessages.Add(new FendeVan.Core.Workflows.Validation.Common.ValidationMessage
                            {
                                Key = "AucunAvenantPPPH"
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the policy product of the given type for the policy's product code, and throws
        /// ServiceException wrapping the failed response when the lookup fails.
        /// </summary>
        private FendeVan.Core.Models.ACORD2.PolicyProduct ObtenirPolicyProduct(IPAPolicyEx policeEntite, FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType typeProduit)
        {
            var policyProduct = _produitPolice.ObtenirProduit(policeEntite.PolicyProductCode, typeProduit);

            if (!policyProduct.EstSucces)
            {
                throw new ServiceException(policyProduct);
            }

            return policyProduct.Donnees;
        }
        #endregion
    }
}
