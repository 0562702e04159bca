/*
 * Chooses the age calculation method that applies to a policy product.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Repositories.Helpers
{
    public interface IAgeCalculationMethodHelper
    {
        AgeCalculationMethod Get(PolicyProduct policyProduct);
    }
}
