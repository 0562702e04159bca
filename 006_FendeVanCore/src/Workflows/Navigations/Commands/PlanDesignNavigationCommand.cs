/*
 * Request and response shapes for the plan-design navigation step: the command carries portfolio,
 * policy and connection ids, and the handler fills the response with navigation information,
 * policy limits and a report flag.
 */
using System;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Policies.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Navigations.Commands
{
    /// <summary>
    /// Holds the transaction summary that the handler's SetWithdrawalsAndLoans writes: whether the
    /// policy has withdrawals or loans, and how many of its transactions are not tax-rate ones.
    /// </summary>
    public class BasePlanDesignNavigationCommandInformation
    {
        public int PortfolioId { get; set; }
        public bool HasWithdrawals { get; set; }
        public bool HasLoans { get; set; }
        public int NumberOfTransactions { get; set; }
    }

    /// <summary>
    /// Extended form with policy, agent and calculation-state fields; because the response property
    /// is typed as the base class, a caller must cast to reach these fields.
    /// </summary>
    public class PlanDesignNavigationCommandInformation : BasePlanDesignNavigationCommandInformation
    {
        public int? PolicyId { get; set; }
        public string PolicyProductCode { get; set; }
        public string IssueStateCode { get; set; }
        public string Description { get; set; }
        public DateTime? DateCreated { get; set; }
        public int AgentId { get; set; }
        public string AgentFirstName { get; set; }
        public string AgentLastName { get; set; }
        public PaymentMode PaymentMode { get; set; }
        public bool ExistsInSnapshotContext { get; set; }
        public bool CalcResultsAreUpToDate { get; set; }
        public bool CalcResultsAreAvailable { get; set; }
        public bool IsOwner { get; set; }
        public decimal? PremiumDiscount { get; set; }
        public bool IsPremiumDiscountApproved { get; set; }
        public TaxStrategy? TaxStrategy { get; set; }
        public bool IsDirty { get; set; }
    }

    public class PlanDesignNavigationCommand : IAsyncRequest<PlanDesignNavigationCommandResponse>
    {
        public int PortfolioId { get; set; }
        /// <summary>
        /// Non-nullable here; the handler uses it for the policy query, the limit query and the
        /// transaction counts.
        /// </summary>
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }

    public class PlanDesignNavigationCommandResponse
    {
        public BasePlanDesignNavigationCommandInformation PlanDesignNavigationInformation { get; set; }
        public PolicyLimitInformation PolicyLimitInformation { get; set; }
        /// <summary>
        /// Set by the TalbeRio handler, which maps the policy onto the portfolio summary.
        /// </summary>
        public Portfolios.Common.PortfolioInformation PortfolioInformation { get; set; }
        public bool EnableReport { get; set; }
        /// <summary>
        /// These response-level flags are separate from the same-named fields inside
        /// PlanDesignNavigationInformation; the handler shown fills only the ones inside the
        /// information object.
        /// </summary>
        public bool HasWithdrawals { get; set; }
        public bool HasLoans { get; set; }
        public int NumberOfTransactions { get; set; }

    }
}
