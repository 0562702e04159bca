/*
 * Maps an insured filter object, the type the insureds repository returns, into an underwriting
 * class product insured request.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Common;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Mappers
{
    public interface IUnderwritingClassProductInsuredRequestMapper
    {
        UnderwritingClassProductInsuredRequest MapFromInsuredFilterObject(InsuredFilterObject insuredFilterObject);
    }
}
