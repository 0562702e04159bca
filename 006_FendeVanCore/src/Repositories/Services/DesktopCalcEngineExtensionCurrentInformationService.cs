/*
 * Answers current-information queries for desktop mode from one PolicyProduct that callers store
 * through SetPolicyProduct, and derives the product configuration, group code, age calculation
 * method and product managers from it. HasCurrentInformation tells whether a product has been
 * stored, so callers can check it before using the product-based getters. The agent, product code,
 * portfolio, policy, machine name, e-app and policy-servicing members throw
 * NotImplementedException, while the guest and mode checks return fixed answers.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using ShortBus;

namespace FendeVan.Core.Repositories.Services
{
    public class DesktopCalcEngineExtensionCurrentInformationService : ICurrentInformationService
    {
        /// <summary>
        /// This field is the shared state for every product-based member; it is null until
        /// SetPolicyProduct is called and is replaced by each later call.
        /// </summary>
        private PolicyProduct _policyProduct;
        private readonly IPolicyProductManagerFactory policyProductManagerFactory;
        private readonly IMediator mediator;

        public DesktopCalcEngineExtensionCurrentInformationService(IPolicyProductManagerFactory policyProductManagerFactory, IMediator mediator)
        {
            this.policyProductManagerFactory = policyProductManagerFactory;
            this.mediator = mediator;
        }

        public bool HasCurrentInformation()
        {
            return _policyProduct != null;
        }
        public PolicyProduct GetPolicyProduct()
        {
            return _policyProduct;
        }
        /// <summary>
        /// The nullable group code is read from the configuration that
        /// GetPolicyProductConfiguration builds from the stored product.
        /// </summary>
        public PolicyProductGroupCode? GetPolicyProductGroupCode()
        {
            return GetPolicyProductConfiguration().PolicyProductGroupCode;
        }

        public PolicyProductConfiguration GetPolicyProductConfiguration()
        {
            return _policyProduct.GetPolicyProductConfiguration();
        }

        /// <summary>
        /// The factory chooses a manager of type T for the stored product.
        /// </summary>
        public T GetPolicyProductManager<T>() where T : IBasePolicyProductManager
        {
            return policyProductManagerFactory.Get<T>(GetPolicyProduct());
        }

        /// <summary>
        /// This method needs a stored product with AgeCalculationType set. Unknown is kept only
        /// when tc is null; otherwise Enum.TryParse matches a member name case-sensitively or a
        /// numeric string, and on failure it writes the enum's zero value instead of Unknown.
        /// </summary>
        public AgeCalculationMethod GetAgeCalculationMethod()
        {
            var policyProduct = GetPolicyProduct();
            var ageCalculationMethod = AgeCalculationMethod.Unknown;
            if (policyProduct.AgeCalculationType.Attributes.tc != null)
            {
                Enum.TryParse(policyProduct.AgeCalculationType.Attributes.tc, out ageCalculationMethod);
            }
            return ageCalculationMethod;
        }

        public string GetAgentCode()
        {
            throw new NotImplementedException();
        }

        public string GetProductCode()
        {
            throw new NotImplementedException();
        }

        public int? GetPortfolioId()
        {
            throw new NotImplementedException();
        }

        public int? GetPolicyId()
        {
            throw new NotImplementedException();
        }
        public string GetServerMachineName()
        {
            throw new NotImplementedException();
        }


        public AgentInformation GetCurrentAgentSync()
        {
            throw new NotImplementedException();
        }

        public Task<AgentInformation> GetCurrentAgent()
        {
            throw new NotImplementedException();
        }

        public bool IsDesktopMode
        {
            get { return true; }
        }

        /// <summary>
        /// Reads always return null and assignments are discarded, so a value set here cannot be
        /// read back.
        /// </summary>
        public IllustrationResponseQueryResponse IllustrationResponseQueryResponse
        {
            get { return null; }
            set { }
        }

        public void SetProductCode(string productCode)
        {
            throw new NotImplementedException();
        }

        public bool IsGuestAgent()
        {
            return false;
        }

        public bool IsEApp()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stores the reference as given without checking it, so passing null makes
        /// HasCurrentInformation false again.
        /// </summary>
        public void SetPolicyProduct(PolicyProduct policyProduct)
        {
            _policyProduct = policyProduct;
        }
    
        public int? EAppMode() => throw new NotImplementedException();
        public bool IsPolicyServicing() => throw new NotImplementedException();
        public PolicyContextInformation GetPolicyContextInformation(int policyId) => throw new NotImplementedException();
    }
}
