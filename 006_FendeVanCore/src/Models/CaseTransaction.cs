/*
 * Describes one transaction on a case: its type and optional subtypes, amount, start and end
 * points, increase, mode, frequency, unit, source and destination, and the annuity, coverage or
 * policy it belongs to.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class CaseTransaction
    {
        public int CaseTransactionId { get; set; }

        /// <summary>
        /// All three owner ids are nullable, so a transaction can be tied to an annuity, a
        /// coverage, a policy, or none of them.
        /// </summary>
        public int? AnnuityId { get; set; }

        public int? CoverageId { get; set; }

        public int? PolicyId { get; set; }

        public CaseTransactionType TransactionType { get; set; }

        public byte? EntryType { get; set; }

        public CaseTransactionSubType? SubType { get; set; }

        public decimal? Amount { get; set; }

        /// <summary>
        /// The start point can be given as an age, a year or a MnemonicAge, and the end point below
        /// has the same three forms.
        /// </summary>
        public int? StartAge { get; set; }

        public int? StartYear { get; set; }

        public MnemonicAge? MnemonicStartAge { get; set; }

        public int? EndAge { get; set; }

        public int? EndYear { get; set; }

        public MnemonicAge? MnemonicEndAge { get; set; }

        public decimal? IncreasePercent { get; set; }

        public decimal? IncreaseAmount { get; set; }

        public CaseTransactionMode? Mode { get; set; }

        public CaseTransactionTertiaryType? TertiaryType { get; set; }

        /// <summary>
        /// Source and Destination share the CaseTransactionClass type, one for each end of the
        /// transaction.
        /// </summary>
        public CaseTransactionClass? Source { get; set; }

        public CaseTransactionClass? Destination { get; set; }

        public CaseTxnSolveType? SolveType { get; set; }

        public CaseTransactionIncreaseMode? IncreaseMode { get; set; }

        public bool? TransitionRemainingBalanceInLastYear { get; set; }

        public CaseTransactionFrequency? Frequency { get; set; }

        public CaseTransactionUnit? Unit { get; set; }

        public System.Guid CalcUniqueIdentifier { get; set; }

        public virtual Annuity Annuity { get; set; }

        public virtual Coverage Coverage { get; set; }

        public virtual Policy Policy { get; set; }
    }
}
