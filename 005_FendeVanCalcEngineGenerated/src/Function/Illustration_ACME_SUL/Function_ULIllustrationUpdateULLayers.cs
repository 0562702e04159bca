/*
 * Maintains the face-amount layers of one universal life base segment during an illustration step.
 * A positive increase either adds to the last layer, when the segment's already-issued flag is
 * "01", or opens a new layer, when the flag is "00". A positive decrease is taken from the newest
 * layers first. Four parallel lists per segment (face amount, running NPR rate, issue age,
 * duration) are read from the segments collection, changed in step and written back at the end.
 * Opening a layer also builds that layer's NPR rate array through
 * Function_ULIllustrationGetNPRRateArray, with juvenile rates overriding the early years for young
 * attained ages.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

// USE CASE: Illustration_ACME_SUL
// LOB: UL
//FILE TYPE: Function
//SUB TYPE: ULIllustrationUpdateULLayers

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Stateless apart from the shared helper, so every call works only on the dictionaries and
    /// values passed in.
    /// </summary>
    public static class Function_ULIllustrationUpdateULLayers
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns the same ScenarioDataCollection it was given, after storing the updated segments
        /// collection back into it. Remaining_FaceAmountUL_Decrease is assigned only when
        /// FaceAmountUL_Decrease is positive. On return it holds the part of the decrease that the
        /// existing layers could not absorb, so a caller can pass the rest on elsewhere.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Double FaceAmountUL_Increase, Double FaceAmountUL_Decrease, String BaseSegmentGUID, String LayerType, ref Double Remaining_FaceAmountUL_Decrease)
        {
            Double MAX_UL_IA_VALUE = AsHelper.ToDouble(999999999999L);
            int FIRST_YEAR = AsHelper.ToInt(1);
            Double SINGLE_PREMIUM_BSM = AsHelper.ToDouble(1);
            // NO_FA doubles as the zero threshold for increases and decreases and as the fill
            // value for new NPR arrays and new running NPR entries.
            Double NO_FA = AsHelper.ToDouble(0);
            int ZERO_FA = AsHelper.ToInt(0);
            int NEW_LAYER_FLAG = AsHelper.ToInt(-1);
            Double NEW_LAYER_FLAG_DOUBLE = AsHelper.ToDouble(-1);
            String LayerCheckedIndicator = System.Convert.ToString("CHECKED");
            String LayerUnCheckedIndicator = System.Convert.ToString("UNCHECKED");
            Boolean True = AsHelper.ToBool(true);
            Boolean False = AsHelper.ToBool(false);
            // Values of the per-segment already-issued flag: "01" means a layer was opened this
            // year and further increases add to it, and "00" means the next increase opens a new
            // layer.
            String Checked = System.Convert.ToString("01");
            String Unchecked = System.Convert.ToString("00");
            int INCREMENT_BY_ONE = AsHelper.ToInt(1);
            int ZERO_INT = AsHelper.ToInt(0);
            // Marker checked on the segment-level juvenile tobacco basis; when it equals "NA", the
            // per-segment rules map supplies both the basis and the age limit.
            String NA = System.Convert.ToString("NA");
            Double PI = AsHelper.ToDouble(3.141592);
            int LAYER_RELATED_CALC = AsHelper.ToInt(2);
            // LayerType is compared with these two codes to pick the key prefix: "02" gives
            // "Exempt", "01" gives "Indexed", and any other value leaves the prefix empty.
            String ULIndex = System.Convert.ToString("01");
            String ULExempt = System.Convert.ToString("02");
            String GMPCIndex = System.Convert.ToString("01");
            String GMPCExempt = System.Convert.ToString("02");
            String NoLoad = System.Convert.ToString("01");
            String Load = System.Convert.ToString("03");
            String ShadowFundedSegment = System.Convert.ToString("01");
            String NonShadowFundedSegment = System.Convert.ToString("12");
            String ProductMasterULDeathBenefitOption1 = System.Convert.ToString("T10");
            String ProductMasterULDeathBenefitOption1_RetPrem = System.Convert.ToString("T10RPB");
            String ProductMasterULDeathBenefitOption2 = System.Convert.ToString("T15");
            String ProductMasterULDeathBenefitOption3 = System.Convert.ToString("T20");
            String ProductMasterULDeathBenefitOption4 = System.Convert.ToString("T30");
            String CalcRulesULDeathBenefitOption1 = System.Convert.ToString("01");
            String CalcRulesULDeathBenefitOption2 = System.Convert.ToString("02");
            String CalcRulesULDeathBenefitOption3 = System.Convert.ToString("03");
            String ProductMasterULAdminChargeBasisMonthly = System.Convert.ToString("01");
            String ProductMasterULAdminChargeBasisPolicy = System.Convert.ToString("03");
            String ProductMasterULAdminChargeBasisIssue = System.Convert.ToString("02");
            String ProductMasterULAdminChargeBasisDaily = System.Convert.ToString("04");
            String AccountValueCombinedBasis = System.Convert.ToString("37");
            String ChargesOnAccountValueBasisULCoupon = System.Convert.ToString("01");
            String ChargesOnAccountValueBasisULAPDBTermCoupon = System.Convert.ToString("35");
            String ChargesOnAccountValueBasisAPDBTermRider = System.Convert.ToString("20");
            String ChargesOnAccountValueBasisUlcmMonthly = System.Convert.ToString("07");
            String ChargesOnAccountValueBasisNone = System.Convert.ToString("00");
            String CalcRulesUlAdminChargeBasisMonthly = System.Convert.ToString("01");
            String CalcRulesUlAdminChargeBasisPolicy = System.Convert.ToString("02");
            String CalcRulesUlAdminChargeBasisIssue = System.Convert.ToString("01");
            String CalcRulesUlAdminChargeBasisDaily = System.Convert.ToString("02");
            String ACCProtectionMethodLDB = System.Convert.ToString("00");
            String ACCProtectionMethodMGSP = System.Convert.ToString("11");
            String ACCProtectionMethodRPB = System.Convert.ToString("10");
            String ACCProtectionMethodACC79 = System.Convert.ToString("79");
            String ACCCashValueCorridorMethodGPT = System.Convert.ToString("01");
            String ACCCashValueCorridorMethodCVCorridor = System.Convert.ToString("04");
            String ACCCashValueCorridorMethodCVat4 = System.Convert.ToString("71");
            String ACCCashValueCorridorMethodAPDBTerm = System.Convert.ToString("34");
            String TargetPremiumBasisIssueAge = System.Convert.ToString("01");
            String TargetPremiumBasisTobacco_Unisex = System.Convert.ToString("02");
            String TargetPremiumBasisTobacco_Male = System.Convert.ToString("03");
            String TargetPremiumBasisTobacco_Female = System.Convert.ToString("04");
            String TargetPremiumBasisUnisex = System.Convert.ToString("01");
            String TargetPremiumBasisMale = System.Convert.ToString("02");
            String AddBenefitSETerm = System.Convert.ToString("34");
            String AddBenefitNPT = System.Convert.ToString("300");
            String AddBenefitGSTNP = System.Convert.ToString("341");
            String AddBenefitBTNP = System.Convert.ToString("301");
            String AddBenefitGPPT = System.Convert.ToString("340");
            String AddBenefitDCTermRider = System.Convert.ToString("701");
            String AddBenefitDC10 = System.Convert.ToString("700");
            String AddBenefitTerm95TypeNP = System.Convert.ToString("3401");
            String AddBenefitAPDTermRider = System.Convert.ToString("3402");
            String AddBenefitTerm75TypeNP = System.Convert.ToString("3403");
            String AddBenefitADD = System.Convert.ToString("131");
            String AddBenefitADD_SIMR = System.Convert.ToString("137");
            String AddBenefitPYCV = System.Convert.ToString("520");
            String AddBenefitCSV_IL = System.Convert.ToString("530");
            String AddBenefitSIPWP = System.Convert.ToString("700");
            String AddBenefitSIPWP_IL = System.Convert.ToString("701");
            String YearsOfDCIndicatorClaimCertificatesRequired = System.Convert.ToString("01");
            String YearsOfDCIndicatorAnnualTemplatesRequired = System.Convert.ToString("02");
            String YearsOfDCIndicatorQuarterlyTemplatesRequired = System.Convert.ToString("01");
            String YearsOfDCIndicatorMonthlyTemplatesRequired = System.Convert.ToString("02");
            String YearsOfDCIndicatorBiweeklyTemplatesRequired = System.Convert.ToString("03");
            String YearsOfPremsLimWithNPBMethodNoneUnderFinraLimit = System.Convert.ToString("01");
            String YearsOfPremsLimWithNPBMethodLifTrakMethod = System.Convert.ToString("02");
            String FORCEFUNDIssueAgeBasis = System.Convert.ToString("01");
            String FORCEFUNDPaidUpAdditionBasis = System.Convert.ToString("02");
            String PaidUpBasis1 = System.Convert.ToString("03");
            String PaidUpBasis2 = System.Convert.ToString("04");
            String PaidUpBasis3 = System.Convert.ToString("05");
            String CorridorFactorBasisAttainedAge = System.Convert.ToString("01");
            String CorridorFactorBasisIlliniosBoy = System.Convert.ToString("02");
            String CorridorFactorBasisMaleNonSmoker = System.Convert.ToString("03");
            String CorridorFactorBasisFemaleNonSmoker = System.Convert.ToString("04");
            String MortalityCOIRateTables_TableA_03 = System.Convert.ToString("22");
            String MortalityCOIRateTables_TableS_09 = System.Convert.ToString("34");
            String MortalityCOIRateTables_C1_2015 = System.Convert.ToString("75");
            String MortalityCOIRateTables_C2_2015 = System.Convert.ToString("76");
            String MortalityCOIRateTables_C3_2015 = System.Convert.ToString("77");
            String MortalityCOIRateTables_I1_2015 = System.Convert.ToString("78");
            String MortalityCOIRateTables_FlatExtraMortality = System.Convert.ToString("08");
            String ExtraMortalityTablingOptionAsPerAnnualORLifeRates = System.Convert.ToString("80");
            String YearsOfCVIndicatorTMInForceValuationWAge100 = System.Convert.ToString("01");
            String YearsOfCVIndicatorTMInForceValuationWAge121 = System.Convert.ToString("02");
            Int32 BasePlanULFirstIndex = AsHelper.ToInt(3);
            int ULDB_OP1_Multiplier = AsHelper.ToInt(1);
            int ULDB_OP2_Multiplier = AsHelper.ToInt(2);
            // IllustrationYear is the number of years already elapsed. It is used below both to
            // drop that many leading entries from the yearly arrays and to pad that many leading
            // zeros onto a new NPR array.
            int IllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearsToIllustrateKey"));
            Double FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            Dictionary<string, object> MortalityDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "MortalityDataCollectionKey");
            Dictionary<string, object> NPRCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, "NPRCalculationRulesMapKey");
            Dictionary<string, object> ULProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            Dictionary<string, object> SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            String LayersFaceAmountArrayPrefix = String.Empty;
            String LayersRunningNPRRateArrayPrefix = String.Empty;
            String LayersIssueAgeArrayPrefix = String.Empty;
            String LayersDurationArrayPrefix = String.Empty;
            if (LayerType == ULExempt)
            {
                LayersFaceAmountArrayPrefix = System.Convert.ToString("Exempt");
            }
            if (LayerType == ULIndex)
            {
                LayersFaceAmountArrayPrefix = System.Convert.ToString("Indexed");
            }
            // Keys are prefix + list name + GUID. For example, LayerType "02" with GUID g gives
            // "ExemptLayersFaceAmountArray_g". The flag and NPR-array keys use the same prefix,
            // but the effective issue age, gender, tobacco, rating and COI keys below do not.
            String LayersFaceAmountArrayKey = LayersFaceAmountArrayPrefix + "LayersFaceAmountArray_" + BaseSegmentGUID;

            List<Double?> LayersFaceAmountArray = new List<Double?>(AsHelper.ToInt(ZERO_FA));
            LayersFaceAmountArray.AddRange(Enumerable.Repeat<double?>(new double? (NO_FA), AsHelper.ToInt(ZERO_FA)));

            // The list actually used is the one stored under the key; the zero-length list built
            // just above is replaced here. The same pattern repeats for the other three layer
            // lists.
            LayersFaceAmountArray = (List<Double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, LayersFaceAmountArrayKey);
            String LayersRunningNPRRateArrayKey = LayersFaceAmountArrayPrefix + "LayersRunningNPRRateArray_" + BaseSegmentGUID;

            List<Double?> LayersRunningNPRRateArray = new List<Double?>(AsHelper.ToInt(ZERO_FA));
            LayersRunningNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double? (NO_FA), AsHelper.ToInt(ZERO_FA)));

            LayersRunningNPRRateArray = (List<Double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, LayersRunningNPRRateArrayKey);
            String LayersIssueAgeArrayKey = LayersFaceAmountArrayPrefix + "LayersIssueAgeArray_" + BaseSegmentGUID;

            List<int?> LayersIssueAgeArray = new List<int?>(AsHelper.ToInt(ZERO_FA));
            LayersIssueAgeArray.AddRange(Enumerable.Repeat<int?>(new int? (ZERO_INT), AsHelper.ToInt(ZERO_FA)));

            LayersIssueAgeArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, LayersIssueAgeArrayKey);
            String LayersDurationArrayKey = LayersFaceAmountArrayPrefix + "LayersDurationArray_" + BaseSegmentGUID;

            List<int?> LayersDurationArray = new List<int?>(AsHelper.ToInt(ZERO_FA));
            LayersDurationArray.AddRange(Enumerable.Repeat<int?>(new int? (ZERO_INT), AsHelper.ToInt(ZERO_FA)));

            LayersDurationArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, LayersDurationArrayKey);
            String LayerAlreadyIssuedThisYearKey = LayersFaceAmountArrayPrefix + "LayerAlreadyIssuedThisYear_" + BaseSegmentGUID;
            // Convert.ToString turns a missing (null) value into an empty string, which matches
            // neither "01" nor "00". In that case an increase is not applied at all.
            String LayerAlreadyIssuedThisYear = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, LayerAlreadyIssuedThisYearKey));
            // This check must stay before the "00" branch. That branch sets the flag to "01" in
            // the local variable, and testing it afterwards would add the same increase a second
            // time onto the layer just opened.
            if (FaceAmountUL_Increase > NO_FA && LayerAlreadyIssuedThisYear == Checked)
            {
                int ArrayCount = LayersFaceAmountArray.Count;
                Double OldValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(LayersFaceAmountArray, ArrayCount - 1));
                // A top-up is added unrounded, and only the face amount changes; the layer's issue
                // age, duration and NPR array stay as they were when it was opened.
                OldValue = OldValue + FaceAmountUL_Increase;
                LayersFaceAmountArray[ArrayCount - 1] = OldValue;
            }
            // Opens a new layer and marks the flag so that later increases in the same year merge
            // into it. The flag reaches the collection only through the write-back at the end.
            if (FaceAmountUL_Increase > NO_FA && LayerAlreadyIssuedThisYear == Unchecked)
            {
                LayerAlreadyIssuedThisYear = Checked;
                // Only the face amount of a newly opened layer is rounded to two decimals.
                Double FaceAmountValue = AsHelper.ToDouble(AsHelper.Round(FaceAmountUL_Increase, 2));
                // Each of the four parallel lists gets one entry here so they keep the same
                // length. The running NPR rate and duration start at zero.
                LayersFaceAmountArray.Add(FaceAmountValue);
                LayersRunningNPRRateArray.Add(NO_FA);
                // NoOfLayers is the 1-based number of the new layer, counted after the append, and
                // it names the layer's NPR array key below.
                int NoOfLayers = LayersFaceAmountArray.Count;
                String EffIssueAgeKey = "EffIssueAge_" + BaseSegmentGUID;
                int IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeKey));
                String SegmentYearKey = "SegmentYear_" + BaseSegmentGUID;
                int SegmentYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentYearKey));
                // The layer's issue age is the segment's current attained age. For example, an
                // effective issue age of 35 with SegmentYear 10 gives a layer issued at 45.
                int AttainedAge = IssueAge + SegmentYear;
                int LayerIssueAge = AttainedAge;
                LayersIssueAgeArray.Add(LayerIssueAge);
                LayersDurationArray.Add(ZERO_INT);
                String EffGenderKey = "EffGender_" + BaseSegmentGUID;
                String Gender = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, EffGenderKey));
                String EffTobaccoPremiumBasisKey = "EffTobaccoPremiumBasis_" + BaseSegmentGUID;
                String TobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, EffTobaccoPremiumBasisKey));
                String AddExemptCOIRateArrayKey = "ExemptCOIRateArray_" + BaseSegmentGUID;

                List<Double?> ExemptCOIRateArray = new List<Double?>(AsHelper.ToInt(ZERO_FA));
                ExemptCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double? (NO_FA), AsHelper.ToInt(ZERO_FA)));

                ExemptCOIRateArray = (List<Double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, AddExemptCOIRateArrayKey);
                // Copies are taken so that trimming elapsed years below works on local lists
                // rather than on the lists stored in the collections.
                List<Double?> TempExemptCOIRateArray = AsHelper.DeepClone(ExemptCOIRateArray);
                String TableRatePercentKey = "EffPermTableRating_" + BaseSegmentGUID;
                Double TableRatePercent = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, TableRatePercentKey));

                List<int?> LifeDurationSeries = new List<int?>(AsHelper.ToInt(ZERO_INT));
                LifeDurationSeries.AddRange(Enumerable.Repeat<int?>(new int? (0), AsHelper.ToInt(ZERO_INT)));

                LifeDurationSeries = (List<int?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearDurationYearlyArrayKey");
                List<int?> TempLifeDurationSeries = AsHelper.DeepClone(LifeDurationSeries);
                String ActiveTriggerArrayKey = "SegmentActiveTriggerArray_" + BaseSegmentGUID;

                List<int?> ActiveTriggerArray = new List<int?>(AsHelper.ToInt(ZERO_INT));
                ActiveTriggerArray.AddRange(Enumerable.Repeat<int?>(new int? (0), AsHelper.ToInt(ZERO_INT)));

                ActiveTriggerArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, ActiveTriggerArrayKey);
                List<int?> TempActiveTriggerArray = AsHelper.DeepClone(ActiveTriggerArray);
                // The mortality table is chosen by gender and effective tobacco basis, using the
                // key "MortalityTableCollection_" + gender + "_" + basis.
                String GenderTobaccoTableCombinationKey = "MortalityTableCollection_" + Gender + "_" + TobaccoPremiumBasis;
                Dictionary<string, object> L_BasePlanULMortalityTable = (Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, GenderTobaccoTableCombinationKey);
                // A fixed value of 999 passed straight through to the NPR rate calculation.
                int MaxAAUsedForDB = AsHelper.ToInt(999);
                // Removes index 0 from each of the three copies once per elapsed year, so that
                // element 0 lines up with the current year. With IllustrationYear 2, the first two
                // entries of each list are dropped.
                for (int I = 0; I < IllustrationYear; I++)
                {
                    TempLifeDurationSeries = AsHelper.DeepClone(TempLifeDurationSeries);

                    AsHelper.RemoveItems<int?>(TempLifeDurationSeries, new List<int>()
                    {
                    ZERO_INT
                    });
                    TempActiveTriggerArray = AsHelper.DeepClone(TempActiveTriggerArray);

                    AsHelper.RemoveItems<int?>(TempActiveTriggerArray, new List<int>()
                    {
                    ZERO_INT
                    });
                    TempExemptCOIRateArray = AsHelper.DeepClone(TempExemptCOIRateArray);

                    AsHelper.RemoveItems<Double?>(
                        TempExemptCOIRateArray, new List<int>()
                        {
                            ZERO_INT
                        });

                }
                // The target length comes from GetMinLength over an array that holds only this one
                // list.
                AsHelper.Resize<int?>(ref TempLifeDurationSeries, AsHelper.GetMinLength(
                    new System.Collections.IList[] {
                        TempLifeDurationSeries}));
                // Rebases the remaining durations to the current year. With IllustrationYear 2,
                // the remaining values 3, 4, 5 become 1, 2, 3. Each entry must be non-null, since
                // .Value is read.
                for (int i = 0; i < TempLifeDurationSeries.Count; i++)
                {
                    TempLifeDurationSeries[i] = TempLifeDurationSeries[i].Value - IllustrationYear;
                }
                // The NPR array length runs up to attained age 116, so a layer issued at 45 gets
                // 71 slots. The 100-based count is what is passed to the rate calculation.
                int BaseUlAttainedAgeLimitForNpr = 116 - AttainedAge;
                int BaseModelVarAttainedAgeLimitForNpr = 100 - AttainedAge;
                // Pre-filled with zeros to the full 116-based length and passed by ref, so any
                // slot that Function_ULIllustrationGetNPRRateArray does not set stays zero.
                List<Double?> LayerCurrentNPRRate = new List<Double?>(AsHelper.ToInt(BaseUlAttainedAgeLimitForNpr));
                LayerCurrentNPRRate.AddRange(Enumerable.Repeat<double?>(new double? (NO_FA), AsHelper.ToInt(BaseUlAttainedAgeLimitForNpr)));
                String status = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx,ZERO_INT, BaseModelVarAttainedAgeLimitForNpr, AttainedAge, MaxAAUsedForDB, TableRatePercent, NPRCalculationRulesMap, ULProductCalculationRulesMap, L_BasePlanULMortalityTable, TempLifeDurationSeries, TempActiveTriggerArray, TempExemptCOIRateArray, ref LayerCurrentNPRRate);
                int JuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
                // Juvenile override: only when the layer's attained age is below the product's
                // juvenile issue-age limit, read from the UL product rules map.
                if (AttainedAge < JuvenileIssueAgeLimit)
                {
                    String JuvenileAddExemptCOIRateArrayKey = "JuvenileExemptCOIRateArray_" + BaseSegmentGUID;

                    List<Double?> JuvenileExemptCOIRateArray = new List<Double?>(AsHelper.ToInt(ZERO_FA));
                    JuvenileExemptCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double? (NO_FA), AsHelper.ToInt(ZERO_FA)));

                    JuvenileExemptCOIRateArray = (List<Double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, JuvenileAddExemptCOIRateArrayKey);
                    // The juvenile COI rates are copied and trimmed by IllustrationYear in the
                    // same way as the adult COI copy, so both NPR calls see arrays aligned to the
                    // current year.
                    List<Double?> TempJuvenileExemptCOIRateArray = AsHelper.DeepClone(JuvenileExemptCOIRateArray);
                    for (int I = 0; I < IllustrationYear; I++)
                    {
                        TempJuvenileExemptCOIRateArray = AsHelper.DeepClone(TempJuvenileExemptCOIRateArray);

                        AsHelper.RemoveItems<Double?>(
                            TempJuvenileExemptCOIRateArray, new List<int>()
                            {
                    ZERO_INT
                            });
                    }
                    String BaseJuvenileTobaccoForNPR = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
                    int BaseJuvenileAttainedAgeLimitForNPR = 0;
                    // The segment-level juvenile basis wins when it is set. Its age limit is then
                    // read from the same collection, and the segment rules map is consulted only
                    // for "NA".
                    if (BaseJuvenileTobaccoForNPR != NA)
                    {
                        BaseJuvenileAttainedAgeLimitForNPR = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForNPRKey"));
                    }
                    if (BaseJuvenileTobaccoForNPR == NA)
                    {
                        String MapName = "ULSegmentCalculationRulesMap_" + BaseSegmentGUID;
                        Dictionary<string, object> UlSegmentCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, MapName);
                        BaseJuvenileTobaccoForNPR = System.Convert.ToString(AsHelper.ItemAtIndex(UlSegmentCalculationRulesMap, "JuvenileTobaccoForNPRFromMap"));
                        BaseJuvenileAttainedAgeLimitForNPR = AsHelper.ToInt(AsHelper.ItemAtIndex(UlSegmentCalculationRulesMap, "JuvenileAttainedAgeLimitForNPRFromMap"));
                    }
                    String GenderTobaccoTableCombinationKey1 = "MortalityTableCollection_" + Gender + "_" + BaseJuvenileTobaccoForNPR;
                    Dictionary<string, object> BaseULJuvenileMortalityTable = (Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, GenderTobaccoTableCombinationKey1);
                    // A separate zero-filled buffer of the same length, filled by a second NPR
                    // call that differs from the first only in the mortality table and the COI
                    // array.
                    List<Double?> LayerJuvenileNPRRate = new List<Double?>(AsHelper.ToInt(BaseUlAttainedAgeLimitForNpr));
                    LayerJuvenileNPRRate.AddRange(Enumerable.Repeat<double?>(new double? (NO_FA), AsHelper.ToInt(BaseUlAttainedAgeLimitForNpr)));
                    String status1 = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx,ZERO_INT, BaseModelVarAttainedAgeLimitForNpr, AttainedAge, MaxAAUsedForDB, TableRatePercent, NPRCalculationRulesMap, ULProductCalculationRulesMap, BaseULJuvenileMortalityTable, TempLifeDurationSeries, TempActiveTriggerArray, TempJuvenileExemptCOIRateArray, ref LayerJuvenileNPRRate);

                    // Only the years before the juvenile limit are overwritten, minus one more.
                    // With a limit of 18 and attained age 10, durations 0 to 6 (ages 10 to 16)
                    // take juvenile rates. When the limit is at most AttainedAge + 1, nothing is
                    // overwritten.
                    int NoOfNPRYears = BaseJuvenileAttainedAgeLimitForNPR - AttainedAge - 1;
                    for (int I1 = 0; I1 < NoOfNPRYears; I1++)
                    {
                        int Duration = I1;
                        Double NPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(LayerJuvenileNPRRate, Duration));
                        LayerCurrentNPRRate[Duration] = NPRRate;
                    }
                }
                // Inserts one leading zero per elapsed year, so the layer's NPR array is indexed
                // by illustration year from the start. With IllustrationYear 3, slots 0 to 2 are
                // zero and the first rate sits at slot 3.
                for (int I = 0; I < IllustrationYear; I++)
                {
                    LayerCurrentNPRRate = AsHelper.DeepClone(LayerCurrentNPRRate);

                    AsHelper.InsertItemAt(LayerCurrentNPRRate, ZERO_INT, NO_FA);
                }
                // For example, the second Exempt layer of segment g is stored as
                // "ExemptNPRRateArray_g_Layer_2". This is the only write for the new layer that
                // happens inside this branch; the four lists are saved at the end.
                String NewNpRrateArrayKey = LayersFaceAmountArrayPrefix + "NPRRateArray_" + BaseSegmentGUID + "_Layer_" + AsHelper.ToText(NoOfLayers);
                AsHelper.CollectionSetValue(SegmentsDataCollection, NewNpRrateArrayKey, LayerCurrentNPRRate);

            }
            // The decrease runs after any increase, so a layer opened in this same call is the
            // first one it reaches.
            if (FaceAmountUL_Decrease > NO_FA)
            {
                // The full decrease starts as the remainder and is used up layer by layer.
                Remaining_FaceAmountUL_Decrease = FaceAmountUL_Decrease;
                int CurrentLayers = LayersFaceAmountArray.Count;
                Double FaceAmountDecreased = 0;
                for (int L = 0; L < CurrentLayers; L++)
                {
                    int Layer = L;
                    // Walks the layers newest first. Because a layer is removed only at the
                    // highest remaining index, the LifoLayer indices computed from the starting
                    // count stay valid as lists shrink.
                    int LifoLayer = (CurrentLayers - 1) - Layer;
                    Double LayerFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LayersFaceAmountArray, LifoLayer));
                    // A layer no larger than the remainder is removed from all four lists at the
                    // same index, so they stay parallel. An exact match also takes this path,
                    // which leaves a remainder of zero and ends the loop.
                    if (Remaining_FaceAmountUL_Decrease >= LayerFaceAmount)
                    {
                        FaceAmountDecreased = LayerFaceAmount;
                        // Each list is replaced by the helper's clone before an item is removed,
                        // so the final writes store whichever lists these variables now hold.
                        LayersFaceAmountArray = AsHelper.DeepClone(LayersFaceAmountArray);

                        AsHelper.RemoveItems<Double?>(
                            LayersFaceAmountArray, new List<int>()
                            {
                    LifoLayer
                            });
                        LayersRunningNPRRateArray = AsHelper.DeepClone(LayersRunningNPRRateArray);

                        AsHelper.RemoveItems<Double?>(
                            LayersRunningNPRRateArray, new List<int>()
                            {
                    LifoLayer
                            });
                        LayersIssueAgeArray = AsHelper.DeepClone(LayersIssueAgeArray);

                        AsHelper.RemoveItems<int?>(
                            LayersIssueAgeArray, new List<int>()
                            {
                    LifoLayer
                            });
                        LayersDurationArray = AsHelper.DeepClone(LayersDurationArray);

                        AsHelper.RemoveItems<int?>(
                            LayersDurationArray, new List<int>()
                            {
                    LifoLayer
                            });
                    }
                    // Compares against the face amount read before any removal, so at most one of
                    // the two branches runs for a layer. A partial decrease only lowers the face
                    // amount; the layer's other entries stay as they were.
                    if (Remaining_FaceAmountUL_Decrease < LayerFaceAmount)
                    {
                        LayerFaceAmount = LayerFaceAmount - Remaining_FaceAmountUL_Decrease;
                        FaceAmountDecreased = Remaining_FaceAmountUL_Decrease;
                        LayersFaceAmountArray[LifoLayer] = LayerFaceAmount;
                    }
                    // Example: with layers [100000, 50000, 25000] and a decrease of 60000, the
                    // newest layer is removed (35000 left), and the middle layer drops to 15000
                    // with nothing left, giving [100000, 15000].
                    Remaining_FaceAmountUL_Decrease = Remaining_FaceAmountUL_Decrease - FaceAmountDecreased;
                    // The loop stops as soon as the decrease is used up. If every layer is
                    // consumed first, the loop ends on its own and the positive remainder goes
                    // back to the caller.
                    if (Remaining_FaceAmountUL_Decrease == NO_FA)
                    {
                        break;
                    }
                }
            }
            // All changes are persisted here, including the flag and any cloned lists. Only the
            // four layer lists are trimmed by a decrease; the per-layer NPR arrays stored under
            // "_Layer_" keys are left in the collection.
            AsHelper.CollectionSetValue(SegmentsDataCollection, LayerAlreadyIssuedThisYearKey, LayerAlreadyIssuedThisYear);
            AsHelper.CollectionSetValue(SegmentsDataCollection, LayersFaceAmountArrayKey, LayersFaceAmountArray);
            AsHelper.CollectionSetValue(SegmentsDataCollection, LayersRunningNPRRateArrayKey, LayersRunningNPRRateArray);
            AsHelper.CollectionSetValue(SegmentsDataCollection, LayersIssueAgeArrayKey, LayersIssueAgeArray);
            AsHelper.CollectionSetValue(SegmentsDataCollection, LayersDurationArrayKey, LayersDurationArray);
            // Stores the segments collection back under its scenario key, then hands back the
            // scenario collection itself.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
            return ScenarioDataCollection;
        }
    }
}
