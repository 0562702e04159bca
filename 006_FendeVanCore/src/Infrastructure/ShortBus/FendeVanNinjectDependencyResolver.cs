using System;
using System.Collections.Generic;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Context;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using ShortBus;

namespace FendeVan.Core.Infrastructure.ShortBus
{

    /// <summary>
    /// This will go through the layered context containers registered within ninject container in web.config based on FendeVan.Engine.Common.Models.ProductUnderWriting.PolicyProductGroupCode
    /// 
    /// 1. First check if the type is actually bound with the name matching the IContextInformation.Name (eg. "ProductCode_106_Test"). If found then use this otherwise look for productgroupcode specific bindings
    /// 2. If not found then use the ProductCode provided through the additional information on ICurrentInformationService
    /// 3. If not still found then look for general default binding in Ninject
    /// 
    /// </summary>
    [Bind]
    public class FendeVanNinjectDependencyResolver : IDependencyResolver
    {
        private ICurrentInformationService _currentInformationService;

        private readonly IKernel _kernel;

        public FendeVanNinjectDependencyResolver(IKernel kernel)
        {
            _kernel = kernel;
        }

        public object GetInstance(Type type)
        {
            // Missing IFendeVanContext or a null CurrentContext skips the context lookup. A null
            // context name is looked up as an empty name.
            var contextInformation = _kernel.TryGet<IFendeVanContext>()?.CurrentContext;
            if (contextInformation != null)
            {
                if (_kernel.CanResolve(type, contextInformation.Name ?? ""))
                {
                    return _kernel.TryGet(type, contextInformation.Name ?? "");
                }
            }
            // HasCurrentInformation also sets _currentInformationService, so it must run before
            // the product-code lookups below.
            if (!HasCurrentInformation())
            {
                // Without current information, only bindings with no name are considered, so
                // product-specific bindings are never chosen.
                return _kernel.Get(type, bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
            }
            if (_kernel.CanResolve(type, _currentInformationService.GetProductCode()))
            {
                return _kernel.Get(type, _currentInformationService.GetProductCode());
            }
            if (_kernel.CanResolve(type, _currentInformationService.GetPolicyProductGroupCode().ToString()))
            {
                return _kernel.Get(type, _currentInformationService.GetPolicyProductGroupCode().ToString());
            }
            return _kernel.Get(type, bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
        }

        public IEnumerable<T> GetInstances<T>()
        {
            var contextInformation = _kernel.TryGet<IFendeVanContext>()?.CurrentContext;
            if (contextInformation != null)
            {
                if (_kernel.CanResolve<T>(contextInformation.Name ?? ""))
                {
                    return _kernel.GetAll<T>(contextInformation.Name ?? "");
                }
            }
            if (!HasCurrentInformation())
            {
                return _kernel.GetAll<T>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
            }
            if (_kernel.CanResolve(typeof(T), _currentInformationService.GetProductCode()))
            {
                // The product code is passed as is, so the fetch matches the same bindings as the check.
                return _kernel.GetAll<T>(_currentInformationService.GetProductCode());
            }
            if (_kernel.CanResolve(typeof(T), _currentInformationService.GetPolicyProductGroupCode().ToString()))
            {
                return _kernel.GetAll<T>(_currentInformationService.GetPolicyProductGroupCode().ToString());
            }
            return _kernel.GetAll<T>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
        }

        private bool HasCurrentInformation()
        {
            // Resolved again on each call rather than at construction, so the service's scope at
            // the time of the call is used.
            _currentInformationService = _kernel.TryGet<ICurrentInformationService>();
            return _currentInformationService != null && _currentInformationService.HasCurrentInformation();
        }
    }
}
