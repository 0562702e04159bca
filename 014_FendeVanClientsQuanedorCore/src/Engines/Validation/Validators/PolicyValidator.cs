/*
 * Validates an IPAPolicyEx policy with FluentValidation. The constructor stores the injected
 * services and then registers many named rule sets. Each rule set checks the whole policy through
 * a predicate defined in the other parts of this partial class. Each failure carries a message
 * key, an overridden property name and a custom state built by a state method. Callers choose
 * which rule sets run by naming them. When conditions gate many rules on product codes, coverage
 * codes or helper predicates, and both IsApplicable overloads report the validator as applicable.
 */
#region

using VALVIVIO.APA.Generic;
using VALVIVIO.IPA.Service.Client.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FluentValidation;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using IProtection = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection;
using IPrestation = VALVIVIO.IPA.Service.Protection.Interface.Services.IPrestation;

#endregion

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    /// <summary>
    /// Valide les items de portfolio pour le produit CI3000 
    /// Doit valider que la police recus par l'utilisateur possède des valeurs 
    /// correspondant aux exigences d'operationabilité
    /// </summary>
    public partial class PolicyValidator : AbstractValidator<IPAPolicyEx>, IFendeVanValidator
    {
        /// <summary>
        /// Service handles assigned once in the constructor and read later by the predicate and
        /// state methods that the rules below call. Being readonly, they cannot be replaced after
        /// construction.
        /// </summary>
        private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;
        /// <summary>
        /// The IProtection type resolves through the using alias to the BusinessWorkflow interface.
        /// Both Protection namespaces are imported, so without the alias the short name would be
        /// ambiguous.
        /// </summary>
        private readonly IProtection _protectionBw;
        private readonly IDataProvider _dataProvider;
        private readonly IMediator _mediator;
        private readonly IResourceTool _resourceTool;
        private readonly IDateTool _dateTool;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IPlacement _servicePlacement;
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        /// <summary>
        /// The field spells out the full namespace, while the constructor parameter uses the short
        /// IIllustration name from the using directive. Both refer to the same BusinessComponent
        /// interface.
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent.IIllustration _servicePolice;
        private readonly IValidationsCommunes _validationsCommunes;
        /// <summary>
        /// The IPrestation type resolves through the using alias to the Services interface. The
        /// alias is needed because the Protection BusinessWorkflow namespace is also imported.
        /// </summary>
        private readonly IPrestation _servicePrestation;
        private readonly IMethodeCalculAge _methodeCalculAge;
        private readonly IMontantRenteMaximum _montantRenteMaximum;
        private readonly IClient _client;
        /// <summary>
        /// Set of the two child coverage codes, built per validator instance. A HashSet gives
        /// constant-time membership checks.
        /// </summary>
        private readonly HashSet<CoverageProductCode> _garantiesEnfant = new HashSet<CoverageProductCode> { CoverageProductCode.Enfant, CoverageProductCode.Enfant20 };
        /// <summary>
        /// Days of the month 29, 30 and 31. The DateEffectiveDifferenteDateDuJour rule set checks
        /// whether today's day is in this list before deciding whether its rule applies.
        /// </summary>
        private readonly List<int> _prohibitedCapsilDays = new List<int>() { 29, 30, 31 };
        /// <summary>
        /// The two profession class codes "X" and "CI", kept as plain strings for comparisons by
        /// this class's methods.
        /// </summary>
        private readonly string[] _classesProfessionXouCi = new[] { "X", "CI" };

        //  Using constructor injection
        public PolicyValidator(IMediator mediator,
                               IDataProvider dataProvider,
                               IResourceTool resourceTool,
                               IProtection protectionBW,
                               IUtilitaireIllustration serviceUtilitaireIllustration,
                               IPlacement servicePlacement,
                               IDateTool dateTool,
                               IConfigurationProduit serviceConfigurationProduit,
                               IProduitGarantie serviceProduitGarantie,
                               IProduitProtection serviceProduitProtection,
                               IProduitPolice serviceProduitPolice,
                               IIllustration servicePolice,
                               IValidationsCommunes validationsCommunes,
                               IPrestation servicePrestation,
                               IMethodeCalculAge methodeCalculAge,
                               IMontantRenteMaximum montantRenteMaximum,
                               IClient client)
        {
            // No argument is null-checked. The rule definitions that follow only register
            // delegates and run nothing, so a stored reference is first used when Validate runs a
            // rule that reaches it.
            _mediator = mediator;
            _dataProvider = dataProvider;
            _resourceTool = resourceTool;
            _protectionBw = protectionBW;
            _serviceUtilitaireIllustration = serviceUtilitaireIllustration;
            _servicePlacement = servicePlacement;
            _dateTool = dateTool;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitPolice = serviceProduitPolice;
            _servicePolice = servicePolice;
            _validationsCommunes = validationsCommunes;
            _servicePrestation = servicePrestation;
            _methodeCalculAge = methodeCalculAge;
            _montantRenteMaximum = montantRenteMaximum;
            _client = client;

            #region RuleSet
            // Every rule in this constructor sits inside a named RuleSet. A rule set runs only
            // when the caller requests it by name, so a plain Validate call that names no rule set
            // evaluates none of these rules.
            RuleSet("NouvellePropoExiste", () =>
            {
                // RuleFor(p => p) passes the whole policy to the predicate, and
                // OverridePropertyName labels the failure "Policy". The message lambda runs per
                // failure, so an IdParcours of 42 gives "NouvellePropoExiste@42". WithState stores
                // the warning state as the failure's CustomState.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(NouvellePropoAbsente)
                    .WithMessage(x => string.Format("NouvellePropoExiste@{0}", x.IdParcours))
                    .OverridePropertyName("Policy")
                    .WithState(GetPolicyValidatorWarnState);
            });

            // The minimum-date check and the not-null check are separate rule sets. A caller can
            // run either one alone, and neither depends on the other's result.
            RuleSet("PolicyHasEffectiveDateMinimumDate", () =>
            {
                // The failure carries a date-specific error state from
                // GetPolicyValidatorErrorStateForEffectiveDate rather than the generic state used
                // by most rule sets.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(ValidEffectiveDateMinimumDate)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasEffectiveDatePresentDayMinusSixMonth")
                    .WithState(GetPolicyValidatorErrorStateForEffectiveDate);
            });

            RuleSet("PolicyHasEffectiveDateNotNull", () =>
            {
                // The failure uses ObtenirMessageValidationSansLien, the state provider shared by
                // most rule sets below. Any change to that method affects all of them.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(ValidEffectiveDateNotNullDate)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasEffectiveDateNotNull")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            RuleSet("PolicyHasEffectiveDateNotProhibitedDays", () =>
            {
                // The rule set has a single rule that passes the whole policy to
                // PolicyHasEffectiveDateNotProhibitedDays and reports a "Policy" failure with the
                // shared state.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(PolicyHasEffectiveDateNotProhibitedDays)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasEffectiveDateNotProhibitedDays")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            // The rule set holds three independent rules, so one policy can produce all three
            // failures in a single validation pass.
            RuleSet("IllustrationValidePourPropo", () =>
            {
                // Client and enterprise default checks are separate RuleFor calls. A failure in
                // one does not prevent the other from running.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(ClientParDefautAbsents)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasClientsValidesPourPropo")
                    .WithState(ObtenirMessageValidationSansLien);

                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(EntrepriseParDefautAbsents)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasEntreprisesValidesPourPropo")
                    .WithState(ObtenirMessageValidationSansLien);

                // The rule has a single Must, so its StopOnFirstFailure cascade has no later
                // validator to skip. The effective-date check always runs when this rule set is
                // requested.
                RuleFor(p => p)
                    .Cascade(CascadeMode.StopOnFirstFailure)
                    .Must(PolicyHasEffectiveDateValidePourPropo)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasDateEtablissementValidePourPropo")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            RuleSet("DateEffectiveDifferenteDateDuJour", () =>
            {
                // The rule is skipped only when today's day is 29, 30 or 31 and the effective date
                // falls on the 28th of the current month and year. Example: on the 30th, with an
                // effective date of the 28th of the same month, the rule is skipped. On the 15th,
                // or with an effective date of the 27th, it runs.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(DateEffectiveEgalDateDuJour)
                    .OverridePropertyName("Policy")
                    .WithMessage("DateEffectiveDifferenteDateDuJour")
                    .WithState(GetPolicyValidatorWarnState)
                    .When(p => !(_prohibitedCapsilDays.Contains(DateTimeIPA.Now.Day) & p.EffectiveDate.Value.Day == 28
                            & p.EffectiveDate.Value.Month.Equals(DateTimeIPA.Now.Month)
                            & p.EffectiveDate.Value.Year.Equals(DateTimeIPA.Now.Year))
                        , ApplyConditionTo.AllValidators);
            });

            RuleSet("OptionAutonomieMontantTotal", () =>
            {
                // The When block is evaluated before the inner rule, so
                // OptionAutonomieMontantTotal runs only if at least one coverage has the
                // OptionAutonomie product code. LINQ Any requires Coverages to be non-null
                // whenever this rule set runs.
                When(c => c.Coverages.Any(a => a.ProductCode == CoverageProductCode.OptionAutonomie), () =>
                {
                    // The failure is labelled "Case" rather than "Policy", and its state comes
                    // from the option-specific ValidationMessageOptionAutonomieMontantTotal.
                    RuleFor(c => c)
                        .Cascade(CascadeMode.Continue)
                        .Must(OptionAutonomieMontantTotal)
                        .OverridePropertyName("Case")
                        .WithMessage("OptionAutonomieMontantTotal")
                        .WithState(ValidationMessageOptionAutonomieMontantTotal);
                });
            });

            RuleSet("PolicyHasMinPremiumYearlyModale", () =>
            {
                // Both minimum-premium rules apply only to these three policy product codes. Any
                // other product code skips the whole rule set without producing a failure.
                When(p => p.PolicyProductCode == "1037400001"
                    || p.PolicyProductCode == "1037400003"
                    || p.PolicyProductCode == "1037400004", () =>
                {
                    // The yearly and modal minimums are separate rules with their own state
                    // providers, so a policy can fail one, the other or both.
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValidHasMinimumPremiumAmountYearly)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMinPremiumAmountYearly")
                        .WithState(GetPolicyValidatorStateMinYearlyAmount);

                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValidHasMinimumPremiumAmountModale)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMinPremiumAmountModale")
                        .WithState(GetPolicyValidatorStateMinModaleAmount);
                });
            });

            RuleSet("PoliceABonMontantEXOsurGarantieEPI", () =>
            {
                // The rule applies only when some coverage has the RenteJumelierMax1037419005 code
                // and also has a ParentCoverageId. A coverage with that code but no parent does
                // not trigger it.
                When(p => p.Coverages.Any(a => a.ProductCode == CoverageProductCode.RenteJumelierMax1037419005 && a.ParentCoverageId.HasValue), () =>
                {
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValiderABonMontantEXOsurGarantieEPI)
                        .OverridePropertyName("Policy")
                        .WithMessage("CalculRetourneMontantEXOTropGrand")
                        .WithState(ObtenirMessageErreurMauvaisMontantEXO);
                });
            });

            RuleSet("PolicyHasMinMaxOwnerCount", () =>
            {
                // With StopOnFirstFailure, ValiderNombrePreneursCPP runs only if
                // ValidMinOwnerCountReached passes. A policy below the owner minimum gets only the
                // "PolicyHasMinOwner" failure.
                RuleFor(i => i)
                    .Cascade(CascadeMode.StopOnFirstFailure)
                    .Must(ValidMinOwnerCountReached)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasMinOwner")
                    .WithState(ObtenirMessageValidationSansLien)
                    .Must(ValiderNombrePreneursCPP)
                    .OverridePropertyName("Policy")
                    .WithMessage("NombrePreneursCPP")
                    .WithState(ObtenirValidationMessagePreneursCPP);

                // The maximum-owner check is a separate rule. It runs whenever EstInvalidite
                // returns false, even if the minimum check above has failed.
                When(p => !EstInvalidite(p), () =>
                {
                    RuleFor(i => i)
                        .Must(ValidMaxOwnerCountReached)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMaxOwner")
                        .WithState(ObtenirMessageValidationSansLien);
                });

                // EstSoloProprio is passed as a method group and evaluated per policy. The two
                // checks inside run only when it returns true.
                When(EstSoloProprio, () =>
                {
                    // Under StopOnFirstFailure, the natural-person maximum is checked only after
                    // ValiderPreneurSoloProprioUneEntreprise passes. Both failures reuse the
                    // "Policy" label but carry different message keys.
                    RuleFor(i => i)
                        .Cascade(CascadeMode.StopOnFirstFailure)
                        .Must(ValiderPreneurSoloProprioUneEntreprise)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMaxOwner_ValiderPreneurSoloProprioUneEntreprise")
                        .WithState(ObtenirMessageValidationSansLien)
                        .Must(ValiderPreneurSoloProprioMaxPreneurPersonnePhysique)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMaxOwner")
                        .WithState(ObtenirMessageValidationSansLien);
                });

                When(EstSoloAssSalaireOuEssentiel, () =>
                {
                    // Three chained checks stop at the first failure. The third,
                    // ValiderPreneurEntrepriseGRP, also needs EstSoloAssuranceSalaire to return
                    // true; ApplyConditionTo.CurrentValidator limits that condition to this last
                    // Must only. A skipped validator does not count as a failure.
                    RuleFor(i => i)
                        .Cascade(CascadeMode.StopOnFirstFailure)
                        .Must(ValiderPreneurSoloSalaireEssentielMaxPreneur)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMaxOwner_ValiderPreneurSoloSalaireEssentielMaxPreneur")
                        .WithState(ObtenirMessageValidationSansLien)
                        .Must(ValiderPreneurSoloSalaireEssentielPreneurEstAssure)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMaxOwner_ValiderPreneurSoloSalaireEssentielPreneurEstAssure")
                        .WithState(ObtenirMessageValidationSansLien)
                        .Must(ValiderPreneurEntrepriseGRP)
                        .When(EstSoloAssuranceSalaire, ApplyConditionTo.CurrentValidator)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMaxOwner_ValiderPreneurEntrepriseGRP")
                        .WithState(ObtenirMessageValidationLienVersAvenants);
                });
            });

            RuleSet("PolicyHasMaxInsuredPersMoraleCount", () =>
            {
                // Each AllValidators When applies to every validator declared before it, so the
                // conditions accumulate. The first two checks need both IPA_PersonnesMorales.Any()
                // and Insureds.Any(); the third needs only Insureds.Any(). Example: insureds but
                // no legal persons means only ValidMaxInsuredCountReached runs, and no insureds
                // means nothing runs.
                RuleFor(i => i)
                    .Cascade(CascadeMode.StopOnFirstFailure)
                    .Must(ValidMaxInsuredEntrepriseCountReached)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasMaxInsuredEntreprise")
                    .WithState(ObtenirMessageValidationSansLien)
                    .Must(ValidMaxEntrepriseCountReached)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasMaxEntreprise")
                    .WithState(ObtenirMessageValidationSansLien)
                    .When(p => p.IPA_PersonnesMorales.Any(), ApplyConditionTo.AllValidators)
                    .Must(ValidMaxInsuredCountReached)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasMinInsured")
                    .WithState(ObtenirMessageValidationSansLien)
                    .When(p => p.Insureds.Any(), ApplyConditionTo.AllValidators);
            });

            RuleSet("ValidatePolicyMinMaxCoverageCount", () =>
            {
                // Minimum and maximum coverage counts are separate rules with Continue cascade, so
                // each is evaluated regardless of the other's result.
                RuleFor(i => i)
                    .Cascade(CascadeMode.Continue)
                    .Must(ValidMinCoverageCountReached)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasMinCoverages")
                    .WithState(ObtenirMessageValidationSansLien);

                RuleFor(i => i)
                    .Cascade(CascadeMode.Continue)
                    .Must(ValidMaxCoverageCountReached)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasMaxCoverages")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            RuleSet("PolicyHasMinInsuredCount", () =>
            {
                // The rule passes the whole policy to ValidMinInsuredCountReached. A failure is
                // reported under "Policy" with the shared state.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(ValidMinInsuredCountReached)
                    .OverridePropertyName("Policy")
                    .WithMessage("PolicyHasMaxInsured")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            RuleSet("PolicyFrequenceIsValid", () =>
            {
                // The failure is labelled "Coverage", although the rule validates the whole policy
                // object.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(ValidFrequenceValueIsValid)
                    .OverridePropertyName("Coverage")
                    .WithMessage("PolicyFrequenceIsValid")
                    .WithState(p => GetPolicyValidatorErrorState(p, new List<object> { _resourceTool.GetString("produits.periodicite_prime").ToLower() }));
            });

            RuleSet("InsuredCovOptionsCombinationIsValid", () =>
            {
                // The rule has no Cascade call, so the validator's default cascade applies. With a
                // single Must this makes no difference.
                RuleFor(i => i)
                    .Must(ValidCovOptionsCombination)
                    .OverridePropertyName("Insured")
                    .WithMessage("InsuredCovOptionCombinaisonNotValid")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            RuleSet("UneSeule_GA_OU_GAE_ParAssure", () =>
            {
                // Failures are labelled "Insured", but the predicate still receives the whole
                // policy and must inspect each insured itself.
                RuleFor(i => i)
                    .Must(ValiderUneSeule_GA_OU_GAE_ParAssure)
                    .OverridePropertyName("Insured")
                    .WithMessage("UneSeule_GA_OU_GAE_ParAssure_NON_Valide")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            RuleSet("MinNbJuvenileOnChildInsured", () =>
            {
                // The rule runs only when some coverage has exactly the Enfant code. A policy
                // carrying only Enfant20 skips it.
                When(c => c.Coverages.Any(a => a.ProductCode == CoverageProductCode.Enfant), () =>
                {
                    RuleFor(i => i)
                        .Must(ValidMinEnfantSurGarantieEnfant)
                        .OverridePropertyName("Insured")
                        .WithMessage("PolicyHasMinChildCoveragesOnChildCovOption")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("PolicyOnChildInsured", () =>
            {
                // The same Enfant gate as MinNbJuvenileOnChildInsured guards both rules here. The
                // two rule sets can be requested separately or together.
                When(c => c.Coverages.Any(a => a.ProductCode == CoverageProductCode.Enfant), () =>
                {
                    RuleFor(i => i)
                        .Must(ValidMaxEnfantSurGarantieEnfant)
                        .OverridePropertyName("Policy")
                        .WithMessage("PolicyHasMaxChildCoveragesOnChildCovOption")
                        .WithState(c => GetPolicyValidatorErrorState(c, new List<object> { ObtenirnbMaxCouvertureEnfant(c) }));

                    // This rule is independent of the maximum check above, so a policy can fail
                    // both. It reports under "Coverage" with a warning state meant for optional
                    // benefits.
                    RuleFor(i => i)
                        .Must(ValidToutEnfantsSurGarantie)
                        .OverridePropertyName("Coverage")
                        .WithMessage("PolicyHasChildrenNotInCovOption")
                        .WithState(c => GetPolicyValidatorWarnStateForOptionalBenefit(c, new List<object> { ObtenirnbMaxCouvertureEnfant(c) }));
                });
            });

            RuleSet("Combinaison_GAE_EPI", () =>
            {
                // The combination check passes the whole policy to Valider_Combinaison_GAE_EPI and
                // reports an "Insured" failure with the shared state.
                RuleFor(i => i)
                    .Must(Valider_Combinaison_GAE_EPI)
                    .OverridePropertyName("Insured")
                    .WithMessage("Police_A_GAE_ET_EPI")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            RuleSet("GAE_Preneur_Entreprise", () =>
            {
                // Like the other single-rule sets, this one runs unconditionally whenever its name
                // is requested.
                RuleFor(i => i)
                    .Must(Valider_Preneur_Entreprise_GAE)
                    .OverridePropertyName("Insured")
                    .WithMessage("GAE_Preneur_Entreprise")
                    .WithState(ObtenirMessageValidationSansLien);
            });
            
            RuleSet("UneSeule_AC_OU_FR_ParAssure", () =>
            {
                // The rule set has no gating condition. The predicate is evaluated on every policy
                // validated with this rule set.
                RuleFor(i => i)
                    .Must(ValiderUneSeule_AC_OU_FR_ParAssure)
                    .OverridePropertyName("Insured")
                    .WithMessage("UneSeule_AC_OU_FR_ParAssure")
                    .WithState(ObtenirMessageValidationSansLien);
            });
            
            RuleSet("Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR", () =>
            {
                // The rule set has no gating condition, and failures are labelled "Insured" with
                // the shared state.
                RuleFor(i => i)
                    .Must(ValiderEnfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR)
                    .OverridePropertyName("Insured")
                    .WithMessage("Enfant_Sur_FRE_Peut_Pas_Etre_Sur_AC_OU_FR")
                    .WithState(ObtenirMessageValidationSansLien);
            });

            RuleSet("SurprimeAvecOAF", () =>
            {
                // The surcharge check applies only when EstInvaliditeSoloProprioOuAssSalaire
                // returns true. That predicate also gates several other rule sets below.
                When(p => EstInvaliditeSoloProprioOuAssSalaire(p), () =>
                {
                    RuleFor(i => i)
                        .Must(ValiderSurprimeAvecOAF)
                        .OverridePropertyName("Insured")
                        .WithMessage("SurprimeAvecOAF")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("ValiderMontantOAF", () =>
            {
                // The && short-circuits, so OptionAssurabiliteFutureEstPresente is evaluated only
                // for policies that pass EstInvaliditeSoloProprioOuAssSalaire.
                When(p => EstInvaliditeSoloProprioOuAssSalaire(p) && OptionAssurabiliteFutureEstPresente(p), () =>
                {
                    // The amount failure uses ObtenirMessageValidationMontantOAF for its state.
                    // ValiderMontantOAF is also reused as a condition inside the ValiderSommeRente
                    // chain.
                    RuleFor(i => i)
                        .Must(ValiderMontantOAF)
                        .OverridePropertyName("Insured")
                        .WithMessage("ValiderMontantOAF")
                        .WithState(ObtenirMessageValidationMontantOAF);
                });
            });

            RuleSet("PoliceMontantMaximal", () =>
            {
                // The maximum-amount check is the inverse of the EstInvalidite gate used by the
                // disability rule sets. A policy goes through one group or the other.
                When(p => !EstInvalidite(p), () =>
                {
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValiderMontantInferieurAuMaximum)
                        .OverridePropertyName("Case")
                        .WithMessage("PoliceMontantDepasseMaximum")
                        .WithState(GetMontantMaxErrorState);
                });
            });

            RuleSet("ValiderAssuresVieUniverselle", () =>
            {
                // This single product code also gates DureeInferieureDureeMax and
                // DateEtablissementValideVU.
                When(p => p.PolicyProductCode == "1037400002", () =>
                {
                    // The failure state comes from GetPolicyValidatorWithEntityInfoErrorState
                    // rather than the generic state, and it is labelled "Case".
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValiderAssuresVieUniverselle)
                        .OverridePropertyName("Case")
                        .WithMessage("InvalidAssuresVieUniverselle")
                        .WithState(GetPolicyValidatorWithEntityInfoErrorState);
                });
            });

            RuleSet("RepartitionPlacementIdentiqueParDefaut", () =>
            {
                // The placement rule sets that follow all report under "IPAPlacement". They differ
                // in predicate and state provider: informative here, error with an empty link,
                // plain error, or error for the maximum placement.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(RepartitionIdentiqueCelleParDefaut)
                    .OverridePropertyName("IPAPlacement")
                    .WithMessage("RepartitionPlacementIdentiqueParDefaut")
                    .WithState(ObtenirMessageInformatifPlacement);
            });

            RuleSet("RepartitionPlacementTotal", () =>
            {
                // The total-allocation failure uses the error state with an empty hyperlink, the
                // same as the duplicate-fund check that follows.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(RepartitionPlacementTotal)
                    .OverridePropertyName("IPAPlacement")
                    .WithMessage("RepartitionPlacementTotal")
                    .WithState(ObtenirMessageErreurPlacementHyperlienVide);
            });

            RuleSet("RepartitionPlacementFondDouble", () =>
            {
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(RepartitionPlacementFondDouble)
                    .OverridePropertyName("IPAPlacement")
                    .WithMessage("RepartitionPlacementFondDouble")
                    .WithState(ObtenirMessageErreurPlacementHyperlienVide);
            });

            RuleSet("RepartitionPlacementAucunFond", () =>
            {
                // The no-fund and zero-allocation checks share ObtenirMessageErreurPlacement as
                // their state provider.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(RepartitionPlacementAucunFond)
                    .OverridePropertyName("IPAPlacement")
                    .WithMessage("RepartitionPlacementAucunFond")
                    .WithState(ObtenirMessageErreurPlacement);
            });

            RuleSet("RepartitionPlacementPlacementAZero", () =>
            {
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(RepartitionPlacementRepartitionAZero)
                    .OverridePropertyName("IPAPlacement")
                    .WithMessage("RepartitionPlacementPlacementAZero")
                    .WithState(ObtenirMessageErreurPlacement);
            });

            RuleSet("RepartitionPlacementLimitePlacementMax", () =>
            {
                // This is the only placement rule using
                // ObtenirMessageErreurPlacementHyperlienVideMaxPlacement for its state.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(RepartitionPlacementLimitePlacementMax)
                    .OverridePropertyName("IPAPlacement")
                    .WithMessage("RepartitionPlacementLimitePlacementMax")
                    .WithState(ObtenirMessageErreurPlacementHyperlienVideMaxPlacement);
            });

            RuleSet("RepartitionPlacementPresenceFondIndiciel", () =>
            {
                // The predicate name spells "Inditiel" while the rule set and message say
                // "Indiciel". The message key, not the method name, is what appears in the
                // failure.
                RuleFor(p => p)
                    .Cascade(CascadeMode.Continue)
                    .Must(VerifierPresenceFondsGarantieOUInditiel)
                    .OverridePropertyName("IPAPlacement")
                    .WithMessage("RepartitionPlacementPresenceFondIndiciel")
                    .WithState(ObtenirMessageInformatifFondIndiciel);
            });

            RuleSet("DureeInferieureDureeMax", () =>
            {
                // The rule is gated on the same product code as ValiderAssuresVieUniverselle and
                // reports an informative state without a link.
                When(p => p.PolicyProductCode == "1037400002", () =>
                {
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(EstDureeValide)
                        .OverridePropertyName("Coverage")
                        .WithMessage("DureeInferieureDureeMax")
                        .WithState(ObtenirMessageInformatifSansLien);
                });
            });

            RuleSet("DateEtablissementValideVU", () =>
            {
                When(p => p.PolicyProductCode == "1037400002", () =>
                {
                    // The failure uses the date-specific state
                    // GetPolicyValidatorErrorStateForEffectiveDateVU and is labelled "Coverage".
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ADateEtablissementValideVU)
                        .OverridePropertyName("Coverage")
                        .WithMessage("PolicyDateEtablissementInvalideVU")
                        .WithState(GetPolicyValidatorErrorStateForEffectiveDateVU);
                });
            });

            RuleSet("MontantTotalMGAgeMineur", () =>
            {
                // The minor-age and adult-age total checks are separate rule sets, each with a
                // dedicated state provider.
                RuleFor(i => i)
                    .Must(ValiderMontantTotalMGAgeMineur)
                    .OverridePropertyName("Insured")
                    .WithMessage("MontantTotalMGAgeMineur")
                    .WithState(ObtenirMessageErreurValiderMontantTotalMGAgeMineur);
            });

            RuleSet("MontantTotalMGAgeAdulte", () =>
            {
                RuleFor(i => i)
                    .Must(ValiderMontantTotalMGAgeAdulte)
                    .OverridePropertyName("Insured")
                    .WithMessage("MontantTotalMGAgeAdulte")
                    .WithState(ObtenirMessageErreurValiderMontantTotalMGAgeAdulte);
            });

            RuleSet("UneSeuleProtectionEnStandalone", () =>
            {
                // The rule set runs unconditionally and reports an "Insured" failure with the
                // standalone-specific state.
                RuleFor(i => i)
                    .Must(UneSeuleProtectionEnStandalone)
                    .OverridePropertyName("Insured")
                    .WithMessage("UneSeuleProtectionEnStandalone")
                    .WithState(ObtenirMessageErreurStandalone);
            });

            RuleSet("PresenceProduitCPP", () =>
            {
                // The failure uses the information state from ObtenirMessageInformation, the same
                // state the EnPlateformeInvalidite rule set uses.
                RuleFor(i => i)
                    .Must(UnProduitCPPPresent)
                    .OverridePropertyName("Policy")
                    .WithMessage("PresenceProduitCPP")
                    .WithState(ObtenirMessageInformation);
            });

            RuleSet("LimiteAgeCPP", () =>
            {
                // The CPP age limit is checked only when exactly one coverage has
                // CoverageType.Coverage. Zero coverages of that type, or two or more, skip it.
                When(w => w.Coverages.Count(w2 => w2.CoverageType == CoverageType.Coverage) == 1, () =>
                {
                    RuleFor(i => i)
                        .Must(ValiderLimiteAgeCPP)
                        .OverridePropertyName("Policy")
                        .WithMessage("LimiteAgeCPP")
                        .WithState(ObtenirMessageLimiteAgeCPP);
                });
            });

            RuleSet("ValiderPrestations", () =>
            {
                // The prestation checks run only when EstInvalidite returns true, which is the
                // opposite gate to the maximum-amount rule.
                When(p => EstInvalidite(p), () =>
                {
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValiderPrestations)
                        .OverridePropertyName("Policy")
                        .WithMessage("ProtectionsInvaliditeInvalide")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("ValiderSurprimePrestation", () =>
            {
                When(p => EstInvalidite(p), () =>
                {
                    // The failure state comes from
                    // GetSurprimePermanenteProtectionInvaliditeAdjustorState, which is used
                    // nowhere else in this constructor.
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValiderSurprimePrestation)
                        .OverridePropertyName("Policy")
                        .WithMessage("SurprimePermananteProtectionInvaliditeInvalide")
                        .WithState(GetSurprimePermanenteProtectionInvaliditeAdjustorState);
                });
            });

            RuleSet("ValiderIntegritePrestation", () =>
            {
                When(p => EstInvaliditeSoloProprioOuAssSalaire(p), () =>
                {
                    // The integrity check uses the narrower EstInvaliditeSoloProprioOuAssSalaire
                    // gate, not the broader EstInvalidite gate used by its neighbours.
                    RuleFor(p => p)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValiderIntegritePrestation)
                        .OverridePropertyName("Policy")
                        .WithMessage("ProtectionInvaliditeIntegriteInvalide")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("IntegriteAvenants", () =>
            {
                When(p => EstInvalidite(p), () =>
                {
                    // The rider integrity check runs for any policy where EstInvalidite returns
                    // true.
                    RuleFor(i => i)
                        .Must(ValiderIntegriteAvenants)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderIntegriteAvenants")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("ValiderNombreHeureTravaillees", () =>
            {
                // In nested When blocks, an inner rule runs only when both the outer and the inner
                // condition hold.
                When(p => EstInvalidite(p), () =>
                {
                    When(p => EstSoloAssuranceSalaire(p), () =>
                    {
                        // Both inner rules call the same ValiderNombreHeureTravaillees predicate
                        // and differ only in message key. A policy for which both
                        // EstSoloAssuranceSalaire and EstSoloProprio return true would be
                        // evaluated twice.
                        RuleFor(i => i)
                            .Must(ValiderNombreHeureTravaillees)
                            .OverridePropertyName("Policy")
                            .WithMessage("ValiderNombreHeureTravailleesAssuranceSalaire")
                            .WithState(ObtenirMessageValidationSansLien);
                    });

                    When(p => EstSoloProprio(p), () =>
                    {
                        RuleFor(i => i)
                            .Must(ValiderNombreHeureTravaillees)
                            .OverridePropertyName("Policy")
                            .WithMessage("ValiderNombreHeureTravailleesProprio")
                            .WithState(ObtenirMessageValidationSansLien);
                    });
                });
            });

            RuleSet("ValiderDuplicatsPeriodes", () =>
            {
                // All four parts must hold: more than one coverage of type Coverage, the solo
                // disability gate true, EstClasseProfessionXouCI false, and
                // EstChoixHeureSemaine(p, 0) false. Example: a policy with a single Coverage-type
                // entry skips the duplicate-period check however the other predicates turn out.
                When(p => p.Coverages.Count(x => x.CoverageType == CoverageType.Coverage) > 1 && EstInvaliditeSoloProprioOuAssSalaire(p) && !EstClasseProfessionXouCI(p) && !EstChoixHeureSemaine(p, 0), () =>
                {
                    RuleFor(i => i)
                        .Must(ValiderDuplicatsPeriodes)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderDuplicatsPeriodes")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("ValiderClasseProfessionX", () =>
            {
                When(p => EstInvaliditeSoloProprioOuAssSalaire(p), () =>
                {
                    // Only the EstInvaliditeSoloProprioOuAssSalaire gate guards this check, so it
                    // runs even when EstClasseProfessionXouCI would return true.
                    RuleFor(i => i)
                        .Must(ValiderClasseProfessionX)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderClasseProfessionX")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("ValiderClasseProfessionCI", () =>
            {
                When(p => EstInvaliditeSoloProprioOuAssSalaire(p), () =>
                {
                    // Two rules share ValiderClasseProfessionCI and differ only in their extra
                    // When and message key. The AllValidators condition placed after
                    // OverridePropertyName still applies to the Must before it.
                    RuleFor(i => i)
                        .Must(ValiderClasseProfessionCI)
                        .OverridePropertyName("Policy")
                        .When(p => EstSoloProprio(p), ApplyConditionTo.AllValidators)
                        .WithMessage("ValiderClasseProfessionCIProprio")
                        .WithState(ObtenirMessageValidationSansLien);

                    RuleFor(i => i)
                        .Must(ValiderClasseProfessionCI)
                        .OverridePropertyName("Policy")
                        .When(p => EstSoloAssuranceSalaire(p), ApplyConditionTo.AllValidators)
                        .WithMessage("ValiderClasseProfessionCIAssSalaire")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("ProfessionSelectionnee", () =>
            {
                When(p => EstInvalidite(p), () =>
                {
                    // A missing profession is reported with the warning state,
                    // GetPolicyValidatorWarnState, rather than an error state.
                    RuleFor(i => i)
                        .Must(ProfessionSelectionnee)
                        .OverridePropertyName("Policy")
                        .WithMessage("ProfessionSelectionnee")
                        .WithState(GetPolicyValidatorWarnState);
                });
            });

            RuleSet("EnPlateformeInvalidite", () =>
            {
                // The rule set runs unconditionally and reports with the information state.
                RuleFor(i => i)
                    .Must(EnPlateformeInvalidite)
                    .OverridePropertyName("Policy")
                    .WithMessage("EnPlateformeInvalidite")
                    .WithState(ObtenirMessageInformation);
            });

            RuleSet("SoloProprioAvenantIPHeuresTravaillees", () =>
            {
                // All four conditions combine with &&, so later predicates are evaluated only
                // while earlier ones return true. Example: a policy without a partial-disability
                // rider stops at AvenantInvaliditePartielleEstPresent.
                When(p => EstInvalidite(p) && AvenantInvaliditePartielleEstPresent(p) && EstSoloProprio(p) && !EstClasseProfessionXouCI(p), () =>
                {
                    RuleFor(i => i)
                        .Must(SoloProprioAvenantIPHeuresTravaillees)
                        .OverridePropertyName("Policy")
                        .WithMessage("SoloProprioAvenantIPHeuresTravaillees")
                        .WithState(ObtenirMessageValidationLienVersAvenants);
                });
            });

            RuleSet("SoloAssSalaireAvenantIPHeuresTravaillees", () =>
            {
                // The condition mirrors the SOLO owner rule set above, with
                // EstSoloAssuranceSalaire in place of EstSoloProprio.
                When(p => EstInvalidite(p) && AvenantInvaliditePartielleEstPresent(p) && EstSoloAssuranceSalaire(p) && !EstClasseProfessionXouCI(p), () =>
                {
                    RuleFor(i => i)
                        .Must(SoloAssSalaireAvenantIPHeuresTravaillees)
                        .OverridePropertyName("Policy")
                        .WithMessage("SoloAssSalaireAvenantIPHeuresTravaillees")
                        .WithState(ObtenirMessageValidationLienVersAvenants);
                });
            });

            RuleSet("ValiderPeriodePPPH", () =>
            {
                When(p => EstInvalidite(p), () =>
                {
                    // The PPPH period and professional-class checks are separate rule sets, both
                    // gated only on EstInvalidite and both linking to riders.
                    RuleFor(i => i)
                        .Must(ValiderPeriodePPPH)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderPeriodePPPH")
                        .WithState(ObtenirMessageValidationLienVersAvenants);
                });
            });

            RuleSet("ValiderClasseProfesionnellePPPH", () =>
            {
                When(p => EstInvalidite(p), () =>
                {
                    RuleFor(i => i)
                        .Must(ValiderClasseProfesionnellePPPH)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderClasseProfesionnellePPPH")
                        .WithState(ObtenirMessageValidationLienVersAvenants);
                });
            });

            RuleSet("ValiderSommeRente", () =>
            {
                When(p => EstInvaliditeSoloProprioOuAssSalaire(p) && !EstClasseProfessionXouCI(p) && !EstChoixHeureSemaine(p, 0), () =>
                {
                    // The chain stops at the first failure, and each Must has its own
                    // CurrentValidator condition. The income maximum applies only to salary
                    // insurance, the maximum without OAF only when no OAF is present, and the
                    // maximum with OAF only when OAF is present and ValiderMontantOAF passes.
                    // Example: OAF present but amount invalid means neither OAF maximum runs.
                    RuleFor(i => i)
                        .Cascade(CascadeMode.StopOnFirstFailure)
                        .Must(ValiderSommeRenteMaximaleSelonRevenu)
                        .When(p => EstSoloAssuranceSalaire(p), ApplyConditionTo.CurrentValidator)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderSommeRenteMaximaleSelonRevenu")
                        .WithState(ObtenirMessageValidationSommeRenteMaximaleSelonRevenu)
                        .Must(ValiderSommeRenteMaximaleSansOAF)
                        .When(p => !OptionAssurabiliteFutureEstPresente(p), ApplyConditionTo.CurrentValidator)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderSommeRenteMaximaleSansOAF")
                        .WithState(ObtenirMessageValidationSommeRenteMaximaleSelonClasseProfession)
                        .Must(ValiderSommeRenteMaximaleAvecOAF)
                        .When(p => OptionAssurabiliteFutureEstPresente(p) && ValiderMontantOAF(p), ApplyConditionTo.CurrentValidator)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderSommeRenteMaximaleAvecOAF")
                        .WithState(ObtenirMessageValidationSommeRenteMaximaleSelonClasseProfession);

                    // The minimum-sum check is its own rule, so it runs even if the maximum chain
                    // above has failed.
                    RuleFor(i => i)
                        .Must(ValiderSommeRenteMinimale)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderSommeRenteMinimale")
                        .WithState(ObtenirMessageValidationSommeRenteMinimale);

                    // This inner When adds to the ValiderSommeRente gate, so the 120-day check
                    // needs the outer conditions plus salary insurance and
                    // EstCouvertAssuranceEmploi.
                    When(p => EstSoloAssuranceSalaire(p) && EstCouvertAssuranceEmploi(p), () =>
                    {
                        RuleFor(i => i)
                            .Must(ValiderSommeRenteMoinsDe120jours)
                            .OverridePropertyName("Policy")
                            .WithMessage("ValiderSommeRenteMoinsDe120jours")
                            .WithState(ObtenirMessageValidationSommeRenteMaximaleSelonRevenuEtAssEmploi);
                    });
                });
            });

            RuleSet("CombinaisonAvenantInvalidite", () =>
            {
                // This gate is the salary-insurance variant of the condition used by
                // ValiderSommeRente, without the broader EstInvaliditeSoloProprioOuAssSalaire
                // test.
                When(p => EstSoloAssuranceSalaire(p) && !EstClasseProfessionXouCI(p) && !EstChoixHeureSemaine(p, 0), () =>
                {
                    RuleFor(i => i)
                        .Must(CombinaisonAvenantInvalidite)
                        .OverridePropertyName("Policy")
                        .WithMessage("CombinaisonAvenantInvalidite")
                        .WithState(ObtenirMessageValidationLienVersAvenants);
                });
            });

            RuleSet("RevenuMinMax", () =>
            {
                When(p => EstInvalidite(p), () =>
                {
                    // Salary insurance and the essential product share the RevenuMinMax predicate
                    // and state provider but use different message keys. Each sits in its own
                    // nested When under EstInvalidite.
                    When(p => EstSoloAssuranceSalaire(p) && !EstClasseProfessionXouCI(p) && !EstChoixHeureSemaine(p, 0), () =>
                    {
                        RuleFor(i => i)
                            .Must(RevenuMinMax)
                            .OverridePropertyName("Policy")
                            .WithMessage("RevenuMinMaxAssuranceSalaire")
                            .WithState(ObtenirMessageValidationRevenuMinMax);
                    });

                    // EstChoixAdmissibiliteEssentiel is called with 7 here and in the
                    // essential-product rule sets below, so they all share the same eligibility
                    // gate.
                    When(p => EstSoloEssentiel(p) && EstChoixAdmissibiliteEssentiel(p, 7), () =>
                    {
                        RuleFor(i => i)
                            .Must(RevenuMinMax)
                            .OverridePropertyName("Policy")
                            .WithMessage("RevenuMinMaxEssentiel")
                            .WithState(ObtenirMessageValidationRevenuMinMax);
                    });
                });
            });

            RuleSet("Accident24hRegimeIndemnisation", () =>
            {
                // The accident and professional-class checks share this condition and run only
                // when EstCouvertRegimeIndemnisationAccidentTravail returns false.
                When(p => EstSoloEssentiel(p) && EstChoixAdmissibiliteEssentiel(p, 7) && !EstCouvertRegimeIndemnisationAccidentTravail(p), () =>
                {
                    RuleFor(i => i)
                        .Must(Accident24hRegimeIndemnisation)
                        .OverridePropertyName("Policy")
                        .WithMessage("Accident24hRegimeIndemnisation")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("ClasseProfessionnelleRegimeIndemnisation", () =>
            {
                When(p => EstSoloEssentiel(p) && EstChoixAdmissibiliteEssentiel(p, 7) && !EstCouvertRegimeIndemnisationAccidentTravail(p), () =>
                {
                    RuleFor(i => i)
                        .Must(ClasseProfessionnelleRegimeIndemnisation)
                        .OverridePropertyName("Policy")
                        .WithMessage("ClasseProfessionnelleRegimeIndemnisation")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("InvaliditeSoloEssentielAccident24H", () =>
            {
                // This rule set uses the essential gate without the indemnisation-regime
                // condition, so it runs for both covered and uncovered policies.
                When(p => EstSoloEssentiel(p) && EstChoixAdmissibiliteEssentiel(p, 7), () =>
                {
                    RuleFor(i => i)
                        .Must(InvaliditeSoloEssentielAccident24H)
                        .OverridePropertyName("Policy")
                        .WithMessage("InvaliditeSoloEssentielAccident24H")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("InvaliditeGrpRegroupementContrat", () =>
            {
                When(p => EstSoloAssuranceSalaire(p), () =>
                {
                    // The failure state comes from InvaliditeGrpRegroupementContratState rather
                    // than one of the shared providers.
                    RuleFor(i => i)
                        .Must(InvaliditeGrpRegroupementContrat)
                        .OverridePropertyName("Policy")
                        .WithMessage("InvaliditeGrpRegroupementContrat")
                        .WithState(InvaliditeGrpRegroupementContratState);
                });
            });

            RuleSet("PeriodeAttenteSoloEssentiel", () =>
            {
                // The waiting-period, indemnity-period and monthly-annuity checks that follow all
                // use the same essential gate and report with the shared state, each in its own
                // rule set.
                When(p => EstSoloEssentiel(p) && EstChoixAdmissibiliteEssentiel(p, 7), () =>
                {
                    RuleFor(i => i)
                        .Must(PeriodeAttenteSoloEssentiel)
                        .OverridePropertyName("Policy")
                        .WithMessage("PeriodeAttenteSoloEssentiel")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("PeriodeIndemnisationSoloEssentiel", () =>
            {
                When(p => EstSoloEssentiel(p) && EstChoixAdmissibiliteEssentiel(p, 7), () =>
                {
                    RuleFor(i => i)
                        .Must(PeriodeIndemnisationSoloEssentiel)
                        .OverridePropertyName("Policy")
                        .WithMessage("PeriodeIndemnisationSoloEssentiel")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("RenteMensuelleSoloEssentiel", () =>
            {
                When(p => EstSoloEssentiel(p) && EstChoixAdmissibiliteEssentiel(p, 7), () =>
                {
                    RuleFor(i => i)
                        .Must(RenteMensuelleSoloEssentiel)
                        .OverridePropertyName("Policy")
                        .WithMessage("RenteMensuelleSoloEssentiel")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("AvenantsTravailDomicile", () =>
            {
                When(p => EstInvaliditeSoloProprioOuAssSalaire(p) && !EstClasseProfessionXouCI(p) && !EstChoixHeureSemaine(p, 0), () =>
                {
                    // The same ValiderAvenantsTravailDomicile predicate is registered twice. Each
                    // copy has an extra When, and the message key says which product variant
                    // failed.
                    RuleFor(i => i)
                        .Must(ValiderAvenantsTravailDomicile)
                        .When(EstSoloProprio, ApplyConditionTo.AllValidators)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderAvenantsTravailDomicileSOLOProprio")
                        .WithState(ObtenirMessageValidationSansLien);

                    RuleFor(i => i)
                        .Must(ValiderAvenantsTravailDomicile)
                        .When(EstSoloAssuranceSalaire, ApplyConditionTo.AllValidators)
                        .OverridePropertyName("Policy")
                        .WithMessage("ValiderAvenantsTravailDomicileSOLOSalaire")
                        .WithState(ObtenirMessageValidationSansLien);
                });
            });

            RuleSet("SoinsSante", () =>
            {
                When(EstSoinsSante, () =>
                {
                    // The duplicate-insured check and the eligibility notice are separate rules,
                    // so the notice is produced even when the duplicate check passes.
                    RuleFor(i => i)
                        .Must(SoinsSanteAssureDoublon)
                        .OverridePropertyName("Policy")
                        .WithMessage("SoinsSanteAssureDoublon")
                        .WithState(ObtenirMessageValidationSansLien);

                    // The Must(p => false) predicate always fails. Whenever EstSoinsSante is true
                    // and this rule set runs, a "CriteresAdmissibilite" entry with the warning
                    // state is always produced.
                    RuleFor(i => i)
                        .Must((p) => false)
                        .OverridePropertyName("Policy")
                        .WithMessage("CriteresAdmissibilite")
                        .WithState(ObtenirMessageAvertissement);
                });
            });

            RuleSet("AdmissibiliteSoinsSante", () =>
            {
                When(EstSoinsSante, () =>
                {
                    // The primary insured's eligibility is checked first. Because of
                    // StopOnFirstFailure, the rider check runs only if that passes and, through
                    // CurrentValidator, only when RegimeEtenduMedicaments is present; it then
                    // requires a Conjoint coverage.
                    RuleFor(i => i)
                        .Cascade(CascadeMode.StopOnFirstFailure)
                        .Must(p => AdmissibiliteAssureSoinsSante(p, InsuredType.Primary))
                        .OverridePropertyName("Policy")
                        .WithMessage("AdmissibiliteAssurePrincipalSoinsSante")
                        .WithState(p => ObtenirMessageValidationAdmissibiliteAssureSoinsSante(p, InsuredType.Primary))
                        .Must(p => ProtectionEstPresente(p, CoverageProductCode.Conjoint))
                        .When(p => ProtectionEstPresente(p, CoverageProductCode.RegimeEtenduMedicaments), ApplyConditionTo.CurrentValidator)
                        .OverridePropertyName("Policy")
                        .WithMessage("SoinsSanteRegimeEtenduAvenantMedicament")
                        .WithState(ObtenirMessageValidationLienVersAvenants);

                    // The spouse's eligibility is a separate rule, so it is checked even when the
                    // primary insured's chain has failed.
                    RuleFor(i => i)
                        .Must(p => AdmissibiliteAssureSoinsSante(p, InsuredType.Spouse))
                        .OverridePropertyName("Policy")
                        .WithMessage("AdmissibiliteAssureConjointSoinsSante")
                        .WithState(p => ObtenirMessageValidationAdmissibiliteAssureSoinsSante(p, InsuredType.Spouse));
                });
            });

            RuleSet("SoinsSanteAvecEnfant", () =>
            {
                // The child checks run only for health-care policies for which
                // EstSituationFamiliale(p, 3, 4) returns true.
                When(p => EstSoinsSante(p) && EstSituationFamiliale(p, 3, 4), () =>
                {
                    // EnfantsTousAssures runs only after SituationFamilialePresenceEnfant passes,
                    // and its failure uses an informative state rather than an error state.
                    RuleFor(i => i)
                        .Cascade(CascadeMode.StopOnFirstFailure)
                        .Must(SituationFamilialePresenceEnfant)
                        .OverridePropertyName("Policy")
                        .WithMessage("SituationFamilialePresenceEnfant")
                        .WithState(ObtenirMessageValidationSansLien)
                        .Must(EnfantsTousAssures)
                        .OverridePropertyName("Policy")
                        .WithMessage("EnfantsTousAssures")
                        .WithState(ObtenirMessageInformatifSansLien);

                    // The special-rating age check is independent of the chain above and has its
                    // own state provider.
                    RuleFor(i => i)
                        .Must(AgeEnfantsCotationSpeciale)
                        .OverridePropertyName("Policy")
                        .WithMessage("AgeEnfantsCotationSpeciale")
                        .WithState(ObtenirMessageValidationAgeEnfantsCotationSpeciale);
                });
            });

            RuleSet("SoinsSanteHorsQuebec", () =>
            {
                // The rule applies to health-care policies whose province check against
                // ProvinceAcordCode.Quebec returns false.
                When(p => EstSoinsSante(p) && !EstProvince(p, ProvinceAcordCode.Quebec), () =>
                {
                    RuleFor(i => i)
                        .Must(SoinsSanteHorsQuebecRegimeAvenantIdentique)
                        .OverridePropertyName("Policy")
                        .WithMessage("SoinsSanteHorsQuebecRegimeAvenantIdentique")
                        .WithState(ObtenirMessageValidationLienVersAvenants);
                });
            });
            
            #endregion RuleSet
        }

        /// <summary>
        /// Indique si la règle est applicable
        /// </summary>
        /// <returns>True si la règle est applicable</returns>
        public bool IsApplicable()
        {
            // The method returns true unconditionally, so this validator reports itself as
            // applicable in every context.
            return true;
        }

        /// <summary>
        /// Indique si la règle est applicable pour le produit fourni
        /// </summary>
        /// <param name="groupCode">Famille du produit</param>
        /// <param name="productCode">Code du produit</param>
        /// <returns>True si la règle est applicable</returns>
        public bool IsApplicable(PolicyProductGroupCode groupCode, string productCode)
        {
            // Both arguments are ignored. The call delegates to the parameterless overload, so
            // every product group and product code is reported as applicable.
            return IsApplicable();
        }
    }
}
