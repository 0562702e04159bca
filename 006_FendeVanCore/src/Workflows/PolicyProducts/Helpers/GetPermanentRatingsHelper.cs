/*
 * Builds a fixed list of permanent rating values: 100, then 150 through 500 in steps of 25, for
 * sixteen values in all. Every public entry point delegates to the same synchronous builder, and
 * none of the arguments passed in change the result.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    [Bind]
    public class GetPermanentRatingsHelper: IGetPermanentRatingsHelper
    {
        /// <summary>
        /// Returns the standard temporary ratings that should be used in for permanent ratings
        /// </summary>
        public async Task<IEnumerable<int>> GetPermanentRatingsAsync(PermanentRatingsInformation permanentRatingsInformation, CoverageProductCode productCode)
        {
            // retrieve the permanent ratings
            return GetPermanentRatings(permanentRatingsInformation, productCode);
        }

        public IEnumerable<int> GetPermanentRatings(PermanentRatingsInformation permanentRatingsInformation, CoverageProductCode productCode)
        {
            var permanentRatings = new List<int>();
            permanentRatings.Add(100);

            // Adds 150, 175, ... 500 inclusive, which is (500 - 150) / 25 + 1 = 15 values after
            // the leading 100.
            for (var permRate = 150; permRate <= 500; permRate += 25)
            {
                permanentRatings.Add(permRate);
            }

            return permanentRatings;
        }

        /// <summary>
        /// Ignores the class product and passes null information with the Base code. The builder
        /// reads neither argument, so this list matches the other overloads.
        /// </summary>
        public async Task<IEnumerable<int>> GetPermanentRatings(UnderwritingClassProduct underwritingClassProduct)
        {
            // deemed permanent ratings
            return GetPermanentRatings(null, CoverageProductCode.Base);
        }
    }
}
