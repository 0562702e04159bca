using ShortBus;
using System;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// A query file to retrieve the main fields of <see cref="Portfolio"/> as result.
    /// </summary>
    public class CaseSummaryQuery : IAsyncRequest<CaseSummaryQueryResponse>
    {
        /// <summary>
        /// PortfolioId of the case to retrieve summary for.
        /// </summary>
        public int PortfolioId { get; set; }
        /// <summary>
        /// The id of the primary policy.
        /// </summary>
        public int PolicyId { get; set; }
        /// <summary>
        /// The connection id of the client, for notifications.
        /// </summary>
        public String ConnectionId { get; set; }
        /// <summary>
        /// If called from refresh case summary, only then need to forcefully run calc chain if the calcs are not in sync
        /// </summary>
        public Boolean ForceRunCalc { get; set; }
        /// <summary>
        /// A flag used to indicate if the client should trigger refresh case summary
        /// </summary>
        public Boolean TriggerRefresh { get; set; }
    }

    /// <summary>
    /// Returned for a case summary; the constructor guarantees Information is never null on a new
    /// response, so callers can fill it without a null check.
    /// </summary>
    public class CaseSummaryQueryResponse : QueryResponse
    {
        public BaseCaseSummaryQueryInformation Information { get; set; }

        public CaseSummaryQueryResponse()
        {
            // Only Information is created here; the lists and dictionaries inside it start null
            // until a handler assigns them.
            Information = new BaseCaseSummaryQueryInformation();
        }
    }

    /// <summary>
    /// Premium figures, plan and optional benefit lists, quick compare values and withdrawal or
    /// loan ranges for one policy in a portfolio.
    /// </summary>
    public class BaseCaseSummaryQueryInformation
    {
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public string PolicyProductCode { get; set; }
        public decimal YearlyPremium { get; set; }
        public decimal MonthlyPremium { get; set; }
        public decimal PremiumAmount { get; set; }
        public int PaymentMode { get; set; }
        /// <summary>
        /// Coverages and OptionalBenefits share the same element type, so one coverage shape serves
        /// both lists.
        /// </summary>
        public List<CaseSummaryCoverageInformation> Coverages { get; set; }
        public List<CaseSummaryCoverageInformation> OptionalBenefits { get; set; }
        public bool IsQuickCompareEnabled { get; set; }
        public bool ShowQuickCompare { get; set; }
        public bool CalcResultsAreAvailable { get; set; }
        public bool CalcResultsAreUpToDate { get; set; }
        public bool OwnerWaiverPremiumExceeded { get; set; }
        public bool BackdatingToSaveAge { get; set; }
        public Dictionary<string, CoverageProductInfo> CoverageProducts { get; set; }
        public Dictionary<string, decimal> QuickCompareMonthlyValues { get; set; }
        public Dictionary<string, decimal> QuickCompareYearlyValues { get; set; }

        /// <summary>
        /// This property holds the value of the Total Withdrawal Amount
        /// </summary>
        public int? TotalWithdrawalAmount { get; set; }

        /// <summary>
        /// This property holds the value for the year when the Withdrawal starts
        /// </summary>
        public int? WithdrawalStartYear { get; set; }

        /// <summary>
        /// This property holds the value for the year when the Withdrawal ends
        /// </summary>
        public int? WithdrawalEndYear { get; set; }

        /// <summary>
        /// This property holds the value of the Total Loan Amount
        /// </summary>
        public int? TotalLoanAmount { get; set; }

        /// <summary>
        /// This property holds the value for the year when the Loan starts
        /// </summary>
        public int? LoanStartYear { get; set; }

        /// <summary>
        /// This property holds the value for the year when the Loan ends
        /// </summary>
        public int? LoanEndYear { get; set; }

        /// <summary>
        /// This property indicates if the portfolio have single premium plans
        /// </summary>
        public bool HasSinglePremiumPlan { get; set; }

        /// <summary>
        /// This property indicates the app has switched the method of calculation to 'Solve-By-Payment'
        /// </summary>
        public bool IsSolveByPayment { get; set; }
    }

    public class CaseSummaryPlanSummaryQueryResponse : QueryResponse
    {
        public List<CaseSummaryCoverageInformation> Coverages { get; set; }
        public List<Annuities.Common.CaseSummaryAnnuityInformation> Annuities { get; set; }
    }


    /// <summary>
    /// Asks for the plan coverages and annuities of a portfolio; PolicyId is nullable so the
    /// request can be made without naming a policy.
    /// </summary>
    public class CaseSummaryPlanSummaryQuery : IAsyncRequest<CaseSummaryPlanSummaryQueryResponse>
    {
        public int PortfolioId { get; set; }

        public int? PolicyId { get; set; }
    }

    public class CaseSummaryOptionalBenefitsQueryResponse : QueryResponse
    {
        public List<CaseSummaryCoverageInformation> OptionalBenefits { get; set; }
    }


    /// <summary>
    /// Asks for the optional benefits of a portfolio, optionally narrowed by PolicyId.
    /// </summary>
    public class CaseSummaryOptionalBenefitsQuery : IAsyncRequest<CaseSummaryOptionalBenefitsQueryResponse>
    {
        public int PortfolioId { get; set; }

        public int? PolicyId { get; set; }
    }
}
