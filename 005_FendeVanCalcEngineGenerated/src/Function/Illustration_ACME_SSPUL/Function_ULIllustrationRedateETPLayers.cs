/*
 * Redates the TERM, UL and FUND ETP layers held in a keyed collection by running the same three
 * steps on each layer in turn. For every position in a layer's issue-age list, it moves the age
 * forward by however much the matching duration exceeds 3. It then caps each duration at 3. It
 * also republishes the layer's restart rate list (through AsHelper.DeepClone) and its restart
 * blended rate under the plain rate and blended-rate keys. Each layer reads and writes only its
 * own keys, so no layer's result feeds another, and the same dictionary is returned after the
 * writes.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    
    public static class Function_ULIllustrationRedateETPLayers
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized, and shared by
        /// every call to Execute. If resolution throws, the exception surfaces wrapped in a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        public static Dictionary<string,object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string,object> ETPsDataCollection)
        {
            double Large99MonthnumberDouble = 0;
            int MonthsInYear = 0;
            double Reduced1 = 0;
            double Reduced0 = 0;
            int TermFundAgeOverFifteen = 0;
            int LargestMinusOneIntdouble = 0;
            double LargestMinusOneDouble = 0;
            string CHECKED_String = string.Empty;
            string UNCHECKED_String = string.Empty;
            bool True_Boolean = false;
            bool False_Boolean = false;
            string RDX_GUAR_DUR_TYPE_YEAR_String = string.Empty;
            string RDX_GUAR_DUR_TYPE_MONTH_String = string.Empty;
            int _01_Number = 0;
            int _00_Number = 0;
            string NA_String = string.Empty;
            double PieValueDouble = 0;
            int ValueAsDoubleNumber = 0;
            string RDX_GUAR_LIFE_WL_WL_String = string.Empty;
            string RDX_GUAR_LIFE_WL_WL_WITH_RPB_STRING = string.Empty;
            string RDX_GUAR_LIFE_WL_TERM_10YR_String = string.Empty;
            string RDX_GUAR_LIFE_WL_TERM_15YR_String = string.Empty;
            string RDX_GUAR_LIFE_WL_TERM_20YR_String = string.Empty;
            string RDX_GUAR_LIFE_WL_TERM_30YR_String = string.Empty;
            string RDX_GUAR_LIFE_SEV2_WL_WL_String = string.Empty;
            string RDX_GUAR_LIFE_SEV2_WL_TERM_10YR_String = string.Empty;
            string RDX_GUAR_LIFE_SEV2_WL_TERM_15YR_String = string.Empty;
            string RDX_GUAR_LIFE_SEV2_WL_TERM_20YR_String = string.Empty;
            string RDX_GUAR_LIFE_SEV2_WL_TERM_30YR_String = string.Empty;
            string RDX_GUAR_LIFE_CHNG_FUND_String = string.Empty;
            string RDX_GUAR_LIFE_CHNG_TERM_WL_String = string.Empty;
            string RDX_GUAR_LIFE_CHNG_TERM_OPT_String = string.Empty;
            string RDX_GUAR_LIFE_CHNG_TERM_INC_String = string.Empty;
            string RDX_GUAR_LIFE_CHNG_TERM_DEC_String = string.Empty;
            string RDX_GUAR_LIFE_PD_UP_33_FACE_MATCHES_INITIAL_FACE_AMOUNT_String = string.Empty;
            string RDX_GUAR_LIFE_PD_UP_35_FACE_MATCHES_CURRENT_FACE_AMOUNT_String = string.Empty;
            string RDX_GUAR_LIFE_TD_RED_20_ADD_FACE_TO_EXISTING_POLICY_String = string.Empty;
            string RDX_GUAR_LIFE_TD_RED_35_ADD_FACE_TO_NEW_POLICY_String = string.Empty;
            string RDX_GUAR_LIFE_TD_RED_79_ADD_FACE_TO_NEW_POLICY_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_01_YRT_WL_RIDER_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_04_YRT_TERM_RIDER_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_71_YRT_RY_WL_RIDER_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_34_YRT_ALL_SIGNATURE_DATES_TO_EFFECTIVE_DATE_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_34_YRT_APPLD_TO_INITIAL_FACE_IF_LATER_DT_THAN_UPD_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_34_YRT_ISSUE_DT_TO_MAX_SIGNATURE_DATE_OF_CHILD_RIDERS_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_34_YRT_ISSUE_DT_TO_MIN_AGE_OF_CHILD_RIDERS_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_37_RIDER_DT_TO_EKU_DT_WL_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_37_RIDER_DT_TO_UPD_DT_WL_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_07_ANNUAL_PREM_MODE_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_20_UPDATE_TO_PAY_TO_DATE_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_34_UPD_ISSUE_DATE_TO_SIGNATURE_DATE_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_38_MATCH_BASE_PLAN_ANN_PREM_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_79_CHILD_19_AGE_AT_UPD_DATE_ADD_SEPARATE_RIDER_String = string.Empty;
            string RDX_GUAR_LIFE_TD_ENH_79_CHILD_12_AT_UPD_DT_ADD_CHILD_RDR_W_81_GUAR_String = string.Empty;
            string RDX_GUAR_LIFE_WL_TERM_11_UL_TO_WL_TO_ADD_TERM_RIDERS_USE_WL_TERMS_String = string.Empty;
            string RDX_GUAR_LIFE_WL_TERM_11_WL_TO_UL_TO_ADD_TERM_RIDERS_USE_UL_TERMS_String = string.Empty;
            string RDX_GUAR_GUARANTEE_LIFE_11_WL_TO_UL_TO_ADD_TERM_RIDERS_USE_UL_TERMS_String = string.Empty;
            string RDX_GUAR_GUARANTEE_LIFE_11_UL_TO_WL_TO_ADD_TERM_RIDERS_USE_WL_TERMS_String = string.Empty;
            string RDX_GUAR_LIFE_PD_UP_79_CHILD_12_AT_UPD_DT_ADD_CHILD_RDR_W_81_GUAR_String = string.Empty;
            string RDX_GUAR_LIFE_TD_TGTPREM_1_UL_TGTPREM_METHOD_EXTERNAL_PREMIUM_DRIVEN_QUOTING_String = string.Empty;
            string RDX_GUAR_LIFE_TD_TGTPREM_2_UL_TGTPREM_METHOD_STANDARD_SUMASSURED_QUOTING_String = string.Empty;
            int LargestMinusOneNumber = 0;
            List<int?> TERM_Age = new List<int?>();
            List<int?> TERM_Duration = new List<int?>();
            List<double?> TERM_Rate = new List<double?>();
            List<double?> TERM_Rate_ToUse = new List<double?>();
            double BlendedTERMRate = 0;
            double BlendedTERMRateAsNumber = 0;
            List<int?> ULAgeArray = new List<int?>();
            List<int?> ULDurationArray = new List<int?>();
            List<double?> ULRateArray = new List<double?>();
            List<double?> ULRateArrayCloned = new List<double?>();
            double BlendedULRate = 0;
            double BlendedULRateAsDouble = 0;
            List<int?> FUNDAgeArray = new List<int?>();
            List<int?> FUNDDurationArray = new List<int?>();
            List<double?> FUNDRateArray = new List<double?>();
            List<double?> FUNDRateArrayClone = new List<double?>();
            double BlendedFUNDRate = 0;
            double BlendedFUNDRateAsDouble = 0;
            Large99MonthnumberDouble = System.Convert.ToDouble(999999999999);
            MonthsInYear = System.Convert.ToInt32(1);
            Reduced1 = System.Convert.ToDouble(1);
            Reduced0 = System.Convert.ToDouble(0);
            TermFundAgeOverFifteen = System.Convert.ToInt32(0);
            LargestMinusOneIntdouble = System.Convert.ToInt32(-1);
            LargestMinusOneDouble = System.Convert.ToDouble(-1);
            CHECKED_String = System.Convert.ToString("CHECKED");
            UNCHECKED_String = System.Convert.ToString("UNCHECKED");
            True_Boolean = System.Convert.ToBoolean(true);
            False_Boolean = System.Convert.ToBoolean(false);
            RDX_GUAR_DUR_TYPE_YEAR_String = System.Convert.ToString("01");
            RDX_GUAR_DUR_TYPE_MONTH_String = System.Convert.ToString("00");
            _01_Number = System.Convert.ToInt32(1);
            _00_Number = System.Convert.ToInt32(0);
            NA_String = System.Convert.ToString("NA");
            PieValueDouble = System.Convert.ToDouble(3.141592);
            ValueAsDoubleNumber = System.Convert.ToInt32(2);
            RDX_GUAR_LIFE_WL_WL_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_WL_WL_WITH_RPB_STRING = System.Convert.ToString("02");
            RDX_GUAR_LIFE_WL_TERM_10YR_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_WL_TERM_15YR_String = System.Convert.ToString("02");
            RDX_GUAR_LIFE_WL_TERM_20YR_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_WL_TERM_30YR_String = System.Convert.ToString("03");
            RDX_GUAR_LIFE_SEV2_WL_WL_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_SEV2_WL_TERM_10YR_String = System.Convert.ToString("12");
            RDX_GUAR_LIFE_SEV2_WL_TERM_15YR_String = System.Convert.ToString("T10");
            RDX_GUAR_LIFE_SEV2_WL_TERM_20YR_String = System.Convert.ToString("T10RPB");
            RDX_GUAR_LIFE_SEV2_WL_TERM_30YR_String = System.Convert.ToString("T15");
            RDX_GUAR_LIFE_CHNG_FUND_String = System.Convert.ToString("T20");
            RDX_GUAR_LIFE_CHNG_TERM_WL_String = System.Convert.ToString("T30");
            RDX_GUAR_LIFE_CHNG_TERM_OPT_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_CHNG_TERM_INC_String = System.Convert.ToString("02");
            RDX_GUAR_LIFE_CHNG_TERM_DEC_String = System.Convert.ToString("03");
            RDX_GUAR_LIFE_PD_UP_33_FACE_MATCHES_INITIAL_FACE_AMOUNT_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_PD_UP_35_FACE_MATCHES_CURRENT_FACE_AMOUNT_String = System.Convert.ToString("03");
            RDX_GUAR_LIFE_TD_RED_20_ADD_FACE_TO_EXISTING_POLICY_String = System.Convert.ToString("02");
            RDX_GUAR_LIFE_TD_RED_35_ADD_FACE_TO_NEW_POLICY_String = System.Convert.ToString("04");
            RDX_GUAR_LIFE_TD_RED_79_ADD_FACE_TO_NEW_POLICY_String = System.Convert.ToString("37");
            RDX_GUAR_LIFE_TD_ENH_01_YRT_WL_RIDER_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_TD_ENH_04_YRT_TERM_RIDER_String = System.Convert.ToString("35");
            RDX_GUAR_LIFE_TD_ENH_71_YRT_RY_WL_RIDER_String = System.Convert.ToString("20");
            RDX_GUAR_LIFE_TD_ENH_34_YRT_ALL_SIGNATURE_DATES_TO_EFFECTIVE_DATE_String = System.Convert.ToString("07");
            RDX_GUAR_LIFE_TD_ENH_34_YRT_APPLD_TO_INITIAL_FACE_IF_LATER_DT_THAN_UPD_String = System.Convert.ToString("00");
            RDX_GUAR_LIFE_TD_ENH_34_YRT_ISSUE_DT_TO_MAX_SIGNATURE_DATE_OF_CHILD_RIDERS_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_TD_ENH_34_YRT_ISSUE_DT_TO_MIN_AGE_OF_CHILD_RIDERS_String = System.Convert.ToString("02");
            RDX_GUAR_LIFE_TD_ENH_37_RIDER_DT_TO_EKU_DT_WL_String = System.Convert.ToString("00");
            RDX_GUAR_LIFE_TD_ENH_37_RIDER_DT_TO_UPD_DT_WL_String = System.Convert.ToString("11");
            RDX_GUAR_LIFE_TD_ENH_07_ANNUAL_PREM_MODE_String = System.Convert.ToString("10");
            RDX_GUAR_LIFE_TD_ENH_20_UPDATE_TO_PAY_TO_DATE_String = System.Convert.ToString("79");
            RDX_GUAR_LIFE_TD_ENH_34_UPD_ISSUE_DATE_TO_SIGNATURE_DATE_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_TD_ENH_38_MATCH_BASE_PLAN_ANN_PREM_String = System.Convert.ToString("04");
            RDX_GUAR_LIFE_TD_ENH_79_CHILD_19_AGE_AT_UPD_DATE_ADD_SEPARATE_RIDER_String = System.Convert.ToString("71");
            RDX_GUAR_LIFE_TD_ENH_79_CHILD_12_AT_UPD_DT_ADD_CHILD_RDR_W_81_GUAR_String = System.Convert.ToString("34");
            RDX_GUAR_LIFE_WL_TERM_11_UL_TO_WL_TO_ADD_TERM_RIDERS_USE_WL_TERMS_String = System.Convert.ToString("01");
            RDX_GUAR_LIFE_WL_TERM_11_WL_TO_UL_TO_ADD_TERM_RIDERS_USE_UL_TERMS_String = System.Convert.ToString("02");
            RDX_GUAR_GUARANTEE_LIFE_11_WL_TO_UL_TO_ADD_TERM_RIDERS_USE_UL_TERMS_String = System.Convert.ToString("03");
            RDX_GUAR_GUARANTEE_LIFE_11_UL_TO_WL_TO_ADD_TERM_RIDERS_USE_WL_TERMS_String = System.Convert.ToString("04");
            RDX_GUAR_LIFE_PD_UP_79_CHILD_12_AT_UPD_DT_ADD_CHILD_RDR_W_81_GUAR_String = System.Convert.ToString("34");
            RDX_GUAR_LIFE_TD_TGTPREM_1_UL_TGTPREM_METHOD_EXTERNAL_PREMIUM_DRIVEN_QUOTING_String = System.Convert.ToString("300");
            RDX_GUAR_LIFE_TD_TGTPREM_2_UL_TGTPREM_METHOD_STANDARD_SUMASSURED_QUOTING_String = System.Convert.ToString("341");
            // The value 3 serves as both the duration threshold in the age step and the duration
            // cap in the capping step, for all three layers.
            LargestMinusOneNumber = System.Convert.ToInt32(3);
            TERM_Duration = new List<System.Nullable<int>>(AsHelper.ToInt(0));
            TERM_Duration.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            // The explicit cast throws InvalidCastException if the stored object is not a
            // List<int?>. That happens, for example, with an int[] or a List<int>.
            TERM_Duration = (List<int?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey"));
            TERM_Age = new List<System.Nullable<int>>(AsHelper.ToInt(0));
            TERM_Age.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            TERM_Age = (List<int?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_IssueAge_ArrayKey"));
            // Sizes the age list to the length AsHelper.GetMinLength reports for the age and
            // duration lists together. The loop below then walks that many positions, indexing the
            // duration list at the same positions.
            AsHelper.Resize<int?>(ref TERM_Age, AsHelper.GetMinLength(TERM_Age, TERM_Duration));
            foreach (int i in System.Linq.Enumerable.Range(0, TERM_Age.Count)) {
                // The new age is max(age, age + duration − 3), so only durations above 3 move the
                // age. For example, age 45 with duration 7 gives max(45, 49) = 49, while age 45
                // with duration 2 gives max(45, 44) = 45. A null entry in either list makes .Value
                // throw InvalidOperationException.
                TERM_Age[i] = new System.Nullable<int>(Math.Max(TERM_Age[i].Value, TERM_Age[i].Value + TERM_Duration[i].Value - LargestMinusOneNumber));
            }
            // Durations are capped only after the age loop has read them. If the cap ran first,
            // age + min(duration, 3) − 3 could never exceed age, and no age would ever change.
            AsHelper.Resize<int?>(ref TERM_Duration, AsHelper.GetMinLength(TERM_Duration));
            foreach (int i in System.Linq.Enumerable.Range(0, TERM_Duration.Count)) {
                // Each duration becomes min(duration, 3), so a duration of 7 becomes 3 and a
                // duration of 2 stays 2. Together with the age step, a pair (45, 7) ends as (49,
                // 3).
                TERM_Duration[i] = new System.Nullable<int>(Math.Min(TERM_Duration[i].Value, LargestMinusOneNumber));
            }
            TERM_Rate = new List<System.Nullable<double>>(AsHelper.ToInt(0));
            TERM_Rate.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            // The rates come from the restart key. Nothing in this method changes the rate values;
            // they are only passed on under the plain rate key below.
            TERM_Rate = (List<double?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Rate_Restart_ArrayKey"));
            TERM_Rate_ToUse = new List<System.Nullable<double>>(AsHelper.ToInt(0));
            TERM_Rate_ToUse.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            // Whatever AsHelper.DeepClone returns for the restart list is what is stored under
            // ETP_TERM_Rate_ArrayKey.
            TERM_Rate_ToUse = AsHelper.DeepClone(TERM_Rate);
            BlendedTERMRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
            BlendedTERMRateAsNumber = BlendedTERMRate;
            // The adjusted durations and ages are written back under the same keys they were read
            // from, replacing the input entries. A second call would therefore start from already
            // capped durations. With every duration at most 3, the age step would leave every age
            // unchanged.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey", TERM_Duration);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_IssueAge_ArrayKey", TERM_Age);
            // Rates go under the non-restart key ETP_TERM_Rate_ArrayKey, while
            // ETP_TERM_Rate_Restart_ArrayKey is left as it was.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Rate_ArrayKey", TERM_Rate_ToUse);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Blended_RateKey", BlendedTERMRateAsNumber);
            ULDurationArray = new List<System.Nullable<int>>(AsHelper.ToInt(0));
            ULDurationArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            // The UL layer repeats the TERM steps on its own keys and is unaffected by the TERM
            // results written above.
            ULDurationArray = (List<int?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey"));
            ULAgeArray = new List<System.Nullable<int>>(AsHelper.ToInt(0));
            ULAgeArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            // The same cast rule applies: the stored value must be a List<int?>, or the cast
            // throws InvalidCastException.
            ULAgeArray = (List<int?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey"));
            // As for TERM, the age list is sized to GetMinLength over both UL lists, so the loop
            // pairs each age with the duration at the same index.
            AsHelper.Resize<int?>(ref ULAgeArray, AsHelper.GetMinLength(ULAgeArray, ULDurationArray));
            foreach (int i in System.Linq.Enumerable.Range(0, ULAgeArray.Count)) {
                // Example: age 30 with duration 12 gives max(30, 39) = 39. Age 30 with duration 3
                // gives max(30, 30) = 30, since a duration of exactly 3 adds nothing.
                ULAgeArray[i] = new System.Nullable<int>(Math.Max(ULAgeArray[i].Value, ULAgeArray[i].Value + ULDurationArray[i].Value - LargestMinusOneNumber));
            }
            // The resize and cap come after the age loop for the same reason as in the TERM layer:
            // the ages need the uncapped durations.
            AsHelper.Resize<int?>(ref ULDurationArray, AsHelper.GetMinLength(ULDurationArray));
            foreach (int i in System.Linq.Enumerable.Range(0, ULDurationArray.Count)) {
                // Duration 12 becomes 3, so the example pair (30, 12) leaves this step as (39, 3).
                ULDurationArray[i] = new System.Nullable<int>(Math.Min(ULDurationArray[i].Value, LargestMinusOneNumber));
            }
            ULRateArray = new List<System.Nullable<double>>(AsHelper.ToInt(0));
            ULRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            ULRateArray = (List<double?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey"));
            ULRateArrayCloned = new List<System.Nullable<double>>(AsHelper.ToInt(0));
            ULRateArrayCloned.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            // The list returned by AsHelper.DeepClone for the UL restart rates is stored under
            // ETP_UL_Rate_ArrayKey below.
            ULRateArrayCloned = AsHelper.DeepClone(ULRateArray);
            // The UL restart blended rate is converted to double here and written unchanged under
            // ETP_UL_Blended_RateKey.
            BlendedULRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey"));
            BlendedULRateAsDouble = BlendedULRate;
            // These writes replace the UL duration and issue-age entries that were read above, and
            // set the UL rate and blended-rate entries.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Duration_ArrayKey", ULDurationArray);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey", ULAgeArray);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_ArrayKey", ULRateArrayCloned);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Blended_RateKey", BlendedULRateAsDouble);
            FUNDDurationArray = new List<System.Nullable<int>>(AsHelper.ToInt(0));
            FUNDDurationArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            // The FUND layer is the third application of the same redating. It reads only
            // ETP_FUND_* keys, so its results do not depend on the TERM or UL work above.
            FUNDDurationArray = (List<int?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey"));
            FUNDAgeArray = new List<System.Nullable<int>>(AsHelper.ToInt(0));
            FUNDAgeArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(0), AsHelper.ToInt(0)));
            FUNDAgeArray = (List<int?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey"));
            // The FUND age list is sized by GetMinLength over the FUND age and duration lists
            // before the paired loop.
            AsHelper.Resize<int?>(ref FUNDAgeArray, AsHelper.GetMinLength(FUNDAgeArray, FUNDDurationArray));
            foreach (int i in System.Linq.Enumerable.Range(0, FUNDAgeArray.Count)) {
                // Example: age 60 with duration 5 gives max(60, 62) = 62. A negative duration such
                // as −1 gives max(60, 56) = 60, so ages never move backwards here.
                FUNDAgeArray[i] = new System.Nullable<int>(Math.Max(FUNDAgeArray[i].Value, FUNDAgeArray[i].Value + FUNDDurationArray[i].Value - LargestMinusOneNumber));
            }
            // The FUND durations are resized and capped only after the ages above have used their
            // original values.
            AsHelper.Resize<int?>(ref FUNDDurationArray, AsHelper.GetMinLength(FUNDDurationArray));
            foreach (int i in System.Linq.Enumerable.Range(0, FUNDDurationArray.Count)) {
                // Duration 5 becomes 3, and −1 stays −1, because the cap limits values from above
                // only.
                FUNDDurationArray[i] = new System.Nullable<int>(Math.Min(FUNDDurationArray[i].Value, LargestMinusOneNumber));
            }
            FUNDRateArray = new List<System.Nullable<double>>(AsHelper.ToInt(0));
            FUNDRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            FUNDRateArray = (List<double?>)(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey"));
            FUNDRateArrayClone = new List<System.Nullable<double>>(AsHelper.ToInt(0));
            FUNDRateArrayClone.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0), AsHelper.ToInt(0)));
            // The list AsHelper.DeepClone returns for the FUND restart rates becomes the value
            // written under ETP_FUND_Rate_ArrayKey.
            FUNDRateArrayClone = AsHelper.DeepClone(FUNDRateArray);
            BlendedFUNDRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey"));
            BlendedFUNDRateAsDouble = BlendedFUNDRate;
            // These four writes finish the FUND layer, mirroring the TERM and UL writes.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey", FUNDDurationArray);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey", FUNDAgeArray);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey", FUNDRateArrayClone);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Blended_RateKey", BlendedFUNDRateAsDouble);
            // Returns the same dictionary instance the caller passed in, after the
            // CollectionSetValue calls made on it for all three layers.
            return ETPsDataCollection;
        }
    }
}
