using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.CostOfInsurance
{
	/// <summary>
	/// Defines how the cost of insurance types that apply to a coverage are looked up. The
	/// summaries of the available-type methods say these types are read from the underwriting class
	/// product. Each lookup comes in three forms: by coverage ID, by coverage ID as an async task,
	/// and by an already loaded Coverage entity. Keep the three forms in step when a lookup is
	/// added or changed. Unlike most of the other lookup contracts, coverageProductCode has no
	/// default value here, so every caller must pass it, even when the value is null. The type-code
	/// lookups return plain strings, while the change-to-cost-of-insurance lookups return
	/// ChangeCOISection items. Callers should not assume the two kinds of results can be swapped
	/// for one another.
	/// </summary>
	public interface ICostOfInsuranceManager
	{
		/// <summary>
		/// Used to retrieve all of the available cost of insurance types (to be retrieved by the underwriting class product)
		/// </summary>
		/// <param name="coverageId"></param>
		/// <param name="coverageProductCode"></param>
		/// <returns></returns>
		List<string> RetrieveAvailableCostOfInsuranceTypes(int coverageId, CoverageProductCode? coverageProductCode);

		/// <summary>
		/// Used to retrieve all of the available cost of insurance types (to be retrieved by the underwriting class product)
		/// </summary>
		/// <param name="coverageId"></param>
		/// <param name="coverageProductCode"></param>
		/// <returns></returns>
		Task<List<string>> RetrieveAvailableCostOfInsuranceTypesAsync(int coverageId, CoverageProductCode? coverageProductCode);

        /// <summary>
        /// Used to retrieve all of the available cost of insurance types (to be retrieved by the underwriting class product)
        /// </summary>
        /// <param name="coverage"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<string> RetrieveAvailableCostOfInsuranceTypes(Coverage coverage, CoverageProductCode? coverageProductCode);

		/// <summary>
		/// Used to retrieve the applicable change cost of insurance types
		/// </summary>
		/// <param name="coverageId"></param>
		/// <param name="coverageProductCode"></param>
		/// <returns></returns>
		List<string> RetrieveApplicableChangeCostOfInsuranceTypes(int coverageId, CoverageProductCode? coverageProductCode);

		/// <summary>
		/// Used to retrieve the applicable change cost of insurance types
		/// </summary>
		/// <param name="coverageId"></param>
		/// <param name="coverageProductCode"></param>
		/// <returns></returns>
		Task<List<string>> RetrieveApplicableChangeCostOfInsuranceTypesAsync(int coverageId, CoverageProductCode? coverageProductCode);

		/// <summary>
		/// Used to retrieve the applicable change cost of insurance types
		/// </summary>
		/// <param name="coverage"></param>
		/// <param name="coverageProductCode"></param>
		/// <returns></returns>
		List<string> RetrieveApplicableChangeCostOfInsuranceTypes(Coverage coverage, CoverageProductCode? coverageProductCode);

        /// <summary>
        /// Used to retrieve all of the available change to cost of insurance types filtered by the type of coverage
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<ChangeCOISection> RetrieveAvailableChangeToCostOfInsuranceTypes(int coverageId, CoverageProductCode? coverageProductCode);

        /// <summary>
        /// Used to retrieve all of the available change to cost of insurance types filtered by the type of coverage
        /// </summary>
        /// <param name="coverageId"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        Task<List<ChangeCOISection>> RetrieveAvailableChangeToCostOfInsuranceTypesAsync(int coverageId,
			CoverageProductCode? coverageProductCode);

        /// <summary>
        /// Used to retrieve all of the available change to cost of insurance types filtered by the type of coverage
        /// </summary>
        /// <param name="coverage"></param>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        List<ChangeCOISection> RetrieveAvailableChangeToCostOfInsuranceTypes(Coverage coverage, CoverageProductCode? coverageProductCode);
	}
}
