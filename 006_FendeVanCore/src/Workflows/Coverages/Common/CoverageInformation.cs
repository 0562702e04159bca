/*
 * Plain data carriers that coverage workflows pass between queries, commands and responses, with
 * no behaviour beyond property storage. CoverageInformation is the main shape, and it can nest
 * through ChildCoverages, which holds more CoverageInformation. CoverageQueryInformation extends
 * it with insured and product option lists. The smaller classes hold one concern each: a
 * solve-by-payment request, an amount range, an insured reference, a transaction summary or a case
 * summary row. Members marked Obsolete are still settable, but the compiler warns wherever they
 * are used.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.DividendOptions.Common;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.PlusPremiums.Information;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PremiumOffset.Common;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Coverages.Common
{
    /// <summary>
    /// The constructor requires all three values, but the setters stay public, so they can be
    /// changed afterwards; a null frequency is allowed.
    /// </summary>
    public class CoverageSolveByPaymentInformation
    {
        public CoverageSolveByPaymentInformation(int coverageId, TransactionFrequency? transactionFrequency, string connectionId)
        {
            CoverageId = coverageId;
            TransactionFrequency = transactionFrequency;
            ConnectionId = connectionId;
        }
        
        public int CoverageId { get; set; }
        public TransactionFrequency? TransactionFrequency { get; set; }
        public string ConnectionId { get; set; }
    }

    /// <summary>
    /// Either bound may be null, so a range can be open on one side or on both sides.
    /// </summary>
    public class CoverageAmountRangeInformation
    {
        public int CoverageId { get; set; }
        public decimal? MinAmount { get; set; }
        public decimal? MaxAmount { get; set; }
    }

    /// <summary>
    /// Groups the results of several separate lookups, so they can be handed on together; nothing
    /// here keeps the lists consistent with one another.
    /// </summary>
    public class CoveragesQueryContainer
    {
        public List<Queries.Helpers.CoverageQueryHelper> CoverageQueryList { get; set; }

        public List<InsuredInformation> InsuredInformationList { get; set; }

        public List<InsuredMiniInformation> InsuredMiniInformationList { get; set; }

        public List<CoverageProductInfo> CoverageProductInfoList { get; set; }
    }
    public class CoverageInsuredInformation
    {
        public int InsuredId { get; set; }
        public InsuredType InsuredType { get; set; }
    }
    /// <summary>
    /// Only the type is required; subtype, tertiary type and amount are nullable, so a transaction
    /// can be described at any of the three levels.
    /// </summary>
    public class CoverageTransactionInformation
    {
        public int CaseTransactionId { get; set; }
        public TransactionType TransactionType { get; set; }
        public TransactionSubType? SubType { get; set; }
        public TransactionTertiaryType? TertiaryType { get; set; }
        public decimal? Amount { get; set; }
    }

    /// <summary>
    /// One coverage row of a case summary; Cost and SolvedAmount are nullable, so a row can exist
    /// before any amount has been solved.
    /// </summary>
    public class CaseSummaryCoverageInformation
    {
        public int Index { get; set; }
        public int CoverageId { get; set; }
        public decimal? Cost { get; set; }
        public decimal? SolvedAmount { get; set; }
        public CoverageProductInfo Coverage { get; set; }
        public CoverageProductCode ProductCode { get; set; }
        public CoverageLivesType CoverageLivesType { get; set; }
        public string ShortName { get; set; }
        public List<InsuredInformation> Clients { get; set; }
        public bool RenewalProtectionBenefit { get; set; }
        public bool EarlyCoverageTermination { get; set; }
        public int? CoverageDuration { get; set; }
        public int? PremiumOptionDuration { get; set; }
        public int? PremiumOptionToAge { get; set; }

    }

    /// <summary>
    /// Adds to the base coverage data the insureds and products a caller can choose from, along
    /// with the product options and premium options that apply.
    /// </summary>
    public class CoverageQueryInformation : CoverageInformation
    {
        public List<InsuredInformation> Insureds { get; set; }

        public List<CoverageProductInfo> CoverageProducts { get; set; }

        public List<CoverageProductInfo> ApplicableCoverageProducts { get; set; }
        public List<int> ApplicablePremiumOptions { get; set; }
    }

    public class CoverageInformation
    {
        public int Index { get; set; }
        public int CoverageId { get; set; }
        /// <summary>
        /// Nullable, so a top-level coverage carries no parent id, while a child points at the
        /// coverage it belongs to.
        /// </summary>
        public int? ParentCoverageId { get; set; }
        public CoverageProductCode CoverageProductCode { get; set; }
        public CoverageType CoverageType { get; set; }
        public CoverageLivesType CoverageLivesType { get; set; }
        /// <summary>
        /// Separate nullable ids for the single-life case and the joint first-to-die case; which
        /// one is used depends on CoverageLivesType.
        /// </summary>
        public int? SingleLifeInsuredId { get; set; }
        public int? JointFirstToDieInsuredId { get; set; }
        public int PolicyId { get; set; }
        [Obsolete("This property is obsolete, please use CoverageProductCode")]
        public string Coverage { get; set; }
        public int? InitialGuaranteedPremiumPeriod { get; set; }
        public bool RenewalProtectionBenefit { get; set; }
        public string ShortName { get; set; }
        [Obsolete("This property is obsolete, please use the Information in CaseTransactions")]
        public decimal SolvedAmount { get; set; }
        [Obsolete("This property is obsolete, please use the Information in CaseTransactions")]
        public bool SolveByPayment { get; set; }
        [Obsolete("This property is obsolete, please use the Information in CaseTransactions")]
        public decimal? SpecifyPayment { get; set; }
        /// <summary>
        /// These bounds are nullable in the same way as the bounds in
        /// CoverageAmountRangeInformation.
        /// </summary>
        public decimal? MinCoverageAmount { get; set; }
        public decimal? MaxCoverageAmount { get; set; }
        public int PaymentMode { get; set; }
        public TransactionFrequency? PremiumFrequency { get; set; }
        public bool EarlyCoverageTermination { get; set; }
        public int? CoverageDuration { get; set; }
        public int? PremiumOptionDuration { get; set; }
        public int? PremiumOptionToAge { get; set; }
        public MaturityBenefitOption? MaturityBenefitOption { get; set; }
        public PremiumIncrease? PremiumIncrease { get; set; }
        public int TotalCoverages { get; set; }
        public bool CaseHasJointCoverage { get; set; }
        public IEnumerable<TransactionInformation> CaseTransactions { get; set; }
        /// <summary>
        /// Uses the same type, so coverages can form a tree; HasChildCoverages is a separate flag
        /// and is not derived from this sequence here.
        /// </summary>
        public IEnumerable<CoverageInformation> ChildCoverages { get; set; }
        public IEnumerable<DividendOptionInformation> DividendOptions { get; set; }
        public PlusPremiumInformation PlusPremium { get; set; }
        public bool HasChildCoverages { get; set; }
        public string CostOfInsuranceType { get; set; }
        /// <summary>
        /// CostOfInsuranceType holds the selected value, and this sequence holds the values offered
        /// to choose from.
        /// </summary>
        public IEnumerable<string> CostOfInsuranceTypes { get; set; }
        public IEnumerable<TransactionSubType> ApplicableTransactionSubTypes { get; set; }
        public IEnumerable<CoverageLivesType> ApplicableCoverageLivesTypes { get; set; }
        public PremiumOffsetInformation PremiumOffset { get; set; }
    }

}
