/*
 * Runs a month-by-month test on one scenario and writes back a new fund value, a new UL face
 * amount and an accumulation value. It reads face amounts, blended rates, fund and cash values and
 * a tax-exempt option code out of nested dictionaries in ScenarioDataCollection. It compares an
 * accumulation amount (AC2) with a face-based limit (FF) and takes one of two branches to choose
 * NewFundValue and NewFaceAmountUL. The results go into the same dictionary, which is changed in
 * place and returned. Every key read here must already be filled in for the current illustration
 * month, so this must run after whatever step fills them.
 */
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Linq;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationRunIndexedExemptTest
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call; all conversions, lookups, rounding, MinOf and MaxOf go through this one helper.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Returns the same dictionary it was given, with three keys added or overwritten;
        /// RedatingFlag set to true makes the UL and TERM blended rates come from the RESTART keys.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, bool RedatingFlag, Dictionary<string, object> ScenarioDataCollection)
        {
            double numericMax = 0;
            double doubleZero = 0;
            bool bBlendedRatesType = false;
            string cStringGVALSMortality = "";
            string cStringCCALPOption1 = "";
            string cStringCCALPByPlan = "";
            double NewFundValue = 0;
            double NewFaceAmountUL = 0;
            double BOY_ETP_UL_FA = 0;
            double BOY_ETP_TERM_FA = 0;
            double BOY_ETP_FUND_FA = 0;
            double BOY_ETP_FUND_Blended_Rate = 0;
            List<double?> ETP_UL_FA_Array = new List<double?>(0);
            double ETP_UL_FA = 0;
            double ETP_UL_Blended_Rate = 0;
            double round_BOY_ETP_FUND_Blended_Rate = 0;
            List<double?> ETP_TERM_FA_Array = new List<double?>(0);
            double ETP_TERM_FA = 0;
            double ETP_TERM_Blended_Rate = 0;
            double ETP_TERM_FA_DECREASE = 0;
            double GuaranteedCSV = 0;
            double FundValue = 0;
            double ServiceAccount = 0;
            double IssueAmountUL = 0;
            double FaceAmountUL = 0;
            double NPRBlendedRateUL = 0;
            double round_NPRBlendedRateUL = 0;
            double FaceAmountTerm = 0;
            double NPRBlendedRateTerm = 0;
            double FundNPRRate = 0;
            double round_FundNPRRate = 0;
            double PremiumTaxRate = 0;
            double Sum_IssueAmountIndexedLayers = 0;
            List<string> SegmentsGuidStrArray = new List<string>(0);
            int NumSegments = 0;
            int iSegment = 0;
            string TmpSegmentGUIDStr = string.Empty;
            string TmpSegmentStatusCodeKeyStr = string.Empty;
            string TmpSegmentStatusCode = string.Empty;
            string TmpIndexedLayersFaceAmountArrayKeyStr = string.Empty;
            List<double?> TmpIndexedLayersFaceAmountArray = new List<double?>(0);
            double TmpSumIndexedLayersArray = 0;
            double IssueTotalFaceAmountUL2 = 0;
            double FA_LMT = 0;
            double GV_LMT = 0;
            double AC1 = 0;
            double AC2 = 0;
            double FF1 = 0;
            double FF2 = 0;
            double FF = 0;
            double IVAL1 = 0;
            double IVAL2 = 0;
            double IVAL3 = 0;
            double IVAL4 = 0;
            double EM3 = 0;
            double EM4 = 0;
            double EM5 = 0;
            double EM6 = 0;
            double EM7 = 0;
            double EM8 = 0;
            double EM9 = 0;
            double EM11 = 0;
            double EM12 = 0;


            // numericMax works as a sentinel bound: a positive numericMax drops out of a later
            // MinOf unless every other candidate is larger, and -numericMax forces that MinOf to
            // return it.
            numericMax = AsHelper.ToDouble(999999999999L);
            doubleZero = AsHelper.ToDouble(0);
            // Since this is true, the later tests RedatingFlag == bBlendedRatesType reduce to
            // RedatingFlag being true.
            bBlendedRatesType = AsHelper.ToBool(true);
            // "01" is both the segment status that counts toward indexed layers and the tax-exempt
            // option that keeps the face amount; "03" is the option that lets the face amount
            // change in the AC2 <= FF branch.
            cStringGVALSMortality = Convert.ToString("01");
            cStringCCALPOption1 = Convert.ToString("01");
            cStringCCALPByPlan = Convert.ToString("03");
            // Both branches below assign both outputs along every path; these zero defaults stay
            // only if a NaN makes a pair of complementary comparisons both false.
            NewFundValue = doubleZero;
            NewFaceAmountUL = doubleZero;
            {
                // Each direct cast throws InvalidCastException if the stored object is not a
                // Dictionary<string, object>.
                var key_item0 = AsHelper.ItemAtIndex(ScenarioDataCollection, "BOYETPsDataCollectionKey");
                Dictionary<string, object> BOYETPs_DataCollection = (Dictionary<string, object>)key_item0;
                var key_item1 = AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
                Dictionary<string, object> ETPs_DataCollection = (Dictionary<string, object>)key_item1;
                var key_item2 = AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
                Dictionary<string, object> InputArraysCollection = (Dictionary<string, object>)key_item2;
                var key_item3 = AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
                Dictionary<string, object> SegmentsData_DataCollection = (Dictionary<string, object>)key_item3;
                var key_item4 = AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
                Dictionary<string, object> ULProductCalculationRulesMap = (Dictionary<string, object>)key_item4;
                int illus_Month
                        = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
                // The illustration month is 1-based, so month 1 reads element 0 of the per-month
                // input arrays.
                int iProjectionMonth = illus_Month - 1;
                List<string> taxExemptStrategyArray = new List<string>(AsHelper.ToInt(0));
                taxExemptStrategyArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                // The list that is used is the one stored under this key, and it must hold at
                // least illus_Month entries.
                taxExemptStrategyArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "TaxExemptStrategyArrayKey");


                // The option code for this month decides which face and fund rule applies in the
                // AC2 > FF branch, and whether the face amount may change in the AC2 <= FF branch.
                string cTaxExemptInput = Convert.ToString(AsHelper.ItemAtIndex(taxExemptStrategyArray, iProjectionMonth));
                BOY_ETP_UL_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPs_DataCollection, "BOY_ETP_UL_FAKey"));
                BOY_ETP_TERM_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPs_DataCollection, "BOY_ETP_TERM_FAKey"));
                BOY_ETP_FUND_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPs_DataCollection, "BOY_ETP_FUND_FAKey"));
                BOY_ETP_FUND_Blended_Rate
                        = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPs_DataCollection, "BOY_ETP_FUND_Blended_RateKey"));
                ETP_UL_FA_Array = new List<double?>(AsHelper.ToInt(0));
                ETP_UL_FA_Array.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                ETP_UL_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPs_DataCollection, "ETP_UL_FA_ArrayKey");


                // LINQ Sum over double? skips null entries and returns 0 for an empty list, so an
                // empty layer array adds nothing to ETP_UL_FA.
                ETP_UL_FA = (double)ETP_UL_FA_Array.Sum();
                ETP_UL_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPs_DataCollection, "ETP_UL_Blended_RateKey"));
                if (RedatingFlag == bBlendedRatesType)
                {
                    ETP_UL_Blended_Rate
                            = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPs_DataCollection, "ETP_UL_RESTART_Blended_RateKey"));
                }
                // Rounded to five places only for the test against 0.99999 below.
                round_BOY_ETP_FUND_Blended_Rate = AsHelper.ToDouble(AsHelper.Round(BOY_ETP_FUND_Blended_Rate, 5));
                ETP_TERM_FA_Array = new List<double?>(AsHelper.ToInt(0));
                ETP_TERM_FA_Array.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                ETP_TERM_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPs_DataCollection, "ETP_TERM_FA_ArrayKey");


                ETP_TERM_FA = (double)ETP_TERM_FA_Array.Sum();
                ETP_TERM_Blended_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPs_DataCollection, "ETP_TERM_Blended_RateKey"));
                if (RedatingFlag == bBlendedRatesType)
                {
                    ETP_TERM_Blended_Rate
                            = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPs_DataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
                }
                ETP_TERM_FA_DECREASE
                        = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPs_DataCollection, "ETP_TERM_FA_DECREASEKey"));
                GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
                FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                ServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
                // Taken from the segments collection, not from the scenario level like the other
                // amounts; it feeds IssueTotalFaceAmountUL2 and the EM4 cap.
                IssueAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsData_DataCollection, "IssueTotalFaceAmountULKey"));
                FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                NPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
                // The rounded NPR rates are used only to test for equality, so the divisions by
                // (FundNPRRate - NPRBlendedRateUL) run only when the two rates differ at five
                // decimals.
                round_NPRBlendedRateUL = AsHelper.ToDouble(AsHelper.Round(NPRBlendedRateUL, 5));
                FaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
                NPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
                FundNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
                round_FundNPRRate = AsHelper.ToDouble(AsHelper.Round(FundNPRRate, 5));
                PremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
                Sum_IssueAmountIndexedLayers = doubleZero;
                SegmentsGuidStrArray = new List<string>(AsHelper.ToInt(0));
                SegmentsGuidStrArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                SegmentsGuidStrArray = (List<string>)AsHelper.ItemAtIndex(SegmentsData_DataCollection, "BaseSegmentsGUIDArrayKey");


                // Adds up the indexed-layer face amounts of every base segment whose status code
                // is "01"; a segment with any other code adds nothing.
                NumSegments = SegmentsGuidStrArray.Count;
                for (iSegment = 0;
                        iSegment < NumSegments;
                        iSegment++)
                {
                    TmpSegmentGUIDStr = Convert.ToString(AsHelper.ItemAtIndex(SegmentsGuidStrArray, iSegment));
                    TmpSegmentStatusCodeKeyStr = "SegmentStatusCode_" + TmpSegmentGUIDStr;
                    TmpSegmentStatusCode
                            = Convert.ToString(AsHelper.ItemAtIndex(SegmentsData_DataCollection, TmpSegmentStatusCodeKeyStr));
                    if (TmpSegmentStatusCode == cStringGVALSMortality)
                    {
                        // Per-segment keys are built from the segment GUID string, so each "01"
                        // segment needs an IndexedLayersFaceAmountArray_ entry; for example two
                        // such segments with layers [1000, 500] and [2000] give
                        // Sum_IssueAmountIndexedLayers = 3500.
                        TmpIndexedLayersFaceAmountArrayKeyStr = "IndexedLayersFaceAmountArray_" + TmpSegmentGUIDStr;
                        TmpIndexedLayersFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
                        TmpIndexedLayersFaceAmountArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
                        TmpIndexedLayersFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsData_DataCollection, TmpIndexedLayersFaceAmountArrayKeyStr);


                        TmpSumIndexedLayersArray = (double)TmpIndexedLayersFaceAmountArray.Sum();
                        Sum_IssueAmountIndexedLayers +=TmpSumIndexedLayersArray;
                    }
                }
                // Used only as the floor for the "03" face amount in the AC2 <= FF branch.
                IssueTotalFaceAmountUL2 = IssueAmountUL + Sum_IssueAmountIndexedLayers;
                // 2/25 is 0.08, so BOY_ETP_TERM_FA 100000 with a decrease of 5000 gives FA_LMT =
                // 8000 + 5000 = 13000.
                FA_LMT = ((double)(2)/25) * BOY_ETP_TERM_FA + ETP_TERM_FA_DECREASE;
                GV_LMT = FundValue + GuaranteedCSV;
                // The UL term uses face minus fund clamped at zero, so a fund larger than the face
                // adds nothing through NPRBlendedRateUL.
                AC1 = (AsHelper.MaxOf(doubleZero, FaceAmountUL - FundValue) * NPRBlendedRateUL)
                        + FaceAmountTerm * NPRBlendedRateTerm + FundValue * FundNPRRate;
                // AC2 is never below FundValue + GuaranteedCSV, and it is the value returned under
                // AccumulationFundValueKey.
                AC2 = AsHelper.MaxOf(GV_LMT, AC1);
                // 27/25 is 1.08. With FaceAmountUL 200000, FundValue 50000, BOY_ETP_UL_FA 150000
                // and FA_LMT 13000, the bound is 1.08 × 150000 + 13000 = 175000, and
                // min(max(200000, 50000), max(200000, 175000)) = 200000, which is then multiplied
                // by the UL blended rate.
                FF1 = AsHelper.MinOf(AsHelper.MaxOf(FaceAmountUL, FundValue),
                        AsHelper.MaxOf(FaceAmountUL, ((double)(27)/25) * BOY_ETP_UL_FA + FA_LMT))
                                * ETP_UL_Blended_Rate;
                FF2 = ETP_TERM_FA * ETP_TERM_Blended_Rate;
                FF = FF1 + FF2;
                // The two branches test AC2 > FF and AC2 <= FF, so for ordinary numbers exactly
                // one of them runs.
                if (AC2 > FF)
                {
                    // IVAL1 starts as an open bound and becomes -numericMax when the term part is
                    // below GuaranteedCSV; if the rounded BOY fund rate is below 0.99999, the
                    // formula below replaces either value.
                    IVAL1 = numericMax;
                    if (ETP_TERM_FA * ETP_TERM_Blended_Rate < GuaranteedCSV)
                    {
                        IVAL1 = -1.0 * numericMax;
                    }
                    if (round_BOY_ETP_FUND_Blended_Rate < 0.99999)
                    {
                        IVAL1
                                = (ETP_TERM_FA * ETP_TERM_Blended_Rate - GuaranteedCSV) / (1.0 - ETP_UL_Blended_Rate);
                    }
                    // IVAL2 gets a real value only when FundNPRRate is at least the UL blended
                    // rate; otherwise it stays as the open bound.
                    IVAL2 = numericMax;
                    if (FundNPRRate >= ETP_UL_Blended_Rate)
                    {
                        IVAL2 = (ETP_TERM_FA * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate
                                - ETP_UL_Blended_Rate);
                    }
                    // IVAL3 and IVAL4 both use the larger of FaceAmountUL and the 1.08 ×
                    // BOY_ETP_UL_FA + FA_LMT bound; IVAL4 divides by FundNPRRate.
                    IVAL3 = AsHelper.MaxOf(FaceAmountUL, ((double)(27)/25) * BOY_ETP_UL_FA + FA_LMT) * ETP_UL_Blended_Rate
                            + ETP_TERM_FA * ETP_TERM_Blended_Rate - GuaranteedCSV;
                    IVAL4 = ((AsHelper.MaxOf(FaceAmountUL, ((double)(27)/25) * BOY_ETP_UL_FA + FA_LMT)
                            * ETP_UL_Blended_Rate) + (ETP_TERM_FA * ETP_TERM_Blended_Rate) - (FaceAmountTerm
                                    * NPRBlendedRateTerm)) / FundNPRRate;
                    // The fund candidate is the smallest of the four bounds, so any candidate
                    // still at numericMax has no effect unless all are.
                    IVAL1 = AsHelper.MinOf(AsHelper.MinOf(IVAL1, IVAL2), AsHelper.MinOf(IVAL3, IVAL4));
                    // When that candidate is at or below the current face, it is worked out again
                    // with FaceAmountUL in place of the larger face bound.
                    if (IVAL1 <= FaceAmountUL)
                    {
                        IVAL3 = FaceAmountUL * ETP_UL_Blended_Rate + ETP_TERM_FA * ETP_TERM_Blended_Rate - GuaranteedCSV;
                        IVAL4 = numericMax;
                        // With rates equal at five decimals, IVAL4 becomes -numericMax when the
                        // NPR cost exceeds the ETP amount, which forces IVAL1 down to that value;
                        // otherwise it stays at numericMax, and IVAL3 decides.
                        if ((round_NPRBlendedRateUL == round_FundNPRRate) && ((FaceAmountUL * NPRBlendedRateUL)
                                + (FaceAmountTerm * NPRBlendedRateTerm) > (FaceAmountUL * ETP_UL_Blended_Rate)
                                + (ETP_TERM_FA * ETP_TERM_Blended_Rate)))
                        {
                            IVAL4 = -1.0 * numericMax;
                        }
                        if (round_NPRBlendedRateUL != round_FundNPRRate)
                        {
                            IVAL4 = (FaceAmountUL * (ETP_UL_Blended_Rate - NPRBlendedRateUL) + ETP_TERM_FA * ETP_TERM_Blended_Rate
                                    - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate - NPRBlendedRateUL);
                        }
                        IVAL1 = AsHelper.MinOf(IVAL3, IVAL4);
                    }
                    // Option "01" keeps the face amount and sets the fund to the computed bound.
                    if (cTaxExemptInput == cStringCCALPOption1)
                    {
                        NewFaceAmountUL = FaceAmountUL;
                        NewFundValue = IVAL1;
                    }
                    if (cTaxExemptInput != cStringCCALPOption1)
                    {
                        // EM4 caps the face at the enhancement factor times the issue amount, and
                        // EM6 is the smaller of that cap and the 1.08 face bound.
                        EM3 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "EnhancementFactorFromMap"));
                        EM4 = EM3 * IssueAmountUL;
                        EM5 = ((double)(27)/25) * BOY_ETP_UL_FA + FA_LMT;
                        EM6 = AsHelper.MinOf(EM4, EM5);
                        // These two tests cover all ordinary cases between them: either the face
                        // or the fund bound already reaches EM6, and both are kept as they are.
                        if ((FaceAmountUL >= EM6) || (IVAL1 >= EM6))
                        {
                            NewFaceAmountUL = FaceAmountUL;
                            NewFundValue = IVAL1;
                        }
                        if ((FaceAmountUL < EM6) && (IVAL1 < EM6))
                        {
                            // EM7 and EM8 repeat the IVAL3 and IVAL4 formulas with EM6 used as the
                            // face amount.
                            EM7 = EM6 * ETP_UL_Blended_Rate + ETP_TERM_FA * ETP_TERM_Blended_Rate - GuaranteedCSV;
                            EM8 = numericMax;
                            if ((round_NPRBlendedRateUL == round_FundNPRRate) && ((EM6 * NPRBlendedRateUL)
                                    + (FaceAmountTerm * NPRBlendedRateTerm) > (EM6 * ETP_UL_Blended_Rate)
                                    + (ETP_TERM_FA * ETP_TERM_Blended_Rate)))
                            {
                                EM8 = -1.0 * numericMax;
                            }
                            if (round_NPRBlendedRateUL != round_FundNPRRate)
                            {
                                EM8 = (EM6 * (ETP_UL_Blended_Rate - NPRBlendedRateUL) + ETP_TERM_FA * ETP_TERM_Blended_Rate
                                        - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate - NPRBlendedRateUL);
                            }
                            EM9 = AsHelper.MinOf(EM7, EM8);
                            // If the bound at face EM6 is below the current fund, the fund drops
                            // to it and the face rises to EM6.
                            if (EM9 < FundValue)
                            {
                                NewFundValue = EM9;
                                NewFaceAmountUL = EM6;
                            }
                            // Otherwise the fund is kept, and the face is solved from the fund
                            // (the larger of EM11 and EM12), then capped at EM4.
                            if (EM9 >= FundValue)
                            {
                                NewFundValue = FundValue;
                                EM11 = (FundValue + GuaranteedCSV - ETP_TERM_FA * ETP_TERM_Blended_Rate) / ETP_UL_Blended_Rate;
                                EM12 = (FundValue * (FundNPRRate - NPRBlendedRateUL) + FaceAmountTerm
                                        * NPRBlendedRateTerm - ETP_TERM_FA * ETP_TERM_Blended_Rate)
                                        / (ETP_UL_Blended_Rate - NPRBlendedRateUL);
                                NewFaceAmountUL = AsHelper.MinOf(AsHelper.MaxOf(EM11, EM12), EM4);
                            }
                        }
                    }
                }
                if (AC2 <= FF)
                {
                    // Both bounds start open and both become -numericMax when the term part is
                    // below GuaranteedCSV; the formulas below replace them only when the rounded
                    // BOY fund rate is below 0.99999.
                    IVAL1 = numericMax;
                    IVAL2 = numericMax;
                    if (ETP_TERM_FA * ETP_TERM_Blended_Rate < GuaranteedCSV)
                    {
                        IVAL1 = -1.0 * numericMax;
                        IVAL2 = -1.0 * numericMax;
                    }
                    if (round_BOY_ETP_FUND_Blended_Rate < 0.99999)
                    {
                        IVAL1
                                = (ETP_TERM_FA * ETP_TERM_Blended_Rate - GuaranteedCSV) / (1.0 - ETP_UL_Blended_Rate);
                        IVAL2 = numericMax;
                        // Here IVAL2 needs FundNPRRate strictly above the UL blended rate;
                        // otherwise IVAL2 is set back to numericMax.
                        if (FundNPRRate > ETP_UL_Blended_Rate)
                        {
                            IVAL2 = (ETP_TERM_FA * ETP_TERM_Blended_Rate - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate
                                    - ETP_UL_Blended_Rate);
                        }
                    }
                    IVAL3 = AsHelper.MaxOf(FaceAmountUL, ((double)(27)/25) * BOY_ETP_UL_FA + FA_LMT) * ETP_UL_Blended_Rate
                            + ETP_TERM_FA * ETP_TERM_Blended_Rate - GuaranteedCSV;
                    IVAL4 = ((AsHelper.MaxOf(FaceAmountUL, ((double)(27)/25) * BOY_ETP_UL_FA + FA_LMT)
                            * ETP_UL_Blended_Rate) + (ETP_TERM_FA * ETP_TERM_Blended_Rate) - (FaceAmountTerm
                                    * NPRBlendedRateTerm)) / FundNPRRate;
                    IVAL1 = AsHelper.MinOf(AsHelper.MinOf(IVAL1, IVAL2), AsHelper.MinOf(IVAL3, IVAL4));
                    // IVAL2 keeps the four-way minimum before IVAL1 may be worked out again, and
                    // the "03" rule compares against it.
                    IVAL2 = IVAL1;
                    // Strict less-than: when IVAL1 equals FaceAmountUL, it keeps the four-way
                    // minimum.
                    if (IVAL1 < FaceAmountUL)
                    {
                        IVAL3 = FaceAmountUL * ETP_UL_Blended_Rate + ETP_TERM_FA * ETP_TERM_Blended_Rate - GuaranteedCSV;
                        IVAL4 = numericMax;
                        if ((round_NPRBlendedRateUL == round_FundNPRRate) && ((FaceAmountUL * NPRBlendedRateUL)
                                + (FaceAmountTerm * NPRBlendedRateTerm) > (FaceAmountUL * ETP_UL_Blended_Rate)
                                + (ETP_TERM_FA * ETP_TERM_Blended_Rate)))
                        {
                            IVAL4 = -1.0 * numericMax;
                        }
                        if (round_NPRBlendedRateUL != round_FundNPRRate)
                        {
                            IVAL4 = (FaceAmountUL * (ETP_UL_Blended_Rate - NPRBlendedRateUL) + ETP_TERM_FA * ETP_TERM_Blended_Rate
                                    - FaceAmountTerm * NPRBlendedRateTerm) / (FundNPRRate - NPRBlendedRateUL);
                        }
                        IVAL1 = AsHelper.MinOf(IVAL3, IVAL4);
                    }
                    // The fund grows by the service account net of premium tax, then is capped at
                    // IVAL1; for example 50000 + 1000 × (1 − 0.02) = 50980.
                    NewFundValue = FundValue + ServiceAccount * (1.0 - PremiumTaxRate);
                    NewFundValue = AsHelper.MinOf(IVAL1, NewFundValue);
                    NewFaceAmountUL = FaceAmountUL;
                    // The face changes only for option "03", and only when the cap IVAL1 was not
                    // reached; every other case keeps FaceAmountUL.
                    if ((cTaxExemptInput == cStringCCALPByPlan) && (IVAL1 > NewFundValue))
                    {
                        // When IVAL1 equals FaceAmountUL, neither inner test holds, and the face
                        // stays FaceAmountUL before the floor below.
                        if (IVAL1 > FaceAmountUL)
                        {
                            NewFaceAmountUL = doubleZero;
                        }
                        if (IVAL1 < FaceAmountUL)
                        {
                            if (NewFundValue < IVAL2)
                            {
                                NewFaceAmountUL = doubleZero;
                            }
                            if (NewFundValue >= IVAL2)
                            {
                                // The face needed for the new fund is solved two ways, through
                                // GuaranteedCSV and through the NPR rates, and the larger is kept.
                                EM3 = (NewFundValue + GuaranteedCSV - ETP_TERM_FA * ETP_TERM_Blended_Rate) / ETP_UL_Blended_Rate;
                                EM4 = ((NewFundValue * (FundNPRRate - NPRBlendedRateUL)) + (FaceAmountUL * NPRBlendedRateUL)
                                        + (FaceAmountTerm * NPRBlendedRateTerm) - (ETP_TERM_FA * ETP_TERM_Blended_Rate))
                                        / ETP_UL_Blended_Rate;
                                NewFaceAmountUL = AsHelper.MaxOf(EM3, EM4);
                            }
                        }
                        // The issue total (segment issue amount plus "01" indexed layers) is the
                        // floor, so a zero set above becomes IssueTotalFaceAmountUL2.
                        NewFaceAmountUL = AsHelper.MaxOf(IssueTotalFaceAmountUL2, NewFaceAmountUL);
                    }
                }
                // These three keys are the only results; every other value read here is left
                // unchanged in the collection.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", NewFundValue);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", NewFaceAmountUL);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", AC2);
                return ScenarioDataCollection;
            }
        }
    }
}
