using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Common
{
    /// <summary>
    /// Cov option data mapped from a coverage entity, as returned by AddCovOptionHelper through
    /// ICovOptionMapper.
    /// </summary>
    public class CovOptionInformation : ExtendedProperties
    {
        public string UniqueIdentifier { get; set; }

        public int CoverageId { get; set; }

        /// <summary>
        /// Null for coverages created without a parent link, such as those from CreateParent.
        /// </summary>
        public int? ParentCoverageId { get; set; }

        public CoverageType CoverageType { get; set; }

        /// <summary>
        /// The product code taken from the product lookup, not from the caller.
        /// </summary>
        public CoverageProductCode ProductCode { get; set; }

        public string ShortName { get; set; }

        public int? LevelTermPeriod { get; set; }

        public int? InitialGuaranteedPremiumPeriod { get; set; }

        public CoverageLivesType CoverageLivesType { get; set; }

        /// <summary>
        /// A plain bool, so a value that was never set reads as false.
        /// </summary>
        public bool RenewalProtectionBenefit { get; set; }

        public bool EarlyCoverageTermination { get; set; }

        public int? CoverageDuration { get; set; }

        public DurationUnitType? CoverageDurationUnitType { get; set; }

        public int? PermTableRating { get; set; }

        public AnnuityPlanType? PlanType { get; set; }

        public int? PremiumOptionDuration { get; set; }

        public int? PremiumOptionToAge { get; set; }

        public string CostOfInsuranceType { get; set; }

        public PremiumIncrease? PremiumIncrease { get; set; }

        public MaturityBenefitOption? MaturityBenefitOption { get; set; }

        public BenefitPeriod? BenefitPeriod { get; set; }

        public PaymentMode? BenefitMode { get; set; }

        /// <summary>
        /// These three lists are not initialised here. They stay null unless the mapper fills them,
        /// so callers must allow for null as well as empty.
        /// </summary>
        public List<CovOptionTransactionInformation> CovOptionTransactions { get; set; }

        public List<CovOptionInsuredRelationInformation> CovOptionInsuredRelations { get; set; }

        public List<CovOptionOption> CovOptionOptions { get; set; }
    }
}
