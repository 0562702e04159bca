/*
 * Entity model for one coverage under a policy. Its scalar fields carry DataMap names and
 * DataAnnotations limits. Its virtual navigation properties link it to its policy, to a parent
 * coverage and its child coverages, and to transactions, insured links, graphs and dividend
 * options. ParentCoverageId, together with ParentCoverage and ChildCoverages, forms a
 * self-reference, so coverages can nest as a tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FendeVan.Core.Infrastructure.AttributeMapping;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// ORM class for the Coverage entity
    /// </summary>
    public class Coverage
    {
        /// <summary>
        /// All six collection navigations start as empty lists, so code can add to them on a new
        /// instance without null checks.
        /// </summary>
        public Coverage()
        {
            InsuredCoverages = new List<InsuredCoverage>();
            ChildCoverages = new List<Coverage>();
            Transactions = new List<Transaction>();
            CaseTransactions = new List<CaseTransaction>();
            Graphs = new List<Graph>();
            DividendOptions = new List<DividendOption>();
        }

        /// <summary>
        /// The mapped name is Identifier, not CoverageId.
        /// </summary>
        [DataMap("Identifier")]
        public int CoverageId { get; set; }

        /// <summary>
        /// This is the only scalar without a DataMap tag, and null means the coverage has no parent
        /// coverage.
        /// </summary>
        public int? ParentCoverageId { get; set; }

        [DataMap("PolicyId")]
        [Required]
        public int PolicyId { get; set; }

        /// <summary>
        /// The second DataMap argument is the data type, so this value is tagged as int. The named
        /// arguments used elsewhere show the order: name, dataType, nullable.
        /// </summary>
        [DataMap("CoverageType", "int")]
        [Required]
        public CoverageType CoverageType { get; set; }

        [DataMap("CoverageProductCode")]
        [Required]
        public CoverageProductCode ProductCode { get; set; }

        [DataMap("ParentCoverageProductCode")]
        public CoverageProductCode? ParentCoverageProductProductCode { get; set; }

        /// <summary>
        /// Optional, as CoverageMap maps it: the IPA services keep it null (the plan code) outside a
        /// special quotation.
        /// </summary>
        [DataMap("CoverageName")]
        public string ShortName { get; set; }

        /// <summary>
        /// Range bounds are inclusive and a null value passes RangeAttribute validation, so the
        /// field stays optional.
        /// </summary>
        [DataMap("LevelTermPeriod")]
        [Range(0, 100, ErrorMessageResourceName = "LevelTermPeriod", ErrorMessageResourceType = typeof(Infrastructure.Resources))]
        public int? LevelTermPeriod { get; set; }

        /// <summary>
        /// Accepts 1 to 99 when set, so 0 fails here, unlike LevelTermPeriod which allows 0.
        /// </summary>
        [DataMap("InitialGuaranteedPremiumPeriod")]
        [Range(1, 99, ErrorMessageResourceName = "InitialGuaranteedPremiumPeriod", ErrorMessageResourceType = typeof(Infrastructure.Resources))]
        public int? InitialGuaranteedPremiumPeriod { get; set; }

        [DataMap("CoverageLivesType")]
        [Required]
        public CoverageLivesType CoverageLivesType { get; set; }

        [DataMap("RenewalProtectionBenefit")]
        public bool RenewalProtectionBenefit { get; set; }

        [DataMap("EarlyCoverageTermination")]
        public bool EarlyCoverageTermination { get; set; }

        [DataMap("CoverageDuration")]
        [Range(1, 10000)]
        public int? CoverageDuration { get; set; }

        /// <summary>
        /// Marked nullable by name while giving no data type, unlike the positional form used on
        /// the fields below.
        /// </summary>
        [DataMap("CoverageDurationUnitType", nullable: true)]
        public DurationUnitType? CoverageDurationUnitType { get; set; }

        [DataMap("PermTableRating")]
        public int? PermTableRating { get; set; }

        [DataMap("PlanType", "int")]
        public AnnuityPlanType? PlanType { get; set; }

        [DataMap("PremiumOptionDuration")]
        public int? PremiumOptionDuration { get; set; }

        [DataMap("PremiumOptionToAge")]
        public int? PremiumOptionToAge { get; set; }

        [DataMap("CostOfInsuranceType")]
        public string CostOfInsuranceType { get; set; }

        [DataMap("CoverageMappingId")]
        public Guid? MappingIdentifier { get; set; }

        [DataMap("PremiumIncrease", "int")]
        public PremiumIncrease? PremiumIncrease { get; set; }

        /// <summary>
        /// Uses the positional form: data type int, nullable true.
        /// </summary>
        [DataMap("MaturityBenefitOption", "int", true)]
        public MaturityBenefitOption? MaturityBenefitOption { get; set; }

        [DataMap("BenefitPeriod", "int", true)]
        public BenefitPeriod? BenefitPeriod { get; set; }

        [DataMap("BenefitMode", "int", true)]
        public PaymentMode? BenefitMode { get; set; }

        //Navigation properties
        public virtual ICollection<Transaction> Transactions { get; set; }
        public virtual ICollection<CaseTransaction> CaseTransactions { get; set; }

        public virtual ICollection<InsuredCoverage> InsuredCoverages { get; set; }

        public virtual ICollection<Coverage> ChildCoverages { get; set; }

        public virtual ICollection<Graph> Graphs { get; set; }

        public virtual ICollection<DividendOption> DividendOptions { get; set; }

        /// <summary>
        /// This is the navigation counterpart of the required PolicyId.
        /// </summary>
        public virtual Policy Policy { get; set; }

        public virtual Coverage ParentCoverage { get; set; }
    }
}
