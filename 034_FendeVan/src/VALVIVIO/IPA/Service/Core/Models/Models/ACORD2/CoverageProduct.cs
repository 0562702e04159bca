using System;
using System.Diagnostics;
using FendeVan.Core.Models.ACORD2;

namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2
{
    /// <summary>
    /// Produit de protection.
    /// 
    /// Table :  COVERAGE_PRODUCT;
    /// Key Columns: 
    ///         {PlanId, CoverageId, EffectiveDate}
    /// </summary>
    [DebuggerDisplay("ProductCode = {ProductCode}")]
    public class CoverageProduct : FendeVan.Core.Models.ACORD2.CoverageProduct
    {
        #region Public Properties
        /// <summary>
        /// The sequence in wich the CoverageProduct is shown in the frontoffice.
        /// 
        /// Column: Sequence
        /// </summary>
        public int Sequence { get; set; }


        /// <summary>
        /// Specifies the minimum period in wich premiums will be paid
        /// 
        /// Column: MinMaturityDuration
        /// </summary>
        public int MinMaturityDuration { get; set; }

        /// <summary>
        /// Specifies the effective sale date.
        /// Begining of validity for selling the product
        /// 
        /// Column: SaleEffectiveDate
        /// </summary>
        public DateTime SaleEffectiveDate { get; set; }

        /// <summary>
        /// Specifies the expiration sale date.
        /// End of validity for selling the product
        /// 
        /// Column: SaleExpirationDate
        /// </summary>
        public DateTime SaleExpirationDate { get; set; }

        /// <summary>
        /// Specifies the maximum duration (in years) that will be proposed for this product.
        /// 
        /// Column : CostOfInsDurationDesign
        /// </summary>
        public int? CostOfInsDurationDesign { get; set; }
        #endregion Public Properties
    }
}
