/*
 * Maps illustration domain codes onto what the report side expects. Coverage product codes become
 * localized optional-benefit labels. Each case selects a resource key, and the label is fetched
 * from the illustration resource tool in the culture derived from the requested language. Policy
 * product group codes become small numeric group identifiers. The two mappings share no state; the
 * only dependency is the resource tool, used by the label lookup alone.
 */
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    [Bind]
    public class IllustrationRequestMapperHelper : IIllustrationRequestMapperHelper
    {
        #region Dependent variables

        private readonly IIllustrationResourceTool _illustrationResourceTool;

        #endregion Dependent variables

        public IllustrationRequestMapperHelper(IIllustrationResourceTool illustrationResourceTool)
        {
            _illustrationResourceTool = illustrationResourceTool;
        }

        /// <summary>
        /// Each case builds its culture from the optional language through ReportLanguageHelper, so
        /// a null language is passed on to that helper rather than handled here. The label text is
        /// whatever the resource tool returns for the key in that culture.
        /// </summary>
        public string GetOptionalBenefitLabelFromCoverageProductCode(CoverageProductCode coverageProductCode, Core.Models.Constants.Language? language)
        {
            switch (coverageProductCode)
            {
                case CoverageProductCode.AccidentalDeathBenefit:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_AccidentalDeath", ReportLanguageHelper.GetCultureFromLanguage(language));

                case CoverageProductCode.ChildrensLevelTermRider:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_ChildTerm", ReportLanguageHelper.GetCultureFromLanguage(language));

                case CoverageProductCode.DisabilityIncome:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_TotalDisabilityWaiver", ReportLanguageHelper.GetCultureFromLanguage(language));

                case CoverageProductCode.PartnerProtection:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_PartnerProtection", ReportLanguageHelper.GetCultureFromLanguage(language));

                case CoverageProductCode.BusinessValueProtection:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_BusinessValueProtection", ReportLanguageHelper.GetCultureFromLanguage(language));

                case CoverageProductCode.LongTermCare:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_LongTermCare", ReportLanguageHelper.GetCultureFromLanguage(language));

                case CoverageProductCode.ReturnOfPremiumOnCancellationOrExpiry:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_ReturnOfPremiumOnCancellationOrExpiry", ReportLanguageHelper.GetCultureFromLanguage(language));

                case CoverageProductCode.ReturnOfPremiumOnDeath:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_ReturnOfPremiumOnDeath", ReportLanguageHelper.GetCultureFromLanguage(language));

                case CoverageProductCode.GuaranteedInsurability:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_GuaranteedInsurability", ReportLanguageHelper.GetCultureFromLanguage(language));

                // All five waiver codes share one owner waiver label, so the report does not
                // distinguish between them.
                case CoverageProductCode.WaiverSpecifiedPremium:
                case CoverageProductCode.WaiverMontlyDeductions:
                case CoverageProductCode.WaiverDeath:
                case CoverageProductCode.WaiverDisability:
                case CoverageProductCode.WaiverDeathAndDisability:
                    return _illustrationResourceTool.GetStringByCulture("OptionalBenefitType_OwnerWaiver", ReportLanguageHelper.GetCultureFromLanguage(language));

            }

            // Any coverage code without a case throws a plain Exception instead of returning an
            // empty label. Adding a new optional benefit therefore needs a case here and a
            // matching resource key.
            throw new Exception("Unmapped CovOption type");
        }

        /// <summary>
        /// Universal life maps to 3 and whole life to 1. Each order is independent of the enum's
        /// own numeric values.
        /// </summary>
        public int GetPolicyProductGroupCode(PolicyProductGroupCode policyProductGroupCode)
        {
            switch (policyProductGroupCode)
            {
                case PolicyProductGroupCode.UniversalLifeGroup:
                    return 3;

                case PolicyProductGroupCode.WholeLifeGroup:
                    return 1;
            }

            // Every other group code, including any added to the enum later, falls through to 0.
            return 0;
        }
    }
}
