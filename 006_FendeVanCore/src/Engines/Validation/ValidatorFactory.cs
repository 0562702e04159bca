/*
 * Looks up FluentValidation validators in the Ninject containers by entity type and binding name.
 * Lookups by rule set turn each rule set into a binding name, optionally prefixed with an override
 * entity name or qualified by product group and product code. Names that have no validator are
 * dropped, and the results keep rule set order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FluentValidation;
using Ninject;

namespace FendeVan.Core.Engines.Validation
{
    [Bind]
    public class ValidatorFactory : IFendeVanValidatorFactory
    {
        /// <summary>
        /// Serves the single and rule set lookups, while the plain IKernel serves GetAll and the
        /// lookup by runtime Type.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IKernel _kernel;

        public ValidatorFactory(IFendeVanKernel fendeVanKernel, IKernel kernel)
        {
            _fendeVanKernel = fendeVanKernel;
            _kernel = kernel;
        }

        /// <summary>
        /// Every validator bound for the type, named or not, built as the sequence is enumerated
        /// (the IPA components take it in their constructors, which the validators' own services take).
        /// </summary>
        public IEnumerable<IValidator<T>> GetValidators<T>()
        {
            return _kernel.GetAll<IValidator<T>>();
        }

        /// <summary>
        /// The validators bound for the type under the given name.
        /// </summary>
        public IEnumerable<IValidator<T>> GetValidators<T>(string name)
        {
            return _kernel.GetAll<IValidator<T>>(name).ToList();
        }

        public IValidator<T> GetValidator<T>(string name)
        {
            return _fendeVanKernel.TryGet<IValidator<T>>(name);
        }

        public IValidator GetValidator(Type type, string name)
        {
            // Closes IValidator<> over the runtime type, so Insured resolves IValidator<Insured>.
            // TryGet yields null when nothing is bound, and the cast passes that null through.
            return (IValidator)_kernel.TryGet(typeof(IValidator<>).MakeGenericType(type), name);
        }

        public IEnumerable<IValidator<T>> GetValidators<T>(string[] ruleSets)
        {
            // Each rule set is a binding name, so {"InsuredName"} gives the validator bound as
            // "InsuredName". Names without a validator are dropped, and a repeated name is looked
            // up twice.
            return ruleSets.Select(ruleSet => _fendeVanKernel.TryGet<IValidator<T>>(ruleSet)).Where(validator => (validator != null)).ToList();
        }

        public IEnumerable<IValidator<T>> GetValidatorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets)
        {
            // Names take the form "{override}_{ruleSet}", so override "Portfolio" with
            // {"FaceAmounts"} looks up "Portfolio_FaceAmounts".
            return ruleSets.Select(ruleSet => _fendeVanKernel.TryGet<IValidator<T>>(string.Format("{0}_{1}", overrideEntityName, ruleSet))).Where(validator => validator != null).ToList();
        }

        public IEnumerable<IValidator<T>> GetValidators<T>(string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null)
        {
            // A null group code stays null after the cast to int?, and the product code defaults
            // to null.
            return ruleSets.Select(ruleSet => _fendeVanKernel.TryGet<IValidator<T>>((int?)policyProductGroupCode, policyProductCode, ruleSet)).Where(validator => validator != null).ToList();
        }

        public IEnumerable<IValidator<T>> GetValidatorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null)
        {
            return ruleSets.Select(ruleSet => _fendeVanKernel.TryGet<IValidator<T>>((int?)policyProductGroupCode, policyProductCode, string.Format("{0}_{1}", overrideEntityName, ruleSet))).Where(validator => validator != null).ToList();
        }
    }
}
