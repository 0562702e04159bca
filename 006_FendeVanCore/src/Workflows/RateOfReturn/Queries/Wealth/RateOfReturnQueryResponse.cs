/*
 * Three rates of return, for investment, income and estate, each a public field alongside a flag
 * property that says whether that rate is available.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.RateOfReturn.Queries.Wealth
{
    public class RateOfReturnQueryResponse : QueryResponse
    {
        public decimal RateOfReturnInvestment;
        public decimal RateOfReturnIncome;
        public decimal RateOfReturnEstate;
        public bool RateOfReturnInvestmentAvailable { get; set; }
        public bool RateOfReturnIncomeAvailable { get; set; }
        public bool RateOfReturnEstateAvailable { get; set; }
    }
}
