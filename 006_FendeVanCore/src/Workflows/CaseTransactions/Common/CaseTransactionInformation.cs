/*
 * Flat carrier for one case transaction's fields. GetCaseTransactionQueryHandler fills it from a
 * stored row, and GetCaseTransactionsQuery inherits it to carry its filter values. Parent ids,
 * classification, schedule, amount and display flags all sit side by side; most are nullable so
 * that an unset field stays distinct from a zero value.
 */
using System;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CaseTransactions.Common
{
    public class CaseTransactionInformation
    {
        /// <summary>
        /// Only one of CoverageId, AnnuityId and PolicyId is used as the list-query filter, chosen
        /// by TransactionParent; PolicyId is also read for the loan interest lookup.
        /// </summary>
        public int? CoverageId { get; set; }

        public int? AnnuityId { get; set; }

        public int? PolicyId { get; set; }

        public int CaseTransactionId { get; set; }

        /// <summary>
        /// In GetCaseTransactionsQueryHandler this decides which of the three ids filters the rows;
        /// the single-item mapping does not set it.
        /// </summary>
        public CaseTransactionParent TransactionParent { get; set; }

        public CaseTransactionType TransactionType { get; set; }

        public CaseTransactionSubType? SubType { get; set; }

        public CaseTransactionTertiaryType? TertiaryType { get; set; }

        public CaseTransactionClass? Source { get; set; }

        public CaseTransactionClass? Destination { get; set; }

        public CaseTransactionMode? Mode { get; set; }

        public CaseTransactionUnit? Unit { get; set; }

        public CaseTransactionFrequency? Frequency { get; set; }

        public int? StartAge { get; set; }

        public int? StartYear { get; set; }

        public int? EndAge { get; set; }

        public int? EndYear { get; set; }

        public decimal? Amount { get; set; }

        public bool? TransitionRemainingBalanceInLastYear { get; set; }

        /// <summary>
        /// Filled from GetOrderCode() on the stored row, not copied from a column.
        /// </summary>
        public string OrderCode { get; set; }

        public Guid CalcUniqueIdentifier { get; set; }

        public CaseTxnSolveType? SolveType { get; set; }

        public bool DisplayTransactionClass { get; set; }

        public bool IsValid { get; set; }

        public MnemonicAge MnemonicStartAge { get; set; }

        public MnemonicAge MnemonicEndAge { get; set; }
    }
}
