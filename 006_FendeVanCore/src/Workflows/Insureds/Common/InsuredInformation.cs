/*
 * Carries an insured's details between the insured workflows. These are name, gender, age or birth
 * date, underwriting class and tobacco flags, temporary and permanent rating values, and the
 * coverage and annuity life types. The class holds plain settable properties; only the constructor
 * sets defaults.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.Insureds.Common
{
    public class InsuredInformation
    {
        /// <summary>
        /// Smoker input starts enabled and Metadata starts as an empty list, so callers can add
        /// metadata without a null check. UnderwritingClassProducts and PermanentRatings are not
        /// set here and stay null until assigned.
        /// </summary>
        public InsuredInformation()
        {
            SmokerIsEnabled = true;
            Metadata = new List<Core.Models.BaseMetadata>();
        }

        public int InsuredId { get; set; }

        public int? PrefixId { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public int? SuffixId { get; set; }

        public string Gender { get; set; }

        /// <summary>
        /// Age and BirthDate are both optional. Either may be supplied, and neither is derived from
        /// the other here.
        /// </summary>
        public int? Age { get; set; }

        public DateTime? BirthDate { get; set; }

        public string UnderwritingRiskClass { get; set; }

        public UnderwritingClassProductInfo UnderwritingClassProductInfo { get; set; }

        public bool IncludeRiskRatings { get; set; }

        /// <summary>
        /// Nullable, so an unanswered tobacco question stays distinct from an explicit false.
        /// </summary>
        public bool? Smoker { get; set; }

        public bool SmokerIsEnabled { get; set; }

        public bool? OwnerWaiverPremiumExceeded { get; set; }

        public bool? Retained { get; set; }

        public bool? BasedOnSpouseAge { get; set; }

        public bool IsJuvenile { get; set; }

        /// <summary>
        /// The temporary rating is described by a duration and an amount, both nullable so that an
        /// unrated insured keeps them empty.
        /// </summary>
        public int? TemporaryRatingYears { get; set; }

        public decimal? TemporaryRatingAmount { get; set; }

        public decimal? PermanentRatingAmount { get; set; }

        public int? PermanentRatingPourc { get; set; }

        /// <summary>
        /// InsuredType is not nullable and starts at the enum's default value unless set.
        /// </summary>
        public Models.Constants.InsuredType InsuredType { get; set; }

        public Models.Constants.UnderwritingClassType? UwClass { get; set; }

        public List<UnderwritingClassProductInfo> UnderwritingClassProducts { get; set; }

        /// <summary>
        /// The set of permanent rating values is held as a sequence of ints, which is null until
        /// assigned.
        /// </summary>
        public IEnumerable<int> PermanentRatings { get; set; }

        public Models.Constants.AnnuityPlanType? PlanType { get; set; }

        public Models.Constants.CoverageLivesType CoverageLivesType { get; set; }

        public Models.Constants.AnnuityLivesType AnnuityLivesType { get; set; }

        public Models.Constants.DurationUnitType? TempFlatExtraDurationUnitType { get; set; }

        public List<Core.Models.BaseMetadata> Metadata { get; set; }
    }
}
