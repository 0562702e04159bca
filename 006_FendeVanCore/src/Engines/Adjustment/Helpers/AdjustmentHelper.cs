/*
 * Maps an entity or entity type to the model type its adjustors are bound for, then asks the
 * adjustor factory for those adjustors by rule-set name. AdjustEntityAsync calls the adjustment
 * extensions, which resolve this helper from the static kernel and call back into
 * GetEntityAdjustors. It then awaits the returned tasks through IValidationResultHelper and
 * converts the collected failures into ValidationMessages.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Adjustment.Helpers
{
    [Bind]
    public class AdjustmentHelper: IAdjustmentHelper
    {
        private readonly IAdjustorFactory _adjustorFactory;
        private readonly IValidationResultHelper _validationResultHelper;

        public AdjustmentHelper(IAdjustorFactory adjustorFactory, IValidationResultHelper validationResultHelper)
        {
            _adjustorFactory = adjustorFactory;
            _validationResultHelper = validationResultHelper;
        }

        public async Task<List<ValidationMessage>> AdjustEntityAsync(object entity, EntityType entityType, string[] ruleSetTypes)
        {
            // The entityType argument is not read; the extension chooses adjustors from the
            // entity's runtime type.
            var asyncAdjusterResults = entity.AdjustEntityAsync(ruleSetTypes);
            var validationFailures = await _validationResultHelper.GetValidationErrorsAsync(asyncAdjusterResults);
            return  _validationResultHelper.ConvertToValidationMessages(validationFailures);
        }

        public async Task<List<ValidationMessage>> AdjustEntityAsync<T>(T entity, string[] ruleSetTypes)
        {
            // Goes by T, so a derived instance passed as its base type gets the base type's
            // adjustors.
            var asyncAdjusterResults = entity.AdjustEntityAsync<T>(ruleSetTypes);
            var validationFailures = await _validationResultHelper.GetValidationErrorsAsync(asyncAdjusterResults);
            return _validationResultHelper.ConvertToValidationMessages(validationFailures);
        }

        public IEnumerable<IAdjustor> GetEntityAdjustors(Type entityType, string[] ruleSetNames)
        {
            // Tries the base type's name first, so a class deriving from a model class is matched
            // by the model's name. A class deriving straight from object first tries "Object".
            if (Enum.TryParse(entityType.BaseType?.Name ?? entityType.Name, out EntityType result))
            {
                return GetEntityAdjustors(result, ruleSetNames);
            }

            // Then tries the type's own name, which covers the case where the base name does not
            // parse.
            if (Enum.TryParse(entityType.Name, out result))
            {
                return GetEntityAdjustors(result, ruleSetNames);
            }

            // No matching EntityType yields an empty list, so the caller starts no tasks.
            return new List<IAdjustor>();
        }

        public IEnumerable<IAdjustor> GetEntityAdjustors<T>(string[] ruleSetNames)
        {
            return _adjustorFactory.GetAdjustors<T>(ruleSetNames);
        }

        public IEnumerable<IAdjustor> GetEntityAdjustors(EntityType entityType, string[] ruleSetNames)
        {
            // Several entity types share a model: OwnerWaiver uses the Insured adjustors,
            // OptionalBenefit and TermInsuranceBenefit use Coverage, and PlanDetails uses Policy.
            // Case uses Portfolio, and CaseTemplateDetails uses TemplateContent.
            switch (entityType)
            {
                case EntityType.Insured:
                case EntityType.OwnerWaiver:
                    return _adjustorFactory.GetAdjustors<Insured>(ruleSetNames); 
                case EntityType.Coverage:
                    return _adjustorFactory.GetAdjustors<Coverage>(ruleSetNames);
                case EntityType.OptionalBenefit:
                case EntityType.TermInsuranceBenefit:
                    return _adjustorFactory.GetAdjustors<Coverage>(ruleSetNames);
                case EntityType.Policy:
                case EntityType.PlanDetails:
                    return _adjustorFactory.GetAdjustors<Policy>(ruleSetNames); 
                case EntityType.Case: 
                    return _adjustorFactory.GetAdjustors<Portfolio>(ruleSetNames); 
                case EntityType.Transaction:
                    return _adjustorFactory.GetAdjustors<Transaction>(ruleSetNames);
                case EntityType.BusinessCard:
                    return _adjustorFactory.GetAdjustors<BusinessCard>(ruleSetNames);
                case EntityType.Email:
                    return _adjustorFactory.GetAdjustors<Email>(ruleSetNames);
                case EntityType.CaseTemplateDetails:
                    return _adjustorFactory.GetAdjustors<TemplateContent>(ruleSetNames);
                case EntityType.Rate:
                    return _adjustorFactory.GetAdjustors<Rate>(ruleSetNames);
                case EntityType.Annuity:
                    return _adjustorFactory.GetAdjustors<Annuity>(ruleSetNames);
                default:
                    // Unlisted values return null rather than an empty list, so callers that
                    // enumerate the result must handle null.
                    return null;
            }
        }
    }
}
