/*
 * Builds an underwriting class product insured request by copying the policy, client rating and
 * insured information from an insured filter object.
 */
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Mappers
{
    [Bind]
    public class UnderwritingClassProductInsuredRequestMapper : IUnderwritingClassProductInsuredRequestMapper
    {
        /// <summary>
        /// Any other request properties keep their defaults, and a null insuredFilterObject throws
        /// a NullReferenceException when its first property is read.
        /// </summary>
        public UnderwritingClassProductInsuredRequest MapFromInsuredFilterObject(InsuredFilterObject insuredFilterObject)
        {
            return new UnderwritingClassProductInsuredRequest
            {
                PolicyInformation = insuredFilterObject.PolicyInformation,
                ClientRatingInformation = insuredFilterObject.ClientRatingInformation,
                InsuredInformation = insuredFilterObject.InsuredInformation
            };
        }
    }
}
