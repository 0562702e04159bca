using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FluentValidation;

namespace FendeVan.Core.Engines.Validation
{
    [Bind]
    public class ValidatorFactory : IValidatorFactory
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public ValidatorFactory(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public IEnumerable<IValidator<T>> GetValidators<T>(string[] ruleSets)
        {
            return ruleSets.Select(ruleSet => _fendeVanKernel.TryGet<IValidator<T>>(ruleSet)).Where(validator => (validator != null)).ToList();
        }

        public IEnumerable<IValidator<T>> GetValidatorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets)
        {
            return ruleSets.Select(ruleSet => _fendeVanKernel.TryGet<IValidator<T>>(string.Format("{0}_{1}", overrideEntityName, ruleSet))).Where(validator => validator != null).ToList();
        }

        public IEnumerable<IValidator<T>> GetValidators<T>(string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null)
        {
            return ruleSets.Select(ruleSet => _fendeVanKernel.TryGet<IValidator<T>>((int?)policyProductGroupCode, policyProductCode, null)).Where(validator => validator != null).ToList();
        }

        public IEnumerable<IValidator<T>> GetValidatorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null)
        {
            return ruleSets.Select(ruleSet => _fendeVanKernel.TryGet<IValidator<T>>((int?)policyProductGroupCode, policyProductCode, string.Format("{0}_{1}", overrideEntityName, ruleSet))).Where(validator => validator != null).ToList();
        }
    }
}
