/*
 * Routes current-information queries to either an ambient-scoped context or an HTTP-context-based
 * service. On each policy-related call, ContextualizedCurrentInformationService checks whether a
 * Ninject ambient scope named Illustration is active. If one is, it resolves the
 * IScopedCurrentInformationService bound under that name and delegates to it; otherwise it falls
 * back to the HttpContextCurrentInformationService it builds itself. Agent, mode and machine-name
 * queries go straight to the HTTP-context service. ScopedInformationContext holds a
 * PolicyContextInformation passed to SetPolicyContextInformation and derives the product,
 * configuration and age calculation method from it.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.AmbientScope;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using Ninject;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Helpers;
using FendeVan.Core.Repositories.Services.Interfaces;

namespace FendeVan.Core.Repositories.Services.Contextualization
{
    /// <summary>
    /// Each policy-dependent member checks the scope again on every call, so one instance switches
    /// source as scopes open and close; no answer is cached here.
    /// </summary>
    public class ContextualizedCurrentInformationService : ICurrentInformationService
    {
        /// <summary>
        /// Built in the constructor rather than injected, so the fallback is always this concrete
        /// HTTP-context implementation.
        /// </summary>
        private readonly ICurrentInformationService _httpContextCurrentInformationService;
        private readonly IUserIdentityHelper _userIdentityHelper;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly IKernel _kernel;

        /// <summary>
        /// Serves both as the ambient scope name checked in GetScopedContext and as the binding
        /// name used to resolve the scoped service.
        /// </summary>
        private readonly string ContextualizationIdentifier = "Illustration";

        public bool IsDesktopMode => _httpContextCurrentInformationService.IsDesktopMode;

        public ContextualizedCurrentInformationService(
            IUserIdentityHelper userIdentityHelper,
            IAgentQueryHelper agentQueryHelper,
            IKernel kernel)
        {
            _userIdentityHelper = userIdentityHelper;
            _agentQueryHelper = agentQueryHelper;
            _kernel = kernel;
            _httpContextCurrentInformationService = new HttpContextCurrentInformationService(_agentQueryHelper, _userIdentityHelper);
        }

        public int? EAppMode()
        {
            return _httpContextCurrentInformationService.EAppMode();
        }

        public AgeCalculationMethod GetAgeCalculationMethod()
        {
            // This pattern recurs below: a non-null scoped service answers, otherwise the
            // HTTP-context service does.
            return (GetScopedContext() ?? _httpContextCurrentInformationService).GetAgeCalculationMethod();
        }

        public string GetAgentCode()
        {
            return _httpContextCurrentInformationService.GetAgentCode();
        }

        public async Task<AgentInformation> GetCurrentAgent()
        {
            return await _httpContextCurrentInformationService.GetCurrentAgent();
        }

        public AgentInformation GetCurrentAgentSync()
        {
            return _httpContextCurrentInformationService.GetCurrentAgentSync();
        }

        public PolicyContextInformation GetPolicyContextInformation(int policyId)
        {
            return (GetScopedContext() ?? _httpContextCurrentInformationService).GetPolicyContextInformation(policyId);
        }

        public int? GetPolicyId()
        {
            return (GetScopedContext() ?? _httpContextCurrentInformationService).GetPolicyId();
        }

        public PolicyProduct GetPolicyProduct()
        {
            return (GetScopedContext() ?? _httpContextCurrentInformationService).GetPolicyProduct();
        }

        public PolicyProductConfiguration GetPolicyProductConfiguration()
        {
            return (GetScopedContext() ?? _httpContextCurrentInformationService).GetPolicyProductConfiguration();
        }

        public PolicyProductGroupCode? GetPolicyProductGroupCode()
        {
            return (GetScopedContext() ?? _httpContextCurrentInformationService).GetPolicyProductGroupCode();
        }

        public int? GetPortfolioId()
        {
            return (GetScopedContext() ?? _httpContextCurrentInformationService).GetPortfolioId();
        }

        public string GetProductCode()
        {
            return (GetScopedContext() ?? _httpContextCurrentInformationService).GetProductCode();
        }

        public string GetServerMachineName()
        {
            return _httpContextCurrentInformationService.GetServerMachineName();
        }

        public bool HasCurrentInformation()
        {
            return (GetScopedContext() ?? _httpContextCurrentInformationService).HasCurrentInformation();
        }

        public bool IsEApp()
        {
            return _httpContextCurrentInformationService.IsEApp();
        }

        public bool IsGuestAgent()
        {
            return _httpContextCurrentInformationService.IsGuestAgent();
        }

        public bool IsPolicyServicing()
        {
            return _httpContextCurrentInformationService.IsPolicyServicing();
        }

        /// <summary>
        /// Inside an Illustration scope the product code goes to the scoped service instead of the
        /// HTTP-context one.
        /// </summary>
        public void SetProductCode(string productCode)
        {
            (GetScopedContext() ?? _httpContextCurrentInformationService).SetProductCode(productCode);
        }

        /// <summary>
        /// A null result is what makes the callers' ?? fall back. The kernel lookup runs on every
        /// call, so whether callers share one scoped instance depends on how that binding is
        /// scoped.
        /// </summary>
        private ICurrentInformationService GetScopedContext()
        {
            if (NinjectAmbientScope.Current(ContextualizationIdentifier) != null)
            {
                return _kernel.Get<IScopedCurrentInformationService>(ContextualizationIdentifier);
            }
            return null;
        }
    }

    /// <summary>
    /// Per-scope holder of policy context. SetPolicyContextInformation must run before GetPolicyId,
    /// GetPolicyProduct or GetPolicyProductConfiguration, since those dereference the stored
    /// context directly.
    /// </summary>
    public class ScopedInformationContext : IScopedCurrentInformationService
    {
        /// <summary>
        /// Null until SetPolicyContextInformation runs; replacing it later does not reset
        /// _policyProduct.
        /// </summary>
        private PolicyContextInformation _policyContextInformation;
        private PolicyProduct _policyProduct;
        private FendeVan.Core.Workflows.PolicyProducts.Helpers.IPolicyProductHelper _policyProductHelper;
        private readonly IKernel _kernel;

        public bool IsDesktopMode => throw new System.NotImplementedException();

        public ScopedInformationContext(IKernel kernel)
        {
            _kernel = kernel;
        }

        public int? EAppMode()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// No group code gives NotSet without loading the product. TalbeRio resolves the helper
        /// bound as TalbeRio, and every other group uses the DefaultGroup helper; both read the
        /// cached policy product.
        /// </summary>
        public AgeCalculationMethod GetAgeCalculationMethod()
        {
            switch (GetPolicyProductGroupCode())
            {
                case null:
                    return AgeCalculationMethod.NotSet;
                case PolicyProductGroupCode.TalbeRio:
                    return _kernel.Get<IAgeCalculationMethodHelper>("TalbeRio").Get(GetPolicyProduct());
                default:
                    return _kernel.Get<IAgeCalculationMethodHelper>("DefaultGroup").Get(GetPolicyProduct());
            }
        }

        public string GetAgentCode()
        {
            throw new System.NotImplementedException();
        }

        public async Task<AgentInformation> GetCurrentAgent()
        {
            throw new System.NotImplementedException();
        }

        public AgentInformation GetCurrentAgentSync()
        {
            throw new System.NotImplementedException();
        }

        public PolicyContextInformation GetPolicyContextInformation(int policyId)
        {
            // The policyId argument is not consulted; the stored context is returned as is,
            // possibly null.
            return _policyContextInformation;
        }

        public int? GetPolicyId()
        {
            return _policyContextInformation.PolicyId;
        }

        /// <summary>
        /// Loads the product once from the context's product code through the policy product
        /// helper, then reuses it. A null result is not cached, so the lookup repeats on the next
        /// call.
        /// </summary>
        public PolicyProduct GetPolicyProduct()
        {
            if (_policyProduct != null)
            {
                return _policyProduct;
            }
            _policyProduct = GetPolicyProductHelper().GetPolicyProduct(_policyContextInformation.PolicyProductCode, null);
            return _policyProduct;
        }

        public PolicyProductConfiguration GetPolicyProductConfiguration()
        {
            // The cast requires the extension to be a PolicyProductOLifEExtension; any other type
            // throws InvalidCastException, and a null extension throws when its configuration is
            // read.
            return ((PolicyProductOLifEExtension)GetPolicyProduct().OLifEExtension).PolicyProductConfiguration;
        }

        public PolicyProductGroupCode? GetPolicyProductGroupCode()
        {
            // Returns null both when no context is set and when the context carries no group code,
            // and GetAgeCalculationMethod maps either case to NotSet.
            if (_policyContextInformation != null && _policyContextInformation.PolicyProductGroupCode != null)
            {
                return _policyContextInformation.PolicyProductGroupCode;
            }

            return null;
        }

        public int? GetPortfolioId()
        {
            // With no context set this yields null instead of throwing.
            return _policyContextInformation?.PortfolioId;
        }

        public string GetProductCode()
        {
            // Null and empty codes are both rejected with an exception rather than returned.
            if (_policyContextInformation != null && !string.IsNullOrEmpty(_policyContextInformation.PolicyProductCode))
            {
                return _policyContextInformation.PolicyProductCode;
            }
            throw new System.Exception("No ProductCode defined");
        }

        public string GetServerMachineName()
        {
            throw new System.NotImplementedException();
        }

        public bool HasCurrentInformation()
        {
            // Always true, even before a context is set, so within a scope the decorator never
            // asks the HTTP-context service this question.
            return true;
        }

        public bool IsEApp()
        {
            throw new System.NotImplementedException();
        }

        public bool IsGuestAgent()
        {
            throw new System.NotImplementedException();
        }

        public bool IsPolicyServicing()
        {
            throw new System.NotImplementedException();
        }

        public void SetProductCode(string productCode)
        {
            
        }

        public void SetPolicyContextInformation(PolicyContextInformation policyContextInformation)
        {
            // Replaces the context outright; a product cached from an earlier context stays in
            // place.
            _policyContextInformation = policyContextInformation;
        }

        /// <summary>
        /// Resolves the helper from the kernel on first use and keeps it for this instance's
        /// lifetime.
        /// </summary>
        private FendeVan.Core.Workflows.PolicyProducts.Helpers.IPolicyProductHelper GetPolicyProductHelper()
        {
            if (_policyProductHelper != null)
            {
                return _policyProductHelper;
            }
            _policyProductHelper = _kernel.Get<FendeVan.Core.Workflows.PolicyProducts.Helpers.IPolicyProductHelper>();
            return _policyProductHelper;
        }
    }
}
