/*
 * Finds an insured's owner waiver coverage, returning null when nothing matches. One lookup
 * matches the specified-premium waiver of type Coverage. The other matches the death,
 * death-and-disability or disability waiver of type CovOption.
 */
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    [Bind]
    public class OwnerWaiverCoverageHelper : IOwnerWaiverCoverageHelper
    {
        public Coverage GetOwnerWaiverCoverageByInsured(Insured insuredEntity)
        {
            // Takes the first matching InsuredCoverages entry in enumeration order; a null
            // insuredEntity throws before any search.
            var ownerWaiverCoverageFromInsured = insuredEntity.InsuredCoverages.FirstOrDefault(ic =>
                ic.Coverage.CoverageType == CoverageType.Coverage &&
                ic.Coverage.ProductCode == CoverageProductCode.WaiverSpecifiedPremium);

            return ownerWaiverCoverageFromInsured?.Coverage;
        }

        public Coverage GetOwnerWaiverCovOptionByInsured(Insured insuredEntity)
        {
            // Any of the three waiver product codes qualifies only when the type is CovOption, so
            // a Coverage-typed entry with one of these codes is skipped.
            var ownerWaiverCoverageFromInsured = insuredEntity.InsuredCoverages.FirstOrDefault(ic =>
                ic.Coverage.CoverageType == CoverageType.CovOption &&
                (ic.Coverage.ProductCode == CoverageProductCode.WaiverDeath ||
                ic.Coverage.ProductCode == CoverageProductCode.WaiverDeathAndDisability ||
                ic.Coverage.ProductCode == CoverageProductCode.WaiverDisability));

            return ownerWaiverCoverageFromInsured?.Coverage;
        }
    }
}
