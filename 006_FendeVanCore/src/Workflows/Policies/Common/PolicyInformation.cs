using System;
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Policies.Common
{
	/// <summary>
	/// A details of information connecting to a particular policy
	/// </summary>
	public class PolicyInformation
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PolicyInformation"/> class.
		/// </summary>
		public PolicyInformation()
		{
			// Starts with an empty list so readers can enumerate Metadata without a null check,
			// though the public setter can still assign null.
			Metadata = new List<PolicyMetadata>();
		}

		/// <summary>
		/// Gets or sets the portfolio identifier.
		/// </summary>
		/// <value>The portfolio identifier.</value>
		public int PortfolioId { get; set; }

		/// <summary>
		/// Gets or sets the policy identifier.
		/// </summary>
		/// <value>The policy identifier.</value>
		public int PolicyId { get; set; }

		/// <summary>
		/// Gets or sets the policy product code.
		/// </summary>
		/// <value>The policy product code.</value>
		public string PolicyProductCode { get; set; }

		/// <summary>
		/// Gets or sets the state code that this policy was issued under.
		/// </summary>
		/// <value>The state code that this policy was issued under.</value>
		public string IssueStateCode { get; set; }

		/// <summary>
		/// Gets or sets the description.
		/// </summary>
		/// <value>The description.</value>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the date created; nullable.
		/// </summary>
		/// <value>The date created.</value>
		public DateTime? DateCreated { get; set; }

		/// <summary>
		/// Gets or sets the agent identifier.
		/// </summary>
		/// <value>The agent identifier.</value>
		public int AgentId { get; set; }

		/// <summary>
		/// Gets or sets the agent first name.
		/// </summary>
		/// <value>The agent first name.</value>
		public string AgentFirstName { get; set; }

		/// <summary>
		/// Gets or sets the agent last name.
		/// </summary>
		/// <value>The agent last name.</value>
		public string AgentLastName { get; set; }

		/// <summary>
		/// Gets or sets the payment mode.
		/// </summary>
		/// <value>The payment mode.</value>
		public int PaymentMode { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="PolicyInformation"/> exists in snapshot.
		/// </summary>
		/// <value><c>true</c> if [exists in snapshot]; otherwise, <c>false</c>.</value>
		public bool ExistsInSnapshotContext { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Policy"/> calculated results are up to date or not.
		/// </summary>
		/// <value><c>true</c> if calc results are up to date; otherwise, <c>false</c>.</value>
		public bool CalcResultsAreUpToDate { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Policy"/> has calculated results or not.
		/// </summary>
		/// <value><c>true</c> if calc results are available; otherwise, <c>false</c>.</value>
		public bool CalcResultsAreAvailable { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the current policy is owned by the user.
		/// </summary>
		/// <value>True or False.</value>
		public bool IsOwner { get; set; }

		/// <summary>
		/// Gets or sets the premium discount value in case is assigned.
		/// Its value could be null when no premium discount is assigned.
		/// </summary>
		/// <value>Premium Discount</value>
		public decimal? PremiumDiscount { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the Premium Discount Approved field is active or not.
		/// </summary>
		/// <value>True or False.</value>
		public bool IsPremiumDiscountApproved { get; set; }

		/// <summary>
		/// Gets or sets the marginal tax rate.
		/// </summary>
		/// <value>Decimal value containing the Marginal Tax Rate.</value>
		public decimal MarginalTaxRate { get; set; }

		/// <summary>
		/// The tax strategy the policy applies.
		/// </summary>
		public TaxStrategy TaxStrategy { get; set; }

		/// <summary>
		/// Metadata that is specific to the policy product.
		/// </summary>
		/// <value>The metadata.</value>
		public List<PolicyMetadata> Metadata { get; set; }
	}

	/// <summary>
	/// Information regarding the investment premium rate metadata for cUL Special Quotes
	/// </summary>
	public class SpecialQuotePremiumRateMetadataInformation
	{
		/// <summary>
		/// Gets or sets a value indicating whether [override premium rate].
		/// </summary>
		/// <value><c>true</c> if [override premium rate]; otherwise, <c>false</c>.</value>
		public bool OverridePremiumRate { get; set; }

		/// <summary>
		/// Gets or sets a vale indicating whether the user changed the checkbox for [override premium rate]. True if the user changed it, false otherwise.
		/// </summary>
		public bool HasUserModifiedField { get; set; }

		/// <summary>
		/// Gets or sets the premium rate value.
		/// </summary>
		/// <value>The premium rate value.</value>
		public decimal PremiumRateValue { get; set; }
	}

	/// <summary>
	/// Information regarding the special quote number metadata for cUL Special Quotes
	/// </summary>
	public class SpecialQuoteNumberMetadataInformation
	{
		/// <summary>
		/// Gets or sets the special quote number.
		/// </summary>
		/// <value>The special quote number.</value>
		public string SpecialQuoteNumber { get; set; }
	}

	/// <summary>
	/// Class <c>CreatePolicyInformation</c> to unpack information at policy creation.
	/// </summary>
	public class CreatePolicyInformation
	{
		/// <summary>
		/// In policy product creation, indicate the <c>PolicyProductCode</c> to create the new policy in the portfolio with the given product.
		/// </summary>
		public string PolicyProductCode { get; set; }

		/// <summary>
		/// The Id of the Portfolio where the policy will be created.
		/// </summary>
		public int? PortfolioId { get; set; }

		/// <summary>
		/// The AgentId.
		/// </summary>
		public int AgentId { get; set; }

		/// <summary>
		/// The state code that the new policy will be issued in. Example of a state code is "AZ"; "NC"
		/// </summary>
		/// <value>The state code that the new policy will be issued in.</value>
		public string IssueStateCode { get; set; }

		/// <summary>
		/// The Client Information to initialize the new policy.
		/// </summary>
		public Portfolios.Common.ClientInformation ClientInformation { get; set; }
	}

	/// <summary>
	/// Class <c>PlanDetailsMetadataInformation</c> to unpack information about metadata requiring the user to indicate it in the UI at some point at plan details.
	/// </summary>
	public class PlanDetailsMetadataInformation
	{
		/// <summary>
		/// Gets or sets the withdrawal loan option.
		/// </summary>
		/// <value>The withdrawal loan option.</value>
		public int WithdrawalLoanOption { get; set; }
	}

	/// <summary>
	/// A details of information with Limits
	/// </summary>
	public class PolicyLimitInformation
	{
		/// <summary>
		/// Gets or sets the policy identifier.
		/// </summary>
		/// <value>The policy identifier.</value>
		public int PolicyId { get; set; }

		/// <summary>
		/// Gets or sets the policy product code.
		/// </summary>
		/// <value>The policy product code.</value>
		public string PolicyProductCode { get; set; }

		/// <summary>
		/// Gets or sets the insured maximum reached.
		/// </summary>
		/// <value>The insured maximum reached.</value>
		public bool InsuredMaxReached { get; set; }

		/// <summary>
		/// Gets or sets the insured minimum reached.
		/// </summary>
		/// <value>The insured minimum reached.</value>
		public bool InsuredMinReached { get; set; }

		/// <summary>
		/// Gets or sets the coverage maximum reached.
		/// </summary>
		/// <value>The coverage maximum reached.</value>
		public bool CoverageMaxReached { get; set; }

		/// <summary>
		/// Gets or sets the coverage minimum reached.
		/// </summary>
		/// <value>The coverage minimum reached.</value>
		public bool CoverageMinReached { get; set; }

		/// <summary>
		/// Gets or sets the annuity maximum reached.
		/// </summary>
		/// <value>The annuity maximum reached.</value>
		public bool AnnuityMaxReached { get; set; }

		/// <summary>
		/// Gets or sets the annuity minimum reached.
		/// </summary>
		/// <value>The annuity minimum reached.</value>
		public bool AnnuityMinReached { get; set; }

		/// <summary>
		/// Gets or sets the number of coverages.
		/// </summary>
		/// <value>The number of coverages.</value>
		public int NumberOfCoverages { get; set; }

		/// <summary>
		/// Gets or sets the number of annuities.
		/// </summary>
		/// <value>The number of annuities.</value>
		public int NumberOfAnnuities { get; set; }

		/// <summary>
		/// Gets or sets the number of elect income transactions.
		/// </summary>
		/// <value>The number of elect income transactions.</value>
		public int NumberOfElectIncomeTransactions { get; set; }

		/// <summary>
		/// Gets or sets the number of recurring withdrawal transactions.
		/// </summary>
		/// <value>The number of recurring withdrawal transactions.</value>
		public int NumberOfRecurringWithdrawalTransactions { get; set; }

		/// <summary>
		/// Gets or sets the limitator.
		/// </summary>
		/// <value>The limitator.</value>
		public Core.Engines.Limitation.Limitators.ILimitator Limitator { get; set; }

		/// <summary>
		/// The tax strategy the policy applies.
		/// </summary>
		public TaxStrategy TaxStrategy { get; set; }
	}
}
