/*
 * Computes an int coverage duration asynchronously from a Coverage and its PolicyProduct under an
 * age calculation method; IBaseRequest declares a synchronous method with the same parameters.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Illustration.Requests.Helpers
{
    public interface ITxLifeCoverageHelper
    {
        Task<int> GetCoverageDuration(Coverage coverageEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod);
    }
}
