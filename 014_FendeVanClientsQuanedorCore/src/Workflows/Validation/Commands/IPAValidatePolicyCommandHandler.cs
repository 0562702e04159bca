/*
 * Validates one stored policy and reports the outcome. HandleAsync loads the policy and its
 * related records from the BusinessWorkflow schema. It runs each group of entities through its
 * FluentValidation validators, filtered by a rule set selector, and merges all the resulting
 * validation tasks into one list. A helper turns those results into messages, and the response's
 * validity flag is derived from them. Validators and selectors are built once in the constructor
 * and reused on every call, and the policy's product code picks at most one extra record to
 * validate.
 */
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Extensions;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Rules;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Core.Engines.Validation;
using FendeVan.Core.Engines.Validation.Extensions;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Commands
{
    /// <summary>
    /// Handles IPAValidatePolicyCommand through ShortBus and keeps its validator lists and
    /// selectors for the lifetime of the instance.
    /// </summary>
    public class IPAValidatePolicyCommandHandler : IAsyncRequestHandler<IPAValidatePolicyCommand, IPAValidatePolicyCommandResponse>
    {
        private readonly IIPAValidationResultHelper _validationResultHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        protected readonly IProtection _serviceProtection;

        /// <summary>
        /// Validator lists, one per entity group. Each is always passed together with the
        /// RulesetValidatorSelector built for the same group.
        /// </summary>
        private readonly IEnumerable<IValidator<IPAPolicyEx>> _policyValidators;
        private readonly IEnumerable<IValidator<Insured>> _insuredValidators;
        private readonly IEnumerable<IValidator<IPAEntreprise>> _entrepriseValidators;
        private readonly IEnumerable<IValidator<IPACoverageEx>> _coverageValidators;
        /// <summary>
        /// Has the same element type as _coverageValidators but comes from a different factory key.
        /// The CovOption and Option coverage groups both use it.
        /// </summary>
        private readonly IEnumerable<IValidator<IPACoverageEx>> _optionalBenefitValidators;
        private readonly IEnumerable<IValidator<InsuredCoverage>> _insuredCoverageValidator;
        private readonly IEnumerable<IValidator<IPAEpargne>> _epargneValidator;
        private readonly IEnumerable<IValidator<IPAParticipation>> _participationValidator;
        private readonly IEnumerable<IValidator<RenseignementProfessionnel>> _renseignementsProfessionnelsValidator;

        /// <summary>
        /// Each selector wraps the rule list for one entity group. The Option and CovOption groups
        /// get separate selectors even though they share one validator list.
        /// </summary>
        private readonly RulesetValidatorSelector _policyRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _insuredRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _entrepriseRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _coverageRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _covOptionRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _coverageOptionRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _insuredCoverageRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _participationRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _epargneRulesetValidatorSelector;
        private readonly RulesetValidatorSelector _renseignementsProfessionnelsRulesetValidatorSelector;

        public IPAValidatePolicyCommandHandler(
        IFendeVanDbContextFactory dbContextFactory,
        IFendeVanValidatorFactory validatorFactory,
        IIPAValidationRulesProvider validationRulesProvider,
        IIPAValidationResultHelper validationResultHelper,
        IProtection serviceProtection)
        {
            _dbContextFactory = dbContextFactory;
            _validationResultHelper = validationResultHelper;
            _serviceProtection = serviceProtection;

            // ToList materializes each factory result once, so every later validation enumerates
            // the same validator instances instead of asking the factory again.
            _policyValidators = validatorFactory.GetValidators<IPAPolicyEx>().ToList();
            _policyRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetPolicyValidationRules());
            _insuredValidators = validatorFactory.GetValidators<Insured>().ToList();
            _insuredRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetInsuredValidationRules());
            _renseignementsProfessionnelsValidator = validatorFactory.GetValidators<RenseignementProfessionnel>().ToList();
            _renseignementsProfessionnelsRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetRenseignementsProfessionnelsValidationRules());
            _entrepriseValidators = validatorFactory.GetValidators<IPAEntreprise>().ToList();
            _entrepriseRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetEntrepriseValidationRules());
            // The string argument picks between validator sets registered for IPACoverageEx.
            // "IPACoverageEx" serves main coverages, and "OptionalBenefit" serves both option
            // kinds.
            _coverageValidators = validatorFactory.GetValidators<IPACoverageEx>("IPACoverageEx").ToList();
            _coverageRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetCoverageValidationRules());
            _optionalBenefitValidators = validatorFactory.GetValidators<IPACoverageEx>("OptionalBenefit").ToList();
            _covOptionRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetOptionalBenefitValidationRules());
            _coverageOptionRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetCoverageOptionValidationRules());
            _insuredCoverageValidator = validatorFactory.GetValidators<InsuredCoverage>().ToList();
            _insuredCoverageRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetInsuredCoverageValidationRules());
            _epargneValidator = validatorFactory.GetValidators<IPAEpargne>().ToList();
            _epargneRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.GetEpargneValidationRules());
            _participationValidator = validatorFactory.GetValidators<IPAParticipation>().ToList();
            _participationRulesetValidatorSelector = new RulesetValidatorSelector(validationRulesProvider.ObtenirParticipationRegles());    
        }

        [LoggingAttribute]
        public virtual async Task<IPAValidatePolicyCommandResponse> HandleAsync(IPAValidatePolicyCommand command)
        {
            // PolicyId is copied into the response first, so the caller can match the reply even
            // when the policy is not found.
            var commandResponse = new IPAValidatePolicyCommandResponse { PolicyId = command.PolicyId };

            // The context is disposed at the end of this block, so loading, enumeration of the
            // validation sequences and the awaited helper call all happen while it is open.
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.BusinessWorkflow))
            {
                // Eager-loads coverages with their child coverages, case transactions and insured
                // coverages, plus insureds with participants and the product-specific records, in
                // one query. The entity graph handed to the validators therefore already holds
                // them.
                var policyEntities = await contexteBD.IPAPolicyEx.Where(p => p.PolicyId == command.PolicyId)
                    .Include(p => p.Coverages.Select(co => co.CaseTransactions))
                    .Include(p => p.Coverages.Select(co => co.ChildCoverages.Select(s2 => s2.CaseTransactions)))
                    .Include(p => p.Coverages.Select(co => co.InsuredCoverages.Select(x => x.Coverage)))
                    .Include(p => p.Insureds.Select(s => s.Participant))
                    .Include(p => p.Portfolio)
                    .Include(p => p.IPAEpargne)
                    .Include(p => p.IPAParticipation)
                    .Include(i => i.IPA_PersonnesMorales)                    
                    .Include(i => i.RenseignementProfessionnel)
                    .ToListAsync();

                // When no row matches, the response carries only the journal_004 error. IsValid
                // keeps its default false, and ValidationMessages is not assigned.
                if (!policyEntities.Any())
                {
                    commandResponse.Messages.Add(new Message("journal_004", MessageSeverity.Error, "Identifiant de la police en cours de traitement est invalide"));
                    return commandResponse;
                }

                // Only the first match is validated; any further rows returned by the query are
                // ignored.
                var policyEntity = policyEntities.First();
                // OfType keeps only IPACoverageEx coverages for the three type-based groups. The
                // insured-coverage group below walks every entry in Coverages instead.
                var protections = policyEntity.Coverages.OfType<IPACoverageEx>().ToList();

                // Each group contributes a sequence of validation tasks. Union concatenates them
                // and drops any task object that appears twice, and ToList forces every sequence
                // to be enumerated here, inside the context. For example, a policy with two
                // Coverage entries and one Option entry sends two entities to the coverage
                // validators. It sends one entity to the optional-benefit validators with the
                // coverage-option selector.
                var resultatsValidation = 
                    policyEntity.ValidateEntityAsync(_policyValidators, _policyRulesetValidatorSelector)
                                .Union(policyEntity.Insureds.ValidateEntitiesAsync(_insuredValidators, _insuredRulesetValidatorSelector))
                                .Union(policyEntity.IPA_PersonnesMorales.ValidateEntitiesAsync(_entrepriseValidators, _entrepriseRulesetValidatorSelector))                                             
                                .Union(protections.Where(c => c.CoverageType == CoverageType.Coverage).ValidateEntitiesAsync(_coverageValidators, _coverageRulesetValidatorSelector))
                                .Union(protections.Where(c => c.CoverageType == CoverageType.CovOption).ValidateEntitiesAsync(_optionalBenefitValidators, _covOptionRulesetValidatorSelector))
                                .Union(protections.Where(c => c.CoverageType == CoverageType.Option).ValidateEntitiesAsync(_optionalBenefitValidators, _coverageOptionRulesetValidatorSelector))
                                .Union(policyEntity.Coverages.SelectMany(s => s.InsuredCoverages).ValidateEntitiesAsync(_insuredCoverageValidator, _insuredCoverageRulesetValidatorSelector))                                
                                .Union(ObtenirResultatsSpecifiquesPlateForme(policyEntity))
                                .ToList();

                // The helper receives the collected tasks and asynchronously returns the errors.
                // These are then converted to messages, and EstValide decides validity from those
                // messages together with the policy's EstCotationSpeciale flag.
                var erreursValidation = await _validationResultHelper.GetValidationErrorsAsync(resultatsValidation);

                commandResponse.ValidationMessages = _validationResultHelper.ConvertToValidationMessages(erreursValidation);
                commandResponse.IsValid = commandResponse.ValidationMessages.EstValide(policyEntity.EstCotationSpeciale);

                return commandResponse;
            }
        }

        /// <summary>
        /// Adds at most one product-specific validation group, chosen by PolicyProductCode. Any
        /// code not listed, including null, yields an empty sequence, so the Union above adds
        /// nothing.
        /// </summary>
        public IEnumerable<Task<ValidationResult>> ObtenirResultatsSpecifiquesPlateForme(IPAPolicyEx policyEntity)
        {
            switch (policyEntity.PolicyProductCode)
            {
                // Each case validates a single record hanging off the policy with its own
                // validator list and selector. The other two product-specific records are not
                // validated for that product.
                case "1037400002":
                    return   ObtenirValidationsVU(_epargneValidator, policyEntity);
                case "1037400003":
                    return ObtenirValidationsParticipante(_participationValidator, policyEntity);
                case "1037400004":
                    return ObtenirValidationsInvalidite(_renseignementsProfessionnelsValidator, policyEntity);
                default:
                    return  Enumerable.Empty<Task<ValidationResult>>();
            }
        }

        /// <summary>
        /// The three helpers below differ only in which record and selector they use. The validator
        /// list arrives as a parameter, while the selector is read from the matching field.
        /// </summary>
        private IEnumerable<Task<ValidationResult>> ObtenirValidationsInvalidite(IEnumerable<IValidator<RenseignementProfessionnel>> renseignementsProfessionnelsValidator,
            IPAPolicyEx policyEntity)
        {
            return policyEntity.RenseignementProfessionnel.ValidateEntityAsync(renseignementsProfessionnelsValidator, _renseignementsProfessionnelsRulesetValidatorSelector);
        }

        private IEnumerable<Task<ValidationResult>> ObtenirValidationsParticipante(IEnumerable<IValidator<IPAParticipation>> participationValidator, IPAPolicyEx policyEntity)
        {
            return policyEntity.IPAParticipation.ValidateEntityAsync(participationValidator, _participationRulesetValidatorSelector);
        }

        private IEnumerable<Task<ValidationResult>> ObtenirValidationsVU(IEnumerable<IValidator<IPAEpargne>> epargneValidator, IPAPolicyEx policyEntity)
        {
            return policyEntity.IPAEpargne.ValidateEntityAsync(epargneValidator, _epargneRulesetValidatorSelector);
        }
    }
}
