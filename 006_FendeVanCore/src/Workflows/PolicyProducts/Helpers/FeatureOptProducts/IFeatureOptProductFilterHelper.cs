using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureOptProducts
{
	/// <summary>
	/// Used to filter the list of feature options
	/// </summary>
	public interface IFeatureOptProductFilterHelper
	{
		/// <summary>
		/// Used to filter the provided list by the common annuity information
		/// </summary>
		/// <param name="list"></param>
		/// <param name="annuity"></param>
		/// <param name="jurisdiction"></param>
		/// <returns></returns>
		List<FeatureOptProduct> FilterByAnnuityInformation(List<FeatureOptProduct> list, Annuity annuity, string jurisdiction);
	}
}
