/*
 * Computes one limit value from rates and face amounts held in two dictionaries:
 * ETPsDataCollection supplies blended rates, face amount arrays and expected end-of-year segment
 * amounts, and ScenarioDataCollection supplies the guaranteed CSV, face amounts, fund value and
 * NPR rates. The method first scales the UL blended rate down when a balance factor falls short of
 * the larger UL base, and rescales the UL NPR rate when the expected UL segment differs from the
 * UL face amount. It then takes the minimum of four candidate solves. When that minimum does not
 * exceed the expected UL segment amount, it is replaced by the minimum of two other solves. No
 * state is kept between calls apart from the shared static AsHelper.
 */
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Stateless holder for the single Execute entry point; all conversion, rounding, lookup and
    /// min/max work is delegated to the shared AsHelper.
    /// </summary>
    public static class Function_ULIllustrationCalcIndexedExemptFund
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and then shared by
        /// every call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Reads all inputs by string key through AsHelper.ItemAtIndex, so each key named below
        /// must be present in the matching dictionary with a convertible value; DeathBenefitOption
        /// only matters when it equals the string "04".
        /// </summary>
        public static double Execute(IllustrationContext illusCtx, Dictionary<string, object> ETPsDataCollection, Dictionary<string, object> ScenarioDataCollection, string DeathBenefitOption)
        {
                                // v_InfiniteValue acts as a large positive or negative sentinel
                                // for solve limits, so a limit left at that value cannot win the
                                // minimum taken later.
                                double v_InfiniteValue =AsHelper.ToDouble(999999999999);
                        int v_IntegerOne =AsHelper.ToInt(1);
                        double v_DoubleOne =AsHelper.ToDouble(1);
                        double v_DoubleZero =AsHelper.ToDouble(0);
                        int v_IntegerZero =AsHelper.ToInt(0);
                        int v_IntegerNegOne =AsHelper.ToInt(-1);
                        double v_DoubleNegOne =AsHelper.ToDouble(-1d);
                        string v_SelectionVarYes =System.Convert.ToString("CHECKED");
                        string v_SelectionVarNo =System.Convert.ToString("UNCHECKED");
                        bool v_BooleanTrue =AsHelper.ToBool(true);
                        bool v_BooleanFalse =AsHelper.ToBool(false);
                        string v_ProductTypeAcme =System.Convert.ToString("01");
                        string v_ProductTypeOther =System.Convert.ToString("00");
                        int v_IncludeLBenefit =AsHelper.ToInt(1);
                        int v_NotIncludeLBenefit =AsHelper.ToInt(0);
                        string v_NotApplicable =System.Convert.ToString("NA");
                        double v_MagicNumPi =AsHelper.ToDouble(3.141592);
                        int v_FieldCountLimit =AsHelper.ToInt(2);
                        string v_ProductSeriesMVA =System.Convert.ToString("01");
                        string v_ProductSeriesMVX =System.Convert.ToString("02");
                        string v_ProductCategoryUL =System.Convert.ToString("01");
                        string v_ProductCategoryVL =System.Convert.ToString("02");
                        string v_ProductSeriesInsUL =System.Convert.ToString("01");
                        string v_ProductSeriesInsVL =System.Convert.ToString("03");
                        string v_UnitProductCategoryBase =System.Convert.ToString("01");
                        string v_UnitProductCategoryVPUL =System.Convert.ToString("12");
                        string v_ProductGroupBaseT10 =System.Convert.ToString("T10");
                        string v_ProductGroupBaseT10RPB =System.Convert.ToString("T10RPB");
                        string v_ProductGroupBaseT15 =System.Convert.ToString("T15");
                        string v_ProductGroupBaseT20 =System.Convert.ToString("T20");
                        string v_ProductGroupBaseT30 =System.Convert.ToString("T30");
                        string v_QualificationTest7702Gpt =System.Convert.ToString("01");
                        string v_QualificationTest7702Cvat =System.Convert.ToString("02");
                        string v_QualificationTest7702Lat =System.Convert.ToString("03");
                        string v_LifeInsuredMortalityTableCode1980CSO =System.Convert.ToString("01");
                        string v_LifeInsuredMortalityTableCode2001CSO =System.Convert.ToString("03");
                        string v_LifeInsuredMortalityTableCode2017CSO =System.Convert.ToString("02");
                        string v_LifeInsuredMortalityTableCode2017CSOVBT =System.Convert.ToString("04");
                        string v_QualifiedPlan7702Code =System.Convert.ToString("37");
                        string v_CorporateTaxPlan =System.Convert.ToString("01");
                        string v_NonProfitMandatorySchedule =System.Convert.ToString("35");
                        string v_TaxPlanSection1035Exchange =System.Convert.ToString("20");
                        string v_VariableProductDeathBenefit =System.Convert.ToString("07");
                        string v_DefaultStateOfJurisdiction =System.Convert.ToString("00");
                        string v_RequiredInterestUnisexRatesCode =System.Convert.ToString("01");
                        string v_RequiredInterestCARVMRatesCode =System.Convert.ToString("02");
                        string v_DefaultStateOfJurisdictionWithINRates =System.Convert.ToString("01");
                        string v_DefaultStateOfJurisdictionWithoutINRates =System.Convert.ToString("02");
                        string v_NonVariableAccountCode =System.Convert.ToString("00");
                        string v_ActuarialMemoSectionVAEbook =System.Convert.ToString("11");
                        string v_ActuarialMemoSectionLifeEbook =System.Convert.ToString("10");
                        string v_GuidelineSinglePremium7702 =System.Convert.ToString("79");
                        string v_BalanceGuidelineComputationCode01 =System.Convert.ToString("01");
                        string v_BalanceGuidelineComputationCode04 =System.Convert.ToString("04");
                        string v_LifeInsuranceAccidentalAndHealthCode =System.Convert.ToString("71");
                        string v_MinimumPayoutRuleCode =System.Convert.ToString("34");
                        string v_CSVProjectionMethodCode =System.Convert.ToString("01");
                        string v_InforceValuesOverrideCode =System.Convert.ToString("02");
                        string v_DefaultBenefitRuleCorridorFactorTable =System.Convert.ToString("03");
                        string v_ExchangeTransactionFreeWithdrawalOptionCode =System.Convert.ToString("04");
                        string v_UtilizeAggregatedCSVsForOtherNonforfeitureBenefitCalculationsCode01 =System.Convert.ToString("01");
                        string v_UtilizeAggregatedCSVsForOtherNonforfeitureBenefitCalculationsCode02 =System.Convert.ToString("02");
                        string v_MinimumPayoutRulePtype =System.Convert.ToString("34");
                        string v_MagicNumOptionRider300 =System.Convert.ToString("300");
                        string v_MagicNumOptionRider341 =System.Convert.ToString("341");
                        string v_MagicNumOptionRider301 =System.Convert.ToString("301");
                        string v_MagicNumOptionRider340 =System.Convert.ToString("340");
                        string v_MagicNumOptionRider701 =System.Convert.ToString("701");
                        string v_MagicNumOptionRider700 =System.Convert.ToString("700");
                        string v_MagicNumOptionRider3401 =System.Convert.ToString("3401");
                        string v_MagicNumOptionRider3402 =System.Convert.ToString("3402");
                        string v_MagicNumOptionRider3403 =System.Convert.ToString("3403");
                        string v_MagicNumOptionRider131 =System.Convert.ToString("131");
                        string v_MagicNumOptionRider137 =System.Convert.ToString("137");
                        string v_MagicNumOptionRider520 =System.Convert.ToString("520");
                        string v_MagicNumOptionRider530 =System.Convert.ToString("530");
                        string v_MagicNumOptionCode700 =System.Convert.ToString("700");
                        string v_MagicNumOptionCode701 =System.Convert.ToString("701");
                        string v_MagicNumCorridorFactorTableCode01 =System.Convert.ToString("01");
                        string v_MagicNumCorridorFactorTableCode02 =System.Convert.ToString("02");
                        string v_MagicNumCalculatedState01 =System.Convert.ToString("01");
                        string v_MagicNumCalculatedState02 =System.Convert.ToString("02");
                        string v_MagicNumCalculatedState03 =System.Convert.ToString("03");
                        string v_MagicNumInterestRateMethod01 =System.Convert.ToString("01");
                        string v_MagicNumInterestRateMethod02 =System.Convert.ToString("02");
                        string v_MagicNumMinimumPayoutRuleCode01 =System.Convert.ToString("01");
                        string v_MagicNumMinimumPayoutRuleCode02 =System.Convert.ToString("02");
                        string v_MagicNumMinimumPayoutRuleCode03 =System.Convert.ToString("03");
                        string v_MagicNumMinimumPayoutRuleCode04 =System.Convert.ToString("04");
                        string v_MagicNumMinimumPayoutRuleCode05 =System.Convert.ToString("05");
                        string v_MagicNumOptionCode01 =System.Convert.ToString("01");
                        string v_MagicNumOptionCode02 =System.Convert.ToString("02");
                        string v_MagicNumOptionCode03 =System.Convert.ToString("03");
                        string v_MagicNumOptionCode04 =System.Convert.ToString("04");
                        string v_MagicNumMinimumPayoutRuleCode22 =System.Convert.ToString("22");
                        string v_MagicNumMinimumPayoutRuleCode34 =System.Convert.ToString("34");
                        string v_MagicNumMinimumPayoutRuleCode75 =System.Convert.ToString("75");
                        string v_MagicNumMinimumPayoutRuleCode76 =System.Convert.ToString("76");
                        string v_MagicNumMinimumPayoutRuleCode77 =System.Convert.ToString("77");
                        string v_MagicNumMinimumPayoutRuleCode78 =System.Convert.ToString("78");
                        string v_MagicNumMinimumPayoutRuleCode08 =System.Convert.ToString("08");
                        string v_MagicNumMinimumPayoutRuleCode80 =System.Convert.ToString("80");
                        string v_MagicNumInterestRateMethodCode01 =System.Convert.ToString("01");
                        string v_MagicNumInterestRateMethodCode02 =System.Convert.ToString("02");
                        int v_DataSetCount =AsHelper.ToInt(3);
                        int v_DataSetIndex1 =AsHelper.ToInt(1);
                        int v_DataSetIndex2 =AsHelper.ToInt(2);
                        // Starting value only; it is always overwritten at the four-way minimum
                        // before being returned.
                        double v_Call_Number =v_DoubleZero;
                        double v_Set_Number =v_DoubleZero;
                        double v_GuaranteedCSV =AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
                        double v_ETP_FUND_Blended_Rate1 =AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Blended_RateKey"));
                        // The rounded copy is taken here, before v_ETP_UL_Blended_Rate1 can be
                        // scaled down later, so comparisons using this copy see the unscaled rate
                        // while the formulas use the scaled, unrounded one.
                        double v_ETP_FUND_Blended_Rate =AsHelper.ToDouble(AsHelper.Round(v_ETP_FUND_Blended_Rate1, 5));
                        double v_ETP_TERM_Blended_Rate1 =AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
                        double v_ETP_UL_Blended_Rate1 =AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
                        double v_ETP_UL_Blended_Rate =AsHelper.ToDouble(AsHelper.Round(v_ETP_UL_Blended_Rate1, 5));
                        // The empty list built here is replaced by the dictionary entry two lines
                        // down, and the cast requires that entry to be a List<double?>.
                        List<double?> v_ETP_FUND_FA_Array =new List<double?>(AsHelper.ToInt(0));
                            v_ETP_FUND_FA_Array.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                        v_ETP_FUND_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
                        // Sum over double? ignores null entries and yields 0 for an empty list, so
                        // the total is the face amount of the non-null array entries.
                        double v_ETP_FUND_FA_Array1 =v_ETP_FUND_FA_Array.Sum().Value;
                        List<double?> v_ETP_TERM_FA_Array =new List<double?>(AsHelper.ToInt(0));
                            v_ETP_TERM_FA_Array.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                        v_ETP_TERM_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
                        double v_ETP_TERM_FA_Array1 =v_ETP_TERM_FA_Array.Sum().Value;
                        List<double?> v_ETP_UL_FA_Array =new List<double?>(AsHelper.ToInt(0));
                            v_ETP_UL_FA_Array.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                        v_ETP_UL_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
                        double v_ETP_UL_FA_Array1 =v_ETP_UL_FA_Array.Sum().Value;
                        // The expected end-of-year UL and term segment amounts are the bases that
                        // most later solves multiply the rates by.
                        double v_ExpectedEOY_FA_UL_SegmentAmount =AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_UL_SegmentAmountKey"));
                        double v_ExpectedEOY_FA_TERM_SegmentAmount =AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ExpectedEOY_FA_TERM_SegmentAmountKey"));
                        double v_FaceAmountUL =AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                        double v_FaceAmountTerm =AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
                        double v_FundValue =AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                        double v_FundNPR_Rate1 =AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
                        // Only the comparison against the rounded UL NPR rate uses this rounded
                        // copy; every formula uses the unrounded v_FundNPR_Rate1.
                        double v_FundNPR_Rate =AsHelper.ToDouble(AsHelper.Round(v_FundNPR_Rate1, 5));
                        double v_NPR_BlendedRate_UL =AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
                        double v_NPR_BlendedRate_Term =AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
                        // Example: UL array sum 600, term array sum 400 and expected term segment
                        // 300 give 1.08 * 1000 - 300 = 780.
                        double v_BalanceDAFACTOR =1.08*(v_ETP_UL_FA_Array1+v_ETP_TERM_FA_Array1)-v_ExpectedEOY_FA_TERM_SegmentAmount;
                        // Takes the larger of the expected UL segment amount and the fund value;
                        // with 1000 and 800 this is 1000, so the multiplier below is 780 / 1000 =
                        // 0.78.
                        double v_FaceAmountMin =AsHelper.MaxOf(v_ExpectedEOY_FA_UL_SegmentAmount, v_FundValue);
                        double v_ULBlendRateFMultiplier =v_BalanceDAFACTOR/v_FaceAmountMin;
                        // The rate is only ever scaled down; a multiplier of 1 or more leaves it
                        // unchanged. With 0.78, a UL rate of 0.05 becomes 0.039.
                        if(v_ULBlendRateFMultiplier<v_DoubleOne){
                        v_ETP_UL_Blended_Rate1 =v_ULBlendRateFMultiplier*v_ETP_UL_Blended_Rate1;
                        } else {
                        }
                        // Exact floating-point comparison, so any difference at all triggers the
                        // rescaling.
                        if(v_ExpectedEOY_FA_UL_SegmentAmount!=v_FaceAmountUL){
                        // Example: NPR rate 0.02 with UL face 1200 and expected UL segment 1000
                        // becomes 0.02 * 1200 / 1000 = 0.024.
                        v_NPR_BlendedRate_UL =v_NPR_BlendedRate_UL*v_FaceAmountUL/v_ExpectedEOY_FA_UL_SegmentAmount;
                        if(DeathBenefitOption==v_MagicNumMinimumPayoutRuleCode04){
                        // Caps the rescaled rate just below the smaller of the fund NPR rate and
                        // the scaled UL rate; with fund NPR 0.05 and UL 0.039 the cap is 0.038, so
                        // 0.024 is kept.
                        v_NPR_BlendedRate_UL =AsHelper.MinOf(v_NPR_BlendedRate_UL, AsHelper.MinOf(v_FundNPR_Rate1, v_ETP_UL_Blended_Rate1)-0.001);
                        } else {
                        }
                        } else {
                        }
                        // Rounded after the rescaling and cap, so the later comparison with the
                        // rounded fund NPR rate sees the final UL NPR value.
                        double v_NPR_BlendedRate_UL1 =AsHelper.ToDouble(AsHelper.Round(v_NPR_BlendedRate_UL, 5));
                        // Starts at the positive sentinel; the next check may flip it to the
                        // negative sentinel when the term product is below the guaranteed CSV.
                        double v_PA_UL_DA_SOLVE1 =v_InfiniteValue;
                        if(v_ExpectedEOY_FA_TERM_SegmentAmount*v_ETP_TERM_Blended_Rate1<v_GuaranteedCSV){
                        v_PA_UL_DA_SOLVE1 =-1*v_InfiniteValue;
                        } else {
                        }
                        // Tested on the rounded, unscaled rate, but the formula divides by one
                        // minus the scaled rate. When this branch runs it overwrites whichever
                        // sentinel was set above, so a sentinel survives only when the rounded
                        // rate exceeds 0.99999. Example: (300 * 0.04 - 5) / (1 - 0.039) = 7 /
                        // 0.961 ≈ 7.284.
                        if(v_ETP_UL_Blended_Rate<=0.99999){
                        v_PA_UL_DA_SOLVE1 =(v_ExpectedEOY_FA_TERM_SegmentAmount*v_ETP_TERM_Blended_Rate1-v_GuaranteedCSV)/(1-v_ETP_UL_Blended_Rate1);
                        } else {
                        }
                        double v_PA_UL_DA_SOLVE2 =v_InfiniteValue;
                        // This limit is only solved when the fund NPR rate exceeds the UL rate.
                        // Otherwise it stays at the large sentinel and drops out of the minimum.
                        if(v_FundNPR_Rate1>v_ETP_UL_Blended_Rate1){
                        // The guard keeps the denominator positive, so the sign follows the term
                        // rate minus the term NPR rate. Example: 300 * (0.04 - 0.01) / (0.05 -
                        // 0.039) = 9 / 0.011 ≈ 818.18.
                        v_PA_UL_DA_SOLVE2 =v_ExpectedEOY_FA_TERM_SegmentAmount*(v_ETP_TERM_Blended_Rate1-v_NPR_BlendedRate_Term)/(v_FundNPR_Rate1-v_ETP_UL_Blended_Rate1);
                        } else {
                        }
                        // Computed unconditionally with no division. Example: 780 * 0.039 + 300 *
                        // 0.04 - 5 = 30.42 + 12 - 5 = 37.42.
                        double v_PA_UL_DA_SOLVE3 =(v_BalanceDAFACTOR*v_ETP_UL_Blended_Rate1+v_ExpectedEOY_FA_TERM_SegmentAmount*v_ETP_TERM_Blended_Rate1-v_GuaranteedCSV);
                        // Computed unconditionally and divides by the unrounded fund NPR rate.
                        // Example: (30.42 + 300 * 0.03) / 0.05 = 39.42 / 0.05 = 788.4.
                        double v_PA_UL_DA_SOLVE4 =(v_BalanceDAFACTOR*v_ETP_UL_Blended_Rate1+v_ExpectedEOY_FA_TERM_SegmentAmount*(v_ETP_TERM_Blended_Rate1-v_NPR_BlendedRate_Term))/v_FundNPR_Rate1;
                        // Any limit still at the positive sentinel drops out, and one at the
                        // negative sentinel wins. With the example values, min(7.284, 818.18,
                        // 37.42, 788.4) = 7.284.
                        v_Call_Number =AsHelper.MinOf(AsHelper.MinOf(v_PA_UL_DA_SOLVE1, v_PA_UL_DA_SOLVE2), AsHelper.MinOf(v_PA_UL_DA_SOLVE3, v_PA_UL_DA_SOLVE4));
                        // A first-stage result at or below the expected UL segment amount is
                        // replaced by the second-stage minimum; a larger result is returned as is.
                        // Here 7.284 <= 1000, so the second stage runs.
                        if(v_Call_Number<=v_ExpectedEOY_FA_UL_SegmentAmount){
                        // Same form as the solve at 186, with the expected UL segment amount in
                        // place of the balance factor. Example: 1000 * 0.039 + 12 - 5 = 46.
                        double v_PA_UL_DA_SOLVE5 =(v_ExpectedEOY_FA_UL_SegmentAmount*v_ETP_UL_Blended_Rate1+v_ExpectedEOY_FA_TERM_SegmentAmount*v_ETP_TERM_Blended_Rate1-v_GuaranteedCSV);
                        // Stays 0 if neither check below assigns it, and the minimum with the
                        // fifth solve is then at most 0.
                        double v_PA_UL_DA_SOLVE6 =0;
                        // Exact equality of the two rates rounded to five decimals; the sign of
                        // the sentinel then depends on whether total NPR cost exceeds total ETP
                        // cost across both segments.
                        if(v_ETP_UL_Blended_Rate==v_ETP_FUND_Blended_Rate){
                        v_PA_UL_DA_SOLVE6 =v_InfiniteValue;
                        if(v_ExpectedEOY_FA_UL_SegmentAmount*v_NPR_BlendedRate_UL+v_ExpectedEOY_FA_TERM_SegmentAmount*v_NPR_BlendedRate_Term>v_ExpectedEOY_FA_UL_SegmentAmount*v_ETP_UL_Blended_Rate1+v_ExpectedEOY_FA_TERM_SegmentAmount*v_ETP_TERM_Blended_Rate1){
                        v_PA_UL_DA_SOLVE6 =-1*v_InfiniteValue;
                        } else {
                        }
                        } else {
                        }
                        // Compares the final rounded UL NPR rate with the rounded fund NPR rate;
                        // when they differ, the formula overwrites any sentinel set just above.
                        if(v_NPR_BlendedRate_UL1!=v_FundNPR_Rate){
                        // Example: (1000 * (0.039 - 0.024) + 300 * (0.04 - 0.01)) / (0.05 - 0.024)
                        // = (15 + 9) / 0.026 ≈ 923.08.
                        v_PA_UL_DA_SOLVE6 =(v_ExpectedEOY_FA_UL_SegmentAmount*(v_ETP_UL_Blended_Rate1-v_NPR_BlendedRate_UL)+v_ExpectedEOY_FA_TERM_SegmentAmount*(v_ETP_TERM_Blended_Rate1-v_NPR_BlendedRate_Term))/(v_FundNPR_Rate1-v_NPR_BlendedRate_UL);
                        } else {
                        }
                        // With the example values, min(46, 923.08) = 46, which becomes the
                        // returned value.
                        v_Call_Number =AsHelper.MinOf(v_PA_UL_DA_SOLVE5, v_PA_UL_DA_SOLVE6);
                        } else {
                        }
                        // Returns either the four-way first-stage minimum or, when the second
                        // stage ran, the minimum of the fifth and sixth solves.
                        return v_Call_Number;
         }

    }
}
