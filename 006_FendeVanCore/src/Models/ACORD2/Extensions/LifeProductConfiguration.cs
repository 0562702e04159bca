using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Life product Configuration.
    /// </summary>
    public class LifeProductConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LifeProductConfiguration"/> class.
        /// </summary>
        public LifeProductConfiguration()
        {
            // All three lists and the dividend configuration start empty rather than null, so
            // readers can walk transactions, COI limits and interest rates without null checks.
            IllustrationTxnList = new List<IllustrationTxn>();
            COIRateBaseLimits = new List<COIRateBaseLimit>();
            IllustrationInterestRateList = new List<IllustrationInterestRate>();
            // This creates a chain of empty defaults: the dividend configuration brings its own
            // empty type list. The commission percentages are whole numbers that default to 0 when
            // unset.
            DividendConfiguration = new DividendConfiguration();
        }

        /// <summary>
        /// Gets or sets the maximum commission percent.
        /// </summary>
        public int MaxCommissionPct { get; set; }

        /// <summary>
        /// Gets or sets the minimum commission percent.
        /// </summary>
        public int MinCommissionPct { get; set; }

        /// <summary>
        /// Gets or sets the COI rate base limit.
        /// </summary>
        public List<COIRateBaseLimit> COIRateBaseLimits { get; set; }

        /// <summary>
        /// Gets or sets the illustration transaction list.
        /// </summary>
        public List<IllustrationTxn> IllustrationTxnList { get; set; }

        /// <summary>
        /// Gets or sets the illustration interest rate list.
        /// </summary>
        public List<IllustrationInterestRate> IllustrationInterestRateList { get; set; }

        /// <summary>
        /// Gets or sets the dividend configuration.
        /// </summary>
        /// <value>
        /// The dividend configuration.
        /// </value>
        public DividendConfiguration DividendConfiguration { get; set; }
    }
}
