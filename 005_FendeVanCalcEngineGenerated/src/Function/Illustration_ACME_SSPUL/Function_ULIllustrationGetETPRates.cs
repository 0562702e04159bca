/*
 * Fills three parallel sets of rate lists (FUND, UL and TERM) inside an ETP data dictionary by
 * looking each row up in keyed rate tables. For each group, Execute reads the issue-age and
 * duration lists from ETPsDataCollection. It builds a key from a shared prefix plus each row's age
 * and duration, fetches the value from ETPRatesCollection or, for juvenile rows, from a juvenile
 * table, and divides it by 1,000. Rows whose duration exceeds 3 also get a separate restart rate
 * from a shifted key. Results go back under each group's rate and restart keys of the same
 * dictionary, which is returned; the three passes run one after another and differ only in their
 * keys and juvenile table.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ninject;
    using FendeVan.CalcEngine;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    
    
    /// <summary>
    /// Holds no state beyond the shared helper: every input arrives through Execute's arguments and
    /// every result is written into the ETPsDataCollection passed in.
    /// </summary>
    public static class Function_ULIllustrationGetETPRates {
        
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call. All dictionary reads, conversions, resizing and writes below go through it, so the
        /// kernel must have an IAsHelper binding before this type is touched.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Returns the ETPsDataCollection instance it received after overwriting six of its
        /// entries. ProductCalculationRulesMap supplies the juvenile age limit, ETPRatesCollection
        /// the standard rates, JuvBaseETPRatesCollection the juvenile rates for FUND and UL, and
        /// JuvTermETPRatesCollection the juvenile rates for TERM.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ProductCalculationRulesMap, Dictionary<string, object> ETPsDataCollection, Dictionary<string, object> ETPRatesCollection, Dictionary<string, object> JuvBaseETPRatesCollection, Dictionary<string, object> JuvTermETPRatesCollection) {
            // Fixed code values for this product; of this block, the calculation below reads the
            // "NA" sentinel and the duration threshold of 3.
            double C_eleHighAge = 999999999999;
            int C_eleOne = 1;
            double C_eleOneDouble = 1;
            double C_eleZeroPointZero = 0;
            int C_eleZero = 0;
            int C_eleNegOne = -1;
            double C_eleMinus1 = -1;
            string C_eleChecked = "CHECKED";
            string C_eleUnChecked = "UNCHECKED";
            bool C_eleTrue = true;
            bool C_eleFalse = false;
            string C_eleMale = "01";
            string C_eleFemale = "00";
            int C_eleValUnknown = 1;
            int C_eleValNA = 0;
            // Sentinel for a juvenile tobacco option that is switched off; a group whose option
            // holds this value never consults its juvenile rate table.
            string C_eleUnknown = "NA";
            double C_eleConvertToDecimal = 3.141592;
            int C_eleProcessingLoop = 2;
            string C_eleCompanyId = "01";
            string C_eleCompanyId_ACME_Priority = "02";
            string C_eleProductLineId = "01";
            string C_eleProductLineId_SSF = "02";
            string C_eleProductLineId_PUL = "01";
            string C_eleProductLineId_PUL_PUK = "03";
            string C_eleProductType = "01";
            string C_eleProductType_WholeLife = "12";
            string C_eleRateType_T10 = "T10";
            string C_eleRateType_T10RP_Band3Over100k10yrLvl = "T10RPB";
            string C_eleRateType_T15 = "T15";
            string C_eleRateType_T20 = "T20";
            string C_eleRateType_T30 = "T30";
            string C_eleETP_Category_Term = "01";
            string C_eleETP_Category_WholeLife = "02";
            string C_eleETP_Category_UL = "03";
            string C_eleETP_RateSet_ACME_SSPUL_One = "01";
            string C_eleETP_RateSet_ACME_SSPUL_Three = "03";
            string C_eleETP_RateSet_ACME_SSPUL_Two = "02";
            string C_eleETP_RateSet_ACME_SSPUL_Four = "04";
            string C_eleETP_RateSet_ACME_SSPUL_ThirtySeven = "37";
            string C_eleETP_COLA = "01";
            string C_eleETP_SSF36ExclusionRider = "35";
            string C_eleETP_LevelTermRiderType_OverMaximum_ACME_Priority = "20";
            string C_eleETP_FlatExtraType_ACME_Priority = "07";
            string C_eleETP_ACME_Priority_WL_AIP_ND_ScheduleIndex = "00";
            string C_eleIndexCategory_GuarCostOfInsurance = "01";
            string C_eleIndexCategory_Dividend = "02";
            string C_eleETP_GuarCostOfInsurance_FCLTY_BarberShopSchedules1to8 = "01";
            string C_eleETP_GuarCostOfInsurance_FCLTY_Dividend = "02";
            string C_eleOffering_TermWL = "00";
            string C_eleOffering_UL = "11";
            string C_eleOffering_WL = "10";
            string C_eleETP_Rounding_ACME_SSPUL_Premiums = "79";
            string C_eleETP_CorridorFactorSex_ACME_Priority = "01";
            string C_eleETP_CorridorFactorRateSet_ACME_Priority_Seventy = "04";
            string C_eleETP_CCVCostOfInsuranceMinimumRateType_ACME_Priority_UL = "71";
            string C_eleIS34_ClassId_PUL_Band_5 = "34";
            string C_eleETP_RateClassId_Spouse_ACME_SSPUL_BandOne = "01";
            string C_eleETP_RateClassId_Spouse_ACME_SSPUL_BandTwo = "02";
            string C_eleETP_RateClassId_Spouse_ACME_SSPUL_BandThree = "03";
            string C_eleETP_RateClassId_Spouse_ACME_SSPUL_BandFour = "04";
            string C_eleETP_RateClassId_T10_ACME_SSPUL_BandOne = "01";
            string C_eleETP_RateClassId_T10_ACME_SSPUL_BandTwo = "02";
            string C_eleETP_RateClassId_T10RP_Band3Over100k_ACME_SSPUL_BandFive = "34";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_Band01 = "300";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_Band05 = "341";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_Band02 = "301";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_Band04 = "340";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_BandOne = "701";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_BandTwo = "700";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_Band34_01 = "3401";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_Band34_02 = "3402";
            string C_eleETP_RateClassId_FCLTY_ACME_SSPUL_Band03 = "3403";
            string C_eleETP_RateClassId_COLA_ACME_SSPUL_PUL_Band5 = "131";
            string C_eleETP_RateClassId_COLA_ACME_SSPUL_PUL_Band601 = "137";
            string C_eleETP_RateClassId_SSF36ExclusionRider_ACME_SSPUL_BandMaleOne = "520";
            string C_eleETP_RateClassId_SSF36ExclusionRider_ACME_SSPUL_BandMaleTwo = "530";
            string C_eleETP_RateClassId_OverMaximum_ACME_Priority_BandMaleOne = "700";
            string C_eleETP_RateClassId_OverMaximum_ACME_Priority_BandMaleTwo = "701";
            string C_eleETP_TableNumber_Percent2000CSO2001MComposite = "01";
            string C_eleETP_TableNumber_AgeLastBirthDay = "02";
            string C_eleETP_ACME_SSPUL_RateADBTable_TableNameIdx_100Percent = "01";
            string C_eleETP_FlatExtraUnitType_ACME_Priority_PerYear = "02";
            string C_eleETP_FlatExtraUnitType_ACME_Priority_PerMonth = "03";
            string C_eleETP_FlatExtraBasisUsed_Age = "01";
            string C_eleETP_FlatExtraBasisUsed_Duration = "02";
            string C_eleETP_AgeBased_TableIndicator_FCLTY_1958ANAR = "01";
            string C_eleETP_AgeBased_TableIndicator_FCLTY_1958ANTR = "02";
            string C_eleETP_AgeBased_TableIndicator_FCLTY_1959ANAR = "03";
            string C_eleETP_AgeBased_TableIndicator_FCLTY_Table04 = "04";
            string C_eleETP_AgeBased_TableIndicator_FCLTY_Table05 = "05";
            string C_eleETP_RateAgeSystem_AgeLast = "01";
            string C_eleETP_RateAgeSystem_AgeNearest = "02";
            string C_eleETP_RateAgeSystem_AgeExact = "03";
            string C_eleETP_RateAgeSystem_AgeNext = "04";
            string C_eleETP_FlatExtraTerminationAgeType_Other = "22";
            string C_eleETP_FlatExtraTerminationAgeType_Age100 = "34";
            string C_eleETP_AgeByCurrentMonth_Five = "75";
            string C_eleETP_AgeByCurrentMonth_Six = "76";
            string C_eleETP_AgeByCurrentMonth_Seven = "77";
            string C_eleETP_AgeByCurrentMonth_Eight = "78";
            string C_eleETP_PeriodType_Month = "08";
            string C_eleETP_PremiumPreceedingDuration_ACME_Priority_UL = "80";
            string C_eleNX_IssueAgeBasis_ALB = "01";
            string C_eleNX_JuvenileTobaccoBasis_NA = "02";
            // Duration threshold. Rows with a longer duration get a separate restart rate looked
            // up at duration 3, and the shifted issue ages subtract this value.
            int C_eleETP_Term_ChangeIndicator = 3;
            int C_elePeriod01 = 1;
            int C_elePeriod02 = 2;
            // Common prefix of every rate-table key. Keys take the form prefix_age_duration, so
            // this must match the prefix the rate tables were keyed with.
            string C_eleETP_KeyName_IllusRateADBSeed_ETP_ACME_SSPUL = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETPRateDescriptionKey"));
            // Attained ages strictly below this limit count as juvenile: with a limit of 18,
            // attained age 17 qualifies and 18 does not.
            int C_eleETP_RateJuvenileAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
            // A group's juvenile tobacco option equal to this key is treated as off and replaced
            // by the "NA" sentinel.
            string C_eleETP_NX_ProdDef_RateTobaccoBasisKey = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TobaccoPremiumBasisKey"));
            // Starts as an empty list but is at once replaced by the list stored under the
            // issue-age key. The cast throws InvalidCastException if that item has another type,
            // and a null item makes the later Count read throw.
            List<int?> NX_LL_IssueAgeSysVal_ETP_FUND_ASyncArr = new List<int?>(AsHelper.ToInt(0));
            NX_LL_IssueAgeSysVal_ETP_FUND_ASyncArr.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            NX_LL_IssueAgeSysVal_ETP_FUND_ASyncArr = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey");
            // The FUND group's juvenile option; it only decides whether juvenile tables are
            // consulted and never becomes part of a key.
            string NX_LL_ETP_FUND_JuvTobaccoOption_ASync = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_JuvenileTobaccoKey"));
            // Matching the tobacco basis key switches juvenile lookups off for this group by
            // forcing the option to the "NA" sentinel.
            if ((NX_LL_ETP_FUND_JuvTobaccoOption_ASync == C_eleETP_NX_ProdDef_RateTobaccoBasisKey)) {
                NX_LL_ETP_FUND_JuvTobaccoOption_ASync = C_eleUnknown;
            }
            // Replaced, like the issue ages, by the list stored under the duration key.
            List<int?> NX_LL_PR_Term_ETP_FUND_ASyncArr_Period2 = new List<int?>(AsHelper.ToInt(0));
            NX_LL_PR_Term_ETP_FUND_ASyncArr_Period2.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            // Durations run parallel to the issue ages: entry i of each list describes the same
            // row.
            NX_LL_PR_Term_ETP_FUND_ASyncArr_Period2 = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
            List<double?> NX_LL_Rate_ETP_FUND_ASyncArr_Period2 = new List<double?>(AsHelper.ToInt(0));
            NX_LL_Rate_ETP_FUND_ASyncArr_Period2.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Output list for the period-one rates. Entries are overwritten by index in the loop,
            // so it must hold at least as many items as the issue-age list, or the List indexer
            // throws ArgumentOutOfRangeException.
            NX_LL_Rate_ETP_FUND_ASyncArr_Period2 = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey");
            List<double?> NX_LL_Rate_ETP_FUND_Restart_ASyncArr_Period2 = new List<double?>(AsHelper.ToInt(0));
            NX_LL_Rate_ETP_FUND_Restart_ASyncArr_Period2.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Output list for the restart rates, with the same length requirement as the rate
            // list.
            NX_LL_Rate_ETP_FUND_Restart_ASyncArr_Period2 = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey");
            // The issue-age list alone sets how many rows the main loop processes.
            int NX_LL_ETP_FUND_ArrayRowCount = NX_LL_IssueAgeSysVal_ETP_FUND_ASyncArr.Count;
            List<int?> NX_LL_PR_Term_ETP_FUND_ASyncArr = new List<int?>();
            // Sized from the issue-age and duration lists via GetMinLength before being filled
            // with shifted issue ages.
            AsHelper.Resize<int?>(ref NX_LL_PR_Term_ETP_FUND_ASyncArr, AsHelper.GetMinLength(NX_LL_IssueAgeSysVal_ETP_FUND_ASyncArr, NX_LL_PR_Term_ETP_FUND_ASyncArr_Period2));
            for (int idx_SystemVarItem = 0; (idx_SystemVarItem < NX_LL_PR_Term_ETP_FUND_ASyncArr.Count); idx_SystemVarItem = (idx_SystemVarItem + 1)) {
                // Shifted issue age = max(issueAge, issueAge + duration - 3). Issue age 35 with
                // duration 5 gives max(35, 37) = 37; with duration 2 it gives max(35, 34) = 35.
                // The value is read only when duration exceeds 3, where the second term is always
                // larger. .Value throws if either entry is null.
                NX_LL_PR_Term_ETP_FUND_ASyncArr[idx_SystemVarItem] = AsHelper.MaxOf(NX_LL_IssueAgeSysVal_ETP_FUND_ASyncArr[idx_SystemVarItem].Value, ((NX_LL_IssueAgeSysVal_ETP_FUND_ASyncArr[idx_SystemVarItem].Value + NX_LL_PR_Term_ETP_FUND_ASyncArr_Period2[idx_SystemVarItem].Value) 
                                    - C_eleETP_Term_ChangeIndicator));
            }
            // One pass per row produces both the period-one rate and the restart rate.
            for (int Loop_Control_Idx = 0; Loop_Control_Idx < NX_LL_ETP_FUND_ArrayRowCount; Loop_Control_Idx++) {
                int Loop_ArrayIndex = Loop_Control_Idx;
                int ASync_LL_IssueAgeSysVal_ETP_FUND = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_IssueAgeSysVal_ETP_FUND_ASyncArr, Loop_ArrayIndex));
                int ASync_LL_PR_Term_ETP_FUND_PeriodIdx1 = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_PR_Term_ETP_FUND_ASyncArr_Period2, Loop_ArrayIndex));
                // Attained age in the row's final year: issue age 35 with duration 5 gives 39. It
                // feeds only the juvenile test, not the key.
                int ASync_LL_ETP_FUND_ConvAttAge = ((ASync_LL_IssueAgeSysVal_ETP_FUND + ASync_LL_PR_Term_ETP_FUND_PeriodIdx1) 
                            - 1);
                string ASync_LL_AgeVal_Text = AsHelper.ToText(ASync_LL_IssueAgeSysVal_ETP_FUND);
                string ASync_LL_DurationVal_Text = AsHelper.ToText(ASync_LL_PR_Term_ETP_FUND_PeriodIdx1);
                // Key prefix_age_duration, built from the text forms of the row's issue age and
                // duration; issue age 35 with duration 5 gives the prefix followed by "_35_5".
                string NX_ETP_FCLTY_RateADBIssueAgeIdx = ((((C_eleETP_KeyName_IllusRateADBSeed_ETP_ACME_SSPUL + "_") 
                            + ASync_LL_AgeVal_Text) 
                            + "_") 
                            + ASync_LL_DurationVal_Text);
                // Standard rate first; the juvenile table replaces it below only when both
                // juvenile conditions hold.
                double ASync_LL_ETP_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx));
                // Juvenile rates need an attained age under the limit and an active option. Once
                // the option has been forced to "NA", standard rates apply at every age.
                if (((ASync_LL_ETP_FUND_ConvAttAge < C_eleETP_RateJuvenileAge) 
                            && (NX_LL_ETP_FUND_JuvTobaccoOption_ASync != C_eleUnknown))) {
                    ASync_LL_ETP_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvBaseETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx));
                }
                // The table value is divided by 1,000: a stored 2.4 becomes 0.0024.
                double ASync_LL_ETP_Rate_Period1 = (ASync_LL_ETP_Rate / 1000d);
                // The restart rate defaults to the period-one rate, which rows with a duration of
                // 3 or less keep.
                double ASync_LL_ETP_Rate_Period2 = ASync_LL_ETP_Rate_Period1;
                // Strictly greater: a duration of exactly 3 keeps the restart rate equal to the
                // period-one rate.
                if ((ASync_LL_PR_Term_ETP_FUND_PeriodIdx1 > C_eleETP_Term_ChangeIndicator)) {
                    // Reads the shifted issue age computed before the loop for this same row.
                    int ASync_LL_IssueAgeSysVal_ETP_FUND_Sign2 = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_PR_Term_ETP_FUND_ASyncArr, Loop_ArrayIndex));
                    // Attained age for the restart lookup is shifted age + 3 - 1. For issue age 35
                    // and duration 5 that is 37 + 2 = 39, the same attained age as the period-one
                    // lookup, so both keys end at the same attained age.
                    int ASync_LL_ETP_FUND_ConvAttAge_Sign2 = ((ASync_LL_IssueAgeSysVal_ETP_FUND_Sign2 + C_eleETP_Term_ChangeIndicator) 
                                - 1);
                    string ASync_LL_AgeVal_Text_Sign2 = AsHelper.ToText(ASync_LL_IssueAgeSysVal_ETP_FUND_Sign2);
                    // The restart key always uses duration 3; the row above looks up the prefix
                    // followed by "_37_3".
                    string ASync_LL_DurationVal_Text_Sign2 = AsHelper.ToText(C_eleETP_Term_ChangeIndicator);
                    string NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2 = ((((C_eleETP_KeyName_IllusRateADBSeed_ETP_ACME_SSPUL + "_") 
                                + ASync_LL_AgeVal_Text_Sign2) 
                                + "_") 
                                + ASync_LL_DurationVal_Text_Sign2);
                    // Same standard-then-juvenile choice as the period-one rate, applied to the
                    // restart key and its own attained age.
                    double ASync_LL_ETP_Rate_Sign2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2));
                    if (((ASync_LL_ETP_FUND_ConvAttAge_Sign2 < C_eleETP_RateJuvenileAge) 
                                && (NX_LL_ETP_FUND_JuvTobaccoOption_ASync != C_eleUnknown))) {
                        ASync_LL_ETP_Rate_Sign2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvBaseETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2));
                    }
                    // Divided by 1,000 like the period-one rate.
                    ASync_LL_ETP_Rate_Period2 = (ASync_LL_ETP_Rate_Sign2 / 1000d);
                }
                // Each row writes one entry into each output list at its own index; entries past
                // the issue-age count keep their earlier values.
                NX_LL_Rate_ETP_FUND_ASyncArr_Period2[Loop_ArrayIndex] = ASync_LL_ETP_Rate_Period1;
                NX_LL_Rate_ETP_FUND_Restart_ASyncArr_Period2[Loop_ArrayIndex] = ASync_LL_ETP_Rate_Period2;
            }
            // UL pass: the same steps as the FUND pass, reading and writing the UL keys and using
            // JuvBaseETPRatesCollection for juvenile rows.
            List<int?> NX_LL_IssueAgeSysVal_ETP_UL_ASyncArr = new List<int?>(AsHelper.ToInt(0));
            NX_LL_IssueAgeSysVal_ETP_UL_ASyncArr.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            NX_LL_IssueAgeSysVal_ETP_UL_ASyncArr = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey");
            string NX_LL_ETP_UL_JuvTobaccoOption_ASync = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_JuvenileTobaccoKey"));
            // A match forces "NA", turning off juvenile lookups for UL rows.
            if ((NX_LL_ETP_UL_JuvTobaccoOption_ASync == C_eleETP_NX_ProdDef_RateTobaccoBasisKey)) {
                NX_LL_ETP_UL_JuvTobaccoOption_ASync = C_eleUnknown;
            }
            List<int?> NX_LL_PR_Term_ETP_UL_ASyncArr_Period2 = new List<int?>(AsHelper.ToInt(0));
            NX_LL_PR_Term_ETP_UL_ASyncArr_Period2.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            // Durations for UL rows, paired by index with the UL issue ages.
            NX_LL_PR_Term_ETP_UL_ASyncArr_Period2 = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
            List<double?> NX_LL_Rate_ETP_UL_ASyncArr_Period2 = new List<double?>(AsHelper.ToInt(0));
            NX_LL_Rate_ETP_UL_ASyncArr_Period2.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            NX_LL_Rate_ETP_UL_ASyncArr_Period2 = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_ArrayKey");
            List<double?> NX_LL_Rate_ETP_UL_Restart_ASyncArr_Period2 = new List<double?>(AsHelper.ToInt(0));
            NX_LL_Rate_ETP_UL_Restart_ASyncArr_Period2.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            NX_LL_Rate_ETP_UL_Restart_ASyncArr_Period2 = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey");
            // Row count for the UL loop comes from the UL issue-age list.
            int NX_LL_ETP_UL_ArrayRowCount = NX_LL_IssueAgeSysVal_ETP_UL_ASyncArr.Count;
            List<int?> NX_LL_PR_Term_ETP_UL_ASyncArr = new List<int?>();
            // Shifted UL issue ages, sized via GetMinLength over the UL issue-age and duration
            // lists.
            AsHelper.Resize<int?>(ref NX_LL_PR_Term_ETP_UL_ASyncArr, AsHelper.GetMinLength(NX_LL_IssueAgeSysVal_ETP_UL_ASyncArr, NX_LL_PR_Term_ETP_UL_ASyncArr_Period2));
            for (int idx_SystemVarItem = 0; (idx_SystemVarItem < NX_LL_PR_Term_ETP_UL_ASyncArr.Count); idx_SystemVarItem = (idx_SystemVarItem + 1)) {
                // Same rule as FUND: max(issueAge, issueAge + duration - 3).
                NX_LL_PR_Term_ETP_UL_ASyncArr[idx_SystemVarItem] = AsHelper.MaxOf(NX_LL_IssueAgeSysVal_ETP_UL_ASyncArr[idx_SystemVarItem].Value, ((NX_LL_IssueAgeSysVal_ETP_UL_ASyncArr[idx_SystemVarItem].Value + NX_LL_PR_Term_ETP_UL_ASyncArr_Period2[idx_SystemVarItem].Value) 
                                    - C_eleETP_Term_ChangeIndicator));
            }
            // Per-row lookup identical to FUND. The key prefix and both rate tables are shared, so
            // FUND and UL rows with equal age and duration differ only if their juvenile options
            // differ.
            for (int Loop_Control_Idx = 0; Loop_Control_Idx < NX_LL_ETP_UL_ArrayRowCount; Loop_Control_Idx++) {
                int Loop_ArrayIndex = Loop_Control_Idx;
                int ASync_LL_IssueAgeSysVal_ETP_UL = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_IssueAgeSysVal_ETP_UL_ASyncArr, Loop_ArrayIndex));
                int ASync_LL_PR_Term_ETP_UL_PeriodIdx1 = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_PR_Term_ETP_UL_ASyncArr_Period2, Loop_ArrayIndex));
                // Attained age for the UL juvenile test, e.g. 10 + 5 - 1 = 14.
                int ASync_LL_ETP_UL_ConvAttAge = ((ASync_LL_IssueAgeSysVal_ETP_UL + ASync_LL_PR_Term_ETP_UL_PeriodIdx1) 
                            - 1);
                string ASync_LL_AgeVal_Text = AsHelper.ToText(ASync_LL_IssueAgeSysVal_ETP_UL);
                string ASync_LL_DurationVal_Text = AsHelper.ToText(ASync_LL_PR_Term_ETP_UL_PeriodIdx1);
                string NX_ETP_FCLTY_RateADBIssueAgeIdx = ((((C_eleETP_KeyName_IllusRateADBSeed_ETP_ACME_SSPUL + "_") 
                            + ASync_LL_AgeVal_Text) 
                            + "_") 
                            + ASync_LL_DurationVal_Text);
                double ASync_LL_ETP_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx));
                if (((ASync_LL_ETP_UL_ConvAttAge < C_eleETP_RateJuvenileAge) 
                            && (NX_LL_ETP_UL_JuvTobaccoOption_ASync != C_eleUnknown))) {
                    // FUND and UL rows both take juvenile rates from JuvBaseETPRatesCollection.
                    ASync_LL_ETP_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvBaseETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx));
                }
                double ASync_LL_ETP_Rate_Period1 = (ASync_LL_ETP_Rate / 1000d);
                double ASync_LL_ETP_Rate_Period2 = ASync_LL_ETP_Rate_Period1;
                // Only UL rows with a duration above 3 get a distinct restart rate.
                if ((ASync_LL_PR_Term_ETP_UL_PeriodIdx1 > C_eleETP_Term_ChangeIndicator)) {
                    int ASync_LL_IssueAgeSysVal_ETP_UL_Sign2 = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_PR_Term_ETP_UL_ASyncArr, Loop_ArrayIndex));
                    int ASync_LL_ETP_UL_ConvAttAge_Sign2 = ((ASync_LL_IssueAgeSysVal_ETP_UL_Sign2 + C_eleETP_Term_ChangeIndicator) 
                                - 1);
                    string ASync_LL_AgeVal_Text_Sign2 = AsHelper.ToText(ASync_LL_IssueAgeSysVal_ETP_UL_Sign2);
                    string ASync_LL_DurationVal_Text_Sign2 = AsHelper.ToText(C_eleETP_Term_ChangeIndicator);
                    string NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2 = ((((C_eleETP_KeyName_IllusRateADBSeed_ETP_ACME_SSPUL + "_") 
                                + ASync_LL_AgeVal_Text_Sign2) 
                                + "_") 
                                + ASync_LL_DurationVal_Text_Sign2);
                    double ASync_LL_ETP_Rate_Sign2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2));
                    if (((ASync_LL_ETP_UL_ConvAttAge_Sign2 < C_eleETP_RateJuvenileAge) 
                                && (NX_LL_ETP_UL_JuvTobaccoOption_ASync != C_eleUnknown))) {
                        // The restart lookup also switches to the juvenile table when its own
                        // attained age is under the limit.
                        ASync_LL_ETP_Rate_Sign2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvBaseETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2));
                    }
                    ASync_LL_ETP_Rate_Period2 = (ASync_LL_ETP_Rate_Sign2 / 1000d);
                }
                // Stores this row's two UL results at the row's index.
                NX_LL_Rate_ETP_UL_ASyncArr_Period2[Loop_ArrayIndex] = ASync_LL_ETP_Rate_Period1;
                NX_LL_Rate_ETP_UL_Restart_ASyncArr_Period2[Loop_ArrayIndex] = ASync_LL_ETP_Rate_Period2;
            }
            // TERM pass: the same steps again, but juvenile rows read JuvTermETPRatesCollection
            // instead of the base juvenile table.
            List<int?> NX_LL_IssueAgeSysVal_ETP_TERM_ASyncArr = new List<int?>(AsHelper.ToInt(0));
            NX_LL_IssueAgeSysVal_ETP_TERM_ASyncArr.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            NX_LL_IssueAgeSysVal_ETP_TERM_ASyncArr = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_IssueAge_ArrayKey");
            string NX_LL_ETP_TERM_JuvTobaccoOption_ASync = System.Convert.ToString(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_JuvenileTobaccoKey"));
            // A match forces "NA", turning off the term juvenile table for every TERM row.
            if ((NX_LL_ETP_TERM_JuvTobaccoOption_ASync == C_eleETP_NX_ProdDef_RateTobaccoBasisKey)) {
                NX_LL_ETP_TERM_JuvTobaccoOption_ASync = C_eleUnknown;
            }
            List<int?> NX_LL_PR_Term_ETP_TERM_ASyncArr_Period2 = new List<int?>(AsHelper.ToInt(0));
            NX_LL_PR_Term_ETP_TERM_ASyncArr_Period2.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            NX_LL_PR_Term_ETP_TERM_ASyncArr_Period2 = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey");
            List<double?> NX_LL_Rate_ETP_TERM_ASyncArr_Period2 = new List<double?>(AsHelper.ToInt(0));
            NX_LL_Rate_ETP_TERM_ASyncArr_Period2.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            NX_LL_Rate_ETP_TERM_ASyncArr_Period2 = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Rate_ArrayKey");
            List<double?> NX_LL_Rate_ETP_TERM_Restart_ASyncArr_Period2 = new List<double?>(AsHelper.ToInt(0));
            NX_LL_Rate_ETP_TERM_Restart_ASyncArr_Period2.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            NX_LL_Rate_ETP_TERM_Restart_ASyncArr_Period2 = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Rate_Restart_ArrayKey");
            // Row count for the TERM loop comes from the TERM issue-age list.
            int NX_LL_ETP_TERM_ArrayRowCount = NX_LL_IssueAgeSysVal_ETP_TERM_ASyncArr.Count;
            List<int?> NX_LL_PR_Term_ETP_TERM_ASyncArr = new List<int?>();
            // Shifted issue ages for TERM restart lookups, computed as in the other two passes.
            AsHelper.Resize<int?>(ref NX_LL_PR_Term_ETP_TERM_ASyncArr, AsHelper.GetMinLength(NX_LL_IssueAgeSysVal_ETP_TERM_ASyncArr, NX_LL_PR_Term_ETP_TERM_ASyncArr_Period2));
            for (int idx_SystemVarItem = 0; (idx_SystemVarItem < NX_LL_PR_Term_ETP_TERM_ASyncArr.Count); idx_SystemVarItem = (idx_SystemVarItem + 1)) {
                NX_LL_PR_Term_ETP_TERM_ASyncArr[idx_SystemVarItem] = AsHelper.MaxOf(NX_LL_IssueAgeSysVal_ETP_TERM_ASyncArr[idx_SystemVarItem].Value, ((NX_LL_IssueAgeSysVal_ETP_TERM_ASyncArr[idx_SystemVarItem].Value + NX_LL_PR_Term_ETP_TERM_ASyncArr_Period2[idx_SystemVarItem].Value) 
                                    - C_eleETP_Term_ChangeIndicator));
            }
            for (int Loop_Control_Idx = 0; Loop_Control_Idx < NX_LL_ETP_TERM_ArrayRowCount; Loop_Control_Idx++) {
                int Loop_ArrayIndex = Loop_Control_Idx;
                int ASync_LL_IssueAgeSysVal_ETP_TERM = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_IssueAgeSysVal_ETP_TERM_ASyncArr, Loop_ArrayIndex));
                int ASync_LL_PR_Term_ETP_TERM_PeriodIdx1 = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_PR_Term_ETP_TERM_ASyncArr_Period2, Loop_ArrayIndex));
                int ASync_LL_ETP_TERM_ConvAttAge = ((ASync_LL_IssueAgeSysVal_ETP_TERM + ASync_LL_PR_Term_ETP_TERM_PeriodIdx1) 
                            - 1);
                string ASync_LL_AgeVal_Text = AsHelper.ToText(ASync_LL_IssueAgeSysVal_ETP_TERM);
                string ASync_LL_DurationVal_Text = AsHelper.ToText(ASync_LL_PR_Term_ETP_TERM_PeriodIdx1);
                // Same prefix_age_duration key format as the other groups, so TERM shares keys
                // with FUND and UL in the standard table.
                string NX_ETP_FCLTY_RateADBIssueAgeIdx = ((((C_eleETP_KeyName_IllusRateADBSeed_ETP_ACME_SSPUL + "_") 
                            + ASync_LL_AgeVal_Text) 
                            + "_") 
                            + ASync_LL_DurationVal_Text);
                // Standard rate from the shared ETPRatesCollection.
                double ASync_LL_ETP_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx));
                if (((ASync_LL_ETP_TERM_ConvAttAge < C_eleETP_RateJuvenileAge) 
                            && (NX_LL_ETP_TERM_JuvTobaccoOption_ASync != C_eleUnknown))) {
                    // TERM rows under the juvenile limit take their rate from the term-specific
                    // juvenile table.
                    ASync_LL_ETP_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvTermETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx));
                }
                double ASync_LL_ETP_Rate_Period1 = (ASync_LL_ETP_Rate / 1000d);
                double ASync_LL_ETP_Rate_Period2 = ASync_LL_ETP_Rate_Period1;
                // Restart lookup for TERM rows with a duration above 3, again at duration 3 with
                // the shifted age.
                if ((ASync_LL_PR_Term_ETP_TERM_PeriodIdx1 > C_eleETP_Term_ChangeIndicator)) {
                    int ASync_LL_IssueAgeSysVal_ETP_TERM_Sign2 = AsHelper.ToInt(AsHelper.ItemAtIndex(NX_LL_PR_Term_ETP_TERM_ASyncArr, Loop_ArrayIndex));
                    int ASync_LL_ETP_TERM_ConvAttAge_Sign2 = ((ASync_LL_IssueAgeSysVal_ETP_TERM_Sign2 + C_eleETP_Term_ChangeIndicator) 
                                - 1);
                    string ASync_LL_AgeVal_Text_Sign2 = AsHelper.ToText(ASync_LL_IssueAgeSysVal_ETP_TERM_Sign2);
                    string ASync_LL_DurationVal_Text_Sign2 = AsHelper.ToText(C_eleETP_Term_ChangeIndicator);
                    string NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2 = ((((C_eleETP_KeyName_IllusRateADBSeed_ETP_ACME_SSPUL + "_") 
                                + ASync_LL_AgeVal_Text_Sign2) 
                                + "_") 
                                + ASync_LL_DurationVal_Text_Sign2);
                    double ASync_LL_ETP_Rate_Sign2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2));
                    if (((ASync_LL_ETP_TERM_ConvAttAge_Sign2 < C_eleETP_RateJuvenileAge) 
                                && (NX_LL_ETP_TERM_JuvTobaccoOption_ASync != C_eleUnknown))) {
                        // The restart key also switches to the term juvenile table when its
                        // attained age is under the limit.
                        ASync_LL_ETP_Rate_Sign2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(JuvTermETPRatesCollection, NX_ETP_FCLTY_RateADBIssueAgeIdx_Sign2));
                    }
                    ASync_LL_ETP_Rate_Period2 = (ASync_LL_ETP_Rate_Sign2 / 1000d);
                }
                // Stores this row's two TERM results at the row's index.
                NX_LL_Rate_ETP_TERM_ASyncArr_Period2[Loop_ArrayIndex] = ASync_LL_ETP_Rate_Period1;
                NX_LL_Rate_ETP_TERM_Restart_ASyncArr_Period2[Loop_ArrayIndex] = ASync_LL_ETP_Rate_Period2;
            }
            // Writes the six lists back under the keys they were read from, so the caller sees the
            // new rates through the returned dictionary.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey", NX_LL_Rate_ETP_FUND_ASyncArr_Period2);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey", NX_LL_Rate_ETP_FUND_Restart_ASyncArr_Period2);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_ArrayKey", NX_LL_Rate_ETP_UL_ASyncArr_Period2);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey", NX_LL_Rate_ETP_UL_Restart_ASyncArr_Period2);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Rate_ArrayKey", NX_LL_Rate_ETP_TERM_ASyncArr_Period2);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Rate_Restart_ArrayKey", NX_LL_Rate_ETP_TERM_Restart_ASyncArr_Period2);
            // Returns the same dictionary object that was passed in.
            return ETPsDataCollection;
        }
    }
}
