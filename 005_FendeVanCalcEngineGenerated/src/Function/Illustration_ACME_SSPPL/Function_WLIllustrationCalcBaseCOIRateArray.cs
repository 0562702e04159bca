/*
 * Builds the base COI rate array for one segment and hands it back through the ref parameter. The
 * segment rules map supplies four values: the rate table, the COI type, a juvenile attained-age
 * limit and a juvenile tobacco code. One rate is fetched from the segment's own gender, tobacco
 * basis, band, COI type, lives type, issue age and a duration of issue age plus one. For issue
 * ages under 17 whose tobacco basis differs from the juvenile code, a second rate is fetched with
 * that code in place of the tobacco basis. Each illustrated year then takes the juvenile-tobacco
 * rate while attained age is below the juvenile limit, and the segment's own rate afterwards.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{ 
    public static class Function_WLIllustrationCalcBaseCOIRateArray
    {
        #region AsHelper
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first used, and shared by every
        /// call. It does the conversions and rules-map lookups below.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion
        #region Functions
        /// <summary>
        /// Preconditions: IllustrationEffectiveDate must have a value, and SegmentRulesMap must
        /// hold the four entries read below. BaseCOIRateArray is replaced rather than filled, so
        /// the caller's variable ends up pointing at a new list whatever it held before. The string
        /// result is always "NA".
        /// </summary>
        public static string Execute(
			            IllustrationContext illusCtx,
			            int YearsToIllustrate, 
			            int SegmentEffIssueAge,
			            Nullable<DateTime> IllustrationEffectiveDate,
			            String SegmentEffGender,
			            String SegmentEffTobaccoPremiumBasis,
			            String Band,
			            String SegmentLivesType,
			            Dictionary<string, object> SegmentRulesMap
			,
			  ref List<double?> BaseCOIRateArray)
        {
            double BILLION_DOLLARS = AsHelper.ToDouble(999999999999L) ;
            int ONE = AsHelper.ToInt(1) ;
            double ONE_DOLLAR = AsHelper.ToDouble(1) ;
            double ZERO_DOLLARS = AsHelper.ToDouble(0) ;
            int ZERO = AsHelper.ToInt(0) ;
            int MINUS_ONE = AsHelper.ToInt(-1) ;
            double MINUS_ONE_DOLLAR = AsHelper.ToDouble(-1) ;
            String CHECKED = Convert.ToString("CHECKED") ;
            String UNCHECKED = Convert.ToString("UNCHECKED") ;
            bool TRUE = AsHelper.ToBool(true) ;
            bool FALSE = AsHelper.ToBool(false) ;
            String ANY_VALUE = Convert.ToString("01") ;
            String UNKNOWN = Convert.ToString("00") ;
            int BASE = AsHelper.ToInt(1) ;
            int RIDER = AsHelper.ToInt(0) ;
            String PRODUCTNAMEENUM = Convert.ToString("NA") ;
            double PI = AsHelper.ToDouble(3.141592) ;
            int TWO = AsHelper.ToInt(2) ;
            String SINGLE_LIFE = Convert.ToString("01") ;
            String JOINT_LIFE = Convert.ToString("02") ;
            String SMOKER = Convert.ToString("01") ;
            String NON_SMOKER = Convert.ToString("03") ;
            String STANDARD_NON_SMOKER = Convert.ToString("01") ;
            String STANDARD_SMOKER = Convert.ToString("12") ;
            String JUVENILE = Convert.ToString("99") ;
            String TERM10 = Convert.ToString("T10") ;
            String TERM10RPB = Convert.ToString("T10RPB") ;
            String TERM15 = Convert.ToString("T15") ;
            String TERM20 = Convert.ToString("T20") ;
            String TERM30 = Convert.ToString("T30") ;
            String MALE = Convert.ToString("01") ;
            String FEMALE = Convert.ToString("02") ;
            String UNISEX = Convert.ToString("03") ;
            String NONSMOKER = Convert.ToString("01") ;
            String SMOKER1 = Convert.ToString("03") ;
            String SMOKER2 = Convert.ToString("02") ;
            String UNDERWRITING = Convert.ToString("04") ;
            String NONE = Convert.ToString("00") ;
            int MAXIMUM_ATTAINED_AGE = AsHelper.ToInt(100) ;
            int MAXRPBIncreaseSmokerAge = AsHelper.ToInt(85) ;
            int MAXRPBIncreaseNonSmokerAge = AsHelper.ToInt(70) ;
            int MAXYRTIncreaseAge = AsHelper.ToInt(70) ;
            int MAXRPBIncreaseDurationSmoker = AsHelper.ToInt(20) ;
            int MAXYRTIncreaseDurationSmoker = AsHelper.ToInt(55) ;
            int MAXRPBIncreaseDurationNonSmoker = AsHelper.ToInt(10) ;
            int MAXYRTIncreaseDurationNonSmoker = AsHelper.ToInt(60) ;
            int MAXRPBDecreaseDurationSmoker = AsHelper.ToInt(60) ;
            int MAXYRTDecreaseDurationSmoker = AsHelper.ToInt(70) ;
            int MAXRPBDecreaseDurationNonSmoker = AsHelper.ToInt(70) ;
            int MAXRPBDecreaseAgeSmoker = AsHelper.ToInt(25) ;
            // Issue-age limit of 17: only segments issued below this age can get the separate
            // juvenile-tobacco rate lookup.
            int MAXRPBDecreaseAgeNonSmoker = AsHelper.ToInt(17) ;
            int MAXYRTDecreaseAgeSmoker = AsHelper.ToInt(18) ;
            int MAXYRTDecreaseAgeNonSmoker = AsHelper.ToInt(16) ;
            int RPBDurationDecreaseSchedule = AsHelper.ToInt(9) ;
            double YEARLY_STATUTORY_INTEREST_COMPOUND = AsHelper.ToDouble(1.035) ;
            int MAXRPBDurationFromIssueAgeBreak = AsHelper.ToInt(8) ;
            double MAXRPB_PERCENTAGE_PER_YEAR = AsHelper.ToDouble(0.09) ;
            String YRTTerm25 = Convert.ToString("37") ;
            String YRTTerm30 = Convert.ToString("01") ;
            String YRTTerm35 = Convert.ToString("35") ;
            String YRTTerm40 = Convert.ToString("20") ;
            String YRTTerm45 = Convert.ToString("07") ;
            String YRT2UntilExtraMortalityStarts = Convert.ToString("00") ;
            String YRT2TermExtraMortalityStarts = Convert.ToString("01") ;
            String YRT2TermNonSmoker = Convert.ToString("02") ;
            String MISC1ExtraMortalityStarts = Convert.ToString("00") ;
            String MISC1ExtraMortalityUntilLP = Convert.ToString("01") ;
            String MISC1ExtraMortalityUntilLP2 = Convert.ToString("02") ;
            String YRT2ExtraMortalityStarts = Convert.ToString("00") ;
            String YRT2ExtraMortalityUntilLP = Convert.ToString("04") ;
            String SELDEVEX_ROPB_VARIETAL_NAME = Convert.ToString("71") ;
            String SELDEVEX_YRT2_VARIETAL_NAME = Convert.ToString("34") ;
            String SSP_PL_PREMIUM_MODE_ANNUAL = Convert.ToString("01") ;
            String SSP_PL_PREMIUM_MODE_SEMI_ANNUAL = Convert.ToString("02") ;
            String SSP_PL_PREMIUM_MODE_QUARTERLY = Convert.ToString("03") ;
            String SSP_PL_PREMIUM_MODE_MONTHLY = Convert.ToString("04") ;
            String SSP_PL_ADDITIONALMODALFACTOR_MONTHLY = Convert.ToString("04") ;
            String SELDEVEX_SUPER_SIMPLIFIED_ISSUE_RIDER_GENERATION1 = Convert.ToString("22") ;
            String SELDEVEX_WCPLUSB_VARIETAL_NAME = Convert.ToString("34") ;
            String SELDEVEX_ADB_VARIETAL_NAME = Convert.ToString("75") ;
            String SELDEVEX_WL_ADB_VARIETAL_NAME = Convert.ToString("76") ;
            String SELDEVEX_WL_QUADB_VARIETAL_NAME = Convert.ToString("77") ;
            String SELDEVEX_GLIDER_VARIETAL_NAME = Convert.ToString("78") ;
            String SUPPLEMENTAL_TYPE_PAIDUP_ABOVE_base = Convert.ToString("08") ;
            String SELDEVEX_PAS_VARIETAL_NAME = Convert.ToString("80") ;
            String SSP_PL_MODE_UNDERWRITTEN_PPU = Convert.ToString("71") ;
            double ONE_UNIT = AsHelper.ToDouble(100) ;
            String BASE_EQUITABLE_LIMIT_PAY10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10") ;
            String BASE_EQUITABLE_LIMIT_PAY15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15") ;
            String BASE_EQUITABLE_LIMIT_PAY20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20") ;
            String BASE_EQUITABLE_LIMIT_YRT100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100") ;
            String COI_RATE_ANCHOR = Convert.ToString("ANCHOR") ;
            ONE_UNIT = AsHelper.ToDouble(100) ;
            String JUVENILE1 = Convert.ToString("01") ;
            String JUVENILE2 = Convert.ToString("02") ;
            String JUVENILE3 = Convert.ToString("03") ;
            String TOBACCO_ANY = Convert.ToString("01") ;
            String TOBACCO_NONE = Convert.ToString("02") ;
            String CLASSOFRISK_IMPAIRED_OBESE = Convert.ToString("1618") ;
            // COI type and rate description come from the segment rules map. Both are passed
            // unchanged into each rate request, so the two lookups read the same table.
            String COIType = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "COITypeFromMap"));
            String RateDescriptionFromMap = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "RateDescriptionFromMap"));
            // Attained-age limit below which a year gets the juvenile-tobacco rate. It comes from
            // the rules map rather than from a constant here.
            int AUW_JUV_AGE_BREAK = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, "JuvenileAttainedAgeLimitFromMap"));
            // Tobacco code used for juvenile years. It is compared with the segment's own tobacco
            // basis to decide whether the second lookup is needed.
            String AUW_JUV_TOBACCO = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "JuvenileTobaccoFromMap"));
            double baseRateLow = ZERO_DOLLARS;
            // The Duration criterion is issue age plus one, e.g. 11 for issue age 10. The same
            // value is used in both lookups.
            int DurationLow = SegmentEffIssueAge + ONE;
            // First lookup, with all seven criteria, at the illustration effective date; .Value
            // requires that date to be set. The request is disposed when the using block ends,
            // after the rate has been read.
            using (RateRequest baseRateLowReq = Ninject.ResolutionExtensions.Get<IRateCache>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel(), new Ninject.Parameters.IParameter[0]).CreateRequest(RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                baseRateLowReq.RateCriteria.SetCriteriaFromMapping("Gender", SegmentEffGender);
                baseRateLowReq.RateCriteria.SetCriteriaFromMapping("Tobacco", SegmentEffTobaccoPremiumBasis);
                baseRateLowReq.RateCriteria.SetCriteriaFromMapping("Band", Band);
                baseRateLowReq.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                baseRateLowReq.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
                baseRateLowReq.RateCriteria.SetCriteriaFromMapping("IssueAge", SegmentEffIssueAge);
                baseRateLowReq.RateCriteria.SetCriteriaFromMapping("Duration", DurationLow);
                baseRateLow  = Ninject.ResolutionExtensions.Get<IRateCache>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel(), new Ninject.Parameters.IParameter[0]).GetRate(baseRateLowReq);
            }
            // The juvenile-tobacco rate defaults to the segment's own rate. When no second lookup
            // runs, juvenile and later years therefore get the same value.
            double baseRateHighTMP = baseRateLow;
            // The second lookup runs only for issue ages under 17 whose tobacco basis differs from
            // the juvenile code. If the basis already equals the code, the first lookup is already
            // the juvenile-tobacco rate.
            if (SegmentEffIssueAge < MAXRPBDecreaseAgeNonSmoker && SegmentEffTobaccoPremiumBasis != AUW_JUV_TOBACCO)
            {
                using (RateRequest baseRateHighReq = Ninject.ResolutionExtensions.Get<IRateCache>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel(), new Ninject.Parameters.IParameter[0]).CreateRequest(RateDescriptionFromMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                {
                    baseRateHighReq.RateCriteria.SetCriteriaFromMapping("Gender", SegmentEffGender);
                    // Only the tobacco criterion differs from the first request. Every other
                    // criterion, including Duration, is the same.
                    baseRateHighReq.RateCriteria.SetCriteriaFromMapping("Tobacco", AUW_JUV_TOBACCO);
                    baseRateHighReq.RateCriteria.SetCriteriaFromMapping("Band", Band);
                    baseRateHighReq.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                    baseRateHighReq.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
                    baseRateHighReq.RateCriteria.SetCriteriaFromMapping("IssueAge", SegmentEffIssueAge);
                    baseRateHighReq.RateCriteria.SetCriteriaFromMapping("Duration", DurationLow);
                    baseRateHighTMP  = Ninject.ResolutionExtensions.Get<IRateCache>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel(), new Ninject.Parameters.IParameter[0]).GetRate(baseRateHighReq);
                }
            }
            // The ref list is replaced by a new list pre-filled with YearsToIllustrate zeros,
            // which the loop assigns by index.
            BaseCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
            BaseCOIRateArray.AddRange(Enumerable.Repeat<Nullable<double>>(new Nullable<double>(ZERO_DOLLARS), AsHelper.ToInt(YearsToIllustrate)));
            for (int iYears = ZERO; iYears < YearsToIllustrate; iYears++)
            {
                {
                    int iARIndex = iYears;
                    // Attained age starts at issue age plus one, one year ahead of the ages used
                    // in the ADB premium array.
                    int iCurrentAttainedAge = SegmentEffIssueAge + ONE + iARIndex;
                    double BaseCOIRateArrayElement = baseRateLow;
                    // Example: issue age 10 with a juvenile limit of 18 gives the juvenile-tobacco
                    // rate at indices 0–6 (ages 11–17) and the segment's own rate from index 7
                    // (age 18) onward. If the limit is at or below issue age plus one, every year
                    // gets the segment's own rate.
                    if (iCurrentAttainedAge < AUW_JUV_AGE_BREAK)
                    {
                        BaseCOIRateArrayElement = baseRateHighTMP;
                    }
                    BaseCOIRateArray[iARIndex] = BaseCOIRateArrayElement;
                }
            }
            // Always returns "NA", so callers read the real result from BaseCOIRateArray.
            return PRODUCTNAMEENUM;
        }
        #endregion
    }
}
