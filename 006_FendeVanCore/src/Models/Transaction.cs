/*
 * Entity model for one calculation transaction, which can attach through optional ids to an
 * annuity, coverage, policy or rider. Its fields give the transaction type and subtypes, an
 * amount, a start and end given as age, year or MnemonicAge, increase settings, mode, frequency
 * and unit, and a source and destination class. Every scalar except CalcUniqueIdentifier carries a
 * DataMap tag.
 */
using FendeVan.Core.Infrastructure.AttributeMapping;
using FendeVan.Core.Models.Constants;
using System;
using System.ComponentModel.DataAnnotations;
using FendeVan.Core.Models.Interfaces;

namespace FendeVan.Core.Models
{
    public class Transaction : ITransactionDateInfo, ITransactionType
    {
        /// <summary>
        /// The property name differs from its mapped name, TransactionId.
        /// </summary>
        [DataMap("TransactionId")]
        public int CaseTransactionId { get; set; }

        [DataMap("AnnuityId")]
        public int? AnnuityId { get; set; }

        /// <summary>
        /// The owner ids are all nullable, and nothing in this class requires exactly one of them
        /// to be set.
        /// </summary>
        [DataMap("CoverageId")]
        public int? CoverageId { get; set; }

        [DataMap("PolicyId")]
        public int? PolicyId { get; set; }

        [DataMap("RiderId")]
        public int? RiderId { get; set; }


        [DataMap("TransactionType", "int")]
        public TransactionType TransactionType { get; set; }

        /// <summary>
        /// Kept as a raw byte tagged with data type byte, not as an enum.
        /// </summary>
        [DataMap("EntryType", "byte")]
        public byte? EntryType { get; set; }

        [DataMap("TransactionSubType", "int")]
        public TransactionSubType? SubType { get; set; }

        [DataMap("Amount")]
        public decimal? Amount { get; set; }

        [DataMap("StartAge")]
        public int? StartAge { get; set; }

        [DataMap("StartYear")]
        public int? StartYear { get; set; }

        [DataMap("MnemonicStartAge", "int")]
        public MnemonicAge? MnemonicStartAge { get; set; }

        [DataMap("EndAge")]
        public int? EndAge { get; set; }

        [DataMap("EndYear")]
        public int? EndYear { get; set; }

        [DataMap("MnemonicEndAge", "int")]
        public MnemonicAge? MnemonicEndAge { get; set; }

        /// <summary>
        /// Inclusive bounds run from -100 to 100000, and a null value passes Range validation.
        /// </summary>
        [DataMap("IncreasePercent")]
        [Range(-100, 100000)]
        public decimal? IncreasePercent { get; set; }

        [DataMap("IncreaseAmount")]
        public decimal? IncreaseAmount { get; set; }

        [DataMap("Mode", "int")]
        public TransactionMode? Mode { get; set; }

        [DataMap("TertiaryType", "int")]
        public TransactionTertiaryType? TertiaryType { get; set; }

        /// <summary>
        /// Source and Destination share the TransactionClass type.
        /// </summary>
        [DataMap("Source", "int")]
        public TransactionClass? Source { get; set; }

        [DataMap("Destination", "int")]
        public TransactionClass? Destination { get; set; }

        [DataMap("SolveType", "int")]
        public CaseTxnSolveType? SolveType { get; set; }

        [DataMap("IncreaseMode", "int")]
        public TransactionIncreaseMode? IncreaseMode { get; set; }

        [DataMap("TransitionRemainingBalanceInLastYear")]
        public bool? TransitionRemainingBalanceInLastYear { get; set; }

        [DataMap("Frequency", "int")]
        public TransactionFrequency? Frequency { get; set; }

        [DataMap("Unit", "int")]
        public TransactionUnit? Unit { get; set; }

        [DataMap("EndUnitMode", "int")]
        public EndUnitMode? EndUnitMode { get; set; }

        /// <summary>
        /// This is not a nullable Guid, and it carries no DataMap tag, unlike the other scalars.
        /// </summary>
        public Guid CalcUniqueIdentifier { get; set; }

        //Navigation properties

        public virtual Annuity Annuity { get; set; }

        public virtual Coverage Coverage { get; set; }

        public virtual Policy Policy { get; set; }

        public virtual Rider Rider { get; set; }
    }
}
