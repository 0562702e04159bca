/*
 * Resolves services from Ninject by trying named bindings from the most specific to the most
 * general. It takes the product code and group code from ICurrentInformationService, or from the
 * caller in the groupCode overload. Each lookup then tries the current context name, the product
 * code and the group code before it falls back to a default binding. Get wraps TryGet and throws
 * when nothing is found.
 */
using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Context;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;

namespace FendeVan.Core.Infrastructure.Ninject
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
    public class FendeVanKernel : IFendeVanKernel
    {
        private readonly ICurrentInformationService _currentInformationService;

        private readonly IKernel _kernel;

        public FendeVanKernel(IKernel kernel, ICurrentInformationService currentInformationService)
        {
            _kernel = kernel;
            _currentInformationService = currentInformationService;
        }

        /// <summary>
        /// Without current information only the context name and the default binding can match,
        /// because no product code or group code is passed on.
        /// </summary>
        public T TryGet<T>(string name = null)
        {
            if (!_currentInformationService.HasCurrentInformation())
            {
                if (!string.IsNullOrWhiteSpace(name))
                {
                    return TryGetWithName<T>(name, null);
                }
                return TryGetWithoutName<T>();
            }
            if (!string.IsNullOrWhiteSpace(name))
            {
                return TryGetWithName<T>(name, _currentInformationService.GetProductCode(), _currentInformationService.GetPolicyProductGroupCode());
            }
            return TryGetWithoutName<T>(_currentInformationService.GetProductCode(), _currentInformationService.GetPolicyProductGroupCode());
        }

        /// <summary>
        /// The int group code is cast straight to the PolicyProductGroupCode enum, so the caller
        /// must pass a value the enum uses.
        /// </summary>
        public T TryGet<T>(int? groupCode, string productCode = null, string name = null)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return TryGetWithoutName<T>(productCode, (PolicyProductGroupCode?)groupCode);
            }
            return TryGetWithName<T>(name, productCode, (PolicyProductGroupCode?)groupCode);
        }

        /// <summary>
        /// Resolution failure surfaces here as an exception, whereas TryGet returns null.
        /// </summary>
        public T Get<T>(string name = null)
        {
            var returnValue = TryGet<T>(name);
            if (returnValue == null)
            {
                throw new Exception("No binding found.");
            }
            return returnValue;
        }

        public T Get<T>(int? groupCode, string productCode = null, string name = null)
        {
            var returnValue = TryGet<T>(groupCode, productCode, name);
            if (returnValue == null)
            {
                throw new Exception("No binding found.");
            }
            return returnValue;
        }



        /// <summary>
        /// Example with context name "C", product code "P1" and group code G: tries bindings named
        /// "C", then "P1", then "G", then an unnamed binding.
        /// </summary>
        private T TryGetWithoutName<T>(string policyProductCode = null, PolicyProductGroupCode? policyProductGroupCode = null)
        {
            var contextInformation = _kernel.TryGet<IFendeVanContext>()?.CurrentContext;
            if (contextInformation != null)
            {
                // A null context name is looked up as an empty name.
                if (_kernel.CanResolve<T>(contextInformation.Name ?? ""))
                {
                    return _kernel.TryGet<T>(contextInformation.Name ?? "");
                }
            }
            // A blank product code skips the product step and does not look up a blank name.
            if (!string.IsNullOrWhiteSpace(policyProductCode) && _kernel.CanResolve<T>(policyProductCode))
            {
                return _kernel.Get<T>(policyProductCode);
            }
            if (_kernel.CanResolve<T>(policyProductGroupCode.ToString()))
            {
                return _kernel.Get<T>(policyProductGroupCode.ToString());
            }
            // The filter accepts only bindings whose name is null or whitespace, so named bindings
            // are never used as the fallback.
            return _kernel.TryGet<T>(bindingConfiguration => string.IsNullOrWhiteSpace(bindingConfiguration.Name));
        }

        /// <summary>
        /// Names are composed as "prefix_name". With name "Svc", context "C", product "P1" and
        /// group G it tries "C_Svc", "P1_Svc", "G_Svc", and finally plain "Svc".
        /// </summary>
        private T TryGetWithName<T>(string name, string policyProductCode, PolicyProductGroupCode? policyProductGroupCode = null)
        {
            var contextInformation = _kernel.TryGet<IFendeVanContext>()?.CurrentContext;
            if (contextInformation != null)
            {
                if (_kernel.CanResolve<T>($"{contextInformation.Name}_{name}"))
                {
                    return _kernel.TryGet<T>($"{contextInformation.Name}_{name}");
                }
            }
            // The product code is used even when null or blank, which gives a name starting with
            // "_".
            var newName = $"{policyProductCode}_{name}";
            if (_kernel.CanResolve<T>(newName))
            {
                return _kernel.Get<T>(newName);
            }
            newName = $"{policyProductGroupCode}_{name}";
            if (_kernel.CanResolve<T>(newName))
            {
                return _kernel.Get<T>(newName);
            }
            // Ninject's TryGet returns the default value instead of throwing when no binding is
            // named exactly "name".
            return _kernel.TryGet<T>(name);
        }
    }






}
