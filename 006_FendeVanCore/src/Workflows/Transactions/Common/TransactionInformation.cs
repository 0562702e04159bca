/*
 * Flat description of one case transaction. It holds the coverage, annuity and policy ids, its
 * type, subtype and tertiary type, the source and destination classes, start and end by age or
 * year, the amount, and settings for solving and increases. GetTransactionQueryHandler fills only
 * some of these properties from a stored Transaction. PolicyId, TransactionParent,
 * DisplayTransactionClass, IsValid, the mnemonic ages, SolveType, EndUnitMode and the increase
 * fields keep their default values there.
 */
using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;

namespace FendeVan.Core.Workflows.Transactions.Common
{
    public class TransactionInformation : ITransactionDateInfo, ITransactionType
    {
        public int? CoverageId { get; set; }

        public int? AnnuityId { get; set; }

        public int? PolicyId { get; set; }

        /// <summary>
        /// Unlike the other ids, this one is not nullable, so an unset value reads as 0.
        /// </summary>
        public int CaseTransactionId { get; set; }

        public TransactionParent TransactionParent { get; set; }

        public TransactionType TransactionType { get; set; }

        public TransactionSubType? SubType { get; set; }

        public TransactionTertiaryType? TertiaryType { get; set; }

        public TransactionClass? Source { get; set; }

        public TransactionClass? Destination { get; set; }

        public TransactionMode? Mode { get; set; }

        public TransactionUnit? Unit { get; set; }

        public TransactionFrequency? Frequency { get; set; }

        /// <summary>
        /// When GetTransactionQueryHandler fills the start and end ages and years, it derives them
        /// through Transaction extension methods instead of copying them directly.
        /// </summary>
        public int? StartAge { get; set; }

        public int? StartYear { get; set; }

        public int? EndAge { get; set; }

        public int? EndYear { get; set; }

        public decimal? Amount { get; set; }

        public bool? TransitionRemainingBalanceInLastYear { get; set; }

        public string OrderCode { get; set; }

        public Guid CalcUniqueIdentifier { get; set; }

        public bool DisplayTransactionClass { get; set; }

        public bool IsValid { get; set; }

        public MnemonicAge MnemonicStartAge { get; set; }

        public MnemonicAge MnemonicEndAge { get; set; }

        public CaseTxnSolveType? SolveType { get; set; }

        public EndUnitMode? EndUnitMode { get; set; }

        public TransactionIncreaseMode? IncreaseMode { get; set; }

        public decimal? IncreasePercent { get; set; }

        public decimal? IncreaseAmount { get; set; }
    }
}
