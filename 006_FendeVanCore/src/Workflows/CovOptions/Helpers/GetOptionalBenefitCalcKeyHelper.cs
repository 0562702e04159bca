/*
 * Maps a coverage product code to the calculation key under which its modal premium array is read.
 * Only the seven codes listed here have a key. Any other code gives null.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class GetOptionalBenefitCalcKeyHelper: IGetOptionalBenefitCalcKeyHelper
    {
        /// <summary>
        /// For example, AccidentalDeathBenefit gives "ADB_ModalPremiumArray".
        /// WaiverSpecifiedPremium is the only code whose key does not follow the three-letter
        /// prefix pattern.
        /// </summary>
        public string GetOptionalBenefitCalcKey(CoverageProductCode coverageProductCode)
        {
            switch (coverageProductCode)
            {
                case CoverageProductCode.AccidentalDeathBenefit:
                    return "ADB_ModalPremiumArray";

                case CoverageProductCode.ChildrensLevelTermRider:
                    return "CTB_ModalPremiumArray";

                case CoverageProductCode.BusinessValueProtection:
                    return "BVP_ModalPremiumArray";

                case CoverageProductCode.GuaranteedInsurability:
                    return "GIB_ModalPremiumArray";

                case CoverageProductCode.DisabilityIncome:
                    return "TDB_ModalPremiumArray";
                
                case CoverageProductCode.PartnerProtection:
                    return "PPB_ModalPremiumArray";
                
                case CoverageProductCode.WaiverSpecifiedPremium:
                    return "OwnerWaiverModalPremiumArray";

                // Codes with no mapping give null, so callers must handle a missing key.
                default:
                    return null;
            }
        }
    }
}
