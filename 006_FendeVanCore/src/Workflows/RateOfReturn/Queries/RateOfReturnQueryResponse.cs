/*
 * Result of the rate-of-return query: three scaled rates, held as public fields rather than
 * properties, plus three flags telling which rates apply.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.RateOfReturn.Queries
{
    public class RateOfReturnQueryResponse : QueryResponse
    {
        /// <summary>
        /// Left at 0 when the policy is missing or no illustration response exists.
        /// </summary>
        public decimal RateOfReturnInvestment;
        public decimal RateOfReturnIncome;
        public decimal RateOfReturnEstate;

        public bool RateOfReturnInvestmentAvailable { get; set; }
        public bool RateOfReturnIncomeAvailable { get; set; }
        public bool RateOfReturnEstateAvailable { get; set; }
    }
}
