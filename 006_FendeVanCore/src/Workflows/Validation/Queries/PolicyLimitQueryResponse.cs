/*
 * Carries a policy-limit result: portfolio id, product code, counts, min and max flags, and the
 * limitator whose bounds produced the flags.
 */
using FendeVan.Core.Engines.Limitation;
using FendeVan.Core.Engines.Limitation.Limitators;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Validation.Queries
{
    public class PolicyLimitQueryResponse : QueryResponse
    {
        public int PortfolioId { get; set; }
        public string PolicyProductCode { get; set; }

        /// <summary>
        /// A max flag is set when the count equals or exceeds the bound; a min flag is set when it
        /// equals or falls below it.
        /// </summary>
        public bool InsuredMaxReached { get; set; }
        public bool InsuredMinReached { get; set; }
        public bool CoverageMaxReached { get; set; }
        public bool CoverageMinReached { get; set; }
        public bool AnnuityMaxReached { get; set; }
        public bool AnnuityMinReached { get; set; }

        public int NumberOfCoverages { get; set; }
        public int NumberOfAnnuities { get; set; }
        public int NumberOfElectIncomeTransactions { get; set; }
        public int NumberOfRecurringWithdrawalTransactions { get; set; }

        public ILimitator Limitator { get; set; }
    }
}
