/*
 * Reads request-scoped policy, product and agent context from HttpContext.Current.Items, which
 * earlier code fills under fixed string keys (SetProductCode writes one of them). Most getters
 * return null when their key is absent. The age calculation method comes from the stored product
 * group code and product, and falls back to the int.MaxValue sentinel when nothing applies. The
 * current agent is looked up from the claims identity name and cached in Items["CurrentAgent"], so
 * later calls in the same request reuse it. Desktop mode is read from application settings instead
 * of the request.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using AgeCalculationMethod = FendeVan.Core.Models.Constants.AgeCalculationMethod;
using PolicyProductGroupCode = FendeVan.Core.Models.Constants.PolicyProductGroupCode;

namespace FendeVan.Core.Repositories.Services
{
    [Bind]
    public class HttpContextCurrentInformationService : ICurrentInformationService
    {
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly IUserIdentityHelper _userIdentityHelper;

        public HttpContextCurrentInformationService(IAgentQueryHelper agentQueryHelper, IUserIdentityHelper userIdentityHelper)
        {
            _agentQueryHelper = agentQueryHelper;
            _userIdentityHelper = userIdentityHelper;
        }


        public string GetServerMachineName()
        {
            // With no current request, "N/A" is returned instead of touching a null HttpContext.
            if (HttpContext.Current == null)
                return "N/A";
            return HttpContext.Current.Server.MachineName;
        }

        public bool HasCurrentInformation()
        {
            // Checks HttpContext.Current for null first, so it can be called outside a request.
            // The presence of PolicyProduct is the sign that context has been populated.
            return HttpContext.Current != null && HttpContext.Current.Items["PolicyProduct"] != null;
        }

        public bool IsEApp()
        {
            // A missing key counts as false. A present key must hold a boxed bool, or the cast
            // throws InvalidCastException.
            return HttpContext.Current.Items["IsEApp"] != null && (bool) HttpContext.Current.Items["IsEApp"];
        }

        public virtual int? EAppMode()
        {
            return HttpContext.Current.Items["EAppMode"] != null ? (int?) HttpContext.Current.Items["EAppMode"] : null;
        }

        public bool IsPolicyServicing()
        {
            return HttpContext.Current.Items["IsPolicyServicing"] != null && (bool) HttpContext.Current.Items["IsPolicyServicing"];
        }

        public PolicyContextInformation GetPolicyContextInformation(int policyId)
        {
            if (HttpContext.Current.Items["PolicyContextInformation"] != null)
            {
                // Null is returned only when the list itself is absent. If the list has no entry
                // for policyId, First throws InvalidOperationException.
                return ((IList<PolicyContextInformation>) HttpContext.Current.Items["PolicyContextInformation"]).First(p => p.PolicyId == policyId);
            }

            return null;
        }

        public int? GetPortfolioId()
        {
            if (HttpContext.Current.Items["PortfolioId"] != null)
            {
                return (int?) HttpContext.Current.Items["PortfolioId"];
            }

            return null;
        }

        public int? GetPolicyId()
        {
            if (HttpContext.Current.Items["PolicyId"] != null)
            {
                return (int?) HttpContext.Current.Items["PolicyId"];
            }

            return null;
        }

        public string GetProductCode()
        {
            if (HttpContext.Current.Items["ProductCode"] != null)
            {
                return HttpContext.Current.Items["ProductCode"].ToString();
            }

            return null;
        }

        public PolicyProduct GetPolicyProduct()
        {
            if (HttpContext.Current.Items["PolicyProduct"] != null)
            {
                return (PolicyProduct) HttpContext.Current.Items["PolicyProduct"];
            }

            return null;
        }

        public PolicyProductGroupCode? GetPolicyProductGroupCode()
        {
            if (HttpContext.Current.Items["PolicyProductGroupCode"] != null)
            {
                return (PolicyProductGroupCode?) HttpContext.Current.Items["PolicyProductGroupCode"];
            }

            return null;
        }

        public PolicyProductConfiguration GetPolicyProductConfiguration()
        {
            if (HttpContext.Current.Items["PolicyProductConfiguration"] != null)
            {
                return (PolicyProductConfiguration) HttpContext.Current.Items["PolicyProductConfiguration"];
            }

            return null;
        }

        public AgeCalculationMethod GetAgeCalculationMethod()
        {
            // With no group code stored, the result is the int.MaxValue sentinel rather than a
            // defined member. TalbeRio reads the annuity payout option, and every other group
            // reads the product's own AgeCalculationType.
            switch (GetPolicyProductGroupCode()) {
                case PolicyProductGroupCode.TalbeRio: {
                        return GetAgeCalculationMethodTalbeRio();
                    }
                case null: {
                        return (AgeCalculationMethod) int.MaxValue;
                    }
                default: {
                        return GetAgeCalculationMethodDefaultGroup();
                    }
            }
        }

        public string GetAgentCode()
        {
            // When no AgentCode was stored, the authenticated user's identity name is used
            // instead.
            if (HttpContext.Current.Items["AgentCode"] == null)
                return HttpContext.Current.User.Identity.Name;
            return HttpContext.Current.Items["AgentCode"].ToString();
        }

        public bool IsGuestAgent()
        {
            // Reads ClaimsPrincipal.Current rather than the request. The result is true only when
            // a claim of type IsGuestAgent has the value "true".
            return ClaimsPrincipal.Current.HasClaim("IsGuestAgent", "true");
        }

        public virtual async Task<AgentInformation> GetCurrentAgent()
        {
            // The cache check is != null, so a lookup that returned null is never cached and is
            // repeated on every call.
            if (HttpContext.Current != null && HttpContext.Current.Items["CurrentAgent"] != null)
            {
                return (AgentInformation) HttpContext.Current.Items["CurrentAgent"];
            }

            var claimsIdentity = _userIdentityHelper.GetUserIdentityFromClaimsPrincipal();
            // On a cache miss, the agent is resolved asynchronously from the claims identity name.
            var agent = await _agentQueryHelper.AgentFromCodeAsync(claimsIdentity.Name);

            if (HttpContext.Current != null)
            {
                // Storing the agent here lets later calls in the same request, including
                // GetCurrentAgentSync, share it.
                HttpContext.Current.Items["CurrentAgent"] = agent;
                return (AgentInformation) HttpContext.Current.Items["CurrentAgent"];
            }

            return agent;
        }

         /// <summary>
         /// Same flow as GetCurrentAgent but uses the synchronous query. Both use the same cache
         /// key, so either one fills the cache for the other.
         /// </summary>
         public virtual AgentInformation GetCurrentAgentSync()
        {
            if (HttpContext.Current != null && HttpContext.Current.Items["CurrentAgent"] != null)
            {
                return (AgentInformation) HttpContext.Current.Items["CurrentAgent"];
            }

            var claimsIdentity = _userIdentityHelper.GetUserIdentityFromClaimsPrincipal();
            var agent = _agentQueryHelper.AgentFromCode(claimsIdentity.Name);

            if (HttpContext.Current != null)
            {
                HttpContext.Current.Items["CurrentAgent"] = agent;
                return (AgentInformation) HttpContext.Current.Items["CurrentAgent"];
            }

            return agent;
        }

        public bool IsDesktopMode
        {
            get
            {
                // A missing setting is treated as "false". Any other value enables desktop mode,
                // so "true", "1" and "no" all give true, while "FALSE" gives false.
                var desktopModeValue = ConfigurationManager.AppSettings["DesktopMode"] ?? "false";
                return !desktopModeValue.Equals("false", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private AgeCalculationMethod GetAgeCalculationMethodDefaultGroup()
        {
            // Requires a PolicyProduct in Items. Otherwise GetPolicyProduct returns null and the
            // property access below throws.
            var product = GetPolicyProduct();
            AgeCalculationMethod ageCalculationMethod = (AgeCalculationMethod) int.MaxValue;
            if (product.AgeCalculationType.Attributes.tc != null)
            {
                // If tc cannot be parsed, TryParse overwrites the sentinel with the enum's zero
                // value. Numeric text also parses, so "7" yields value 7 even if no member has
                // that value.
                Enum.TryParse(product.AgeCalculationType.Attributes.tc, out ageCalculationMethod);
            }

            return ageCalculationMethod;
        }
        
        private AgeCalculationMethod GetAgeCalculationMethodTalbeRio()
        {
            // Requires a stored PolicyProduct that has an AnnuityProduct, since both are
            // dereferenced without null checks.
            var product = GetPolicyProduct();
            AgeCalculationMethod ageCalculationMethod = (AgeCalculationMethod) int.MaxValue;

            int? portfolioId = GetPortfolioId();
            // A talberio product only uses its payout option's method once a portfolio or
            // policy id is in the request; otherwise the int.MaxValue sentinel is returned.
            bool hasPortfolioOrPolicyId = portfolioId.HasValue || GetPolicyId().HasValue;
            if (!hasPortfolioOrPolicyId)
            {
                return ageCalculationMethod;
            }

            // Only the first payout option is considered. An empty list leaves the sentinel
            // unchanged.
            var incomePayoutProductOption = product.AnnuityProduct.IncomePayoutProductOptionList.AsQueryable().FirstOrDefault();
            if (incomePayoutProductOption != null && incomePayoutProductOption.AgeCalculationType.Attributes.tc != null)
            {
                // As in the default group, text that cannot be parsed replaces the sentinel with
                // the enum's zero value.
                Enum.TryParse(incomePayoutProductOption.AgeCalculationType.Attributes.tc, out ageCalculationMethod);
            }

            return ageCalculationMethod;
        }

        public void SetProductCode(string productCode)
        {
            // Null or whitespace input is stored as an empty string, so GetProductCode then
            // returns "" instead of null. For example, "  " becomes "".
            if (string.IsNullOrWhiteSpace(productCode))
                HttpContext.Current.Items["ProductCode"] = string.Empty;
            else
                HttpContext.Current.Items["ProductCode"] = productCode;
        }
    }
}
