using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts
{
    /// <summary>
    /// Narrows CovOption products, either to those an insured is eligible for or to those that
    /// apply to a given coverage. The insured overloads take an age calculation method, so
    /// eligibility depends on how age is computed. When innerPolicyProduct is null the
    /// implementation resolves the product itself. Pass it to avoid a repeated lookup.
    /// </summary>
    public interface ICovOptionProductFilterHelper
    {
        /// <summary>
        /// Filters a list of CovOptions (Optional Benefits) that are applicable to an Insured from the Insured's stand point.
        /// It returns a List of CovOption Products. The Coverage information (CoverageEntity, CoverageProduct) has to be specified.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <param name="innerPolicyProduct"></param>
        Task<List<CovOptionProduct>> FilterByInsuredInformationAsync(List<CovOptionProduct> list, int insuredId, AgeCalculationMethod ageCalculationMethod, PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Filters a list of CovOptions (Optional Benefits) that are applicable to an Insured from the Insured's stand point.
        /// It returns a List of CovOption Products. The Coverage information (CoverageEntity, CoverageProduct) has to be specified.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<CovOptionProduct> FilterByInsuredInformation(List<CovOptionProduct> list, int insuredId, AgeCalculationMethod ageCalculationMethod, PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Filters a list of CovOptions (Optional Benefits) that are applicable to an Insured from the Insured's stand point.
        /// It returns a List of CovOption Products. The Coverage information (CoverageEntity, CoverageProduct) has to be specified.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredEntity"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<CovOptionProduct> FilterByInsuredInformation(List<CovOptionProduct> list, Insured insuredEntity, AgeCalculationMethod ageCalculationMethod, PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// The IQueryable overload keeps the filter composable, so it can still be translated by
        /// the query provider.
        /// </summary>
        IQueryable<CovOptionProduct> FilterByCoverageInformation(IQueryable<CovOptionProduct> src, Coverage coverage, PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// The IEnumerable overload filters in memory, for sources already loaded.
        /// </summary>
        IEnumerable<CovOptionProduct> FilterByCoverageInformation(IEnumerable<CovOptionProduct> src, Coverage coverage, PolicyProduct innerPolicyProduct = null);
    }
}
