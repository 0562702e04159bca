/*
 * Validates one or many entities and reports the failures as ValidationMessage objects. It also
 * maps entity types to the validators a factory provides. The ValidateEntityAsync extension on
 * each entity yields validation tasks. The result helper awaits those tasks, gathers the failures
 * and converts them. The validator lookup turns a CLR type into an EntityType by name, then
 * chooses the model type whose validators the factory returns for the given rule sets.
 */
using FluentValidation;
using FluentValidation.Results;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Validation.Helpers
{
    [Bind]
    public class ValidationHelper : IValidationHelper
    {

        private readonly IValidationResultHelper _validationResultHelper;
        private readonly IValidatorFactory _validatorFactory;

        public ValidationHelper(IValidationResultHelper validationResultHelper,IValidatorFactory validatorFactory)
        {
            _validationResultHelper = validationResultHelper;
            _validatorFactory = validatorFactory;
        }

        public async Task<List<ValidationMessage>> ValidateEntityAsync(object entity, EntityType entityType, string[] ruleSetTypes)
        {
            // The extension returns validation tasks rather than results, so the awaiting happens
            // inside the result helper.
            var validators = entity.ValidateEntityAsync(ruleSetTypes); 
            var validationErrors = await _validationResultHelper.GetValidationErrorsAsync(validators);

            return _validationResultHelper.ConvertToValidationMessages(validationErrors);
        }

        /// <summary>
        /// Entities are validated in order, each awaited before the next starts. All failures go
        /// into one list that is converted once. An empty entity list gives an empty message list.
        /// </summary>
        public async Task<List<ValidationMessage>> ValidateEntitiesAsync(List<object> entities, EntityType entityType, string[] ruleSetTypes)
        {
            var validationErrors = new List<ValidationFailure>();

            foreach (var entity in entities)
            {
                var validators = entity.ValidateEntityAsync(ruleSetTypes);

                validationErrors.AddRange(await _validationResultHelper.GetValidationErrorsAsync(validators));
            }
        
            return _validationResultHelper.ConvertToValidationMessages(validationErrors);
        }

        /// <summary>
        /// The base type's name is tried first, so a class derived from Policy resolves to
        /// EntityType.Policy whatever its own name is. The class's own name is tried only when that
        /// fails, for example when the base is object. Enum.TryParse here is case-sensitive.
        /// </summary>
        public IEnumerable<IValidator> GetEntityValidators(Type entityType, string[] ruleSetNames)
        {
            EntityType converted;
            if (Enum.TryParse(entityType.BaseType?.Name ?? entityType.Name, out converted))
            {
                return GetEntityValidators(converted, ruleSetNames);
            }
            
            if (Enum.TryParse(entityType.Name, out converted))
            {
                return GetEntityValidators(converted, ruleSetNames);
            }

            // A type matching no member gets an empty list. The EntityType overload instead
            // returns null.
            return new List<IValidator>();
        }

        /// <summary>
        /// Several entity types share one model's validators. Insured and OwnerWaiver use Insured.
        /// Coverage, OptionalBenefit and TermInsuranceBenefit use Coverage. Policy and PlanDetails
        /// use Policy. Case and Portfolio use Portfolio. CaseTemplateDetails and TemplateContent
        /// use TemplateContent.
        /// </summary>
        public IEnumerable<IValidator> GetEntityValidators(EntityType entityType, string[] ruleSetNames)
        {
            switch (entityType)
            {
                case EntityType.Insured: return _validatorFactory.GetValidators<Insured>(ruleSetNames);
                case EntityType.OwnerWaiver: return _validatorFactory.GetValidators<Insured>(ruleSetNames);
                case EntityType.Coverage: return _validatorFactory.GetValidators<Coverage>(ruleSetNames);
                case EntityType.OptionalBenefit: return _validatorFactory.GetValidators<Coverage>(ruleSetNames);
                case EntityType.TermInsuranceBenefit: return _validatorFactory.GetValidators<Coverage>(ruleSetNames);
                case EntityType.Policy: return _validatorFactory.GetValidators<Policy>(ruleSetNames);
                case EntityType.PlanDetails: return _validatorFactory.GetValidators<Policy>(ruleSetNames);
                case EntityType.Case: return _validatorFactory.GetValidators<Models.Portfolio>(ruleSetNames);
                case EntityType.Portfolio: return _validatorFactory.GetValidators<Models.Portfolio>(ruleSetNames);
                case EntityType.Transaction: return _validatorFactory.GetValidators<Transaction>(ruleSetNames);
                case EntityType.BusinessCard: return _validatorFactory.GetValidators<Core.Models.BusinessCard>(ruleSetNames);
                case EntityType.Email: return _validatorFactory.GetValidators<Models.Email>(ruleSetNames);
                case EntityType.CaseTemplateDetails: return _validatorFactory.GetValidators<TemplateContent>(ruleSetNames);
                case EntityType.TemplateContent: return _validatorFactory.GetValidators<TemplateContent>(ruleSetNames);
                case EntityType.Rate: return _validatorFactory.GetValidators<Rate>(ruleSetNames); 
                case EntityType.Annuity: return _validatorFactory.GetValidators<Annuity>(ruleSetNames);
                case EntityType.NavigationInformation: return _validatorFactory.GetValidators<Core.Workflows.Navigations.Common.NavigationInformation>(ruleSetNames);
            }

            // Any value not listed above returns null, so callers that enumerate the result must
            // check it first.
            return null;
        }

    }
}
