using System;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// A query file to retrieve the all the fields related to <see cref="Portfolio"/> as result.
    /// When mapped/converted will also produce fields for <see cref="Policy"/>.
    /// </summary>
    public class PortfolioQueryResponse : QueryResponse
    {
        /// <summary>
        /// The ID of <see cref="Portfolio"/>.
        /// </summary>
        public int PortfolioId { get; set; }

        /// <summary>
        /// The id of the policy whose fields fill this response. For a portfolio with several
        /// policies, it is the first one the query returns.
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// The product code.
        /// </summary>
        public string PolicyProductCode { get; set; }

        /// <summary>
        /// The issue state code.
        /// </summary>
        public string IssueStateCode { get; set; }

        /// <summary>
        /// The description for <see cref="Portfolio.Description"/>, its default value is product name.
        /// Add spaces and remove ‘special’ characters such as such as !, \, /, :, *, ?, “, <, >, |.
        /// Ensure description is less than 120 in length before saving.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The date/time the portfolio was created
        /// </summary>
        public DateTime? DateCreated { get; set; }

        /// <summary>
        /// The identifier of <see cref="Agent"/>
        /// </summary>
        public int AgentId { get; set; }
        /// <summary>
        /// The firstname of <see cref="Agent"/>
        /// </summary>
        public string AgentFirstName { get; set; }
        /// <summary>
        /// The lastname of <see cref="Agent"/>
        /// </summary>
        public string AgentLastName { get; set; }

        /// <summary>
        /// Payment mode of policies in the case
        /// </summary>
        public int PaymentMode { get; set; }

        /// <summary>
        /// Checks if portfolio is present in snapshot context or not
        /// </summary>
        public bool ExistsInSnapshotContext { get; set; }

        /// <summary>
        /// Checks if calc results are up to date 
        /// </summary>
        public bool CalcResultsAreUpToDate { get; set; }

        /// <summary>
        /// Checks if calc results are available
        /// </summary>
        public bool CalcResultsAreAvailable { get; set; }

        /// <summary>
        /// A boolean value if true current agent is the owner of the illustration.
        /// Otherwise, false.
        /// </summary>
        public bool IsOwner { get; set; }

        /// <summary>
        /// Premium discount percentage applied to the policy.
        /// </summary>
        public decimal? PremiumDiscount { get; set; }

        /// <summary>
        /// Discount is approved for this policy
        /// </summary>
        public bool IsPremiumDiscountApproved { get; set; }
    }
}
