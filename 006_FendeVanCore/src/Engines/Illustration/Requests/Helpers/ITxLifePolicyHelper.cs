using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;
using System.Linq;
using System.Threading.Tasks;
using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;

namespace FendeVan.Core.Engines.Illustration.Requests.Helpers
{
    /// <summary>
    /// Works out policy durations for the requests.
    /// </summary>
    public interface ITxLifePolicyHelper
    {
        /// <summary>
        /// Gets policy duration
        /// </summary>
        /// <param name="policyEntity">Policy model.</param>
        /// <param name="policyProduct">PolicyProduct model.</param>
        /// <param name="ageCalculationMethod">Age calc from UI</param>
        /// <param name="coverageProductCode">Filtered product code</param>
        Task<int> GetPolicyDuration(Policy policyEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod, CoverageProductCode coverageProductCode = CoverageProductCode.Base);
    }
}
