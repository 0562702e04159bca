using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="PolicyConfiguration"/> to store Extension attributes of Life Product.
    /// </summary>
    public class PolicyConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyConfiguration"/> class.
        /// </summary>
        public PolicyConfiguration()
        {
            // All four lists start empty rather than null. The annuity fields below are left at
            // their defaults: the decimals at 0 and ReportDuration at null.
            InvestProductInfoList = new List<InvestProductInfo>();
            CaseTransactions = new List<TransactionConfiguration>();
            Rates = new List<RateConfiguration>();
            COIRateBaseDefaultList = new List<COIRateBaseDefault>();
        }

        /// <summary>
        /// Gets or sets the list of case transactions.
        /// </summary>
        /// <value>List of Case Transactions.</value>
        public List<TransactionConfiguration> CaseTransactions { get; set; }

        /// <summary>
        /// Gets or sets the list of rates.
        /// </summary>
        /// <value>List of Rates.</value>
        public List<RateConfiguration> Rates { get; set; }

        /// <summary>
        /// Gets or sets the list of Invest Product Info.
        /// </summary>
        /// <value>List of Invest Product Info.</value>
        public List<InvestProductInfo> InvestProductInfoList { get; set; }

        /// <summary>
        /// Gets or sets a list of COI Rate Base Defaults.
        /// </summary>
        public List<COIRateBaseDefault> COIRateBaseDefaultList { get; set; }

        /////////////////////////////////////////////
        // Annuity custom attributes
        ////////////////////////////////////////////

        /// <summary>
        /// Gets or sets the service account percent rate.
        /// </summary>
        /// <value>Service Account Percent Rate.</value>
        public decimal ServiceAccountPctRate { get; set; }

        /// <summary>
        /// Gets or sets the report duration.
        /// </summary>
        /// <value>Report Duration.</value>
        public string ReportDuration { get; set; }

        /// <summary>
        /// Gets or sets the commission percentage.
        /// </summary>
        public decimal CommissionPct { get; set; }
    }
}
