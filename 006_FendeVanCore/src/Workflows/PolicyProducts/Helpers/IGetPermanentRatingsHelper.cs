using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    /// <summary>
    /// This class is to implement the base logic to retrieve a list of Permanent Ratings based on product, underwriting class and product configuration
    /// </summary>
    public interface IGetPermanentRatingsHelper
    {
        /// <summary>
        /// Obtains a list of <see cref="PermanentRatings"/> sorted by the property <see cref="PermanentRatingInfo.Amount"/>. 
        /// </summary>
        /// <param name="permanentRatingsInformation"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        Task<IEnumerable<int>> GetPermanentRatingsAsync(
            PermanentRatingsInformation permanentRatingsInformation,
            CoverageProductCode productCode = CoverageProductCode.Base);

        /// <summary>
        /// Obtains a list of <see cref="PermanentRatings"/> sorted by the property <see cref="PermanentRatingInfo.Amount"/>. 
        /// </summary>
        /// <param name="permanentRatingsInformation"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        IEnumerable<int> GetPermanentRatings(
            PermanentRatingsInformation permanentRatingsInformation,
            CoverageProductCode productCode = CoverageProductCode.Base);


        /// <summary>
        /// Obtains a list of <see cref="PermanentRatings"/> sorted by the property <see cref="PermanentRatingInfo.Amount"/>. 
        /// </summary>
        /// <param name="underwritingClassProduct"></param>
        /// <returns></returns>
        Task<IEnumerable<int>> GetPermanentRatings(UnderwritingClassProduct underwritingClassProduct);
    }
}
