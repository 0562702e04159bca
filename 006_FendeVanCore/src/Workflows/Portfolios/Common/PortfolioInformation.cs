/*
 * A flat data holder describing a portfolio with its policy, agent, calculation state and
 * transaction summary, with no behavior of its own. PolicyId, DateCreated, PremiumDiscount and
 * TaxStrategy are nullable and may be absent. The bool and int fields read false and 0 when unset.
 */
using System;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Portfolios.Common
{
    public class PortfolioInformation
    {
        public int PortfolioId { get; set; }
        public int? PolicyId { get; set; }
        public string PolicyProductCode { get; set; }
        public string IssueStateCode { get; set; }
        public string Description { get; set; }
        public DateTime? DateCreated { get; set; }
        public int AgentId { get; set; }
        public string AgentFirstName { get; set; }
        public string AgentLastName { get; set; }
        public PaymentMode PaymentMode { get; set; }
        /// <summary>
        /// These flags and counts are plain values set by whatever fills the object. Nothing here
        /// keeps them consistent with each other.
        /// </summary>
        public bool ExistsInSnapshotContext { get; set; }
        public bool CalcResultsAreUpToDate { get; set; }
        public bool CalcResultsAreAvailable { get; set; }
        public bool IsOwner { get; set; }
        public decimal? PremiumDiscount { get; set; }
        public bool IsPremiumDiscountApproved { get; set; }
        public bool HasWithdrawals { get; set; }
        public bool HasLoans { get; set; }
        public int NumberOfTransactions { get; set; } 
        public TaxStrategy? TaxStrategy { get; set; }
    }
}
