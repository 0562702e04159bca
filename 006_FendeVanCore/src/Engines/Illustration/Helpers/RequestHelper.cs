/*
 * Maps a coverage product code to the optional benefit option used in illustration requests.
 */
using System;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    /// <summary>
    /// Helper class for making illustration requests.
    /// </summary>
    public class RequestHelper : IRequestHelper
    {
        public CovOption GetOptionalBenefitFromCoverageProductCode(CoverageProductCode coverageProductCode)
        {
            switch (coverageProductCode)
            {
                case CoverageProductCode.AccidentalDeathBenefit:
                    return CovOption.AccidentalDeath;
                case CoverageProductCode.ChildrensLevelTermRider:
                    return CovOption.ChildTerm;
                case CoverageProductCode.GuaranteedInsurability:
                    return CovOption.GuaranteedInsurability;
                // All five waiver codes collapse into the one owner waiver disability option, so
                // for them the mapping cannot be reversed.
                case CoverageProductCode.WaiverSpecifiedPremium:
                case CoverageProductCode.WaiverMontlyDeductions:
                case CoverageProductCode.WaiverDeath:
                case CoverageProductCode.WaiverDisability:
                case CoverageProductCode.WaiverDeathAndDisability:
                    return CovOption.OwnerWaiverDisability;
                // Disability income maps to a waiver option, not to a separate income benefit.
                case CoverageProductCode.DisabilityIncome:
                    return CovOption.TotalDisabilityWaiver;
                case CoverageProductCode.PartnerProtection:
                    return CovOption.PartnerProtection;
                case CoverageProductCode.BusinessValueProtection:
                    return CovOption.BusinessValueProtection;
                    
            }
            // Any code without a case, such as a newly added enum member, reaches this exception
            // rather than getting a default.
            throw new Exception("Unmapped CovOption type");
        }
    }
}
