/*
 * Describes one scheduled transaction: amount, start and end given as age, year or mnemonic age,
 * optional increase, mode, frequency, type codes, unit and solve type. Start and end ages and
 * years, the increase values, mode and frequency are nullable; the mnemonic ages, type codes, unit
 * and solve type are not, so they read as their enum's zero value, and Amount reads 0, when unset.
 */
using FendeVan.Core.Models.Constants;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    public class TransactionConfiguration
    {
        public decimal Amount { get; set; }
        public int? StartAge { get; set; }
        public int? StartYear { get; set; }
        public MnemonicAge MnemonicStartAge { get; set; }
        public int? EndAge { get; set; }
        public int? EndYear { get; set; }
        public MnemonicAge MnemonicEndAge { get; set; }
        /// <summary>
        /// IncreasePercent and IncreaseAmount are separate nullables, and nothing here stops both
        /// from being set.
        /// </summary>
        public decimal? IncreasePercent { get; set; }
        public decimal? IncreaseAmount { get; set; }
        public TransactionIncreaseMode? IncreaseMode { get; set; }
        public TransactionMode? Mode { get; set; }
        public TransactionFrequency? Frequency { get; set; }
        public TransactionType TransactionType { get; set; }
        public TransactionSubType SubType { get; set; }
        public TransactionTertiaryType TertiaryType { get; set; }
        public TransactionUnit Unit { get; set; }
        public CaseTxnSolveType SolveType { get; set; }

    }
}
