/*
 * Checks whether an insured fits a policy product's underwriting classes and, when not, resets the
 * insured's age from the product's configuration. ValidInsuredForProduct loads the product by code
 * through the mediator, while AdjustInsuredForProduct takes an already loaded product. Both rely
 * on one private check that pools every coverage product's underwriting classes and filters them
 * by the insured's information.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Engines.ProductChange.Helpers
{
    [Bind]
    public class ProductChangeInsuredHelper : IProductChangeInsuredHelper
    {
        private readonly IMediator _mediator;

        private readonly IFendeVanKernel _fendeVanKernel;

        public ProductChangeInsuredHelper(IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<bool> ValidInsuredForProduct(Insured insured, string newProductCode)
        {
            var policyProductResponse = await _mediator.RequestAsync<PolicyProduct>(new PolicyProductQuery { PolicyProductCode = newProductCode });
            var newPolicyProduct = policyProductResponse.Data;
            return IsInsuredValidForProduct(insured, newPolicyProduct);
        }

        /// <summary>
        /// Returns true with no change when the insured is valid; otherwise it replaces the age
        /// with the configured age, clears date of birth and returns false.
        /// </summary>
        public bool AdjustInsuredForProduct(Insured insured, PolicyProduct policyProduct)
        {
            if (IsInsuredValidForProduct(insured, policyProduct))
            {
                return true;
            }
            PolicyProductConfiguration policyProductConfiguration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension)
                .PolicyProductConfiguration;
            insured.Participant.Age = policyProductConfiguration.InsuredConfiguration.Age;
            // Clearing the date of birth and its flag leaves the configured age as the insured's
            // only age information.
            insured.Participant.DateOfBirth = null;
            insured.Participant.HasDateOfBirth = false;
            return false;
        }

        private bool IsInsuredValidForProduct(Insured insured, PolicyProduct policyProduct)
        {
            // NotSet is the fallback when the product gives no code, and it remains when TryParse
            // fails, since parse failure assigns the default value.
            AgeCalculationMethod ageCalculationMethod = AgeCalculationMethod.NotSet;
            if (policyProduct.AgeCalculationType.Attributes.tc != null)
            {
                Enum.TryParse(policyProduct.AgeCalculationType.Attributes.tc, out ageCalculationMethod);
            }
            // Classes from all coverage products are pooled, so the insured is valid if any class
            // in any coverage product accepts them.
            List<UnderwritingClassProduct> underwritingClassProducts = policyProduct.LifeProduct.CoverageProductList
                .SelectMany(cp => cp.UnderwritingClassProductList)
                .ToList();

            // Ages are compared as insured age, and the result is true when at least one class
            // survives the filter.
            return _fendeVanKernel.Get<IUnderwritingClassProductFilterHelper>().FilterByInsuredInformation(
                underwritingClassProducts,
                insured,
                ageCalculationMethod,
                IssueAgeType.InsuredAge,
                null).Any();
        }
    }
}
