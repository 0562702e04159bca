/*
 * Carries one coverage's data from CoverageProductsQueryHelper, which fills it, to
 * CoveragesQueryHelper, which turns it into CoverageQueryInformation. Most members are plain
 * settable properties. Three read-only ones are computed on each read, either from the insured
 * links or from the product naming fields.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.PlusPremiums.Information;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PremiumOffset.Common;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Coverages.Queries.Helpers
{
    public class CoverageQueryHelper
    {
        public int CoverageId { get; set; }

        public int PolicyId { get; set; }

        public CoverageLivesType CoverageLivesType { get; set; }

        /// <summary>
        /// Returns the InsuredId of the first link whose type is Primary, or null when there is
        /// none. For links [Joint 7, Primary 3] it returns 3. InsuredCoverages must be set first,
        /// or reading this throws. The sequence is enumerated twice.
        /// </summary>
        public int? SingleLifeInsuredId
        {
            get { return InsuredCoverages.Any(i => i.InsuredType == InsuredType.Primary) ? InsuredCoverages.First(i => i.InsuredType == InsuredType.Primary).InsuredId : (int?) null; }
        }

        /// <summary>
        /// Same as above but for the Joint link. For links [Joint 7, Primary 3] it returns 7, and
        /// it returns null when no Joint link exists.
        /// </summary>
        public int? JointFirstToDieInsuredId
        {
            get { return InsuredCoverages.Any(i => i.InsuredType == InsuredType.Joint) ? InsuredCoverages.First(i => i.InsuredType == InsuredType.Joint).InsuredId : (int?) null; }
        }

        /// <summary>
        /// Derived from ProductCode through the CoverageProductIdentifier extension, using
        /// ShortName, LevelTermPeriod and InitialGuaranteedPremiumPeriod. Setting any of those
        /// changes this value on the next read.
        /// </summary>
        public string Coverage
        {
            get
            {
                return ProductCode.CoverageProductIdentifier(ShortName, LevelTermPeriod, InitialGuaranteedPremiumPeriod);
            }
        }

        public CoverageProductCode ProductCode { get; set; }

        public string ShortName { get; set; }

        public int? LevelTermPeriod { get; set; }

        public int? InitialGuaranteedPremiumPeriod { get; set; }

        public bool RenewalProtectionBenefit { get; set; }

        public decimal SolvedAmount { get; set; }

        public bool SolveByPayment { get; set; }

        public decimal? MinCoverageAmount { get; set; }

        public decimal? MaxCoverageAmount { get; set; }

        public decimal? SpecifyPayment { get; set; }

        public int PaymentMode { get; set; }

        public TransactionFrequency? PremiumFrequency { get; set; }

        public bool EarlyCoverageTermination { get; set; }

        public int? CoverageDuration { get; set; }

        public int? PremiumOptionDuration { get; set; }

        public int? PremiumOptionToAge { get; set; }

        public PremiumIncrease? PremiumIncrease { get; set; }

        public MaturityBenefitOption? MaturityBenefitOption { get; set; }

        /// <summary>
        /// Read by both insured id getters, so it must be non-null before either is used.
        /// </summary>
        public IEnumerable<CoverageInsuredInformation> InsuredCoverages { get; set; }

        public IEnumerable<TransactionInformation> CaseTransactions { get; set; }

        public IEnumerable<Coverage> ChildCoverages { get; set; }

        public IEnumerable<DividendOption> DividendOptions { get; set; }

        public PlusPremiumInformation PlusPremium { get; set; }

        public string CostOfInsuranceType { get; set; }

        public List<string> CostOfInsuranceTypes { get; set; }

        public List<TransactionSubType> ApplicableCaseTransactionSubTypes { get; set; }

        public List<CoverageLivesType> ApplicableCoverageLivesTypes { get; set; }

        public PremiumOffsetInformation PremiumOffset { get; set; }

    }
}
