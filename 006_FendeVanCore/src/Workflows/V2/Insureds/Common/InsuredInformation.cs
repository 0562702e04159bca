/*
 * Carries the data for one insured through the V2 insured workflows. The query helper fills it
 * from an insured entity, and the create helper maps it back into one. Every scalar is nullable,
 * so callers can leave fields unset.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.Common;
using FendeVan.Core.Workflows.V2.Participants.Common;

namespace FendeVan.Core.Workflows.V2.Insureds.Common
{
    public class InsuredInformation : ExtendedProperties
    {
        public int? InsuredId { get; set; }

        public int? PolicyId { get; set; }

        /// <summary>
        /// Mapped by the participants mapper in both directions, separately from the other fields.
        /// </summary>
        public ParticipantInformation ParticipantInformation { get; set; }

        public bool? TobaccoUse { get; set; }

        public bool? InsuredHasRating { get; set; }

        public UnderwritingClassType? UnderwritingRiskClassType { get; set; }

        public int? PermanentTableRating { get; set; }

        public decimal? PermanentFlatExtra { get; set; }

        public decimal? TemporaryFlatExtra { get; set; }

        public int? TemporaryFlatExtraDuration { get; set; }

        public DurationUnitType? TemporaryFlatExtraDurationType { get; set; }

        public InsuredType? InsuredType { get; set; }

        public bool? BasedOnSpouseAge { get; set; }

        /// <summary>
        /// Filled by the query helper from the insured's role rows. The create helper ignores it
        /// and takes role codes from its own parameter instead.
        /// </summary>
        public List<RoleCodeType> RoleTypeCodes { get; set; }
    }
}
