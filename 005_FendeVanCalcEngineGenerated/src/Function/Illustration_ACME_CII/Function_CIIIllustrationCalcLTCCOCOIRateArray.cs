/*
 * Fills LTCCOCOIRateArray with one value per year. Each value is a single rate, multiplied by that
 * year's trigger and rounded to two decimals. The rate is looked up once in the rate cache at the
 * illustration effective date, using the base segment's gender, tobacco basis, base type, rate
 * type and issue age. The base type and rate type come from the rules that
 * Function_CIIIllustrationGetSegmentsRules returns for the base segment short name. Each year's
 * trigger is the product of the LTCCOCOI and base COI trigger arrays, so a year gets a non-zero
 * value only when both triggers are non-zero. Results go back through the ref parameter, and the
 * returned string is always "NA".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CIIIllustrationCalcLTCCOCOIRateArray
    {
        /// <summary>
        /// The helper is resolved once from the Ninject kernel when the class is first used and is
        /// shared by every call.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Reads the years count and effective date from IllustrationInputDataCollection. The
        /// trigger arrays, base segment attributes and rate description come from
        /// SegmentsDataCollection.
        /// </summary>
        public static String Execute(IllustrationContext illusCtx, Dictionary<String, Object> IllustrationInputDataCollection, Dictionary<String, Object> SegmentsDataCollection, Dictionary<String, Object> RolesDataCollection, Dictionary<String, Object> PremiumsDataCollection, ref List<Double?> LTCCOCOIRateArray)
        {
            Double GA63_IRRMAXVALIDATION = AsHelper.ToDouble(999999999999L);
            Int32 ONE = AsHelper.ToInt(1);
            Double TERMINALCAPCOST = AsHelper.ToDouble(1);
            // INTEREST_TEN is 0.0 and is the fill value for the result array below.
            Double INTEREST_TEN = AsHelper.ToDouble(0);
            Int32 COLATeamSTATUS_GoingUp = AsHelper.ToInt(0);
            Int32 COLATeamSTATUS_GoingDown = AsHelper.ToInt(-1);
            Double TEAM_BASE = AsHelper.ToDouble(-1.0);
            String DRIVERLIST_CHECKED = Convert.ToString("CHECKED");
            String DRIVERLIST_UNCHECKED = Convert.ToString("UNCHECKED");
            Boolean RESULT_CHECKED = AsHelper.ToBool(true);
            Boolean RESULT_UNCHECKED = AsHelper.ToBool(false);
            String COLANO = Convert.ToString("01");
            String COLAYES = Convert.ToString("00");
            Int32 COLARBDEFAULTVALUE = AsHelper.ToInt(1);
            Int32 ZEROTEAM = AsHelper.ToInt(0);
            // NA is the fixed string this method returns.
            String NA = Convert.ToString("NA");
            Double PIE = AsHelper.ToDouble(3.141592);
            Int32 NUM_TWO = AsHelper.ToInt(2);
            String DATE_BASED = Convert.ToString("01");
            String COUNT_BASED = Convert.ToString("03");
            String BASE_ORIGINAL_TERM = Convert.ToString("01");
            String DECEMBER = Convert.ToString("12");
            String TERMINAL = Convert.ToString("99");
            String PREMIUM_TYPE_PLANNED = Convert.ToString("01");
            String PREMIUM_TYPE_MODAL = Convert.ToString("02");
            String PREMIUM_TYPE_MAC = Convert.ToString("03");
            String PremiumLogicMode_MidStreamFormula = Convert.ToString("01");
            String PremiumLogicMode_ScheduledOverrideAmount = Convert.ToString("03");
            String PremiumLogicMode_ScheduledOverridePercentage = Convert.ToString("02");
            String PremiumLogicMode_NAFIcomputationBefore2015 = Convert.ToString("04");
            String PREMIUM_TARGET_BINDER = Convert.ToString("00");
            Int32 PERCENT = AsHelper.ToInt(100);
            Int32 SubTypeDescription_MaleAge65 = AsHelper.ToInt(65);
            Int32 SubTypeDescription_FemaleAge60 = AsHelper.ToInt(60);
            Int32 SubTypeDescription_MaleAge60 = AsHelper.ToInt(60);
            Int32 SubTypeDescription_FemaleAge70 = AsHelper.ToInt(70);
            Int32 SubTypeDescription_MaleAge70 = AsHelper.ToInt(70);
            Int32 SubTypeDescription_LastSurvivorAge25 = AsHelper.ToInt(25);
            Int32 SubTypeDescription_Female17 = AsHelper.ToInt(17);
            Int32 SubTypeDescription_Male18 = AsHelper.ToInt(18);
            Int32 SubTypeDescription_Child16 = AsHelper.ToInt(16);
            Double COLA_RATE = AsHelper.ToDouble(0.09);
            Double TWELVE_MONTHS = AsHelper.ToDouble(12.0);
            String MAT_AMT = Convert.ToString("37");
            String MAT = Convert.ToString("01");
            String DTH_AMT = Convert.ToString("35");
            String TERMDTH_DC = Convert.ToString("20");
            String LTC_COI = Convert.ToString("07");
            String BASE_SHORT_NAME_BSE = Convert.ToString("00");
            String BASE_SHORT_NAME_BSWL = Convert.ToString("01");
            String BASE_SHORT_NAME_BSBU = Convert.ToString("02");
            String RATETYPE_EXCEPTION_BASE_TYPE = Convert.ToString("00");
            String RATETYPE_EXCEPTION_RATETYPE = Convert.ToString("01");
            String RATETYPE_EXCEPTION_GENDER = Convert.ToString("02");
            String RATETYPE_EXCEPTION_TOBACCO = Convert.ToString("01");
            String RATETYPE_EXCEPTION_ISSUE_AGE = Convert.ToString("02");
            String RATETYPE_EXCEPTION_BASE_SUBTYPE = Convert.ToString("03");
            String RATETYPE_EXCEPTION_COLA = Convert.ToString("04");
            String RATETYPE_EXCEPTION_BACKDATED_DAYS = Convert.ToString("04");
            String CII_T75_SUM21_LIFEPAY = Convert.ToString("76");
            String CII_T75_SUM21_THRU65LIFEPAY = Convert.ToString("77");
            String CII_T100_SURVIVORSHIP = Convert.ToString("71");
            String CII_T100_LIFEPAY_YR11 = Convert.ToString("69");
            String CII_T100_2ND_LIFEPAY_YR11 = Convert.ToString("72");
            String PolicyCurrentCOLARateKey = Convert.ToString("01");
            String SA_BENEFIT_OPTION_CODE_LEVEL = Convert.ToString("02");
            String SA_BENEFIT_OPTION_CODE_INCREASING = Convert.ToString("03");
            String FORCE_INCLUDE_CVAT_CODE_STOP_PREMIUMS = Convert.ToString("01");
            String FORCE_INCLUDE_CVAT_CODE_INCLUDE_CVAT = Convert.ToString("02");
            Double INDEX_SUM21 = AsHelper.ToDouble(50000);
            Double INDEX_THRU65SUM21 = AsHelper.ToDouble(50000);
            Double INDEX_LIFEPAY = AsHelper.ToDouble(50000);
            Double INDEX_LIFEPY = AsHelper.ToDouble(100000);
            Double INDEX_SUP = AsHelper.ToDouble(250000);
            Double INDEX_SURVIVORSHIP = AsHelper.ToDouble(500000);
            Double INDEX_SUM21RP75 = AsHelper.ToDouble(50000);
            Double INDEX_RPSURVIVORSHIP = AsHelper.ToDouble(100000);
            Int32 COVERAGE_PHASE_IDENTIFIER_INFORCE = AsHelper.ToInt(6);
            Int32 COVERAGE_PHASE_IDENTIFIER_YEARFIVEINCR = AsHelper.ToInt(4);
            String CII_T10_LIFEPAY_YLY = Convert.ToString("SLF_CII_T10_LIFEPAY");
            String CII_T75_LIFEPAY = Convert.ToString("SLF_CII_T75_LIFEPAY");
            String CII_T100_LIFEPAY = Convert.ToString("SLF_CII_T100_LIFEPAY");
            String CII_T75_LIMPAY15 = Convert.ToString("SLF_CII_T75_LIMPAY15");
            String CII_T100_LIMPAY10 = Convert.ToString("SLF_CII_T100_LIMPAY10");
            String CII_T100_LIMPAY15 = Convert.ToString("SLF_CII_T100_LIMPAY15");
            Double GA63_INITIAL_IRR_VALUE = AsHelper.ToDouble(-3.0);
            Double GA63_FINAL_IRR_VALUE = AsHelper.ToDouble(-2.0);
            Int32 IllustrationYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            // The date is nullable, but .Value is taken for the rate request, so a null here makes
            // that call throw InvalidOperationException.
            DateTime? IllustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            List<Int32?> BaseCOITriggerArray = new List<int?>(AsHelper.ToInt(IllustrationYearsToIllustrate));
            BaseCOITriggerArray.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(IllustrationYearsToIllustrate)));
            // The zero-filled lists are discarded; both trigger arrays become the lists stored in
            // SegmentsDataCollection.
            BaseCOITriggerArray = (List<Int32?>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseCOITriggerArrayKey");
            List<Int32?> LTCCOCOITriggerArray = new List<int?>(AsHelper.ToInt(IllustrationYearsToIllustrate));
            LTCCOCOITriggerArray.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(IllustrationYearsToIllustrate)));
            LTCCOCOITriggerArray = (List<Int32?>)AsHelper.ItemAtIndex(SegmentsDataCollection, "LTCCOCOITriggerArrayKey");
            // The LTCCOCOI triggers are resized to the length GetMinLength gives for both arrays,
            // so the loop below indexes the base COI triggers only up to that length.
            AsHelper.Resize(ref LTCCOCOITriggerArray, AsHelper.GetMinLength(LTCCOCOITriggerArray, BaseCOITriggerArray));
            for (var i = 0; i < LTCCOCOITriggerArray.Count; i++)
            {
                // Each entry becomes the product of the two triggers; for 0/1 flags this acts as
                // AND, e.g. 1 * 0 = 0. A null entry in either list makes .Value throw.
                LTCCOCOITriggerArray[i] = LTCCOCOITriggerArray[i].Value * BaseCOITriggerArray[i].Value;
            }
            // The ref argument is replaced by a fresh zero-filled list of YearsToIllustrate
            // entries before anything reads it, so the caller's incoming list has no effect.
            LTCCOCOIRateArray = new List<double?>(AsHelper.ToInt(IllustrationYearsToIllustrate));
            LTCCOCOIRateArray.AddRange(Enumerable.Repeat<double?>(INTEREST_TEN, AsHelper.ToInt(IllustrationYearsToIllustrate)));
            String BaseSegmentAbbreviatedName = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentShortNameKey"));
            Dictionary<String, Object> BaseSegmentRules = new Dictionary<String, Object>();
            // The base segment's rules supply the two rate criteria that are not stored on the
            // segment itself.
            BaseSegmentRules = Function_CIIIllustrationGetSegmentsRules.Execute(illusCtx, BaseSegmentAbbreviatedName);
            // SelectRateFromMap supplies the RateType criterion and BaseTypeFromMap supplies the
            // BaseType criterion of the lookup below.
            String RateDescription = Convert.ToString((object)AsHelper.ItemAtIndex(BaseSegmentRules, "SelectRateFromMap"));
            String BaseSegmentAbbreviatedNameBaseType = Convert.ToString((object)AsHelper.ItemAtIndex(BaseSegmentRules, "BaseTypeFromMap"));
            String BaseSegmentGender = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffGenderKey"));
            String BaseSegmentEffTobaccoPremiumBasisKey = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffTobaccoPremiumBasisKey"));
            Int32 BaseSegmentEffIssueAgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey"));
            // LTCCORateDescriptionKey names the rate that the cache request is built for.
            String LTCCORateDescription = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "LTCCORateDescriptionKey"));
            Double LTCCOCOIRate = 0d;
            // The request uses the effective date for both date arguments and is disposed by the
            // using block once the rate has been read. The rate cache is resolved from the kernel
            // separately to create the request and to run the lookup.
            using (var pecRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LTCCORateDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // Five criteria narrow the lookup: issue age is passed as an integer and the other
                // four as strings.
                pecRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", BaseSegmentGender);
                pecRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseSegmentEffTobaccoPremiumBasisKey);
                pecRateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", BaseSegmentAbbreviatedNameBaseType);
                pecRateRequest.RateCriteria.SetCriteriaFromMapping("RateType", RateDescription);
                pecRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", BaseSegmentEffIssueAgeKey);

                // This is the only lookup, so every year receives the same base rate; attained age
                // and policy year do not change it here.
                LTCCOCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(pecRateRequest);
            }
            // The result array, first sized to YearsToIllustrate, is resized to the trigger
            // array's GetMinLength, which sets how many years carry a value.
            AsHelper.Resize(ref LTCCOCOIRateArray, AsHelper.GetMinLength(LTCCOCOITriggerArray));
            for (var i = 0; i < LTCCOCOIRateArray.Count; i++)
            {
                // Example: a looked-up rate of 1.23456 with trigger 1 gives 1.23, and any year
                // with trigger 0 gives 0.
                LTCCOCOIRateArray[i] = AsHelper.Round(LTCCOCOIRate * LTCCOCOITriggerArray[i].Value, 2);
            }
            // The rates reach the caller through the ref parameter; the string result is constant.
            return NA;
        }
    }
}
