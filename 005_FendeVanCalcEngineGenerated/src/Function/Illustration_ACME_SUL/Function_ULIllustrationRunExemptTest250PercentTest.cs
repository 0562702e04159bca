/*
 * Runs a 2.5-times exempt test for one illustration month of a universal life scenario and, when
 * it binds, lowers the fund value and face amount stored in the scenario dictionary. Execute reads
 * that month's death benefit option and tax exempt strategy, adds indexed layer face amounts from
 * matching segments, and loads net premium rates and ETP layer amounts, rates and durations from
 * the nested collections. Once the longest ETP duration reaches 10, it builds candidate limits
 * from the fund value four years back and the ETP layers, and takes the largest, floored at zero.
 * If the new fund value exceeds that limit, it solves for a reduced fund value and face amount. It
 * either writes those directly or first reruns the exempt test calculation, storing that result
 * and redating the ETP layers when it gives the higher fund value.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    
    /// <summary>
    /// Holds no state of its own apart from the shared AsHelper, so every input and result passes
    /// through the dictionaries given to Execute.
    /// </summary>
    public static class Function_ULIllustrationRunExemptTest250PercentTest
    {
        /// <param name="illusCtx">The illustration context</param>
        /// <param name="AvoidRedatedETPsCalculation">
        /// True to skip the exempt test recalculation and the redating of the ETP layers.
        /// </param>
        /// <param name="ScenarioDataCollection">
        /// The scenario data collection.
        /// </param>
        /// <param name="OutputArraysCollection">
        /// The output arrays collection.
        /// </param>
        /// <returns>
        /// The System.Collections.Generic.Dictionary`2[T -&gt; System.String, T1 -&gt; System.Object].
        /// </returns>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, bool AvoidRedatedETPsCalculation, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection)
        {
            #region Define Local Variables
            
            double HighNumber = double.Parse("999999999999");
            int CommIncomeDivisor = int.Parse("1");
            double OneValue = double.Parse("1");
            double ZeroValue = double.Parse("0");
            int ZeroInt = int.Parse("0");
            int MinusOneInt = int.Parse("-1");
            double MinusOneValue = double.Parse("-1");
            string Checked_String = Convert.ToString("CHECKED");
            string Not_Checked_String = Convert.ToString("UNCHECKED");
            bool Illustration_True = bool.Parse("True");
            bool Illustration_False = bool.Parse("False");
            string DEF_CStatusCode1 = Convert.ToString("01");
            string DEF_CStatusCode0 = Convert.ToString("00");
            int DEF_CIndicator1 = int.Parse("1");
            int DEF_CIndicator0 = int.Parse("0");
            string DEF_UnknownCStatus = Convert.ToString("NA");
            double DEF_Tolerance = 3.141592;
            int DEF_IllusBOYIndicator = int.Parse("2");
            string DEF_CellValueIn1 = Convert.ToString("01");
            string DEF_CellValueIn2 = Convert.ToString("02");
            string DEF_EXT_YearByMonthDateCovTypeIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthDateCovTypeIn02 = Convert.ToString("02");
            string DEF_EXT_YearByMonthSexIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthSexIn03 = Convert.ToString("03");
            string DEF_EXT_YearByMonthRiderTypeIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthRiderTypeIn12 = Convert.ToString("12");
            string DEF_Term_10 = Convert.ToString("T10");
            string DEF_Term_10_RPB = Convert.ToString("T10RPB");
            string DEF_Term_15 = Convert.ToString("T15");
            string DEF_Term_20 = Convert.ToString("T20");
            string DEF_Term_30 = Convert.ToString("T30");
            string DEF_EXT_AlternativeYearByMonthTermIn01 = Convert.ToString("01");
            string DEF_EXT_AlternativeYearByMonthTermIn02 = Convert.ToString("02");
            string DEF_EXT_AlternativeYearByMonthTermIn03 = Convert.ToString("03");
            string DEF_EXT_YearByMonthStatusIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthStatusIn03 = Convert.ToString("03");
            string DEF_EXT_YearByMonthClassIn02 = Convert.ToString("02");
            string DEF_EXT_YearByMonthClassIn04 = Convert.ToString("04");
            string DEF_EXT_YearByMonthCellNumberIn37 = Convert.ToString("37");
            string DEF_EXT_YearByMonthClassIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthCellNumberIn35 = Convert.ToString("35");
            string DEF_EXT_YearByMonthCellNumberIn20 = Convert.ToString("20");
            string DEF_EXT_YearByMonthCellNumberIn07 = Convert.ToString("07");
            string DEF_EXT_YearByMonthCellNumberIn00 = Convert.ToString("00");
            string DEF_EXT_YearByMonthDateSexIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthDateSexIn02 = Convert.ToString("02");
            string DEF_EXT_YearByMonthDateCellNumberIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthDateCellNumberIn02 = Convert.ToString("02");
            string DEF_EXT_YearByMonthDateCellNumberIn00 = Convert.ToString("00");
            string DEF_EXT_YearByMonthDateCellNumberIn11 = Convert.ToString("11");
            string DEF_EXT_YearByMonthDateCellNumberIn10 = Convert.ToString("10");
            string DEF_EXT_YearByMonthDateCellNumberIn79 = Convert.ToString("79");
            string DEF_EXT_YearByMonthDateSmokerStatusIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthDateSmokerStatusIn04 = Convert.ToString("04");
            string DEF_EXT_YearByMonthDateSmokerStatusIn71 = Convert.ToString("71");
            string DEF_EXT_YearByMonthDateCellNumberIn34 = Convert.ToString("34");
            string DEF_EXT_YearByMonthDateRateClassIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthDateRateClassIn02 = Convert.ToString("02");
            string DEF_EXT_YearByMonthDateRateClassIn03 = Convert.ToString("03");
            string DEF_EXT_YearByMonthDateRateClassIn04 = Convert.ToString("04");
            string DEF_EXT_YearByMonthDateSexIn02CellNumberIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthDateSexIn02CellNumberIn02 = Convert.ToString("02");
            string DEF_EXT_Year_By_Month_Date_Sex_02_Cell_Number_34 = Convert.ToString("34");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn300 = Convert.ToString("300");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn341 = Convert.ToString("341");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn301 = Convert.ToString("301");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn340 = Convert.ToString("340");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn701 = Convert.ToString("701");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn700 = Convert.ToString("700");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn3401 = Convert.ToString("3401");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn3402 = Convert.ToString("3402");
            string DEF_EXT_YearByMonthDateNoSexCellNumberIn3403 = Convert.ToString("3403");
            string DEF_EXT_YearByMonthCellNumberIn131 = Convert.ToString("131");
            string DEF_EXT_YearByMonthCellNumberIn137 = Convert.ToString("137");
            string DEF_EXT_YearByMonthCellNumberIn520 = Convert.ToString("520");
            string DEF_EXT_YearByMonthCellNumberIn530 = Convert.ToString("530");
            string DEF_EXT_YearByMonthCellNumberIn700 = Convert.ToString("700");
            string DEF_EXT_YearByMonthCellNumberIn701 = Convert.ToString("701");
            string DEF_EXT_YearByMonthDateSexIn2CellNumberIn01 = Convert.ToString("01");
            string DEF_EXT_YearByMonthDateSexIn2CellNumberIn02 = Convert.ToString("02");
            string DEF_ClientType_Option_1 = Convert.ToString("01");
            string DEF_ClientType_Option_2 = Convert.ToString("02");
            string DEF_ClientType_Blank = Convert.ToString("03");
            string DEF_BaseType_Rider = Convert.ToString("01");
            string DEF_BaseType_Blank = Convert.ToString("02");
            string DEF_ClientAction_Add = Convert.ToString("01");
            string DEF_ClientAction_Subtract = Convert.ToString("02");
            string DEF_ClientAction_Change = Convert.ToString("03");
            string DEF_ClientAction_Replace = Convert.ToString("04");
            string DEF_ClientAction_None = Convert.ToString("05");
            string DEF_ActionPrefix_Blank = Convert.ToString("01");
            string DEF_ActionPrefix_Curr = Convert.ToString("02");
            string DEF_ActionPrefix_Prior = Convert.ToString("03");
            string DEF_ActionPrefix_Econ = Convert.ToString("04");
            string DEF_Calc_Col_22 = Convert.ToString("22");
            string DEF_Income_TYPE_3 = Convert.ToString("34");
            string DEF_CurrentCashSurrenderValueDRCode_Variable_Life = Convert.ToString("75");
            string DEF_CurrentCashSurrenderValueDRCode_Universal_Life = Convert.ToString("76");
            string DEF_CurrentCashSurrenderValueDRCode_Term = Convert.ToString("77");
            string DEF_CurrentCashSurrenderValueDRCode_Indexed_Universal_Life = Convert.ToString("78");
            string DEF_BOYCreatedLayerDRCode_BOY = Convert.ToString("08");
            string DEF_YESNO_IN_80 = Convert.ToString("80");
            string DEF_Orig_Schedule = Convert.ToString("01");
            string DEF_WOL_Schedule = Convert.ToString("02");
            int DEF_Max_Scenario = int.Parse("3");

            // Equals 1 and is subtracted from the 1-based illustration month to get a 0-based
            // array index.
            int intOne = AsHelper.ToInt(CommIncomeDivisor);
            int intTwo = AsHelper.ToInt(DEF_IllusBOYIndicator);
            #endregion
            #region Q_BEGIN_42811_0_S25_77529
            // ScenarioDataCollection must contain these four nested collections plus the year and
            // month keys; each cast assumes the stored object has exactly the dictionary type
            // shown.
            Dictionary<string, object> BOYETPsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "BOYETPsDataCollectionKey");
            Dictionary<string, object> ETPsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            Dictionary<string, object> InputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            Dictionary<string, object> SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            int IllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            int IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // Month 1 maps to index 0 and month 12 to index 11 in the monthly input arrays.
            int month_Index = IllustrationMonth - intOne;
            List<string> TaxExemptStrategyArray = new List<string>(AsHelper.ToInt(ZeroInt));
            TaxExemptStrategyArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(ZeroInt)));
            TaxExemptStrategyArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "TaxExemptStrategyArrayKey");
            // Only the value for the current month is used, so a strategy change in another month
            // has no effect on this run.
            String TaxExemptStrategy = Convert.ToString(AsHelper.ItemAtIndex(TaxExemptStrategyArray, month_Index));
            List<string> DeathBenefitOptionArray = new List<string>(AsHelper.ToInt(ZeroInt));
            DeathBenefitOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(ZeroInt)));
            DeathBenefitOptionArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
            String DeathBenefitOption = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, month_Index));
            double FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "FaceAmountULKey"));
            double IssueTotalFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "IssueTotalFaceAmountULKey"));
            // Starts at the issue face amount and is raised below by indexed layer face amounts;
            // it is the face floor in the non-default death benefit branch of the face solve.
            double NewFaceAmountUL_IFAchanges = IssueTotalFaceAmountUL;
            List<string> BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(ZeroInt));
            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(ZeroInt)));
            BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            int SegmentsCount = BaseSegmentsGUIDArray.Count;

            // Walks every base segment by GUID, building per-segment keys such as
            // "SegmentStatusCode_" plus the GUID to reach that segment's data in the flat segments
            // dictionary.
            for (int i = 0; i < SegmentsCount; ++i)
            {
                int intBaseSegmentIndex = i;
                string segmentGUID = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, intBaseSegmentIndex));
                string segmentStatusCodeKey = "SegmentStatusCode_" + segmentGUID;

                string segmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, segmentStatusCodeKey));
                // Only segments whose status code equals DEF_EXT_YearByMonthDateRateClassIn01 add
                // their indexed layer face amounts; other segments are skipped.
                if (segmentStatusCode == DEF_EXT_YearByMonthDateRateClassIn01)
                {
                    string indexedLayersFaceAmountArrayKey = "IndexedLayersFaceAmountArray_" + segmentGUID;
                    List<double?> indexedLayersFaceAmountArray = new List<double?>(AsHelper.ToInt(ZeroInt));
                    indexedLayersFaceAmountArray.AddRange(Enumerable.Repeat((double?)ZeroValue, AsHelper.ToInt(ZeroInt)));
                    indexedLayersFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, indexedLayersFaceAmountArrayKey);
                    // Sum skips null entries and yields 0 for an empty list, so the cast always
                    // gets a value. For example, issue face 100000 plus a matching segment with
                    // layers 5000 and 2000 gives 107000.
                    double indexedLayersFaceAmountSum = (double)indexedLayersFaceAmountArray.Sum();
                    NewFaceAmountUL_IFAchanges += indexedLayersFaceAmountSum;
                }

            }



            double GuaranteedCSVUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            double ExemptTestNewFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
            double ExemptTestNewFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
            double FundNPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
            double UsedTermFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
            double TermNPRBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
            double FundNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
            // Beginning-of-year ETP amounts and the fund blended rate come from the BOY
            // collection; the current ETP arrays and rates come from ETPsDataCollection.
            double ETP_UL_FA_Added_Pos_BOY = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_UL_FAKey"));
            double ETP_Term_FA_Added_Pos_BOY = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_TERM_FAKey"));
            double ETP_Fund_FA_Added_Pos_BOY = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_FUND_FAKey"));
            double ETP_Fund_Blended_Rate_BOY = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_FUND_Blended_RateKey"));
            List<double?> ETP_UL_FA_Added_Pos_Array = new List<double?>(AsHelper.ToInt(ZeroInt));
            ETP_UL_FA_Added_Pos_Array.AddRange(Enumerable.Repeat((double?)ZeroValue, AsHelper.ToInt(ZeroInt)));
            ETP_UL_FA_Added_Pos_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
            double SumETP_UL_FA_Added_Pos = (double)ETP_UL_FA_Added_Pos_Array.Sum();
            double Rate_ETP_UL_Added_Pos = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Blended_RateKey"));
            // This 5-decimal rounded copy is used only in the near-one check before the term ETP
            // division below; every formula uses the unrounded rate.
            double RateETP_UL_Added_Pos = AsHelper.ToDouble(AsHelper.Round(Rate_ETP_UL_Added_Pos, 5));
            List<double?> ETP_Term_FA_Added_Pos_Array = new List<double?>(AsHelper.ToInt(ZeroInt));
            ETP_Term_FA_Added_Pos_Array.AddRange(Enumerable.Repeat((double?)ZeroValue, AsHelper.ToInt(ZeroInt)));
            ETP_Term_FA_Added_Pos_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
            double SumETP_Term_FA_Added_Pos = (double)ETP_Term_FA_Added_Pos_Array.Sum();
            double Rate_ETP_Term_Added_Pos = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Blended_RateKey"));
            double ETP_Term_FA_DECREASE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_DECREASEKey"));
            List<int?> ETP_UL_Duration_Array = new List<int?>(AsHelper.ToInt(ZeroInt));
            ETP_UL_Duration_Array.AddRange(Enumerable.Repeat((int?)ZeroInt, AsHelper.ToInt(ZeroInt)));
            ETP_UL_Duration_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
            List<int?> ETP_Term_Duration_Array = new List<int?>(AsHelper.ToInt(ZeroInt));
            ETP_Term_Duration_Array.AddRange(Enumerable.Repeat((int?)ZeroInt, AsHelper.ToInt(ZeroInt)));
            ETP_Term_Duration_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey");
            List<int?> ETP_Fund_Duration_Array = new List<int?>(AsHelper.ToInt(ZeroInt));
            ETP_Fund_Duration_Array.AddRange(Enumerable.Repeat((int?)ZeroInt, AsHelper.ToInt(ZeroInt)));
            ETP_Fund_Duration_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
            // Max on a nullable list returns null when the list is empty, and the int cast then
            // throws, so the UL and fund duration arrays must each hold at least one value.
            int UL_Duration = (int)ETP_UL_Duration_Array.Max();
            int TRM_Duration = ZeroInt;
            int ETP_Term_Duration_Count = ETP_Term_Duration_Array.Count;
            // The term duration array may be empty; in that case TRM_Duration stays 0 instead of
            // going through Max.
            if (ETP_Term_Duration_Count > ZeroInt)
            {
                TRM_Duration = (int)ETP_Term_Duration_Array.Max();
            }
            int Fund_Duration = (int)ETP_Fund_Duration_Array.Max();
            // Takes the longest of the three durations; for example UL 7, term 12 and fund 3 give
            // 12, which lets the test run.
            int maxOfDuration_ToCheck = AsHelper.MaxOf(UL_Duration, AsHelper.MaxOf(TRM_Duration, Fund_Duration));
            double ExemptTestTotalCSV = ExemptTestNewFundValue;
            // When every duration is below 10 nothing is computed or written, and the scenario
            // collection is returned as received.
            if (!(maxOfDuration_ToCheck < int.Parse("10")))
            {
                List<double?> YearlyAccumulationFundArray = new List<double?>(AsHelper.ToInt(ZeroInt));
                YearlyAccumulationFundArray.AddRange(Enumerable.Repeat((double?)ZeroValue, AsHelper.ToInt(ZeroInt)));
                YearlyAccumulationFundArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAccumulationFundArrayKey");
                // Reads the yearly fund value four years before the current illustration year; for
                // year 12 this is index 8 of the yearly array.
                double FundValue_BOY4Years = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyAccumulationFundArray, IllustrationYear - AsHelper.ToInt(int.Parse("4"))));
                double ExemptTest_Method1 = 0;
                double ExemptTest_Method2_UL = 0;
                double ExemptTest_Method2_TERM = 0;
                // The two branches test the same condition with == and !=, so exactly one of them
                // sets Method1 and Method2_UL.
                if (DeathBenefitOption == DEF_ClientAction_None)
                {
                    // With fund 40000 and guaranteed CSV 20000 this gives 80000. With face 500000
                    // at rate 0.01 and term 100000 at 0.005 the second candidate is 94500, so
                    // Method1 becomes 80000.
                    double ExemptTest_Method1_UL = (2.5 * FundValue_BOY4Years) - GuaranteedCSVUL;
                    ExemptTest_Method2_UL = (2.5 * FundValue_BOY4Years) - (ExemptTestNewFaceAmountUL * FundNPRBlendedRateUL) - (UsedTermFaceAmount * TermNPRBlendedRate);
                    ExemptTest_Method1 = AsHelper.MinOf(ExemptTest_Method1_UL, ExemptTest_Method2_UL);
                }
                if (DeathBenefitOption != DEF_ClientAction_None)
                {
                    double ExemptTest_Method1_Fund = (2.5 * FundValue_BOY4Years) - GuaranteedCSVUL;
                    ExemptTest_Method2_UL = (2.5 * FundValue_BOY4Years) - (UsedTermFaceAmount * TermNPRBlendedRate);
                    // In this branch the net premium margin is converted to an amount by dividing
                    // by the fund net premium rate instead of being used directly.
                    ExemptTest_Method2_UL = ExemptTest_Method2_UL / FundNPRRate;
                    ExemptTest_Method1 = AsHelper.MinOf(ExemptTest_Method1_Fund, ExemptTest_Method2_UL);
                    // When the first result does not exceed the new face amount, the second
                    // candidate is recomputed net of the UL premium over the rate difference, and
                    // Method1 is taken again.
                    if (ExemptTest_Method1 <= ExemptTestNewFaceAmountUL)
                    {
                        ExemptTest_Method2_TERM = (2.5 * FundValue_BOY4Years) - (ExemptTestNewFaceAmountUL * FundNPRBlendedRateUL) - (UsedTermFaceAmount * TermNPRBlendedRate);
                        ExemptTest_Method2_TERM = ExemptTest_Method2_TERM / (FundNPRRate - FundNPRBlendedRateUL);
                        ExemptTest_Method1 = AsHelper.MinOf(ExemptTest_Method1_Fund, ExemptTest_Method2_TERM);
                    }
                }
                // With UL 400000, term 100000 and fund 50000 at BOY, 1.08 times 550000 is 594000.
                // The subtracted minimum is 540000 against a new face plus term sum of 600000, so
                // the result is 54000.
                double ExemptTest_Method3_TermUL = (1.08 * (ETP_UL_FA_Added_Pos_BOY + ETP_Term_FA_Added_Pos_BOY + ETP_Fund_FA_Added_Pos_BOY)) - AsHelper.MinOf(1.08 * (ETP_UL_FA_Added_Pos_BOY + ETP_Term_FA_Added_Pos_BOY), ExemptTestNewFaceAmountUL + SumETP_Term_FA_Added_Pos);
                // Combines 8 percent of the BOY term amount with the term decrease. It is added to
                // 1.08 times the UL amount when picking the face basis in the later candidates.
                double Adj_Rate_ETP_Term = (ETP_Term_FA_Added_Pos_BOY * 0.08) + ETP_Term_FA_DECREASE;
                double ExemptTest_Method4_TermUL = 0;
                if (DeathBenefitOption == DEF_ClientAction_None)
                {
                    // Each of the four candidates uses 0.375 times the ETP-rated face and term
                    // amounts. Two divide by one minus 0.375 times the BOY fund blended rate, and
                    // the smallest of the four becomes the second limit.
                    double ExemptTest_Method3_UL = ((0.375 * ((ExemptTestNewFaceAmountUL * Rate_ETP_UL_Added_Pos) + (UsedTermFaceAmount * Rate_ETP_Term_Added_Pos))) - (GuaranteedCSVUL)) / (OneValue - (0.375 * ETP_Fund_Blended_Rate_BOY));
                    double ExemptTest_Method4_UL = ((0.375 * ((ExemptTestNewFaceAmountUL * Rate_ETP_UL_Added_Pos) + (UsedTermFaceAmount * Rate_ETP_Term_Added_Pos))) - (ExemptTestNewFaceAmountUL * FundNPRBlendedRateUL) - (UsedTermFaceAmount * TermNPRBlendedRate)) / (OneValue - (0.375 * ETP_Fund_Blended_Rate_BOY));
                    // Method3_TermUL enters here as extra fund-layer face weighted by the BOY fund
                    // blended rate.
                    double ExemptTest_Method5_UL = (0.375 * ((ExemptTestNewFaceAmountUL * Rate_ETP_UL_Added_Pos) + (UsedTermFaceAmount * Rate_ETP_Term_Added_Pos) + (ETP_Fund_Blended_Rate_BOY * ExemptTest_Method3_TermUL))) - (GuaranteedCSVUL);
                    double ExemptTest_Method6_UL = ((0.375 * ((ExemptTestNewFaceAmountUL * Rate_ETP_UL_Added_Pos) + (UsedTermFaceAmount * Rate_ETP_Term_Added_Pos) + (ETP_Fund_Blended_Rate_BOY * ExemptTest_Method3_TermUL))) - (ExemptTestNewFaceAmountUL * FundNPRBlendedRateUL) - (UsedTermFaceAmount * TermNPRBlendedRate));
                    ExemptTest_Method4_TermUL = AsHelper.MinOf(AsHelper.MinOf(ExemptTest_Method3_UL, ExemptTest_Method4_UL), AsHelper.MinOf(ExemptTest_Method5_UL, ExemptTest_Method6_UL));
                }
                if (DeathBenefitOption != DEF_ClientAction_None)
                {
                    double ExemptTest_Method3_Term = (0.375 * (SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos) - GuaranteedCSVUL) / (OneValue - (0.375 * Rate_ETP_UL_Added_Pos));
                    // Starts at HighNumber and is replaced only when the fund net premium rate
                    // exceeds 0.375 times the UL ETP rate, which keeps the divisor positive.
                    double ExemptTest_Method4_Term = HighNumber;
                    if (FundNPRRate > (0.375 * Rate_ETP_UL_Added_Pos))
                    {
                        ExemptTest_Method4_Term = ((0.375 * SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos) - (UsedTermFaceAmount * TermNPRBlendedRate)) / (FundNPRRate - (0.375 * Rate_ETP_UL_Added_Pos));
                    }
                    // The face basis is the larger of the new face amount and 1.08 times the BOY
                    // UL ETP amount plus the adjusted term value.
                    double ExemptTest_Method5_Term = (0.375 * ((Rate_ETP_UL_Added_Pos * AsHelper.MaxOf(ExemptTestNewFaceAmountUL, 1.08 * ETP_UL_FA_Added_Pos_BOY + Adj_Rate_ETP_Term)) + (SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos))) - (GuaranteedCSVUL);
                    double ExemptTest_Method6_Term = ((0.375 * Rate_ETP_UL_Added_Pos * AsHelper.MaxOf(ExemptTestNewFaceAmountUL, 1.08 * ETP_UL_FA_Added_Pos_BOY + Adj_Rate_ETP_Term)) + (0.375 * SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos) - (UsedTermFaceAmount * TermNPRBlendedRate)) / FundNPRRate;
                    ExemptTest_Method4_TermUL = AsHelper.MinOf(AsHelper.MinOf(ExemptTest_Method3_Term, ExemptTest_Method4_Term), AsHelper.MinOf(ExemptTest_Method5_Term, ExemptTest_Method6_Term));
                    // When the minimum does not exceed the new face amount, it is replaced by the
                    // smaller of two face-based candidates, the second net of net premiums over
                    // the rate difference.
                    if (ExemptTest_Method4_TermUL <= ExemptTestNewFaceAmountUL)
                    {
                        double Test4_Method1 = (0.375 * ((ExemptTestNewFaceAmountUL * Rate_ETP_UL_Added_Pos) + (SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos)) - GuaranteedCSVUL);
                        double Test4_Method2 = ((0.375 * ((ExemptTestNewFaceAmountUL * Rate_ETP_UL_Added_Pos) + (SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos))) - (ExemptTestNewFaceAmountUL * FundNPRBlendedRateUL) - (UsedTermFaceAmount * TermNPRBlendedRate)) / (FundNPRRate - FundNPRBlendedRateUL);
                        ExemptTest_Method4_TermUL = AsHelper.MinOf(Test4_Method1, Test4_Method2);
                    }
                }
                // The exempt limit is the larger of the two limits, never below zero; Method1
                // 80000 and Method4 -5000 give 80000.
                ExemptTestTotalCSV = AsHelper.MaxOf(ZeroValue, AsHelper.MaxOf(ExemptTest_Method1, ExemptTest_Method4_TermUL));
                // Only a new fund value above the limit triggers a solve; otherwise the scenario
                // keys are left as they were.
                if (ExemptTestNewFundValue > ExemptTestTotalCSV)
                {
                    // Defaults keep the current face amount and cap the fund value at the limit;
                    // the strategy branches below may replace them.
                    double ExemptTest_Step1UL = ExemptTestNewFaceAmountUL;
                    double ExemptTest_Step1FV = ExemptTestTotalCSV;
                    // Applies only to the Prior strategy with the default death benefit option,
                    // and only when Method1 is the binding limit, that is not smaller than the
                    // second limit.
                    if ((DeathBenefitOption == DEF_ClientAction_None) && (TaxExemptStrategy == DEF_ActionPrefix_Prior))
                    {
                        if (ExemptTest_Method1 >= ExemptTest_Method4_TermUL)
                        {
                            double temp_FA_test3_met1 = (ExemptTest_Method1 * (OneValue - ETP_Fund_Blended_Rate_BOY) + (GuaranteedCSVUL) - (SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos)) / Rate_ETP_UL_Added_Pos;
                            double temp_FA_test3_met2 = (ExemptTest_Method1 * (OneValue - ETP_Fund_Blended_Rate_BOY) + (FaceAmountUL * FundNPRBlendedRateUL) + (UsedTermFaceAmount * TermNPRBlendedRate) - (SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos)) / Rate_ETP_UL_Added_Pos;
                            ExemptTest_Step1FV = ExemptTest_Method1;
                            ExemptTest_Step1UL = AsHelper.MaxOf(temp_FA_test3_met1, temp_FA_test3_met2);
                            // Clamps the solved face between the issue face and the new face: with
                            // new 500000 and issue 300000, a solved 250000 becomes 300000 and a
                            // solved 600000 becomes 500000.
                            ExemptTest_Step1UL = AsHelper.MinOf(ExemptTestNewFaceAmountUL, AsHelper.MaxOf(IssueTotalFaceAmountUL, ExemptTest_Step1UL));
                        }
                    }
                    if ((DeathBenefitOption != DEF_ClientAction_None) && (TaxExemptStrategy == DEF_ActionPrefix_Prior))
                    {
                        if (ExemptTest_Method1 >= ExemptTest_Method4_TermUL)
                        {
                            double temp_FA_Test4_Method1 = SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos;
                            // The fallback is +HighNumber when term rated value covers the
                            // guaranteed CSV and -HighNumber otherwise. It keeps its sign when one
                            // minus the UL rate is too close to zero to divide by.
                            double temp_FA_Test4_Method2 = ((temp_FA_Test4_Method1 >= GuaranteedCSVUL) ? HighNumber : -1 * HighNumber);
                            // A rate such as 0.999996 rounds to 1.00000 and fails this check, so
                            // the signed fallback is kept.
                            if (RateETP_UL_Added_Pos < 0.99999)
                            {
                                temp_FA_Test4_Method2 = (SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos - GuaranteedCSVUL) / (OneValue - Rate_ETP_UL_Added_Pos);
                            }
                            double temp_FA_Test4_Method3 = HighNumber;
                            // When the fund net premium rate is below the UL ETP rate, this
                            // candidate stays at HighNumber and cannot be the minimum.
                            if (FundNPRRate >= Rate_ETP_UL_Added_Pos)
                            {
                                temp_FA_Test4_Method3 = (SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos - (UsedTermFaceAmount * TermNPRBlendedRate)) / (FundNPRRate - Rate_ETP_UL_Added_Pos);
                            }
                            // Unlike the earlier candidates, this basis uses the summed current UL
                            // ETP array rather than the BOY UL amount.
                            double temp_FA_Test5_Method1 = (AsHelper.MaxOf(ExemptTestNewFaceAmountUL, 1.08 * SumETP_UL_FA_Added_Pos + Adj_Rate_ETP_Term)) * Rate_ETP_UL_Added_Pos + SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos - GuaranteedCSVUL;
                            double temp_FA_Test5_Method2 = ((AsHelper.MaxOf(ExemptTestNewFaceAmountUL, (1.08) * SumETP_UL_FA_Added_Pos + Adj_Rate_ETP_Term)) * Rate_ETP_UL_Added_Pos + SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos - (UsedTermFaceAmount * TermNPRBlendedRate)) / FundNPRRate;
                            double temp_ET_Three = AsHelper.MinOf(AsHelper.MinOf(temp_FA_Test4_Method2, temp_FA_Test4_Method3), AsHelper.MinOf(temp_FA_Test5_Method1, temp_FA_Test5_Method2));
                            double FV_UL_Increase_First = temp_ET_Three;
                            // When the first increase does not exceed the new fund value, it is
                            // recomputed from the new face amount alone as the smaller of two
                            // candidates.
                            if (FV_UL_Increase_First <= ExemptTestNewFundValue)
                            {
                                double temp_FA_Test5_Method3 = ExemptTestNewFaceAmountUL * Rate_ETP_UL_Added_Pos + SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos - GuaranteedCSVUL;
                                double temp_FA_Test5_Method4 = (ExemptTestNewFaceAmountUL * (Rate_ETP_UL_Added_Pos - FundNPRBlendedRateUL) + SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos - (UsedTermFaceAmount * TermNPRBlendedRate)) / (FundNPRRate - FundNPRBlendedRateUL);
                                FV_UL_Increase_First = AsHelper.MinOf(temp_FA_Test5_Method3, temp_FA_Test5_Method4);
                            }
                            // This condition and the next are logical negations, so for ordinary
                            // numbers one of them sets the face. This one falls back to the face
                            // built from indexed layer changes.
                            if (FV_UL_Increase_First > ExemptTestNewFaceAmountUL || ExemptTest_Method1 < temp_ET_Three)
                            {
                                ExemptTest_Step1UL = NewFaceAmountUL_IFAchanges;
                            }
                            // Solves the face that would support Method1 and keeps it no lower
                            // than the face built from indexed layer changes.
                            if (FV_UL_Increase_First <= ExemptTestNewFaceAmountUL && ExemptTest_Method1 >= temp_ET_Three)
                            {
                                double temp_FA_Test6_Method1 = (ExemptTest_Method1 + GuaranteedCSVUL - SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos) / Rate_ETP_UL_Added_Pos;
                                double temp_FA_Test6_Method2 = (ExemptTest_Method1 * (FundNPRRate - FundNPRBlendedRateUL) + FaceAmountUL * FundNPRBlendedRateUL + UsedTermFaceAmount * TermNPRBlendedRate - SumETP_Term_FA_Added_Pos * Rate_ETP_Term_Added_Pos) / Rate_ETP_UL_Added_Pos;
                                ExemptTest_Step1UL = AsHelper.MaxOf(temp_FA_Test6_Method1, temp_FA_Test6_Method2);
                                ExemptTest_Step1UL = AsHelper.MaxOf(ExemptTest_Step1UL, NewFaceAmountUL_IFAchanges);
                            }
                        }
                    }
                    double dTestExemptFV = 0;
                    double dTestExemptFA = 0;
                    // The two flags are compared with == against True and False, so exactly one of
                    // these blocks runs for a bool argument.
                    if (AvoidRedatedETPsCalculation == Illustration_True)
                    {
                        dTestExemptFV = ZeroValue;
                        dTestExemptFA = ZeroValue;
                    }
                    if (AvoidRedatedETPsCalculation == Illustration_False)
                    {
                        // The recalculation gets Illustration_True for its second argument, and
                        // its returned dictionary replaces ScenarioDataCollection for the rest of
                        // this method and for the return.
                        ScenarioDataCollection = Function_ULIllustrationRunExemptTestCalculation.Execute(illusCtx, Illustration_True, ScenarioDataCollection);
                        // dTestExemptFV takes the value under the face amount key and
                        // dTestExemptFA the value under the fund value key; they are written back
                        // under those same keys below.
                        dTestExemptFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
                        dTestExemptFA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
                    }
                    // The recalculated values win only when their fund value exceeds the solved
                    // one and recalculation was allowed. With recalculation skipped both are zero
                    // and this block never runs.
                    if ((dTestExemptFA > ExemptTest_Step1FV) && AvoidRedatedETPsCalculation == Illustration_False)
                    {
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", dTestExemptFA);
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", dTestExemptFV);
                        // Redating is done after the recalculated values are stored. The redated
                        // collection and the RedatedETPsKey flag are saved back into the scenario
                        // for later readers.
                        ETPsDataCollection = Function_ULIllustrationRedateETPLayers.Execute(illusCtx, ETPsDataCollection);
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "RedatedETPsKey", Illustration_True);
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", ETPsDataCollection);
                    }
                    // Covers the opposite case of the block above, so exactly one of the two write
                    // paths runs whenever a solve was needed.
                    if ((dTestExemptFA <= ExemptTest_Step1FV) || AvoidRedatedETPsCalculation == Illustration_True)
                    {
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", ExemptTest_Step1FV);
                        AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", ExemptTest_Step1UL);
                    }
                }
            }
            #endregion
            #region Q_END_42811_0_S25_77529

            // Returns the scenario dictionary, which after a recalculation is the one that call
            // returned, with any updated fund value, face amount and ETP entries.
            return ScenarioDataCollection;
            #endregion
        }

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
