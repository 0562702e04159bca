/*
 * Groups asset allocation entries under one fund class type for the annuity given by AnnuityId.
 */
using System.Collections.Generic;
using System.Web;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class FundClass
    {
        public int FundClassId { get; set; }
        public FundClassType FundClassType { get; set; }

        public int AnnuityId { get; set; }

        public virtual ICollection<FundClassAssetAllocation> FundClassAssetAllocations { get; set; }

        public virtual Annuity Annuity { get; set; }

        #region Default class and constructor
        /// <summary>
        /// FundClassAssetAllocations starts as an empty list, so a new fund class can take
        /// allocations without a null check.
        /// </summary>
        public FundClass()
        {
            FundClassAssetAllocations = new List<FundClassAssetAllocation>();
        }
        #endregion
    }
}
