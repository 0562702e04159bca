/*
 * Works out the surrender charge for the current illustration year and stores it in the scenario
 * collection under SurrenderChargeKey. The charge is worked out only when the product rules map
 * has ApplySurrenderChargesFromMap set to "01" and the year's surrender charge rate is not zero.
 * In that case it walks the base segments and, for each one whose status is "01", adds face amount
 * times level COI rate times additional COI, divided by value per unit. Juvenile segments can take
 * their COI rate from a separate juvenile array. The summed amount is multiplied by the year's
 * rate and rounded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcSurrenderCharges
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized and shared by
        /// every call; all conversions, lookups, rounding and the final write go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Reads from ScenarioDataCollection and writes SurrenderChargeKey back into it, then
        /// returns that same dictionary instance, so the caller gets its own input back with the
        /// new entry set.
        /// </summary>
        public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<string,object> ScenarioDataCollection)
        {
            double RealMaxNumber = AsHelper.ToDouble(999999999999);
            int NonZeroInteger = AsHelper.ToInt(1);
            double NonZeroNumber = AsHelper.ToDouble(1);
            double ZeroValue = AsHelper.ToDouble(0);
            int ZeroInteger = AsHelper.ToInt(0);
            int Minus1Integer = AsHelper.ToInt(-1);
            double Minus1Number = AsHelper.ToDouble(-1);
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            string YesNo_Yes = Convert.ToString("01");
            string YesNo_No = Convert.ToString("00");
            int One = AsHelper.ToInt(1);
            int Zero = AsHelper.ToInt(0);
            string NA = Convert.ToString("NA");
            double Pi = AsHelper.ToDouble(3.141592);
            int Floating_TwoDecimals = AsHelper.ToInt(2);
            string FaceAmountIncreaseOption_OneYearTrm = Convert.ToString("01");
            string FaceAmountIncreaseOption_FiveYearTrm = Convert.ToString("02");
            string FaceAmountDecreaseOption_RA50Match = Convert.ToString("01");
            string FaceAmountDecreaseOption_RA100Match = Convert.ToString("02");
            string CVLDatumType_SinglePremium = Convert.ToString("01");
            string CVLDatumType_FifthYearTarget = Convert.ToString("03");
            string PremiumMode_Annual = Convert.ToString("01");
            string PremiumMode_Monthly = Convert.ToString("12");
            string TermRiderPlan_T10 = Convert.ToString("T10");
            string TermRiderPlan_T10RPB = Convert.ToString("T10RPB");
            string TermRiderPlan_T15 = Convert.ToString("T15");
            string TermRiderPlan_T20 = Convert.ToString("T20");
            string TermRiderPlan_T30 = Convert.ToString("T30");
            string SurrenderChargeIndicatorOption_None = Convert.ToString("01");
            string SurrenderChargeIndicatorOption_ScheduleBased = Convert.ToString("02");
            string SurrenderChargeIndicatorOption_ComponentBased = Convert.ToString("03");
            string SurrenderChargeIndicatorCOICalculationOption_Actual = Convert.ToString("01");
            string SurrenderChargeIndicatorCOICalculationOption_RPB = Convert.ToString("03");
            string AccountValueRebalancingOption_TwentyPercent = Convert.ToString("02");
            string AccountValueRebalancingOption_TwentyTwoPoint476Percent = Convert.ToString("04");
            string SelectCOICharge_Yes = Convert.ToString("37");
            string SelectCOICharge_No = Convert.ToString("01");
            string IndicatorCodeCOICharge_Actual = Convert.ToString("35");
            string IndicatorCodeCOICharge_SalesIllustrationPurpose = Convert.ToString("20");
            string IndicatorCodeCOICharge_LapseSupportPurpose = Convert.ToString("07");
            string IndicatorCodeCOI_Base = Convert.ToString("00");
            string IndicatorCodeCOI_Rider = Convert.ToString("01");
            string CostOfInsuranceGuaranteeRateTable_Yes = Convert.ToString("02");
            string CostOfInsuranceGuaranteeRateTable_No = Convert.ToString("01");
            string CostOfInsuranceCurrentRateTable_Yes = Convert.ToString("02");
            string MortalityCode_SexNonSmoker_Composite = Convert.ToString("00");
            string MortalityCode_SexNonSmoker_Male = Convert.ToString("11");
            string MortalityCode_SexNonSmoker_Female = Convert.ToString("10");
            string MortalityCharacter_SexSmokerNonSmokerInd = Convert.ToString("79");
            string IssueAgeDefinitionOption_NearestAge = Convert.ToString("01");
            string IssueAgeDefinitionOption_AgeLastBirthday = Convert.ToString("04");
            string GenderOption_Female = Convert.ToString("71");
            string IndicatorCodeMortality_MortalityMultipleTable = Convert.ToString("34");
            string ULSegmentCalculationsStatusCode_Functional = Convert.ToString("01");
            string ULSegmentCalculationsStatusCode_Pending = Convert.ToString("02");
            string ULSegmentCalculationsStatusCode_Terminated = Convert.ToString("03");
            string ULSegmentCalculationsStatusCode_Expired = Convert.ToString("04");
            string AnticipatedPremiumPaymentTiming_BeginningOfYear = Convert.ToString("01");
            string AnticipatedPremiumPaymentTiming_EndOfYear = Convert.ToString("02");
            string MortalityMortalityMultipleTable = Convert.ToString("34");
            string MortalityMortalityRatingClass_Standard = Convert.ToString("300");
            string MortalityMortalityRatingClass_StdElite = Convert.ToString("341");
            string MortalityMortalityRatingClass_Preferred = Convert.ToString("301");
            string MortalityMortalityRatingClass_PrefElite = Convert.ToString("340");
            string MortalityCorridorFactorMortalityRatingClass_Female = Convert.ToString("701");
            string MortalityCorridorFactorMortalityRatingClass_Standard = Convert.ToString("700");
            string MortalityMortalityRatingClassWithAttAgeOver100 = Convert.ToString("3401");
            string MortalityMortalityRatingClassWithAttAgeOver98 = Convert.ToString("3402");
            string MortalityMortalityRatingClassWithAttAgeOver78 = Convert.ToString("3403");
            string SupplementaryBenefitTypeOptions_AccidentDeathBenefit = Convert.ToString("131");
            string SupplementaryBenefitTypeOptions_SpouseRider = Convert.ToString("137");
            string SupplementaryBenefitTypeOptions_AccelTerminal50 = Convert.ToString("520");
            string SupplementaryBenefitTypeOptions_AccelTerminal75 = Convert.ToString("530");
            string MortalityMultiplePreLevelCOIRateArray_Standard = Convert.ToString("700");
            string MortalityMultiplePreLevelCOIRateArray_Female = Convert.ToString("701");
            string AutomaticCreationOption_GroundUp = Convert.ToString("01");
            string AutomaticCreationOption_CreateScenario = Convert.ToString("02");
            string AssumedCurrentUnderlyingACInterestRate_StaticRate = Convert.ToString("01");
            string AssumedCurrentUnderlyingADInterestRate_StaticRate = Convert.ToString("02");
            string AssumedCurrentUnderlyingADInterestRate_AnnualGrossInterestRate = Convert.ToString("03");
            string AssumedCurrentWrapperACInterestRate_StaticRate = Convert.ToString("01");
            string AssumedCurrentWrapperADInterestRate_StaticRate = Convert.ToString("02");
            string AssumedCurrentUnderlyingEDWrapperRate_StaticRate = Convert.ToString("01");
            string AssumedCurrentDynamicRate_AnnualGrossInterestRate = Convert.ToString("02");
            string AssumedCurrentUnderlyingEDDynamicRate_AnnualGrossInterestRate = Convert.ToString("03");
            string AssumedCurrentUnderlyingNetIndexCreditingRate_AnnualGrossInterestRateMinusMarginFlatFee = Convert.ToString("04");
            string AssumedCurrentUnderlyingCreditableIndexInterestRate_AnnualGrossInterestRate = Convert.ToString("05");
            string AssumedCurrentUnderlyingIndexAnnualGrowthRate_5YearForwardRolling = Convert.ToString("01");
            string AssumedCurrentUnderlyingIndexAnnualGrowthRate_6YearForwardRolling = Convert.ToString("02");
            string AssumedCurrentVariableCurrentOption_5CYFR45VSImpliedVol = Convert.ToString("03");
            string AssumedCurrentVariableCurrentOption_6CYFR15VSImpliedVol = Convert.ToString("04");
            string SupplementaryBenefitType_AccelTerminal100 = Convert.ToString("22");
            string CoverageType_BSyndFull = Convert.ToString("34");
            string IssueStateOption_NY = Convert.ToString("75");
            string IssueStateOption_AK = Convert.ToString("76");
            string IssueStateOption_KY = Convert.ToString("77");
            string IssueStateOption_TX = Convert.ToString("78");
            string MortalityCode = Convert.ToString("08");
            string MortalityTwoSexOption_NonSmokerComposite = Convert.ToString("80");
            string ProductForm_NoForm = Convert.ToString("01");
            string ProductForm_N8716_12XX = Convert.ToString("02");
            int Two = AsHelper.ToInt(3);
            int One_FK_DATUM_MAIN = AsHelper.ToInt(1);
            int Two_FK_DATUM_MAIN = AsHelper.ToInt(2);


            // Starting at zero means both early-exit paths (flag not "01", or a zero rate) still
            // store a surrender charge of 0.
            double SurrenderCharge = ZeroValue;
            Dictionary<string,object> SegmentsDataCollection = new Dictionary<string,object>();
            // Product-level rules map; its ApplySurrenderChargesFromMap value must equal YesNo_Yes
            // ("01") exactly, so "00" or any other value skips the whole calculation.
            Dictionary<string,object> ULIllustrationParametersMap = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            string ApplySurrenderChargesFromMap = Convert.ToString(AsHelper.ItemAtIndex(ULIllustrationParametersMap, "ApplySurrenderChargesFromMap"));
            if (ApplySurrenderChargesFromMap == YesNo_Yes)
            {
                // Flat per-segment data store whose keys are a fixed prefix joined to a segment
                // GUID, as the lookups below build them.
                SegmentsDataCollection = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
                int IllustrationYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
                var SurrenderChargesRateArray = new List<double?>(AsHelper.ToInt(ZeroInteger));
                SurrenderChargesRateArray.AddRange(Enumerable.Repeat<double?>(ZeroValue, AsHelper.ToInt(ZeroInteger)));
                // The rate list is read at illustration year minus one, so year 1 uses element 0
                // and year 10 uses element 9.
                SurrenderChargesRateArray = (List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargesRateArrayKey");
                double SurrenderChargeRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurrenderChargesRateArray, IllustrationYearKey - NonZeroInteger));
                // Exact comparison with zero; a zero rate would make the product zero anyway, so
                // the segment loop is skipped entirely.
                if (SurrenderChargeRate != ZeroValue)
                {
                    // Accumulates the per-segment weighted amounts across all functional base
                    // segments before the rate is applied once.
                    double SumOfNAAR = ZeroValue;
                    // Product-wide juvenile issue-age limit, compared against each segment's
                    // effective issue age.
                    int JuvenileIssueAgeLimitFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(ULIllustrationParametersMap, "JuvenileIssueAgeLimitFromMap"));
                    string BaseJuvenileTobaccoForCOIKey = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForCOIKey"));
                    int JuvenileAttainedAgeLimitFromMap = ZeroInteger;
                    // When the base juvenile tobacco value is not "NA", the attained-age limit is
                    // read once here from the segment collection and shared by every segment. When
                    // it is "NA", the limit is instead reloaded from each juvenile segment's own
                    // rules map inside the loop.
                    if (BaseJuvenileTobaccoForCOIKey != NA)
                    {
                        JuvenileAttainedAgeLimitFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForCOIKey"));
                    }
                    var BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(ZeroInteger));
                    BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(ZeroInteger)));
                    // List of base segment GUIDs that drives the loop; an empty list leaves
                    // SumOfNAAR at zero and so the charge at zero.
                    BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
                    int UBoundBaseSegmentsGUIDArray = BaseSegmentsGUIDArray.Count;
                    for (int Count=ZeroInteger;Count < UBoundBaseSegmentsGUIDArray;Count++)
                    {
                        int CountInteger = Count;
                        string SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, CountInteger));
                        // Status key for this segment, e.g. "SegmentStatusCode_" followed by the
                        // GUID.
                        string CommActualTotPmSegmentStatusCode = "SegmentStatusCode_" + SegmentGUID;
                        string SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, CommActualTotPmSegmentStatusCode));
                        // Only status "01" segments contribute; pending "02", terminated "03",
                        // expired "04" or any other code add nothing.
                        if (SegmentStatusCode == ULSegmentCalculationsStatusCode_Functional)
                        {
                            string UlSegmentCalcRulesMapKey = "ULSegmentCalculationRulesMap_" + SegmentGUID;
                            Dictionary<string,object> ULSegmentCalculationsRulesMap = (Dictionary<string,object>)AsHelper.ItemAtIndex(SegmentsDataCollection, UlSegmentCalcRulesMapKey);
                            string LevelCOIKey = "LevelCOIRateArray_" + SegmentGUID;
                            var LevelCOIRateArray = new List<double?>(AsHelper.ToInt(ZeroInteger));
                            LevelCOIRateArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(ZeroInteger)));
                            // Default COI source for the segment; it is swapped for the juvenile
                            // array below only when both juvenile age tests pass.
                            LevelCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, LevelCOIKey);
                            string EffAttainedAgeKeyName = "EffIssueAge_" + SegmentGUID;
                            // The age is read from the EffIssueAge_ key, so the comparison that
                            // follows is against the segment's effective issue age.
                            int EffAttainedAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffAttainedAgeKeyName));
                            // The juvenile rate applies only in two stages: first the effective
                            // issue age must be below the product's juvenile issue-age limit, then
                            // issue age plus segment year must be below the attained-age limit.
                            if (EffAttainedAge < JuvenileIssueAgeLimitFromMap)
                            {
                                string SegmentYearKey = "SegmentYear_" + SegmentGUID;
                                int SegmentYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentYearKey));
                                if (BaseJuvenileTobaccoForCOIKey == NA)
                                {
                                    // The variable lives outside the loop, so a value from an
                                    // earlier segment persists, but on this path each juvenile
                                    // segment overwrites it before the comparison below.
                                    JuvenileAttainedAgeLimitFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationsRulesMap, "JuvenileAttainedAgeLimitFromMap"));
                                }
                                // Example: issue age 10 with a juvenile issue limit of 18 passes
                                // the first test; segment year 5 gives 15, which is below an
                                // attained limit of 21, so the juvenile array is used. At segment
                                // year 11, 21 is not below 21, so the level array is kept.
                                if (EffAttainedAge + SegmentYear < JuvenileAttainedAgeLimitFromMap)
                                {
                                    string JuvenileLevelCOIKey = "JuvenileLevelCOIRateArray_" + SegmentGUID;
                                    LevelCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, JuvenileLevelCOIKey);
                                }
                            }
                            // Same year-minus-one index as the surrender charge rate, applied to
                            // whichever array was chosen above.
                            double LevelCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(LevelCOIRateArray, IllustrationYearKey - NonZeroInteger));
                            double ValuePerUnitFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULSegmentCalculationsRulesMap, "ValuePerUnitFromMap"));
                            string IssueFaceAmountKeyName = "IssueFaceAmount_" + SegmentGUID;
                            double IssueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, IssueFaceAmountKeyName));
                            string EffAdditionalCOIKeyName = "EffAdditionalCOI_" + SegmentGUID;
                            double EffAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffAdditionalCOIKeyName));
                            // Example: face 100000, level COI rate 2.0, additional COI 1.0, value
                            // per unit 1000 gives 100000 × 2.0 × 1.0 / 1000 = 200 added to the
                            // sum. A value per unit of zero gives a double infinity or NaN here
                            // rather than an exception.
                            SumOfNAAR += IssueFaceAmount * LevelCOIRate * EffAdditionalCOI / ValuePerUnitFromMap;
                        }
                    }
                    // Rate times the summed amount, passed to AsHelper.Round with Zero as its
                    // second argument; continuing the example, a rate of 0.5 with a sum of 200
                    // gives 100.
                    SurrenderCharge = AsHelper.ToDouble(AsHelper.Round(SurrenderChargeRate * SumOfNAAR, Zero));
                }
            }
            // Written on every path, so downstream steps always find SurrenderChargeKey for this
            // year, with 0 when no charge was computed.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SurrenderChargeKey", SurrenderCharge);
            return ScenarioDataCollection;
        }
    }
}
