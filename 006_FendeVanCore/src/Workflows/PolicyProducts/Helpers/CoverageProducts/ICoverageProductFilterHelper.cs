using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts
{
    /// <summary>
    /// Interface for the <see cref="CoverageProductFilterHelper"/> implementation.
    /// </summary>
    public interface ICoverageProductFilterHelper
    {
        /// <summary>
        /// Filters Coverage Products based on the Jurisdiction
        /// </summary>
        /// <param name="list"></param>
        /// <param name="coverageId"></param>
        /// <param name="jurisdiction"></param>
        Task<List<CoverageProduct>> FilterByCoverageInformationAsync(List<CoverageProduct> list, int coverageId, string jurisdiction, PolicyProduct innerPolicyProduct = null);


        /// <summary>
        /// Filters Coverage Products based on the Jurisdiction
        /// </summary>
        /// <param name="list"></param>
        /// <param name="coverageId"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<CoverageProduct> FilterByCoverageInformation(List<CoverageProduct> list, int coverageId, string jurisdiction, PolicyProduct innerPolicyProduct = null);


        /// <summary>
        /// Filters Coverage Products based on the Insured's Eligibility Age Range (i.e. the Insured's Issue Age) with the additional check for the Jurisdiction
        /// </summary>
        /// <param name="list"></param>
        /// <param name="coverageEntity"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="innerPolicyProduct"></param>
        List<CoverageProduct> FilterByCoverageInformation(List<CoverageProduct> list, Core.Models.Coverage coverageEntity, string jurisdiction, PolicyProduct innerPolicyProduct = null);


        /// <summary>
        /// Filters Coverage Products based on the Insured's Eligibility Age Range (i.e. the Insured's Issue Age)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="amount"></param>
        /// <param name="innerPolicyProduct"></param>
        Task<List<CoverageProduct>> FilterByInsuredInformationAsync(List<CoverageProduct> list, int insuredId, decimal? amount = null, PolicyProduct innerPolicyProduct = null);


        /// <summary>
        /// Filters Coverage Products based on the Insured's Eligibility Age Range (i.e. the Insured's Issue Age)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="amount"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<CoverageProduct> FilterByInsuredInformation(List<CoverageProduct> list, int insuredId, decimal? amount = null, PolicyProduct innerPolicyProduct = null);
    }
}
