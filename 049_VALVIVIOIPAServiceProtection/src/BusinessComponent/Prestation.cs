/*
 * Applies product changes, permanent extra-premium ratings and accident or illness coverage swaps
 * to a policy's coverages, then announces the changes through the mediator. ModifierStructurePrime
 * loads a policy with its coverages, case transactions and insured coverages. It rewrites product
 * codes through ModifierProduit and ModifierAvenants, hands the policy to the illustration
 * component, and sends one notification per base coverage. The surprime methods and the Assigner
 * methods work on coverages the caller already holds, and the Assigner methods compare life
 * coverage type codes built by ObtenirLifeCovTypeCodes. The service and workflow they call are
 * resolved from the kernel only when first used.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using FluentValidation;
using FluentValidation.Internal;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Coverages.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using Ninject;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.BusinessComponent.Operations;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent
{
    public class Prestation : Interface.BusinessComponent.IPrestation
    {
        #region Variables de classe

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly Interface.BusinessComponent.IDeterminationCodePlan _serviceCodePlan;
        private readonly IValidationHelper _validationHelper;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly Interface.BusinessComponent.IModificationStructurePrimeOption _modificationStructurePrimeOption;
        private readonly IMediator _mediateur;
        private readonly IPolice _serviceIllustrationBC;
        private readonly IKernel _kernel;
        /// <summary>
        /// Not readonly: it stays null until ServicePrestation first resolves it or a caller
        /// assigns it through the property setter.
        /// </summary>
        private Interface.Services.IPrestation _servicePrestation;
        private Interface.BusinessWorkflow.IProtection _protectionBW;
        private readonly IEnumerable<IValidator<IPACoverageEx>> _coverageValidators;

        #endregion Variables de classe
        #region Constructeur

        /// <summary>
        /// Constructeur de la classe Prestation.
        /// </summary>
        /// <param name="dbContextFactory">Fabrique de contexte de base de données.</param>
        /// <param name="serviceIllustrationBC">Helper d'illustration.</param>
        /// <param name="serviceProduitProtection">Service produit protection.</param>
        /// <param name="validationHelper">Helper de validations.</param>
        /// <param name="adjustmentHelper">Helper des ajustements.</param>
        /// <param name="modificationStructurePrimeOption">Helper de mise à jour de la structure prime option.</param>
        /// <param name="mediateur">mediateur</param>
        /// <param name="serviceCodePlan">variable service repartition</param>
        /// <param name="validatorFactory">Factory des validateurs de domaine.</param>
        /// <param name="kernel">kernel</param>
        public Prestation(IFendeVanDbContextFactory dbContextFactory,
                                      Interface.BusinessComponent.IDeterminationCodePlan serviceCodePlan,
                                      IMediator mediateur,
                                      IPolice serviceIllustrationBC,
                                      IProduitProtection serviceProduitProtection,
                                      IValidationHelper validationHelper,
                                      IAdjustmentHelper adjustmentHelper,
                                      Interface.BusinessComponent.IModificationStructurePrimeOption modificationStructurePrimeOption,
                                      IFendeVanValidatorFactory validatorFactory,
                                      IKernel kernel)
        {
            _dbContextFactory = dbContextFactory;
            _serviceCodePlan = serviceCodePlan;
            _mediateur = mediateur;
            _serviceIllustrationBC = serviceIllustrationBC;
            _serviceProduitProtection = serviceProduitProtection;
            _validationHelper = validationHelper;
            _adjustmentHelper = adjustmentHelper;
            _modificationStructurePrimeOption = modificationStructurePrimeOption;
            _kernel = kernel;
            _coverageValidators = validatorFactory?.GetValidators<IPACoverageEx>();
        }

        #endregion Constructeur
        #region Propriétés

        /// <summary>
        /// On the first read, with no value assigned, it resolves the service from the kernel and
        /// caches it, so later reads return the same instance until the setter replaces it.
        /// </summary>
        public Interface.Services.IPrestation ServicePrestation
        {
            get
            {
                if (_servicePrestation == null)
                    _servicePrestation = _kernel.Get<Interface.Services.IPrestation>();
                return _servicePrestation;
            }
            set { _servicePrestation = value; }
        }
        /// <summary>
        /// Resolved from the kernel and cached the same way as ServicePrestation;
        /// AssignerProtectionTypeMaladie uses it when it removes an illness coverage.
        /// </summary>
        public Interface.BusinessWorkflow.IProtection ProtectionBW
        {
            get
            {
                if (_protectionBW == null)
                    _protectionBW = _kernel.Get<Interface.BusinessWorkflow.IProtection>();
                return _protectionBW;
            }
            set { _protectionBW = value; }
        }

        #endregion Propriétés

        #region Méthodes publiques

        /// <summary>
        /// Sets every base coverage of the policy to the requested product code, then notifies per
        /// coverage. EstSucces is set to true whatever validation messages were gathered; those
        /// messages reach the notifications, not the response.
        /// </summary>
        public async Task<ReponseService<ModifierStructurePrimeReponse>> ModifierStructurePrime(ModifierStructurePrimeRequete requete)
        {
            var validationMessages = new List<ValidationMessage>();
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get())
            {
                // With proxies and lazy loading off, only the navigation properties named in the
                // Include calls below are filled. Code that reads other related entities of this
                // policy would find them empty.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // First throws when no policy matches requete.PoliceId, so a missing policy ends
                // the call with an exception rather than a failed response.
                var police = contexteBD.IPAPolicyEx.Include(i => i.Coverages.Select(s => s.CaseTransactions)).Include(i => i.Coverages.Select(s => s.InsuredCoverages)).First(f => f.PolicyId == requete.PoliceId);

                // Product codes are changed before the illustration calls so that the obsolete
                // marking and calculation invalidation see the new products.
                await ModifierProduit(requete, validationMessages, police, contexteBD);
                _serviceIllustrationBC.RendrePlateformeObsolete(police, contexteBD);
                await _serviceIllustrationBC.InvaliderCalculsEtSauvegarder(police, contexteBD, true);

                // Each notification shares the same validationMessages list, so every coverage's
                // notification carries the messages gathered for all coverages.
                foreach (var protection in police.Coverages.Where(x => x.CoverageType == CoverageType.Coverage))
                    await _mediateur.NotifyAsync(new CoverageFieldChangedNotification
                    {
                        ActionType = CommandActionType.Update,
                        EntityId = protection.CoverageId,
                        FieldName = "ProduitSelectionne",
                        FieldValue = requete.ProductCode,
                        ModelFieldName = "TermID",
                        ConnectionId = null,
                        Coverage = protection,
                        PolicyId = requete.PoliceId,
                        AdjustmentMessages = validationMessages
                    });
                return new ReponseService<ModifierStructurePrimeReponse> { EstSucces = true };
            }
        }
        /// <summary>
        /// Coverages are processed in their collection order. Only the first one reaches
        /// ModifierOption with estPremiereProtection set to true; riders are handled afterwards by
        /// ModifierAvenants.
        /// </summary>
        private async Task ModifierProduit(ModifierStructurePrimeRequete requete, List<ValidationMessage> validationMessages, IPAPolicyEx police, IIPAFendeVanDbContext contexteBD)
        {
            var estPremiereProtection = true;
            // ToList takes a snapshot of the base coverages before any of them is modified inside
            // the loop.
            foreach (var protection in police.Coverages.Where(w => w.CoverageType == CoverageType.Coverage).Cast<IPACoverageEx>().ToList())
            {
                protection.ProductCode = requete.ProductCode;
                // On a special quotation, ShortName is always cleared. A plan code is recomputed
                // only when the new product has a sale expiration date that is already past;
                // otherwise ShortName stays null.
                if (police.EstCotationSpeciale)
                {
                    protection.ShortName = null;
                    var produitProtection = _serviceProduitProtection.ObtenirProduit(protection.ProductCode, police.EstCotationSpeciale).Donnees;
                    // DateTime.MinValue is treated as "no expiration date", so such products never
                    // take the recompute branch. When a product's expiration date is earlier than
                    // DateTimeIPA.Now, the plan code is determined with the product's
                    // SaleEffectiveDate.
                    if (produitProtection.SaleExpirationDate != DateTime.MinValue && DateTimeIPA.Now > produitProtection.SaleExpirationDate)
                    {
                        protection.EstCotationSpeciale = true;
                        protection.ShortName = _serviceCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete
                        {
                            Protection = protection,
                            Date = produitProtection.SaleEffectiveDate
                        }).Donnees.CodePlan;
                    }
                }
                // .Result blocks until the asynchronous validation ends; its messages are appended
                // to the caller's list under the named context.
                validationMessages.AddRange(_validationHelper.ValidateEntityAsync(protection, EntityType.Coverage, "ValidationChangementProduitOuMontantContexte_5_3_5").Result);
                // The flag is true only on the loop's first pass and is reset right after, so each
                // later coverage is passed false.
                await _modificationStructurePrimeOption.ModifierOption(protection, police.PolicyProductCode, estPremiereProtection, contexteBD);
                estPremiereProtection = false;
            }
            ModifierAvenants(police);
        }
        /// <summary>
        /// Touches only coverages whose type is not Coverage, and only on a special quotation,
        /// where their ShortName is cleared.
        /// </summary>
        private void ModifierAvenants(IPAPolicyEx police)
        {
            if (police.EstCotationSpeciale)
            {
                foreach (var avenant in police.Coverages.Where(x => x.CoverageType != CoverageType.Coverage))
                {
                    avenant.ShortName = null;
                }
            }
        }
        /// <summary>
        /// Writes the requested rating onto the first insured coverage of every coverage, riders
        /// included; First throws if any coverage has no insured coverage. The policy is then
        /// adjusted and the adjustment messages go out with the notification.
        /// </summary>
        public async Task ModifierSurprimeGenerique(ModifierSurprimePrestationRequete requete, IPAPolicyEx police)
        {
            foreach (var protection in police.Coverages)
            {
                var insuredCoverage = (IPAInsuredCoverageEx)protection.InsuredCoverages.First();
                insuredCoverage.IPA_PermTableRating = requete.IPA_PermTableRating;
                // Recomputed after the rating is written, so the flag reflects the new rating.
                insuredCoverage.IPA_InsuredHasRating = ContientSurprime.ObtenirEtatIPA_InsuredHasRating(insuredCoverage);
            }
            var messages = await _adjustmentHelper.AdjustEntityAsync(police, EntityType.Policy,"SurprimePermanenteProtectionInvalidite");
            await _mediateur.NotifyAsync(new PolicyFieldChangedNotification
            {
                ActionType = CommandActionType.Update,
                EntityId = police.PolicyId,
                FieldName = "Surprime",
                FieldValue = ((IPAInsuredCoverageEx)police.Coverages.First(x => x.CoverageType == CoverageType.Coverage).InsuredCoverages.First()).IPA_PermTableRating,
                ModelFieldName = "Surprime",
                ConnectionId = null,
                Policy = police,
                PolicyId = police.PolicyId,
                AdjustmentMessages = messages
            });
        }

        /// <summary>
        /// Changes the rating only on the base coverage whose life coverage type code is 115. The
        /// policy is not adjusted, so the notification carries no adjustment messages.
        /// </summary>
        public async Task ModifierSurprimeSoloEssentiel(ModifierSurprimePrestationRequete requete, IPAPolicyEx police)
        {
            var selectionLifeCovTypeCodes = ObtenirLifeCovTypeCodes(
                                            police.Coverages.Where(x => x.CoverageType == CoverageType.Coverage).Select(x => (int)x.ProductCode));

            // FirstOrDefault on key/value pairs yields a pair with key 0 when none matches. For
            // example, codes {A: 31, B: 115} give B, while {A: 31} gives 0 and nothing changes.
            var productCodeProtectionMaladie = selectionLifeCovTypeCodes.Where(x => x.Value == 115).FirstOrDefault().Key;
            if (productCodeProtectionMaladie != 0)
            {
                // When several coverages share that product code, only the first one found is
                // changed.
                var protection = police.Coverages.First(x => (int)x.ProductCode == productCodeProtectionMaladie);
                var insuredCoverage = (IPAInsuredCoverageEx)protection.InsuredCoverages.First();
                insuredCoverage.IPA_PermTableRating = requete.IPA_PermTableRating;
                insuredCoverage.IPA_InsuredHasRating = ContientSurprime.ObtenirEtatIPA_InsuredHasRating(insuredCoverage);

                await _mediateur.NotifyAsync(new PolicyFieldChangedNotification
                {
                    ActionType = CommandActionType.Update,
                    EntityId = police.PolicyId,
                    FieldName = "Surprime",
                    FieldValue = requete.IPA_PermTableRating,
                    ModelFieldName = "SurprimeSoloEssentiel",
                    ConnectionId = null,
                    Policy = police,
                    PolicyId = police.PolicyId,
                    AdjustmentMessages = null
                });
            }
        }

        /// <summary>
        /// Looks up each product outside special quotation and parses its type code attribute. A
        /// missing or non-numeric attribute leaves the value 0, and a product code listed twice
        /// makes Dictionary.Add throw.
        /// </summary>
        public IEnumerable<KeyValuePair<int, int>> ObtenirLifeCovTypeCodes(IEnumerable<int> productCodes)
        {
            Dictionary<int, int> lifeCovTypeCodes = new Dictionary<int, int>();

            foreach(var productCode in productCodes)
            {
                var produitProtection = _serviceProduitProtection.ObtenirProduit((CoverageProductCode)productCode, false);
                int.TryParse(produitProtection.Donnees.LifeCovTypeCode?.Attributes?.tc, out int productTypeCode);
                lifeCovTypeCodes.Add(productCode, productTypeCode);
            }

            return lifeCovTypeCodes;
        }

        /// <summary>
        /// Both lists must contain an entry with type code 31, or First throws. When the two
        /// accident product codes differ, the source coverage takes the selected code and loses its
        /// ShortName, and its id is returned; when they match, 0 is returned.
        /// </summary>
        public async Task<int> AssignerProtectionTypeAccident(IEnumerable<IPACoverageEx> protections, IEnumerable<KeyValuePair<int, int>> sourceLifeCovTypeCodes, IEnumerable<KeyValuePair<int, int>> selectionLifeCovTypeCodes)
        {
            int idProtectionAccidentModifie = 0;

            var sourceTypeAccidentProductCode = sourceLifeCovTypeCodes.First(bd => bd.Value == 31).Key;
            var selectionTypeAccidentProductCode = selectionLifeCovTypeCodes.First(bd => bd.Value == 31).Key;

            if (sourceTypeAccidentProductCode != selectionTypeAccidentProductCode)
            {
                var protection = protections.First(x => (int)x.ProductCode == sourceTypeAccidentProductCode);
                protection.ProductCode = (CoverageProductCode)selectionTypeAccidentProductCode;
                protection.ShortName = null;
                idProtectionAccidentModifie = protection.CoverageId;
            }
            return idProtectionAccidentModifie;
        }

        /// <summary>
        /// Compares the illness entries (type code 115) of the source and selection lists.
        /// Absent-to-present creates a coverage and returns its id; present-to-absent deletes the
        /// source coverage and returns its id. Any other combination returns a response with
        /// neither id set.
        /// </summary>
        public async Task<DefinirProtectionsMaladieReponse> AssignerProtectionTypeMaladie(IEnumerable<IPACoverageEx> protections, IEnumerable<KeyValuePair<int, int>> sourceLifeCovTypeCodes, IEnumerable<KeyValuePair<int, int>> selectionLifeCovTypeCodes, IPAInvalidite ipaFamilleInvalidite)
        {
            DefinirProtectionsMaladieReponse retour = new DefinirProtectionsMaladieReponse();

            var sourceTypeAccidentProductCode = sourceLifeCovTypeCodes.FirstOrDefault(bd => bd.Value == 115).Key;
            var selectionTypeAccidentProductCode = selectionLifeCovTypeCodes.FirstOrDefault(bd => bd.Value == 115).Key;

            if (sourceTypeAccidentProductCode == 0 && selectionTypeAccidentProductCode != 0)
            {
                var police = (IPAPolicyEx)protections.First().Policy;
                // Waiting period: with employment insurance coverage, it is the default
                // employment-insurance code of the type "A" definition in ipaFamilleInvalidite.
                // Otherwise it is the default code of the type "A" definition in the extension of
                // product 1037442070. Each First throws if no entry matches.
                string periodeAttente =
                        (police?.RenseignementProfessionnel.CouvertAssuranceEmploi == true) ?
                        ipaFamilleInvalidite.IPAListeIPADefinitionCIA.First(ipaDef => ipaDef.Attributes.IPATypeCIA == "A").IPAListeIPACodeCIA.First(codeCIA => codeCIA.Attributes.IPAEstDefautAEProtection2 == true).Attributes.IPACodeCapsil
                        :
                        ((IPACoverageProductOLifEExtension)_serviceProduitProtection.ObtenirProduit((CoverageProductCode)1037442070, police.EstCotationSpeciale)
                        .Donnees.OLifEExtension).IPAInvalidite.IPAListeIPADefinitionCIA
                        .First(ipaDef => ipaDef.Attributes.IPATypeCIA == "A")
                        .IPAListeIPACodeCIA.First(codeCIA => codeCIA.Attributes.IPAEstDefaut == true).Attributes.IPACodeCapsil;

                // The new coverage goes on the policy and insured person of the first coverage in
                // the list, with the selected illness product code.
                var reponseCreer = await ServicePrestation.CreerPrestation(new CreerPrestationRequete
                {
                    PoliceId = protections.First().PolicyId,
                    AssureId = protections.First().InsuredCoverages.First().InsuredId,
                    ProductCode = selectionTypeAccidentProductCode,
                    PeriodeAttente = periodeAttente
                });

                retour.IdProtectionMaladieAjoute = reponseCreer.Donnees.CoverageId;
            }
            else if (sourceTypeAccidentProductCode != 0 && selectionTypeAccidentProductCode == 0)
            {
                var protectionId = protections.First(x => (int)x.ProductCode == sourceTypeAccidentProductCode).CoverageId;
                // Notifications are turned off on both the request and its update command, so the
                // removal itself publishes none.
                await ProtectionBW.SupprimerProtection(new SupprimerProtectionRequete
                {
                    PoliceId = protections.First().PolicyId,
                    ProtectionId = protectionId,
                    command = new UpdateCoverageCommand { EffectuerNotifications = false },
                    EffectuerNotifications = false
                });

                retour.IdProtectionMaladieRetire = protectionId;
            }

            return retour;
        }

        /// <summary>
        /// Runs only the InsuredCoverageIsEligibleForCovProducts ruleset against the coverage and
        /// returns one message per failure, in the order the failures come back.
        /// </summary>
        public IEnumerable<ValidationMessage> Valider302(IPACoverageEx protection)
        {
            var ruleset = new RulesetValidatorSelector("InsuredCoverageIsEligibleForCovProducts");

            var validationResults = protection.ValidateEntity(_coverageValidators, ruleset);

            var messages = new List<ValidationMessage>();
            foreach (var failure in validationResults.SelectMany(x => x.Errors))
            {
                // The custom state is used as is when it is a ValidationMessage; a new message is
                // only created when that cast gives null, and is then given the failure's error
                // message as key.
                var validationMessage = failure.CustomState as ValidationMessage
                                        ?? new ValidationMessage();
                // The key is set on reused custom-state messages as well, replacing any key they
                // already carried.
                validationMessage.Key = failure.ErrorMessage;
                messages.Add(validationMessage);
            }

            return messages;
        }
        #endregion Méthodes publiques
    }
}
