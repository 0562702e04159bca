using System;
using FendeVan.Core.Models.ACORD2;

namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2
{
    /// <summary>
    /// Both dates are non-nullable, so an unset value reads as DateTime.MinValue rather than null.
    /// Sequence defaults to 0.
    /// </summary>
    public class CovOptionProduct : FendeVan.Core.Models.ACORD2.CovOptionProduct
    {
        #region Public Properties

        /// <summary>
        /// Specifies the effective date.
        /// 
        /// Column: EffDate  (CoverageProduct(Key))
        /// </summary>
        public DateTime EffDate { get; set; }

        /// <summary>
        /// Specifies the expiration date.
        /// 
        /// Column: ExpDate
        /// </summary>
        public DateTime ExpDate { get; set; }
        /// <summary>
        /// Specifies the sequence
        /// 
        /// Column: Sequence
        /// </summary>
        public int Sequence { get; set; }
        #endregion Public Properties
    }
}
