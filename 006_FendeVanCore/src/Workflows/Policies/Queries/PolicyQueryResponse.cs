/*
 * Holds a policy's identity, agent, calculation-status and tax fields as returned by
 * PolicyQueryHandler, plus messages from the QueryResponse base.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public class PolicyQueryResponse : QueryResponse
    {
        public PolicyQueryResponse()
        {
            // Starting Metadata as an empty list gives a response returned early on error a
            // non-null Metadata to enumerate.
            Metadata = new List<PolicyMetadata>();
        }

        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public string PolicyProductCode { get; set; }
        public string IssueStateCode { get; set; }
        public string Description { get; set; }
        public DateTime? DateCreated { get; set; }
        public int AgentId { get; set; }
        public string AgentFirstName { get; set; }
        public string AgentLastName { get; set; }
        public int PaymentMode { get; set; }

        public bool ExistsInSnapshotContext { get; set; }
        public bool CalcResultsAreUpToDate { get; set; }
        public bool CalcResultsAreAvailable { get; set; }
        public bool IsOwner { get; set; }
        public decimal? PremiumDiscount { get; set; }
        public bool IsPremiumDiscountApproved { get; set; }
        /// <summary>
        /// Non-nullable here, unlike the MarginalTaxRate in PlanDetailsQueryResponse.
        /// </summary>
        public decimal MarginalTaxRate { get; set; }
        public TaxStrategy TaxStrategy { get; set; }
        public List<PolicyMetadata> Metadata { get; set; }
        /// <summary>
        /// Set only by the asynchronous handler path. The synchronous path leaves it false.
        /// </summary>
        public bool IsDirty { get; set; }
    }
}
