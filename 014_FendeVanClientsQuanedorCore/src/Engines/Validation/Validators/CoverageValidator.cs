/*
 * Validates one IPACoverageEx with FluentValidation by grouping its checks into named rule sets,
 * and a caller runs them by naming the sets; because every rule here sits inside a set, validating
 * with no set names runs none of them. The second constructor stores the injected services and
 * then registers each set. Each set is gated by When conditions on coverage type, policy product
 * code, or the product family that _serviceProduitProtection.ObtenirFamille returns for the
 * coverage's product code and the policy's cotation-spéciale flag. A failing rule reports under
 * the property name Coverage, and a WithState builder attaches a ValidationMessage that can carry
 * the coverage id, its number and limits formatted for display. Private helpers at the end
 * classify a coverage by family, profession class and occupational choices read from the policy's
 * RenseignementProfessionnel, and both the gates and the predicates use them.
 */
using System.Collections.Generic;
using FluentValidation;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Core.Tools.Interfaces;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Repositories.Services;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using System;
using System.Linq;
using FluentValidation.Internal;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.Validation.Common;
using System.Globalization;
using System.Runtime.CompilerServices;
using FendeVan.Core.Infrastructure.Types.Enums;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using VALVIVIO.IPA.Service.Core.Models.Models.Extensions;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace FendeVan.Clients.Quanedor.Core.Engines.Validation.Validators
{
    public partial class CoverageValidator : AbstractValidator<IPACoverageEx>, IFendeVanValidator
    {
        /// <summary>
        /// Supplies localized strings; several error states use the resource key
        /// produits.protection, lowercased, as their only limit.
        /// </summary>
        private readonly IResourceTool _resourceTool;
        private readonly IDateTool _dateTool;
        /// <summary>
        /// Resolves a product code to its family or product definition. Every family gate and the
        /// EstFamille helper call it with the EstCotationSpeciale flag of the policy, not of the
        /// coverage.
        /// </summary>
        private readonly IProduitProtection _serviceProduitProtection;
        private readonly IProduitPolice _serviceProduitPolice;
        private readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IProduitGarantie _serviceProduitGarantie;
        private readonly IDeterminationCodePlan _serviceDeterminationCodePlan;
        private readonly IOffrePreferentielleHelper _offrePreferentielleHelper;
        /// <summary>
        /// Supplies the coverage number through ObtenirNoCouverture, which the message builders
        /// turn into EntityInfo.
        /// </summary>
        private readonly IUtilitaireIllustration _serviceUtilitaireIllustration;
        /// <summary>
        /// Shared checks; its GRP age-limit predicate
        /// EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP is called from several sets, each
        /// time with one of three product codes.
        /// </summary>
        private readonly IValidationsCommunes _validationsCommunes;
        private readonly IMethodeCalculAge _methodeCalculAge;
        private readonly IProtection _serviceProtection;
        /// <summary>
        /// Gives the current product code; the CoverageDuration gate reads it instead of the
        /// coverage's own policy product code.
        /// </summary>
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Maximum annuity amounts: the first constructor fetches them from the protection service,
        /// the second receives them already built.
        /// </summary>
        private readonly IMontantRenteMaximum _montantRenteMaximum;

    #region Constructors
        /// <summary>
        /// Assigns the services and fetches the maximum annuity amounts, but registers no rule set
        /// and leaves _policyValidators unassigned, so an instance built here has no rules to run.
        /// </summary>
        public CoverageValidator(IProduitProtection serviceProduitProtection, IProduitPolice serviceProduitPolice, IConfigurationProduit serviceConfigurationProduit, IProduitGarantie serviceProduitGarantie, IDeterminationCodePlan serviceDeterminationCodePlan, IResourceTool resourceTool, IDateTool dateTool, IOffrePreferentielleHelper offrePreferentielleHelper, IUtilitaireIllustration serviceUtilitaireIllustration, IValidationsCommunes validationsCommunes, IMethodeCalculAge methodeCalculAge, IProtection serviceProtection, ICurrentInformationService currentInformationService)
            : base()
        {
            this._serviceProduitProtection = serviceProduitProtection;
            this._serviceProduitPolice = serviceProduitPolice;
            this._serviceConfigurationProduit = serviceConfigurationProduit;
            this._serviceProduitGarantie = serviceProduitGarantie;
            this._serviceDeterminationCodePlan = serviceDeterminationCodePlan;
            this._resourceTool = resourceTool;
            this._dateTool = dateTool;
            this._offrePreferentielleHelper = offrePreferentielleHelper;
            this._serviceUtilitaireIllustration = serviceUtilitaireIllustration;
            this._validationsCommunes = validationsCommunes;
            this._methodeCalculAge = methodeCalculAge;
            this._serviceProtection = serviceProtection;
            this._currentInformationService = currentInformationService;
            // The protection service must already be assigned on the line above, because the
            // amounts are fetched from it during construction.
            this._montantRenteMaximum = this._serviceProtection.ObtenirMontantRenteMaximum();
        }
        #endregion

        /// <summary>
        /// Validators for the parent policy type, obtained once from the factory in the second
        /// constructor.
        /// </summary>
        private readonly IEnumerable<IValidator> _policyValidators;
        /// <summary>
        /// A FluentValidation selector that lets only rules from these three set names run when it
        /// is passed to a validation; one is created per instance.
        /// </summary>
        private readonly RulesetValidatorSelector _rulesetValidatorSelector = new RulesetValidatorSelector("PoliceMontantMaximal", "MontantTotalMGAgeMineur", "MontantTotalMGAgeAdulte");
        /// <summary>
        /// Profession classes matched by EstClasseProfessionXouCI; a coverage in either class skips
        /// the gates that negate that helper.
        /// </summary>
        private readonly string[] _classesProfessionXouCi = new[] { "X", "CI" };

        /// <summary>
        /// Registers every rule set. Each RuleSet call only records rules and their When gates;
        /// nothing is evaluated until a caller validates with set names, and then only the
        /// requested sets run.
        /// </summary>
        public CoverageValidator(IProtection serviceProtection,
                                 IResourceTool resourceTool,
                                 IOffrePreferentielleHelper offrePreferentielleHelper,
                                 ICurrentInformationService currentInformationService,
                                 IUtilitaireIllustration serviceUtilitaireIllustration,
                                 IDateTool dateTool,
                                 IProduitProtection serviceProduitProtection,
                                 IProduitPolice serviceProduitPolice,
                                 IConfigurationProduit serviceConfigurationProduit,
						         IFendeVanValidatorFactory validatorFactory,
						         IProduitGarantie serviceProduitGarantie,
                                 IDeterminationCodePlan serviceDeterminationCodePlan,
                                 IValidationsCommunes validationsCommunes,
                                 IMethodeCalculAge methodeCalculAge,
                                 IMontantRenteMaximum montantRenteMaximum)
        {
            _resourceTool = resourceTool;
            _offrePreferentielleHelper = offrePreferentielleHelper;
            _currentInformationService = currentInformationService;
            _serviceProtection = serviceProtection;
            _serviceUtilitaireIllustration = serviceUtilitaireIllustration;
            _dateTool = dateTool;
            _serviceProduitProtection = serviceProduitProtection;
            _serviceProduitPolice = serviceProduitPolice;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceProduitGarantie = serviceProduitGarantie;
            _serviceDeterminationCodePlan = serviceDeterminationCodePlan;
            // Resolved before any rule set is declared, so the factory is queried once per
            // validator instance.
            _policyValidators = validatorFactory.GetValidators<IPAPolicyEx>();
            _validationsCommunes = validationsCommunes;
            _methodeCalculAge = methodeCalculAge;
            _montantRenteMaximum = montantRenteMaximum;

            // Only a lower bound is enforced here: zero insured coverages fail with this message,
            // while one or more pass.
            RuleSet("CoverageHasMinMaxInsuredCount",
                () =>
                    {
                        RuleFor(c => c.InsuredCoverages.Count).GreaterThanOrEqualTo(1)
                                                              .WithMessage("CoverageHasMinMaxInsuredCount")
                                                              .OverridePropertyName("Coverage")
                                                              .WithState(GetCoverageValidatorState);
                    });

            // Applies only to joint coverages; a coverage whose lives type is Single skips the
            // uniqueness predicate entirely.
            RuleSet("JointCoverageHasUniqueInsured",
                () =>
                    {
                        // CascadeMode.Continue has no effect with a single Must; it matters only
                        // when more validators are chained on the same rule.
                        RuleFor(c => c.InsuredCoverages)
                            .Cascade(CascadeMode.Continue)
                            .Must(ValidCoverageHasUniqueInsured)
                            .When(c => c.CoverageLivesType != CoverageLivesType.Single)
                            .WithMessage("JointCoverageHasUniqueInsured")
                            .OverridePropertyName("Coverage")
                            .WithState(GetCoverageValidatorState);
                    });

            // Amount min/max checks, skipped outright for a coverage that already carries an
            // Authorization case transaction of subtype CreateIndividualCoverage.
            RuleSet("CoverageHasFaceAmount",
			        () =>
			        {
				        // The three tests short-circuit left to right: the transaction scan runs
				        // first, and the maximum-amount and age predicates are called only when it
				        // passes. A coverage that fails the age check therefore gets no amount
				        // message from this set.
				        When(c =>
				             !c.CaseTransactions
				               .Any(ct => ct.TransactionType == CaseTransactionType.Authorization 
				                          && ct.SubType == CaseTransactionSubType.CreateIndividualCoverage) &&
				             ValidationPoliceMontantMaximal(c) &&
				             HasValidAgeForCoverageProducts(c)
				            ,
					        () =>
					        {
						        // The two inner gates are complementary on PolicyProductCode, so
						        // exactly one applies: codes other than 1037400004 get the default
						        // and critical-illness amount rules, and that code gets a single
						        // rule with the invalidité message.
						        When(c => c.Policy.PolicyProductCode != "1037400004",
						             () =>
						             {
							             // Both rules use the same state builder, so a failure of
							             // either carries the same age-based limits; they are
							             // separate rules, so both can report for one coverage.
							             RuleFor(c => c)
								             .Cascade(CascadeMode.Continue)
								             .Must(CoverageHasAmountMinMaxUnSeulMontantParAge)
								             .WithMessage("CoverageHasAmountMinMax")
								             .OverridePropertyName("Coverage")
								             .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge);

							             // Uses the critical-illness variant of the per-age amount
							             // predicate; it runs even when the rule above has failed.
							             RuleFor(c => c)
								             .Cascade(CascadeMode.Continue)
								             .Must(CoverageHasAmountMinMaxUnSeulMontantParAgeMaladieGrave)
								             .WithMessage("CoverageHasAmountMinMaxMaladieGrave")
								             .OverridePropertyName("Coverage")
								             .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge);
						             });
						        
						        // Reuses the default per-age predicate rather than the
						        // critical-illness one; only the message key changes, to
						        // CoverageHasAmountMinMaxInvalidite.
						        When(c => c.Policy.PolicyProductCode == "1037400004",
						             () =>
						             {
							             // There is no Cascade call here; with a single Must the
							             // cascade mode would make no difference.
							             RuleFor(c => c)
								             .Must(CoverageHasAmountMinMaxUnSeulMontantParAge)
								             .WithMessage("CoverageHasAmountMinMaxInvalidite")
								             .OverridePropertyName("Coverage")
								             .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge);
						             });
					        });
			        });

            // Runs only for critical-illness product codes listed as having several underwriting
            // classes; the gate fetches that list from the constants class each time it is
            // evaluated.
            RuleSet("LimiteAgeGRP",
                () =>
                {
                    When(c => FendeVan.Clients.Quanedor.Core.Constants.CoverageProductCode.ObtenirCoverageProducCode_MaladieGrave_Ayant_Plusieurs_UnderwritingClass().Contains(c.ProductCode), () =>
                    {
                        // The three rules differ only in the product code given to the GRP
                        // age-limit predicate and in the message key. Each is a separate rule, so
                        // StopOnFirstFailure on its single Must does not stop the others, and one
                        // coverage can get up to three messages.
                        RuleFor(c => c).Cascade(CascadeMode.StopOnFirstFailure)
                            .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                            .WithMessage("LimiteAgeGRP_T65")
                            .OverridePropertyName("Coverage")
                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI));
                        RuleFor(c => c).Cascade(CascadeMode.StopOnFirstFailure)
                            .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                            .WithMessage("LimiteAgeGRP_T75")
                            .OverridePropertyName("Coverage")
                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI));
                        RuleFor(c => c).Cascade(CascadeMode.StopOnFirstFailure)
                            .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))
                            .WithMessage("LimiteAgeGRP_T75CPP")
                            .OverridePropertyName("Coverage")
                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ));
                    });
                });

            // The gate compares the product code from _currentInformationService, not
            // c.Policy.PolicyProductCode, so the outcome depends on the service's current context
            // at validation time.
            RuleSet("CoverageDuration",
                    () =>
                    {

                        When(c => _currentInformationService.GetProductCode() == "1037400002",
                             () =>
                             {
                                 RuleFor(c => c)
                                     .Cascade(CascadeMode.Continue)
                                     .Must(CoverageDuration)
                                     .WithMessage("CoverageDuration")
                                     .OverridePropertyName("Coverage")
                                     .WithState(GetCoverageValidatorStateDuration);
                             });

                    });

            // Gate: a Coverage-type coverage with the preferential-offer flag set; any other
            // coverage skips the insured's eligibility for the offer.
            RuleSet("CoverageInsuredPreferentialOfferIsEligible",
                    () =>
                    {
                        When(c => c.CoverageType == CoverageType.Coverage && c.IPA_OffrePreferentielle,
                            () =>
                            {
                                RuleFor(c => c)
                                    .Cascade(CascadeMode.Continue)
                                    .Must(c => ValidInsuredPreferentialOfferIsEligible(c))
                                    .WithMessage("CoverageInsuredPreferentialOfferIsEligible")
                                    .OverridePropertyName("Coverage")
                                    .WithState(GetCoverageValidatorState);
                            });
                    });
            // Uses the same gate as the previous set but is a separate set, so the offer's
            // validity and the insured's eligibility can be requested independently.
            RuleSet("PreferentialOfferIsValid",
                    () =>
                    {
                        When(c => c.CoverageType == CoverageType.Coverage && c.IPA_OffrePreferentielle,
                            () =>
                            {
                                RuleFor(c => c)
                                    .Cascade(CascadeMode.Continue)
                                    .Must(c => ValidPreferentialOfferIsValid(c))
                                    .WithMessage("PreferentialOfferIsValid")
                                    .OverridePropertyName("Coverage")
                                    .WithState(GetCoverageValidatorState);
                            });
                    });
            // This name is declared again below for the famille rule. FluentValidation merges
            // rules registered under one set name, so requesting CoverageProtectionIsValid runs
            // both the product-code rule and the famille rule.
            RuleSet("CoverageProtectionIsValid",
                    () =>
                    {
                        // No When gate, so every coverage type is checked. The state's limit is
                        // the localized produits.protection string, lowercased with the current
                        // culture.
                        RuleFor(c => c)
                                    .Cascade(CascadeMode.Continue)
                                    .Must(ValidCoverageProductsIsValid)
                                    .WithMessage("CoverageProducCodeIsValid")
                                    .OverridePropertyName("Coverage")
                                    .WithState(p => GetCoverageValidatorState(p, new List<object> { _resourceTool.GetString("produits.protection").ToLower() }));
                    });
            // Gender check for Coverage-type coverages where IsApplicable holds; && stops at a
            // false first test, so IsApplicable is called only for that type.
            RuleSet("InsuredCoverageHasValidGenderForCovProducts",
                () =>
                {
                    When(c => c.CoverageType == CoverageType.Coverage && IsApplicable(c),
                        () =>
                            RuleFor(c => c)
                                .Cascade(CascadeMode.Continue)
                                .Must(HasValidGenderForCoverageProducts)
                                .OverridePropertyName("Coverage")
                                .WithMessage("InsuredCoverageHasValidGenderForCovProducts")
                                .WithState(GetCoverageValidatorState));
                });

            // Tobacco premium-basis counterpart of the gender set above, with the same gate and
            // state builder.
            RuleSet("InsuredCoverageHasValidTobaccoForCovProducts",
                () =>
                {
                    When(c => c.CoverageType == CoverageType.Coverage && IsApplicable(c),
                        () =>
                            RuleFor(c => c)
                                .Cascade(CascadeMode.Continue)
                                .Must(HasValidTobaccoPremiumBasisForCoverageProducts)
                                .OverridePropertyName("Coverage")
                                .WithMessage("InsuredCoverageHasValidTobaccoPremiumBasisForCoverageProducts")
                                .WithState(GetCoverageValidatorState));
                });

            // Second registration under CoverageProtectionIsValid; it adds the famille check to
            // the same set and does not replace the earlier rule.
            RuleSet("CoverageProtectionIsValid",
                () =>
                {
                    RuleFor(c => c)
                        .Cascade(CascadeMode.Continue)
                        .Must(ValidFamilleValueIsValid)
                        .WithMessage("PolicyFamilleIsValid")
                        .OverridePropertyName("Coverage")
                        .WithState(c => GetCoverageValidatorState(c, new List<object> { _resourceTool.GetString("produits.protection").ToLower() }));
                });

            RuleSet("CoverageSurprimePermanentePourcentageMinMaxValide",
					() =>
					{
						// Whole-life gate. The cast of c.Policy to IPAPolicyEx is evaluated only
						// after the coverage-type test passes, so for Coverage-type coverages the
						// policy must be an IPAPolicyEx or the gate throws InvalidCastException.
						When(c => c.CoverageType == CoverageType.Coverage && 
						          _wholeLifePolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode ,((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees),
								() =>
								{
									RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(PourcentageSurprimeEntreMinEtMax)
                                        .WithMessage("PourcentageSurprimeEntreMinEtMax")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetInsuredCoverageValidatorStateForSurprimePourcentage);
                                });
					});

            // Applies to every Coverage-type coverage, whatever its family, and reuses the
            // surprime-percentage state builder for its message.
            RuleSet("TypeProtectionCoherence",
                    () =>
                        {
                            When(c => c.CoverageType == CoverageType.Coverage,
                                () =>
                                {
                                    RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(TypeProtectionCoherence)
                                        .WithMessage("TypeProtectionCoherence")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetInsuredCoverageValidatorStateForSurprimePourcentage);
                                });
                        });

            RuleSet("CoverageSurprimeExoDernierDecesIsEligible",
			        () =>
			        {
				        // This gate compares the family with PolicyProductType.Term directly
				        // rather than through the _termPolicyProductTypes set.
				        When(c => c.CoverageType == CoverageType.Coverage && _serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees == PolicyProductType.Term
				             ,
					        () =>
					        {
						        RuleFor(c => c)
							        .Cascade(CascadeMode.Continue)
							        .Must(SurprimeExoDernierDeces)
							        .WithMessage("SurprimeExoDernierDeces")
							        .OverridePropertyName("Coverage")
							        .WithState(c => GetCoverageValidatorState(c, new List<object> { _resourceTool.GetString("produits.protection").ToLower() }));
					        });
			        });

            // Montant counterpart of the percentage set above: same whole-life gate, with its own
            // state builder for amount limits.
            RuleSet("CoverageSurprimePermanenteMontantMinMaxValide",
					() =>
					{
						When(c => c.CoverageType == CoverageType.Coverage && 
						          _wholeLifePolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees),
								() =>
								{
									RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(MontantSurprimeEntreMinEtMax)
                                        .WithMessage("MontantSurprimeEntreMinEtMax")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetInsuredCoverageValidatorStateForSurprimeMontant);
								});
					});

            // Duree counterpart under the same whole-life gate, with a state builder for duration
            // limits.
            RuleSet("CoverageSurprimeDureeMinEtMaxIsEligible",
					() =>
					{
						When(c => c.CoverageType == CoverageType.Coverage && 
						          _wholeLifePolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees),
								() =>
								{
									RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(DureeSurprimeEntreMinEtMax)
                                        .WithMessage("DureeSurprimeEntreMinEtMax")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetInsuredCoverageValidatorStateForSurprimeDuree);								});
					});
            
            // Checks that the surprime duration and amount agree; its state carries only the
            // protection label, with no numeric limits.
            RuleSet("CoverageSurprimeCoherenceDureeMontantIsEligible",
					() =>
					{
						When(c => c.CoverageType == CoverageType.Coverage && 
						          _wholeLifePolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees),
								() =>
								{
									RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(CoherenceDureeMontant)
                                        .WithMessage("CoherenceDureeMontant")
                                        .OverridePropertyName("Coverage")
                                        .WithState(c => GetCoverageValidatorState(c, new List<object> { _resourceTool.GetString("produits.protection").ToLower()}));
								});
					});

            // Applies to every Coverage-type coverage, with no family or applicability filter.
            RuleSet("CoverageMontantProduitSpecifiqueTropPetit",
                () =>
                {
                    When(c => c.CoverageType == CoverageType.Coverage,
                        () =>
                        {
                            RuleFor(c => c)
                                .Cascade(CascadeMode.Continue)
                                .Must(MontantProduitSpecifiqueTropPetit)
                                .WithMessage("MontantProduitSpecifiqueTropPetit")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorStateForMontantTropPetit);
                        });
                });

            // Three chains follow, one per family group. In each, StopOnFirstFailure runs the Must
            // calls in order and ends at the first failure, so a coverage gets at most one message
            // per chain and moving a check earlier changes which message wins.
            RuleSet("InsuredCoverageIsEligibleForCovProducts",
                () =>
                {
                    // Term-family chain. The order of checks is age, the three GRP limits, gender,
                    // tobacco, preferred class, class coherence, eligibility, then the three
                    // amount variants. The family lookup and policy cast happen only when the
                    // first three tests pass.
                    When(c => c.CoverageType == CoverageType.Coverage && IsApplicable(c) &&
                    ValidationPoliceMontantMaximal(c) &&
                    _termPolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees),
                        () =>
                            RuleFor(i => i)
                                .Cascade(CascadeMode.StopOnFirstFailure)
                                    .Must(HasValidAgeForCoverageProducts)
                                        .OverridePropertyName("Coverage")
                                        .WithMessage("InsuredCoverageHasValidAgeForCovProducts")
                                        .WithState(GetInsuredCoverageValidatorStateForAgeAndCovProducts)
                                .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                                        .WithMessage("LimiteAgeGRP_T65")
                                        .OverridePropertyName("Coverage")
                                        .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                                .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                                        .WithMessage("LimiteAgeGRP_T75")
                                        .OverridePropertyName("Coverage")
                                        .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                                .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))
                                        .WithMessage("LimiteAgeGRP_T75CPP")
                                        .OverridePropertyName("Coverage")
                                        .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))
                                .Must(HasValidGenderForCoverageProducts)
                                        .OverridePropertyName("Coverage")
                                        .WithMessage("InsuredCoverageHasValidGenderForCovProducts")
                                        .WithState(GetCoverageValidatorState)
                                    .Must(HasValidTobaccoPremiumBasisForCoverageProducts)
                                            .OverridePropertyName("Coverage")
                                            .WithMessage("InsuredCoverageHasValidTobaccoPremiumBasisForCoverageProducts")
                                            .WithState(GetCoverageValidatorState)
                                    .Must(InsuredCoverageClassPrefIsValid)
                                            .OverridePropertyName("Coverage")
                                            .WithMessage("InsuredCoverageClassPrefIsValid")
                                            .WithState(GetInsuredCoverageValidatorStateForInsuredCoverageClassPrefIsValid)
                                    .Must(ClassPrefCoherence)
                                            .OverridePropertyName("Coverage")
                                            .WithMessage("CoherenceClassPref")
                                            .WithState(GetCoverageValidatorState)
                                .Must(InsuredCoverageIsEligibleForCovProducts)
                                    .OverridePropertyName("Coverage")
                                    .WithMessage("InsuredCoverageHasIsEligibleForCovProducts")
                                    .WithState(GetCoverageValidatorState)
                                .Must(Validation_304_308_ParDefaut)
                                        .WithMessage("CoverageHasAmountMinMax")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
                                .Must(Validation_304_308_MaladieGrave)
                                        .WithMessage("CoverageHasAmountMinMaxMaladieGrave")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
                                .Must(Validation_304_308_Invalidite)
                                        .WithMessage("CoverageHasAmountMinMaxInvalidite")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge));

                    // Whole-life chain under the same first three tests. It stops at the first
                    // failure among age, gender, tobacco and the three amount variants, and has no
                    // GRP, preferred-class, coherence or eligibility step.
                    When(c => c.CoverageType == CoverageType.Coverage && IsApplicable(c) &&
                    ValidationPoliceMontantMaximal(c) &&
                    _wholeLifePolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees),
					    () =>
						    RuleFor(i => i)
							    .Cascade(CascadeMode.StopOnFirstFailure)
							    .Must(HasValidAgeForCoverageProducts)
							    .OverridePropertyName("Coverage")
							    .WithMessage("InsuredCoverageHasValidAgeForCovProducts")
							    .WithState(GetInsuredCoverageValidatorStateForAgeAndCovProducts)
                                .Must(HasValidGenderForCoverageProducts)
							    .OverridePropertyName("Coverage")
							    .WithMessage("InsuredCoverageHasValidGenderForCovProducts")
							    .WithState(GetCoverageValidatorState)
							    .Must(HasValidTobaccoPremiumBasisForCoverageProducts)
							    .OverridePropertyName("Coverage")
							    .WithMessage("InsuredCoverageHasValidTobaccoPremiumBasisForCoverageProducts")
							    .WithState(GetCoverageValidatorState)
                                .Must(Validation_304_308_ParDefaut)
							    .WithMessage("CoverageHasAmountMinMax")
							    .OverridePropertyName("Coverage")
							    .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
							    .Must(Validation_304_308_MaladieGrave)
							    .WithMessage("CoverageHasAmountMinMaxMaladieGrave")
							    .OverridePropertyName("Coverage")
							    .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
							    .Must(Validation_304_308_Invalidite)
							    .WithMessage("CoverageHasAmountMinMaxInvalidite")
							    .OverridePropertyName("Coverage")
							    .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge));
                    
                    // The parentheses tie the Coverage, IsApplicable and maximum-amount tests only to
                    // the invalidité branch. A coverage whose family is in
                    // _maladiesGravesAffairesPolicyProductTypes enters this block on that test
                    // alone, whatever its coverage type. Product code MG_T100_CPP enters through
                    // the first group whatever its family.
                    When(c => (c.CoverageType == CoverageType.Coverage
                             && IsApplicable(c)
                             && ValidationPoliceMontantMaximal(c)
                             && (c.ProductCode == Constants.CoverageProductCode.MG_T100_CPP || _invaliditePolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees)))
                             || _maladiesGravesAffairesPolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees),
                        () =>
                            RuleFor(i => i)
                                .Cascade(CascadeMode.StopOnFirstFailure)
                                .Must(HasValidAgeForCoverageProducts)
                                .OverridePropertyName("Coverage")
                                .WithMessage("InsuredCoverageHasValidAgeForCovProducts")
                                .WithState(GetInsuredCoverageValidatorStateForAgeAndCovProducts)

                                .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                                .WithMessage("LimiteAgeGRP_T65")
                                .OverridePropertyName("Coverage")
                                .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                                .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                                .WithMessage("LimiteAgeGRP_T75")
                                .OverridePropertyName("Coverage")
                                .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                                .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))
                                .WithMessage("LimiteAgeGRP_T75CPP")
                                .OverridePropertyName("Coverage")
                                .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))

                                .Must(Validation_304_308_ParDefaut)
                                .WithMessage("CoverageHasAmountMinMax")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
                                .Must(Validation_304_308_MaladieGrave)
                                .WithMessage("CoverageHasAmountMinMaxMaladieGrave")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
                                .Must(Validation_304_308_Invalidite)
                                .WithMessage("CoverageHasAmountMinMaxInvalidite")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge));
                });

            RuleSet("ValidationChangementProduitOuMontantContexte_5_3_5",
                    () =>
                    {
                        // Unlike the matching chains in InsuredCoverageIsEligibleForCovProducts,
                        // this gate has no ValidationPoliceMontantMaximal test. Term and
                        // whole-life families share one chain here. It includes the GRP age limits
                        // and preferred class but not class coherence or general eligibility. In
                        // the business critical-illness and invalidité block that follows, Coverage
                        // and IsApplicable are required for both families.
                        When(c => c.CoverageType == CoverageType.Coverage &&
                                  IsApplicable(c) &&
                                  ((_termPolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees)) ||
                                   _wholeLifePolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees)),
                            () =>
                                RuleFor(i => i)
                                    .Cascade(CascadeMode.StopOnFirstFailure)
                                    .Must(HasValidAgeForCoverageProducts)
                                        .OverridePropertyName("Coverage")
                                        .WithMessage("InsuredCoverageHasValidAgeForCovProducts")
                                        .WithState(GetInsuredCoverageValidatorStateForAgeAndCovProducts)
                                    .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                                            .WithMessage("LimiteAgeGRP_T65")
                                            .OverridePropertyName("Coverage")
                                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                                    .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                                            .WithMessage("LimiteAgeGRP_T75")
                                            .OverridePropertyName("Coverage")
                                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                                    .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))
                                            .WithMessage("LimiteAgeGRP_T75CPP")
                                            .OverridePropertyName("Coverage")
                                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))
                                    .Must(HasValidGenderForCoverageProducts)
                                        .OverridePropertyName("Coverage")
                                        .WithMessage("InsuredCoverageHasValidGenderForCovProducts")
                                        .WithState(GetCoverageValidatorState)
                                    .Must(HasValidTobaccoPremiumBasisForCoverageProducts)
                                        .OverridePropertyName("Coverage")
                                        .WithMessage("InsuredCoverageHasValidTobaccoPremiumBasisForCoverageProducts")
                                        .WithState(GetCoverageValidatorState)
                                    .Must(InsuredCoverageClassPrefIsValid)
                                        .OverridePropertyName("Coverage")
                                        .WithMessage("InsuredCoverageClassPrefIsValid")
                                        .WithState(GetInsuredCoverageValidatorStateForInsuredCoverageClassPrefIsValid)
                                    .Must(Validation_304_308_ParDefaut)
                                        .WithMessage("CoverageHasAmountMinMax")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
                                    .Must(Validation_304_308_MaladieGrave)
                                        .WithMessage("CoverageHasAmountMinMaxMaladieGrave")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
                                    .Must(Validation_304_308_Invalidite)
                                        .WithMessage("CoverageHasAmountMinMaxInvalidite")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge));

                        //Protection PA (MG et Invalidité)
                        When(c => c.CoverageType == CoverageType.Coverage && IsApplicable(c) &&
                                  (_maladiesGravesAffairesPolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees) || _invaliditePolicyProductTypes.Contains(_serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees)),
                            () =>
                                RuleFor(i => i)
                                    .Cascade(CascadeMode.StopOnFirstFailure)
                                    .Must(HasValidAgeForCoverageProducts)
                                        .OverridePropertyName("Coverage")
                                        .WithMessage("InsuredCoverageHasValidAgeForCovProducts")
                                        .WithState(GetInsuredCoverageValidatorStateForAgeAndCovProducts)
                                    .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                                            .WithMessage("LimiteAgeGRP_T65")
                                            .OverridePropertyName("Coverage")
                                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG50ANS_MGASSMAINTENUEFAMILI))
                                    .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                                            .WithMessage("LimiteAgeGRP_T75")
                                            .OverridePropertyName("Coverage")
                                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI))
                                    .Must(c => _validationsCommunes.EstMG_BonProduit_ET_ValiderLimiteAgeSelonPresenceGRP(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))
                                            .WithMessage("LimiteAgeGRP_T75CPP")
                                            .OverridePropertyName("Coverage")
                                            .WithState(c => ObtenirParametresPourMauvaisAge(c, CoverageProductCode.MG60ANS_MGASSMAINTENUEFAMILI_CONJ))
                                    .Must(Validation_304_308_ParDefaut)
                                        .WithMessage("CoverageHasAmountMinMax")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
                                    .Must(Validation_304_308_MaladieGrave)
                                        .WithMessage("CoverageHasAmountMinMaxMaladieGrave")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge)
                                    .Must(Validation_304_308_Invalidite)
                                        .WithMessage("CoverageHasAmountMinMaxInvalidite")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorStateAmountMinMaxVariationMontantParAge));

                    });

            // Preferred-class check for proposals on Coverage-type coverages, using its own
            // proposal state builder.
            RuleSet("IllustrationValidePourPropo",
                    () =>
                        {
                            When(c => c.CoverageType == CoverageType.Coverage,
                                () =>
                                    RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(HasValidInsuredPreferredClass)
                                        .WithMessage("CoverageHasInsuredUnderWritingClassValidePourPropo")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorPourProposState));
                        });

            // The state names the required multiple, read from the OptionAutonomie guarantee
            // definition by ValidationMessageOptionAutonomieMontantDoitEtreDuBonMultiple.
            RuleSet("OptionAutonomieMontantDoitEtreDuBonMultiple",
                    () =>
					{
                    // Runs only when a child coverage has product code OptionAutonomie. An empty
                    // ChildCoverages list skips the rule, because Any returns false.
                    When(c => c.ChildCoverages.Any(a=>a.ProductCode==CoverageProductCode.OptionAutonomie),
                                () =>
                                    RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(OptionAutonomieMontantDoitEtreDuBonMultiple)
                                        .WithMessage("OptionAutonomieMontantDoitEtreDuBonMultiple")
                                        .OverridePropertyName("Coverage")
                                        .WithState(ValidationMessageOptionAutonomieMontantDoitEtreDuBonMultiple));
					});

            // This set and the next share the same Coverage gate and state builder but are separate
            // sets. Each runs only when requested by name.
            RuleSet("MaladieGraveUneSeuleOptionGAVouGRPD",
                    () =>
					{
                        When(c => c.CoverageType == CoverageType.Coverage,
                                () =>
                                    RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(MaladieGraveUneSeuleOptionGAVouGRPD)
                                        .WithMessage("MaladieGraveUneSeuleOptionGAVouGRPD")
                                        .OverridePropertyName("Coverage")
                                        .WithState(x => GetValidationMessage(x)));
					});

            RuleSet("MaladieGraveUneSeuleOptionAutonomieOuSante",
                    () =>
                    {
                        When(c => c.CoverageType == CoverageType.Coverage,
                                () =>
                                    RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(MaladieGraveUneSeuleOptionAutonomieOuSante)
                                        .WithMessage("MaladieGraveUneSeuleOptionAutonomieOuSante")
                                        .OverridePropertyName("Coverage")
                                        .WithState(x => GetValidationMessage(x)));
                    });

            // This gate reads the coverage's own EstCotationSpeciale flag, whereas the family
            // lookups read the flag on the policy; only specially quoted coverages have their
            // premium adjustment percentage bounded.
            RuleSet("CottationSpecialePourcentageAjustementPrimeMinMax",
                    () =>
                        {
                            When(c => c.EstCotationSpeciale,
                                () =>
                                    RuleFor(c => c)
                                        .Cascade(CascadeMode.Continue)
                                        .Must(PourcentageAjustementPrimeMinMax)
                                        .WithMessage("CottationSpecialePourcentageAjustementPrimeMinMax")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCottationSpecialeValidatorState));
                        });

            // Duration counterpart of the premium adjustment check, under the same special-quote
            // gate and state builder.
            RuleSet("CottationSpecialeDureeAjustementPrimeMinMax",
                    () =>
                        {
                            When(c => c.EstCotationSpeciale,
                                () =>
                                RuleFor(c => c)
                                    .Cascade(CascadeMode.Continue)
                                    .Must(DureeAjustementPrimeMinMax)
                                    .WithMessage("CottationSpecialeDureeAjustementPrimeMinMax")
                                    .OverridePropertyName("Coverage")
                                    .WithState(GetCottationSpecialeValidatorState));
                        });

            // Commission adjustment counterpart, again gated only by the coverage's special-quote
            // flag and with no coverage-type test.
            RuleSet("CottationSpecialePoucentageAjustementCommissionMinMax",
                    () =>
                        {
                            When(c => c.EstCotationSpeciale,
                                  () =>
                                  RuleFor(c => c)
                                      .Cascade(CascadeMode.Continue)
                                      .Must(PoucentageAjustementCommissionMinMax)
                                      .WithMessage("CottationSpecialePoucentageAjustementCommissionMinMax")
                                      .OverridePropertyName("Coverage")
                                      .WithState(GetCottationSpecialeValidatorState));
                        });

            // Adds the Coverage type to the special-quote gate, which the three sets above do not
            // test.
            RuleSet("CotationSpecialeCodeDePlanValide",
                    () =>
                        {
                            When(c => c.CoverageType == CoverageType.Coverage
                                && c.EstCotationSpeciale,
                                  () =>
                                  RuleFor(c => c)
                                        .Must(CodeDePlanEstValide)
                                            .WithMessage("CotationSpecialeCodeDePlanValide")
                                            .OverridePropertyName("Coverage")
                                            .WithState(GetCotationSpecialeErreurCotationSpeciale));
                        });

            // All five tests must hold. EstChoixHeureSemaine(c, 0) is true only when an hours
            // choice is present and equal to 0; a missing choice or a value such as 5 gives false,
            // so the gate still passes. A profession class of X or CI skips the rule.
            RuleSet("ValiderPeriodeAttenteCongeParentalProprio",
                    () =>
                    {
                        When(c => c.Policy.PolicyProductCode == "1037400004" &&
                                  c.CoverageType == CoverageType.Coverage &&
                                  _serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees == PolicyProductType.OLI_PRODTYPE_SOLO_PROPRIO &&
                                  !EstClasseProfessionXouCI(c) &&
                                  !EstChoixHeureSemaine(c, 0)
                             , () =>
                                 RuleFor(i => i)
                                     .Must(c => ValiderPeriodeAttenteCongeParentalProprio(c))
                                     .WithMessage("ValiderPeriodeAttenteCongeParentalProprio")
                                     .OverridePropertyName("Coverage")
                                     .WithState(x => GetValidationMessage(x))
                        );

                    });
            // Same gate as the parental-leave set, except that the family must be
            // PolicyProductType.Pregnant.
            RuleSet("ValiderPeriodeAttenteFemmeEnceinte",
                    () =>
                    {
                        When(c => c.Policy.PolicyProductCode == "1037400004" &&
                                  c.CoverageType == CoverageType.Coverage &&
                                  _serviceProduitProtection.ObtenirFamille(c.ProductCode, ((IPAPolicyEx)c.Policy).EstCotationSpeciale).Donnees == PolicyProductType.Pregnant &&
                                  !EstClasseProfessionXouCI(c) &&
                                  !EstChoixHeureSemaine(c, 0)
                             , () =>
                                 RuleFor(i => i)
                                     .Must(c => ValiderPeriodeAttenteFemmeEnceinte(c))
                                     .WithMessage("ValiderPeriodeAttenteFemmeEnceinte")
                                     .OverridePropertyName("Coverage")
                                     .WithState(x => GetValidationMessage(x))
                        );

                    });
            // Applies to Coverage-type coverages of product 1037400004. The predicate reads the
            // multiple from the product's invalidité settings, and a multiple of 0 always passes.
            RuleSet("InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple",
                    () =>
					{
                        When(c => c.Policy.PolicyProductCode == "1037400004" && c.CoverageType == CoverageType.Coverage,
							    () =>
								    RuleFor(c => c)
									    .Cascade(CascadeMode.Continue)
									    .Must(InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple)
									    .WithMessage("InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple")
									    .OverridePropertyName("Coverage")
									    .WithState(ValidationMessageInvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple));
					});

            // Gate covers the solo proprio and solo assurance salaire families, with no
            // coverage-type test.
            RuleSet("InvaliditeValiderPeriodeIndemnisation",
                    () =>
					{
                        When(c=>EstSoloProprioOuAssuranceSalaire(c),
                        () =>
                            RuleFor(c => c)
                                .Cascade(CascadeMode.Continue)
                                .Must(InvaliditeValiderPeriodeIndemnisation)
                                .WithMessage("InvaliditeValiderPeriodeIndemnisation")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorErrorState));
					});

            // Same gate as InvaliditeValiderPeriodeIndemnisation; as a separate set, either rule
            // can be requested alone.
            RuleSet("ValidationRegleIndemnisation2",
                    () =>
                        {
                            When(c => EstSoloProprioOuAssuranceSalaire(c),
                        () =>
                            RuleFor(i => i)
                                .Must(ValidationRegleIndemnisation2)
                                .WithMessage("ValidationRegleIndemnisation2")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorErrorState));
                        });

            // Assurance salaire family only, skipped for profession classes X and CI.
            RuleSet("PeriodeAttenteChoixHeuresSemaine2",
                    () =>
                        {
                            When(c => EstSoloAssuranceSalaire(c) && !EstClasseProfessionXouCI(c),
                        () =>
                            RuleFor(i => i)
                                .Must(PeriodeAttenteChoixHeuresSemaine2)
                                .WithMessage("PeriodeAttenteChoixHeuresSemaine2")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorErrorState));
                        });

            // Same gate as PeriodeAttenteChoixHeuresSemaine2, paired with the third hours-per-week
            // predicate.
            RuleSet("PeriodeAttenteChoixHeuresSemaine3",
                    () =>
                        {
                            When(c => EstSoloAssuranceSalaire(c) && !EstClasseProfessionXouCI(c),
                        () =>
                            RuleFor(i => i)
                                .Must(PeriodeAttenteChoixHeuresSemaine3)
                                .WithMessage("PeriodeAttenteChoixHeuresSemaine3")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorErrorState));
                        });

            RuleSet("PeriodeIndemnisationAssureEnceinte",
                    () =>
                    {
                        // Adds the Coverage type, a profession class outside X and CI, and
                        // EstChoixHeureSemaine(c, 0) false on top of the solo gate.
                        When(c => c.CoverageType == CoverageType.Coverage && EstSoloProprioOuAssuranceSalaire(c) && !EstClasseProfessionXouCI(c) && !EstChoixHeureSemaine(c, 0),
                    () =>
                        RuleFor(i => i)
                            .Must(PeriodeIndemnisationAssureEnceinte)
                            .WithMessage("PeriodeIndemnisationAssureEnceinte")
                            .OverridePropertyName("Coverage")
                            .WithState(GetCoverageValidatorErrorState));
                    });

            // Solo proprio family only; the solo assurance salaire family does not enter this set.
            RuleSet("PreneurEntreprisePeriodeIndemnisation",
                    () =>
                        {
                            When(c => EstSoloProprio(c),
                        () =>
                            RuleFor(i => i)
                                .Must(PreneurEntreprisePeriodeIndemnisation)
                                .WithMessage("PreneurEntreprisePeriodeIndemnisation")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorErrorState));
                        });

            // Requires the essentiel family and an admissibility choice present and equal to 7; a
            // missing choice makes EstChoixAdmissibiliteEssentiel false and skips the rule.
            RuleSet("ValiderSommeRenteSoloEssentiel",
                    () =>
                        {
                            When(c => ( EstSoloEssentiel(c) && EstChoixAdmissibiliteEssentiel(c, 7)),
                        () =>
                            RuleFor(i => i)
                                .Must(ValiderSommeRenteSoloEssentiel)
                                .WithMessage("ValiderSommeRenteSoloEssentiel")
                                .OverridePropertyName("Coverage")
                                .WithState(GetCoverageValidatorStateForSommeRenteSoloEssentiel));
                        });

            // Applies to any essentiel coverage, without the admissibility-choice test used by the
            // neighbouring sets.
            RuleSet("InvaliditeSoloEssentielValiderPeriodeIndemnisation",
                    () =>
                    {
                        When(c => EstSoloEssentiel(c),
                            () =>
                                RuleFor(c => c)
                                    .Cascade(CascadeMode.Continue)
                                    .Must(InvaliditeSoloEssentielValiderPeriodeIndemnisation)
                                        .WithMessage("InvaliditeSoloEssentielValiderPeriodeIndemnisation")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorErrorState));
                    });

            // The gate selects essentiel coverages with choice 7, a final essentiel class of J or
            // 5B, and PeriodeIndemnisation C; the rule then requires the insured's age to pass
            // ValiderAgeAssure with 18 and 64.
            RuleSet("PeriodeIndemnisationClasseProfessionnelle",
                    () =>
                        {
                            When(c => EstSoloEssentiel(c) && EstChoixAdmissibiliteEssentiel(c, 7) && EstClasseProfessionEssentiel(c, new[] { "J", "5B" }) && c.PeriodeIndemnisation == "C",
                        () =>
                            RuleFor(c => c)
                                .Must(c => ValiderAgeAssure(c, 18, 64))
                                    .WithMessage("PeriodeIndemnisationClasseProfessionnelle")
                                    .OverridePropertyName("Coverage")
                                    .WithState(GetCoverageValidatorErrorState));
                        });

            // Same pattern for PeriodeIndemnisation 5 on an accident protection: the age must pass
            // ValiderAgeAssure with 65 and 69.
            RuleSet("PeriodeIndemnisationAgeAssureAccident",
                    () =>
                        {
                            When(c => EstSoloEssentiel(c) && EstChoixAdmissibiliteEssentiel(c, 7) && c.PeriodeIndemnisation == "5" && EstProtectionAccidentSoloEssentiel(c),
                        () =>
                            RuleFor(c => c)
                                .Must(c => ValiderAgeAssure(c, 65, 69))
                                    .WithMessage("PeriodeIndemnisationAgeAssureAccident")
                                    .OverridePropertyName("Coverage")
                                    .WithState(GetCoverageValidatorErrorState));
                        });

            // For PeriodeIndemnisation C on a maladie protection the bounds are 60 and 64. A
            // coverage that also matches PeriodeIndemnisationClasseProfessionnelle is checked
            // against both ranges when both sets are requested.
            RuleSet("PeriodeIndemnisationAgeAssureMaladie",
                    () =>
                        {
                            When(c => EstSoloEssentiel(c) && EstChoixAdmissibiliteEssentiel(c, 7) && c.PeriodeIndemnisation == "C" && EstProtectionMaladieSoloEssentiel(c),
                        () =>
                            RuleFor(c => c)
                                .Must(c => ValiderAgeAssure(c, 60, 64))
                                    .WithMessage("PeriodeIndemnisationAgeAssureMaladie")
                                    .OverridePropertyName("Coverage")
                                    .WithState(GetCoverageValidatorErrorState));
                        });

            // Applies to every coverage of product 1037400004, whatever its coverage type or
            // family.
            RuleSet("ValiderIntegritePeriodeIndemnisation",
                    () =>
					{
                        When(c => c.Policy.PolicyProductCode == "1037400004",
                                () =>
                                    RuleFor(c => c)
                                        .Must(ValiderIntegritePeriodeIndemnisation)
                                        .WithMessage("ValiderIntegritePeriodeIndemnisation")
                                        .OverridePropertyName("Coverage")
                                        .WithState(GetCoverageValidatorErrorState));
					});

            // Same product-only gate as the indemnity-period integrity set, here for the waiting
            // period.
            RuleSet("ValiderIntegritePeriodeAttente",
                () =>
				{
                    When(c => c.Policy.PolicyProductCode == "1037400004",
                            () =>
                                RuleFor(c => c)
                                    .Must(ValiderIntegritePeriodeAttente)
                                    .WithMessage("ValiderIntegritePeriodeAttente")
                                    .OverridePropertyName("Coverage")
                                    .WithState(GetCoverageValidatorErrorState));
				});
         }
        /// <summary>
        /// Family set used by the term gates through Contains. A HashSet keeps one copy of a
        /// repeated member, so membership means the family is OLI_PRODTYPE_TERM. Although it is
        /// typed as IEnumerable, Enumerable.Contains still uses the set's own lookup through
        /// ICollection.
        /// </summary>
        private static readonly IEnumerable<PolicyProductType> _termPolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.OLI_PRODTYPE_TERM,
                PolicyProductType.OLI_PRODTYPE_TERM
            });

        /// <summary>
        /// Whole-life family set, built the same way; membership means the family is
        /// OLI_PRODTYPE_WL.
        /// </summary>
        private static readonly IEnumerable<PolicyProductType> _wholeLifePolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.OLI_PRODTYPE_WL,
                PolicyProductType.OLI_PRODTYPE_WL
            });

        /// <summary>
        /// Business critical-illness family; in the InsuredCoverageIsEligibleForCovProducts set,
        /// this family alone is enough to enter the last chain.
        /// </summary>
        private static readonly IEnumerable<PolicyProductType> _maladiesGravesAffairesPolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.OLI_PRODTYPE_MG_AFFAIRES
            });

        /// <summary>
        /// The three invalidité families; EstSoloProprio, EstSoloAssuranceSalaire and
        /// EstSoloEssentiel test the same three one at a time.
        /// </summary>
        private static readonly IEnumerable<PolicyProductType> _invaliditePolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.OLI_PRODTYPE_SOLO_PROPRIO,
                PolicyProductType.OLI_PRODTYPE_SOLO_ASSURANCE_SALAIRE,
                PolicyProductType.OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL
            });

        /// <summary>
        /// Single-family set for OLI_PRODTYPE_SOINS_SANTE, built like the sets above.
        /// </summary>
        private static readonly IEnumerable<PolicyProductType> _soinsSantePolicyProductTypes =
            new HashSet<PolicyProductType>(new[]
            {
                PolicyProductType.OLI_PRODTYPE_SOINS_SANTE
            });

        /// <summary>
        /// Builds the error state for the OptionAutonomie multiple rule: the coverage id, the
        /// coverage number plus one, type Effect, and the required multiple as the only limit,
        /// formatted with C0 (currency without decimals) in the current culture.
        /// </summary>
        private FendeVan.Core.Workflows.Validation.Common.ValidationMessage ValidationMessageOptionAutonomieMontantDoitEtreDuBonMultiple(IPACoverageEx option)
        {
            // The lookup passes the OptionAutonomie code explicitly, because the coverage given
            // here is the parent whose child coverage carries that code.
            IPAGarantieComp iPAGarantieComp = this._serviceProduitGarantie.ObtenirIPAGarantieComp(option.Policy.PolicyProductCode, CoverageProductCode.OptionAutonomie, ((IPAPolicyEx)option.Policy).EstCotationSpeciale).Donnees;
            return new FendeVan.Core.Workflows.Validation.Common.ValidationMessage()
            {
                EntityId = option.CoverageId,
                EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
                EntityInfo = this._serviceUtilitaireIllustration.ObtenirNoCouverture(option).Donnees.GetValueOrDefault() + 1,
                Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Effect,
                Limits = new List<object>()
        {
          iPAGarantieComp.IPAMultipleMontantProtection.ToString("C0", CultureInfo.CurrentCulture)
        }
            };
        }

        /// <summary>
        /// Passes when the product's invalidité multiple is 0 or when the amount is an exact
        /// multiple of it.
        /// </summary>
        private bool InvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple(
          FendeVan.Core.Models.Coverage protection)
        {
            // The as cast gives null when the product's extension is of another type, and the next
            // line then dereferences it, so the product must carry an
            // IPACoverageProductOLifEExtension.
            IPACoverageProductOLifEExtension oLifEExtension = this._serviceProduitProtection.ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees.OLifEExtension as IPACoverageProductOLifEExtension;
            int invaliditeMultipleMontantProtection = oLifEExtension.IPAFamilleProduit.IPAInvalidite.IPAMultipleMontantProtection;
            // A multiple of 0 means there is no constraint; returning true here also avoids a
            // modulo by zero.
            if (invaliditeMultipleMontantProtection != 0)
            {
              // Only the first case transaction's amount is tested, and First throws
              // InvalidOperationException if there is none. Example: with multiple 100, an amount
              // of 2550 leaves remainder 50 and fails, while 2500 passes.
              var currentValue = protection.CaseTransactions.First().Amount;
          
                return currentValue % invaliditeMultipleMontantProtection == 0;
            }
            return true;
        }

        /// <summary>
        /// Builds the state for the monthly-annuity multiple rule; it re-reads the same multiple as
        /// the predicate so that the message shows the value that was enforced.
        /// </summary>
        private FendeVan.Core.Workflows.Validation.Common.ValidationMessage ValidationMessageInvaliditeMontantRenteMensuelleDoitEtreDuBonMultiple(
          FendeVan.Core.Models.Coverage protection)
        {
            IPACoverageProductOLifEExtension oLifEExtension = this._serviceProduitProtection.ObtenirProduit(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees.OLifEExtension as IPACoverageProductOLifEExtension;
            int invaliditeMultipleMontantProtection = oLifEExtension.IPAFamilleProduit.IPAInvalidite.IPAMultipleMontantProtection;
            // EntityInfo is the number from ObtenirNoCouverture plus one; a null number becomes 0
            // through GetValueOrDefault, which gives 1.
            return new FendeVan.Core.Workflows.Validation.Common.ValidationMessage()
            {
                EntityId = protection.CoverageId,
                EntityType = FendeVan.Core.Infrastructure.Types.Enums.EntityType.Coverage,
                EntityInfo = this._serviceUtilitaireIllustration.ObtenirNoCouverture(protection).Donnees.GetValueOrDefault() + 1,
                Type = FendeVan.Core.Infrastructure.Types.Enums.ValidationMessageType.Effect,
                Limits = new List<object>()
        {
          invaliditeMultipleMontantProtection.ToString("C0", CultureInfo.CurrentCulture)
        }
            };
        }

        /// <summary>
        /// Fails only when the professional record says EstParental is true and PeriodeAttente is E
        /// or G; a missing record, or EstParental null or false, passes.
        /// </summary>
        private static bool ValiderPeriodeAttenteCongeParentalProprio(
          IPACoverageEx protection)
        {
            RenseignementProfessionnel professionnel = CoverageValidator.ObtenirRenseignementProfessionnel(protection);
            // The ternary maps a parental record to 1 and everything else, including a missing
            // record, to 0, so the first operand simply means EstParental is true.
            if ((professionnel != null ? (professionnel.EstParental.GetValueOrDefault() ? 1 : 0) : 0) != 0 && (protection.PeriodeAttente == "E" || protection.PeriodeAttente == "G"))
                return false;
            return true;
        }

        /// <summary>
        /// Same shape as the parental-leave check with a wider list: E, F, G and J fail for a
        /// parental record, and any other period, or a non-parental or missing record, passes.
        /// </summary>
        private static bool ValiderPeriodeAttenteFemmeEnceinte(
          IPACoverageEx protection)
        {
            // ?. yields null for a missing record, and GetValueOrDefault turns that null into
            // false, so the method returns true early.
            if (!(CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.EstParental).GetValueOrDefault())
                return true;
            if (protection.PeriodeAttente != "E" && protection.PeriodeAttente != "F" && (protection.PeriodeAttente != "G" && protection.PeriodeAttente != "J"))
                return true;
            return false;
        }

        /// <summary>
        /// Each family helper below makes its own ObtenirFamille call, so a gate that combines
        /// several helpers repeats the lookup.
        /// </summary>
        private bool EstSoloProprioOuAssuranceSalaire(IPACoverageEx coverage)
        {
            return this.EstFamille(coverage, PolicyProductType.OLI_PRODTYPE_SOLO_PROPRIO, PolicyProductType.OLI_PRODTYPE_SOLO_ASSURANCE_SALAIRE);
        }

        private bool EstSoloProprio(IPACoverageEx protection)
        {
            return this.EstFamille(protection, PolicyProductType.OLI_PRODTYPE_SOLO_PROPRIO);
        }

        private bool EstSoloEssentiel(IPACoverageEx protection)
        {
            return this.EstFamille(protection, PolicyProductType.OLI_PRODTYPE_INVALIDITE_ASSURANCE_ESSENTIEL);
        }

        private bool EstSoloAssuranceSalaire(IPACoverageEx protection)
        {
            return this.EstFamille(protection, PolicyProductType.OLI_PRODTYPE_SOLO_ASSURANCE_SALAIRE);
        }

        /// <summary>
        /// True when the coverage's family is one of the given families; an empty familles array
        /// always gives false.
        /// </summary>
        private bool EstFamille(
          IPACoverageEx protection,
          params PolicyProductType[] familles)
        {
            // The direct cast to IPAPolicyEx throws when the policy is another type, unlike
            // ObtenirRenseignementProfessionnel, which uses as and yields null.
            return familles.Contains<PolicyProductType>(this._serviceProduitProtection.ObtenirFamille(protection.ProductCode, ((IPAPolicyEx)protection.Policy).EstCotationSpeciale).Donnees);
        }

        /// <summary>
        /// A missing professional record or profession yields a null class, which is not in the
        /// array, so the result is false and the X/CI exclusions in the gates let the coverage
        /// through.
        /// </summary>
        private bool EstClasseProfessionXouCI(
          FendeVan.Core.Models.Coverage protection)
        {
            string classeProfession = CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.Profession?.ClasseProfession;
            // String Contains uses ordinal, case-sensitive equality, so values such as x or Ci do
            // not match.
            return this._classesProfessionXouCi.Contains<string>(classeProfession);
        }

        /// <summary>
        /// Compares the final essentiel class by exact string match; a missing record yields null,
        /// which is not in the given classes, so the result is false.
        /// </summary>
        private static bool EstClasseProfessionEssentiel(
          FendeVan.Core.Models.Coverage protection,
          params string[] classesProfessionEssentiel)
        {
            return classesProfessionEssentiel.Contains<string>(CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.ClasseEssentielFinale());
        }

        /// <summary>
        /// Requires the hours choice to exist and to equal the argument; without the HasValue test,
        /// a null choice would match 0, because GetValueOrDefault returns 0.
        /// </summary>
        private static bool EstChoixHeureSemaine(
          FendeVan.Core.Models.Coverage protection,
          int choixHeureSemaine)
        {
            int? heureSemaine = CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.ChoixHeureSemaine;
            // Trace with argument 0: a null choice gives 0 == 0, true, but HasValue is false, so
            // the result is false; a stored 0 gives true; a stored 40 gives false.
            return choixHeureSemaine == heureSemaine.GetValueOrDefault() && heureSemaine.HasValue;
        }

        private static bool EstChoixAdmissibiliteEssentiel(
          FendeVan.Core.Models.Coverage protection,
          int choixAdmissibiliteEssentiel)
        {
            int? essentielChoixAdmissibilite = CoverageValidator.ObtenirRenseignementProfessionnel(protection)?.ChoixAdmissibiliteEssentiel;
            // Same pattern for the admissibility choice. With argument 7, a null choice gives 7 ==
            // 0, false, and a stored 7 gives true.
            return choixAdmissibiliteEssentiel == essentielChoixAdmissibilite.GetValueOrDefault() && essentielChoixAdmissibilite.HasValue;
        }

        /// <summary>
        /// Uses as, so a policy of another type or a null policy yields null instead of throwing;
        /// each caller shown handles that null through ?. or GetValueOrDefault.
        /// </summary>
        private static RenseignementProfessionnel ObtenirRenseignementProfessionnel(
          FendeVan.Core.Models.Coverage protection)
        {
            return (protection.Policy as IPAPolicyEx)?.RenseignementProfessionnel;
        }
    }
}
