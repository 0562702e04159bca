/*
 * Looks up adjustors, which are FluentValidation validators for a model type, from two injected
 * dependency-injection kernels. The Ninject IKernel serves the list-all lookups and the lookup by
 * runtime Type. IFendeVanKernel serves single lookups by name, and by product group, product code
 * and name. In the rule-set overloads each rule-set name is used as a binding name, one lookup per
 * name in the given order. Names whose lookup yields null are left out, so the result can be
 * shorter than the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Ninject;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.Adjustment
{
    [Bind]
    public class AdjustorFactory : IAdjustorFactory, IFendeVanAdjustorFactory
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IKernel _kernel;

        public AdjustorFactory(IFendeVanKernel fendeVanKernel, IKernel kernel)
        {
            _fendeVanKernel = fendeVanKernel;
            _kernel = kernel;
        }

        /// <summary>
        /// Every adjustor bound for the type, named or not.
        /// </summary>
        public IEnumerable<IAdjustor<T>> GetAdjustors<T>()
        {
            // ToList runs the lookup now, so callers get a fixed list rather than a query that
            // resolves again each time it is enumerated.
            return _kernel.GetAll<IAdjustor<T>>().ToList();
        }

        /// <summary>
        /// The adjustors bound for the type under the given name.
        /// </summary>
        public IEnumerable<IAdjustor<T>> GetAdjustors<T>(string name)
        {
            return _kernel.GetAll<IAdjustor<T>>(name).ToList();
        }

        public IAdjustor<T> GetAdjustor<T>(string name)
        {
            return _fendeVanKernel.TryGet<IAdjustor<T>>(name);
        }

        public IAdjustor<T> GetAdjustor<T>()
        {
            return _fendeVanKernel.TryGet<IAdjustor<T>>();
        }

        public IValidator<T> GetValidator<T>()
        {
            return GetAdjustor<T>();
        }

        public IValidator GetValidator(Type type)
        {
            // Closes the open generic at runtime, so a type of Coverage asks the kernel for
            // IAdjustor<Coverage>. A type with no binding gives null.
            return (IValidator)_kernel.TryGet(typeof(IAdjustor<>).MakeGenericType(type));
        }

        public IEnumerable<IAdjustor<T>> GetAdjustors<T>(string[] ruleSets)
        {
            // For rule sets "A" and "B" where only "A" resolves, the result holds one adjustor. A
            // name given twice is looked up twice and appears twice if it resolves.
            return ruleSets
                .Select(ruleSet => _fendeVanKernel.TryGet<IAdjustor<T>>(ruleSet))
                .Where(validator => validator != null).ToList();
        }

        public IEnumerable<IAdjustor<T>> GetAdjustorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets)
        {
            return ruleSets
                .Select(ruleSet => _fendeVanKernel.TryGet<IAdjustor<T>>($"{overrideEntityName}_{ruleSet}"))
                .Where(validator => validator != null).ToList();
        }
       
        public IEnumerable<IAdjustor<T>> GetAdjustors<T>(string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null)
        {
            return ruleSets
                .Select(ruleSet => _fendeVanKernel.TryGet<IAdjustor<T>>((int?)policyProductGroupCode, policyProductCode, ruleSet))
                .Where(validator => validator != null).ToList();
        }

        public IEnumerable<IAdjustor<T>> GetAdjustorsWithOverrideEntityName<T>(string overrideEntityName, string[] ruleSets, PolicyProductGroupCode? policyProductGroupCode, string policyProductCode = null)
        {
            return ruleSets
                .Select(ruleSet => _fendeVanKernel.TryGet<IAdjustor<T>>((int?)policyProductGroupCode, policyProductCode, $"{overrideEntityName}_{ruleSet}"))
                .Where(validator => validator != null).ToList();
        }
    }
}
