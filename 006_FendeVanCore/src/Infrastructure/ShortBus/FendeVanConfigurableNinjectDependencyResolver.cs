/*
 * Resolves ShortBus handlers from a Ninject kernel in a set order: bindings named for the product
 * code, then bindings named for the policy product group code, then unnamed bindings. The
 * constructor fixes both codes, and both lookup methods follow the same three steps.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using Ninject;
using ShortBus;

namespace FendeVan.Core.Infrastructure.ShortBus
{
    public class FendeVanConfigurableNinjectDependencyResolver : IDependencyResolver
    {
        private readonly IKernel _kernel;
        private readonly PolicyProductGroupCode? _policyProductGroupCode;
        private readonly string _productCode;

        public FendeVanConfigurableNinjectDependencyResolver(IKernel kernel, PolicyProductGroupCode? policyProductGroupCode, string productCode)
        {
            _kernel = kernel;
            _policyProductGroupCode = policyProductGroupCode;
            _productCode = productCode;
        }

        public object GetInstance(Type type)
        {
            // A blank product code skips this step, and CanResolve confirms a binding with that
            // name exists before Get is called.
            if (!string.IsNullOrWhiteSpace(_productCode) && _kernel.CanResolve(type, _productCode)) return _kernel.Get(type, _productCode);
            // The enum value's name is the binding name, so a group code X looks for a binding
            // named "X".
            if (_policyProductGroupCode != null && _kernel.CanResolve(type, _policyProductGroupCode.ToString())) return _kernel.Get(type, _policyProductGroupCode.ToString());
            // The fallback keeps only bindings whose name is blank, which excludes every
            // product-named or group-named binding.
            return _kernel.Get(type, configuration => string.IsNullOrWhiteSpace(configuration.Name));
        }

        public IEnumerable<T> GetInstances<T>()
        {
            if (!string.IsNullOrWhiteSpace(_productCode) && _kernel.CanResolve(typeof(T), _productCode)) return _kernel.GetAll<T>($"{_productCode}");
            if (_policyProductGroupCode != null && _kernel.CanResolve(typeof(T),_policyProductGroupCode.ToString())) return _kernel.GetAll<T>(_policyProductGroupCode.ToString());
            // Collects every unnamed binding, so an empty sequence can come back when none is
            // registered.
            return _kernel.GetAll<T>(configuration => string.IsNullOrWhiteSpace(configuration.Name));
        }
    }
}
