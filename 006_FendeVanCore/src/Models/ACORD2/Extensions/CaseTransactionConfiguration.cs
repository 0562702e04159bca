using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// CaseTransactionConfiguration is a helper class that mirrors that Conditional benefit criterion (case transaction)  present in *all* policy
    /// denormalized tables.
    /// </summary>
    public class CaseTransactionConfiguration
    {
        #region Properties
        /// <summary>
        /// Starting amount on the given start and end age of a transaction. The amount may increase or decrease if you provide
        /// the optional parameters below: increase mode and increase value.
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// The start age of a transaction.
        /// </summary>
        public int? StartAge { get; set; }         
        /// <summary>
        /// Nullable, so null means no start year was given. Which of the start fields applies is
        /// not decided here.
        /// </summary>
        public int? StartYear { get; set; }
        /// <summary>
        /// Used when you do not want start ages specific.  This maps to the CaseTransactionMnemonicStartAge column.
        /// </summary>
        public MnemonicAge MnemonicStartAge { get; set; }

        /// <summary>
        /// The ending age of when the case transaction should end.
        /// </summary>
        public int? EndAge { get; set; }
        /// <summary>
        /// Nullable end-side counterpart of StartYear.
        /// </summary>
        public int? EndYear { get; set; }
        /// <summary>
        /// End-side counterpart of MnemonicStartAge. Not nullable, so when unset it holds the
        /// enum's default value.
        /// </summary>
        public MnemonicAge MnemonicEndAge { get; set; }
        /// <summary>
        /// Starting amount on the given start and end age of a transaction. This field increases the original transaction      
        /// amount by a percentage
        /// </summary>
        public decimal? IncreasePercent { get; set; }
        /// <summary>
        /// Starting amount on the given start and end age of a transaction. This field increases (or decreases) the original transaction      
        /// amount by an actual dollar amount.
        /// </summary>
        public decimal? IncreaseAmount { get; set; }
        /// <summary>
        /// Enumeration to identity if increase is by percent or by amount.  The accompanying two properties just above increase
        /// values accordingly.
        /// </summary>
        public CaseTransactionIncreaseMode? IncreaseMode { get; set; }
        /// <summary>
        /// Case transaction category
        /// </summary>
        public CaseTransactionType TransactionType { get; set; }
        /// <summary>
        /// Case transaction sub category.  Works in conjunction with the parent category.
        /// </summary>
        public CaseTransactionSubType SubType { get; set; }
        /// <summary>
        /// Third level below TransactionType and SubType. Also non-nullable, defaulting to the
        /// enum's zero value.
        /// </summary>
        public CaseTransactionTertiaryType TertiaryType { get; set; }
        #endregion
    }
}
