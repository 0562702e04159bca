/*
 * Contract that returns FluentValidation validators for T for the given rule sets. Results can be
 * narrowed by product group code and product code, and looked up under an override entity name.
 * Each lookup returns an IEnumerable, so it may yield zero or many validators.
 */
using System.Collections.Generic;
using FluentValidation;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Validation
{
    public interface IValidatorFactory : IScopedDependency
    {
        IEnumerable<IValidator<T>> GetValidators<T>(string[] ruleSets);
        IEnumerable<IValidator<T>> GetValidatorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets);

        IEnumerable<IValidator<T>> GetValidators<T>(string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null);

        IEnumerable<IValidator<T>> GetValidatorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets,
            PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null);
    }
}
