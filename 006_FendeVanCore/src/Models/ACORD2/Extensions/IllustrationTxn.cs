using System.Collections.Generic;
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Illustration Transaction.
    /// Used to store Extension OLifE elements of Life Product.
    /// </summary>
    public class IllustrationTxn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IllustrationTxn"/> class.
        /// </summary>
        public IllustrationTxn()
        {
            // Every collection and type item is created up front, so parsed transaction settings
            // can be added and read without null checks. The numeric limits below are whole
            // numbers that default to 0, so an unset minimum, maximum, year bound or row count
            // reads as 0. The single-transaction amounts come in minimum and maximum pairs per
            // frequency (annual, monthly, quarterly, semi-annual), separate from the overall
            // IllusTxnMinAmt and IllusTxnMaxAmt. Nothing here enforces that a minimum stays at or
            // below its maximum, or that the first available year comes before the last.
            IllusTxnModes = new List<IllusTxnMode>(); // Source Code.
            IllusTxnIncreaseOptions = new List<IllusTxnIncreaseOption>(); // SubSource Code.
            IllusTxnIncreaseMethods = new List<IllusTxnIncreaseMethod>(); // Class SubClasses
            IllusTxnRemainingBalanceIndicators = new List<IllusTxnRemainingBalanceIndicator>(); // Destination Code(s) 
            IllusTxnTaxableOptions = new List<IllusTxnTaxableOption>(); // Taxable Options
            // Per-frequency limits live in their own list as well as in the fixed frequency
            // fields, and each entry carries its own mode and amounts. Both sources start empty or
            // 0, and this class does not keep them in step.
            IllustTrxPerFrequencyList = new List<IllustTrxPerFrequency>();
            // SuppSolveType is a single item rather than a list, so a transaction holds one
            // additional solve type at most.
            SuppSolveType = new AttributeValueItem(); // Additional Solve Types

            // The primary, secondary and tertiary types start as separate empty items rather than
            // null, so each can be compared or read on its own without a null check. Together they
            // form the type of the transaction. The loan rate lower and upper limits below are
            // whole numbers that default to 0, as are the minimum and maximum indexed percent and
            // amount values, so an unset indexed increase reads as a range of 0 to 0.
            IllusTxnPrimaryType = new AttributeValueItem();
            IllusTxnSecondaryType = new AttributeValueItem();
            IllusTxnTertiaryType = new AttributeValueItem();
        }

        /// <summary>
        /// Gets or sets the IllusTxnPrimaryType of Illustration Transaction.
        /// </summary>
        public AttributeValueItem IllusTxnPrimaryType { get; set; }

        /// <summary>
        /// Gets or sets the IllusTxnSecondaryType of Illustration Transaction.
        /// </summary>
        public AttributeValueItem IllusTxnSecondaryType { get; set; }

        /// <summary>
        /// Gets or sets the IllusTxnTertiaryType of Illustration Transaction.
        /// </summary>
        public AttributeValueItem IllusTxnTertiaryType { get; set; }

        /// <summary>
        /// Gets or sets Maximum Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Maximum Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMaxAmt { get; set; }
        
        /// <summary>
        /// Gets or sets Minimum Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Minimum Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMinAmt { get; set; }

        /// <summary>
        /// Gets or sets the Maximum Number of Rows of Illustration Transaction.
        /// </summary>
        public int IllusTxnMaxRows { get; set; }

        /// <summary>
        /// Gets or sets the Illustration Scenario of Illustration Transaction.
        /// </summary>
        public int IllusTxnScenario { get; set; }

        /// <summary>
        /// Gets or sets the First Year Available of Illustration Transaction.
        /// </summary>
        public int IllusTxnFirstYearAvailable { get; set; }

        /// <summary>
        /// Gets or sets the Last Year Available of Illustration Transaction.
        /// </summary>
        public int IllusTxnLastYearAvailable { get; set; }

        /// <summary>
        /// Gets or sets Minimum Annual Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Minimum Annual Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMinAnnualSingleTrx { get; set; }

        /// <summary>
        /// Gets or sets Maximum Annual Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Maximum Annual Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMaxAnnualSingleTrx { get; set; }

        /// <summary>
        /// Gets or sets Minimum Monthly Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Minimum Monthly Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMinMonthlySingleTrx { get; set; }

        /// <summary>
        /// Gets or sets Maximum Monthly Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Maximum Monthly Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMaxMonthlySingleTrx { get; set; }

        /// <summary>
        /// Gets or sets Minimum Quarterly Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Minimum Quarterly Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMinQuarterlySingleTrx { get; set; }

        /// <summary>
        /// Gets or sets Maximum Quarterly Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Maximum Quarterly Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMaxQuarterlySingleTrx { get; set; }

        /// <summary>
        /// Gets or sets Minimum Semi Annual Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Minimum Semi Annual Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMinSemiAnnualSingleTrx { get; set; }

        /// <summary>
        /// Gets or sets Maximum Semi Annual Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Maximum Semi Annual Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnMaxSemiAnnualSingleTrx { get; set; }

        /// <summary>
        /// IllusTxnModes is used to store the Source Code of Illustration Transaction.
        /// </summary>
        public List<IllusTxnMode> IllusTxnModes { get; set; }
        
        /// <summary>
        /// IllusTxnIncreaseOptions is used to store the SubSource Code(s) of Illustration Transaction.
        /// </summary>
        public List<IllusTxnIncreaseOption> IllusTxnIncreaseOptions { get; set; }

        /// <summary>
        /// IllusTxnIncreaseMethods is used to store the ClassSubClasses of Illustration Transaction.
        /// </summary>
        public List<IllusTxnIncreaseMethod> IllusTxnIncreaseMethods { get; set; }

        /// <summary>
        /// Gets or sets the Minimum Indexed Percent of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Minimum Indexed Percentage of Illustration Transaction.
        /// </value>
        public int IllusTxnIncreaseMinIndexedPercent { get; set; }

        /// <summary>
        /// Gets or sets Maximum Indexed Percentage of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Maximum Indexed Percentage of Illustration Transaction.
        /// </value>
        public int IllusTxnIncreaseMaxIndexedPercent { get; set; }

        /// <summary>
        /// Gets or sets Minimum Indexed Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Minimum Indexed Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnIncreaseMinIndexedAmount { get; set; }

        /// <summary>
        /// Gets or sets Maximum Indexed Amount of Illustration Transaction.
        /// </summary>
        /// <value>
        /// Maximum Indexed Amount of Illustration Transaction.
        /// </value>
        public int IllusTxnIncreaseMaxIndexedAmount { get; set; }

        /// <summary>
        /// IllusTxnRemainingBalanceIndicators is used to store the Destination Code(s) of Illustration Transaction.
        /// </summary>
        public List<IllusTxnRemainingBalanceIndicator> IllusTxnRemainingBalanceIndicators { get; set; }

        /// <summary>
        /// IllusTxnTaxableOptions is used to store the IllusTxnTaxableOptions of Illustration Transaction.
        /// </summary>
        public List<IllusTxnTaxableOption> IllusTxnTaxableOptions { get; set; }

        /// <summary>
        /// Illustration Transaction Per Frequency. 
        /// </summary>
        public List<IllustTrxPerFrequency> IllustTrxPerFrequencyList { get; set; }
        
        /// <summary>
        /// Gets or sets the Additional Solve Type of Illustration Transaction.
        /// </summary>
        public AttributeValueItem SuppSolveType { get; set; }

        /// <summary>
        /// Gets or sets the Lower limit of the Loan rate for Illustration Transactions.
        /// </summary>
        public int IllusTxnLoanRateLowerLimit { get; set; }

        /// <summary>
        /// Gets or sets the Upper limit of the Loan rate for Illustration Transactions.
        /// </summary>
        public int IllusTxnLoanRateHigherLimit { get; set; }
    }
}
