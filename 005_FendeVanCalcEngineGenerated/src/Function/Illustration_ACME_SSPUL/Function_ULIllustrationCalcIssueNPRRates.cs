/*
 * Computes issue NPR rate arrays for every base and term segment of a UL illustration and writes
 * them back into the segment data collection. For each segment GUID, Execute reads the product
 * code, issue age, gender, tobacco basis, COI rates and mortality table. It then either copies the
 * shared NSP rate array, when the COI rates sum to zero, or fills a zero-initialized array through
 * Function_ULIllustrationGetNPRRateArray. Juvenile issues get a second array, built from juvenile
 * COI and mortality data, whose leading entries replace the main ones. An election trigger makes
 * NSP rates replace entries from the trigger year on, and a single fund NPR rate array is then
 * built from the NSP rates and a per-unit value.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ninject;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    /// <summary>
    /// Holds no state of its own apart from the helper below, so each call to Execute works only on
    /// the dictionaries it is given.
    /// </summary>
    public static class Function_ULIllustrationCalcIssueNPRRates {
        //Get variables from ninject container
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
        
        /// <summary>
        /// Reads segment, mortality and rules data from IllustrationInputDataCollection, writes the
        /// per-segment and fund NPR arrays into its SegmentsDataCollection entry, and returns the
        /// same dictionary instance it received.
        /// </summary>
        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection) {
            double maxCalculatedIssueNPRRate = AsHelper.ToDouble(999999999999L);
            // triggerValue is the entry searched for in the election trigger list, and oneValue is
            // what the converted Exists result must equal for the NSP override to run.
            int triggerValue = AsHelper.ToInt(1);
            // fundUnit seeds every entry of the default fund NPR array, so a period certain death
            // benefit option leaves a list of 1.0 values.
            double fundUnit = AsHelper.ToDouble(1);
            double zero = AsHelper.ToDouble(0);
            int emptyValue = AsHelper.ToInt(0);
            int negOne = AsHelper.ToInt(-1);
            double negVal = AsHelper.ToDouble(-1);
            // Of these codes, the shown logic compares against uiCheckbox_True, notApplicable,
            // ucSegFundProcessingType, AP_Universal, SPUL_APBFlag_var_band and
            // ucDB_Option_Period_Certain.
            string checkedFlag = System.Convert.ToString("CHECKED");
            string uncheckedFlag = System.Convert.ToString("UNCHECKED");
            bool uiCheckbox_True = AsHelper.ToBool(true);
            bool uiCheckbox_False = AsHelper.ToBool(false);
            string multilifeStr = System.Convert.ToString("01");
            string jointlifeStr = System.Convert.ToString("00");
            int oneValue = AsHelper.ToInt(1);
            int zeroValue = AsHelper.ToInt(0);
            string notApplicable = System.Convert.ToString("NA");
            double pieVal = AsHelper.ToDouble(3.141592);
            int twoValue = AsHelper.ToInt(2);
            string singleAnnuityStr = System.Convert.ToString("01");
            string jointAnnuityStr = System.Convert.ToString("02");
            string curValSingleAnnuityStr = System.Convert.ToString("01");
            string curValJointAnnuityStr = System.Convert.ToString("02");
            string genderBlendingStr = System.Convert.ToString("01");
            string genderBlendNotOverriddenByJointStr = System.Convert.ToString("03");
            string policyPacesPremiumRateStr = System.Convert.ToString("01");
            string tenAnnualPremiumMaturityRateStr = System.Convert.ToString("12");
            string grossPremiumCalculationStr = System.Convert.ToString("T10");
            string grossPremiumCalculationWithRPUBenefitStr = System.Convert.ToString("T10RPB");
            string ulGrossPremiumCalculationStr = System.Convert.ToString("T15");
            string ulGrossPremiumCalculationTargetSolveStr = System.Convert.ToString("T20");
            string mixedGrossPremiumCalculationStr = System.Convert.ToString("T30");
            string enhancedCOICalculationStr = System.Convert.ToString("01");
            string standardCOICalculationStr = System.Convert.ToString("02");
            string termCOIVBTCalculationStr = System.Convert.ToString("03");
            string coiWithTotalDeathPosedImmediateDeathStr = System.Convert.ToString("01");
            string termCOICalculationStr = System.Convert.ToString("03");
            string standardCOICalculationWithdrawalsStr = System.Convert.ToString("02");
            string universalCOICalculationStr = System.Convert.ToString("04");
            string profiledSurrenderFeeVectorCalculationStr = System.Convert.ToString("37");
            string offSetCOICalculationTypeStr = System.Convert.ToString("01");
            string safeguardCOICalculationStr = System.Convert.ToString("35");
            string shadowRateBasisCOICalculationStr = System.Convert.ToString("20");
            string noDataFilesStr = System.Convert.ToString("07");
            string reservationOfRightsStr = System.Convert.ToString("00");
            string S100CompANBCalculationStr = System.Convert.ToString("01");
            string S100CompExtendedANBCalculationStr = System.Convert.ToString("02");
            string curValRateBasisStr = System.Convert.ToString("01");
            string guarValRateBasisStr = System.Convert.ToString("02");
            string UI_IA_DollarAmount = System.Convert.ToString("00");
            string UI_IA_Percent = System.Convert.ToString("11");
            string UI_IA_Percent_PreventIA_Any_Year_With_Premium = System.Convert.ToString("10");
            string ValuesDefiningHomogeneousCelsCode1 = System.Convert.ToString("79");
            string ApplicableValue = System.Convert.ToString("01");
            string NonApplicableValue = System.Convert.ToString("04");
            string ErrorValue = System.Convert.ToString("71");
            string APB24Value = System.Convert.ToString("34");
            string AnnualType = System.Convert.ToString("01");
            string AdjustedType = System.Convert.ToString("02");
            string MonthlyType = System.Convert.ToString("03");
            string AdjustedPlusMonthlyType = System.Convert.ToString("04");
            string NotApplicableInputArray = System.Convert.ToString("01");
            string NotApplicableOutputArray = System.Convert.ToString("02");
            string Input34 = System.Convert.ToString("34");
            string CelsArrayChangedToNoAPB24 = System.Convert.ToString("300");
            string CelsArrayChangedToAPB24 = System.Convert.ToString("341");
            string CelsArrayChangedToNotApplicable = System.Convert.ToString("301");
            string CelsArrayChangedToNoAPB24RPB = System.Convert.ToString("340");
            string ErrorValueChangedToNonApplicable = System.Convert.ToString("701");
            string ErrorValueChangedToNotApplicable = System.Convert.ToString("700");
            string ApplyCAP = System.Convert.ToString("3401");
            string NotApplicableMono = System.Convert.ToString("3402");
            string ApplyAPB24 = System.Convert.ToString("3403");
            string ValuesDefiningHomogeneousCelsCode2 = System.Convert.ToString("131");
            string ValuesDefiningHomogeneousCelsCode3 = System.Convert.ToString("137");
            string ULEnumCelsSwitchValue1 = System.Convert.ToString("520");
            string ULEnumCelsSwitchValue2 = System.Convert.ToString("530");
            string ValueChangedFromErrorValueToNonApplicable = System.Convert.ToString("700");
            string ValueChangedFromErrorValueToNotApplicable = System.Convert.ToString("701");
            string Default = System.Convert.ToString("01");
            string Percent = System.Convert.ToString("02");
            string ULEnum_APB23_MinMaxType_Partial_Intermediate_Full = System.Convert.ToString("01");
            string ULEnum_APB23_MinMaxType_Linear = System.Convert.ToString("02");
            string ULEnum_APB23_MinMaxType_Interpolated = System.Convert.ToString("03");
            string PF_None_Done = System.Convert.ToString("01");
            string PF_Annual_Adjusted = System.Convert.ToString("02");
            string FundProcessingType_Unitized = System.Convert.ToString("01");
            string FundProcessingType_Banked = System.Convert.ToString("02");
            string FundProcessingType_Cashed = System.Convert.ToString("03");
            string FundProcessingType_UnitizedAndCashed = System.Convert.ToString("04");
            string ucDB_Option_Period_Certain = System.Convert.ToString("05");
            string IIO31Year = System.Convert.ToString("01");
            string IIO31Birthday = System.Convert.ToString("02");
            string IIO31Anniversary = System.Convert.ToString("03");
            string ucSegFundProcessingType = System.Convert.ToString("04");
            string UIIIAPaymentChange_DA_And_No_DB1 = System.Convert.ToString("22");
            string MortalityCalcYear = System.Convert.ToString("34");
            string ULEnumValuesDefiningHomogeneousCels10EquivalentANT14Format = System.Convert.ToString("75");
            string ULEnumValuesDefiningHomogeneousCels5EquivalentANT14Format = System.Convert.ToString("76");
            string ULEnumValuesDefiningHomogeneousCels25EquivalentANT14Format = System.Convert.ToString("77");
            string ULEnumValuesDefiningHomogeneousCels0EquivalentANT14Format = System.Convert.ToString("78");
            string AP_Universal = System.Convert.ToString("08");
            string SPUL_APBFlag_var_band = System.Convert.ToString("80");
            string IIO31AnnualBySegment = System.Convert.ToString("01");
            string IIO31MonthlyBySegment = System.Convert.ToString("02");
            int NumPremiumVals = AsHelper.ToInt(3);
            int empty = AsHelper.ToInt(1);
            int reversal = AsHelper.ToInt(2);
            string Any_Year_With_No_Premium = System.Convert.ToString("01");
            string Any_Year_With_Premium = System.Convert.ToString("02");
            NotApplicableInputArray = System.Convert.ToString("01");
            NotApplicableOutputArray = System.Convert.ToString("02");
            string tobaccoSame = System.Convert.ToString("01");
            string tobaccoNonSame = System.Convert.ToString("02");
            
            // This count sets the length of the default fund NPR array and is passed to
            // Function_ULIllustrationGetNPRRateArray for each segment.
            int MONYAMT=AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            Dictionary<string, object> SegmentsDataCollection=(Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
            Dictionary<string, object> MortalityDataCollection=(Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MortalityDataCollectionKey");
            // The NPR rules map sits inside the mortality collection, not at the top level, and
            // supplies the per-unit divisor used for the fund array at the end.
            Dictionary<string, object> npRCalculationRulesMap=(Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, "NPRCalculationRulesMapKey");
            Dictionary<string, object> ulProductCalculationRulesMap=(Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
            List<string> BaseSegmentsGUIDArray=new List<string> (AsHelper.ToInt(0));BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            // The empty list built on the line above is replaced at once by the stored list, so
            // the stored list's contents are what count.
            BaseSegmentsGUIDArray=(List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            List<string> TermSegmentsGUIDArray=new List<string> (AsHelper.ToInt(0));TermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            TermSegmentsGUIDArray=(List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "TermSegmentsGUIDArrayKey");
            // Base GUIDs come first, followed by term GUIDs, and the loop processes segments in
            // that order.
            List<string> AllSegmentsGUIDArray=new List<string>(BaseSegmentsGUIDArray);AsHelper.AppendTo(ref AllSegmentsGUIDArray,TermSegmentsGUIDArray);
            int juvenileIssueAgeLimitFromMap=AsHelper.ToInt(AsHelper.ItemAtIndex(ulProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
            int numAllSegs=AllSegmentsGUIDArray.Count;
            // Declared outside the loop, so it keeps the value set by the most recent segment
            // whose COI total was positive; the juvenile and election steps read that value.
            int ageDiff = 0;
            // Also shared across iterations and reassigned by the zero-total or positive-total
            // branch. If the sum is negative, neither branch runs and the list from the previous
            // segment carries over.
            List<double?> tempCombinedCalculatedNPRRateArray = new List<double?>();
            List<double?> juvenileTempCombinedCalculatedNPRRateArray = new List<double?>();
            int seg = AsHelper.ToInt(0);
            for (; seg < numAllSegs; seg ++) {
                int val = seg;
                string currGUID=System.Convert.ToString(AsHelper.ItemAtIndex(AllSegmentsGUIDArray, val));
                // Every per-segment value is found by appending the GUID to a fixed prefix, so all
                // of these keys must exist in SegmentsDataCollection for each GUID in the combined
                // list.
                string nPRCalcRuleSegmentKeyName="ULSegmentCalculationRulesMap_"+currGUID+"";
                Dictionary<string, object> nPRSegmentCalculationRulesMap=(Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, nPRCalcRuleSegmentKeyName);
                string currProductCode="SegmentProductCode_"+currGUID+"";
                string productCode=System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, currProductCode));
                string effIssueAge="EffIssueAge_"+currGUID+"";
                int issueAge=AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, effIssueAge));
                string effGender="EffGender_"+currGUID+"";
                string gender=System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, effGender));
                string effTobacco="EffTobaccoPremiumBasis_"+currGUID+"";
                string tobacco=System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, effTobacco));
                // A juvenile issue on a ucSegFundProcessingType product with the limited pay flag
                // set uses the base juvenile tobacco basis to pick its mortality table.
                if ((issueAge<juvenileIssueAgeLimitFromMap && productCode==ucSegFundProcessingType)) {
                    // LimitedPayFlagKey is a single collection-wide value, not a per-GUID one, so
                    // the same flag applies to every segment.
                    bool limitedPayFlag=AsHelper.ToBool(AsHelper.ItemAtIndex(SegmentsDataCollection, "LimitedPayFlagKey"));
                    if (limitedPayFlag==uiCheckbox_True) {
                        tobacco=System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
                    }
                }
                // The mortality table key joins gender and tobacco with underscores, so both
                // strings must match the stored key spelling exactly.
                string currMortTable="MortalityTableCollection_"+gender+"_"+tobacco+"";
                Dictionary<string, object> mortTableCollection=(Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, currMortTable);
                string segActiveTriggerArrayName="SegmentActiveTriggerArray_"+currGUID+"";
                List<int?> activeTriggerArray=new List<int?> (AsHelper.ToInt(0));activeTriggerArray.AddRange(Enumerable.Repeat<int?>(emptyValue, AsHelper.ToInt(0)));
                activeTriggerArray=(List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, segActiveTriggerArrayName);
                int maximumPaidUpAgeFromMap=AsHelper.ToInt(AsHelper.ItemAtIndex(nPRSegmentCalculationRulesMap, "MaximumPaidUpAgeFromMap"));
                // For the ucSegFundProcessingType product code, the paid-up age from the segment
                // rules map is always replaced with 999 before the NPR calculation.
                if (productCode==ucSegFundProcessingType) {
                    maximumPaidUpAgeFromMap=AsHelper.ToInt(999);
                }
                string cOICalculationTypeFromMap=System.Convert.ToString(AsHelper.ItemAtIndex(nPRSegmentCalculationRulesMap, "COICalculationTypeFromMap"));
                string coiRateArrayName="COIRateArray_"+currGUID+"";
                List<double?> coiRateArray=new List<double?> (AsHelper.ToInt(0));coiRateArray.AddRange(Enumerable.Repeat<double?>(zero, AsHelper.ToInt(0)));
                coiRateArray=(List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, coiRateArrayName);
                // Only origCoiRateArray, the DeepClone result, is adjusted and passed on below.
                // This method never writes to coiRateArray itself.
                List<double?> origCoiRateArray=AsHelper.DeepClone<double?>(coiRateArray);
                // For these two product codes, each COI rate is cut by 2 percent and rounded to
                // two places. For example, 1.50 becomes 1.50 × 0.98 = 1.47.
                if ((productCode==AP_Universal || productCode==SPUL_APBFlag_var_band)) {
                    double reducedCOI=0.02;
                    AsHelper.Resize<double?>(ref origCoiRateArray, AsHelper.GetMinLength(origCoiRateArray));
                    for (int i = 0; i < origCoiRateArray.Count; i++) {
                        // .Value throws InvalidOperationException if any element left after the
                        // resize is null.
                        origCoiRateArray[i] = AsHelper.Round(origCoiRateArray[i].Value*( 1 - reducedCOI ) , 2 );
                    }
                }
                List<int?> rpuElectionTriggerArray=new List<int?> (AsHelper.ToInt(0));rpuElectionTriggerArray.AddRange(Enumerable.Repeat<int?>(emptyValue, AsHelper.ToInt(0)));
                // Despite its local name, this list is read from YearDurationYearlyArrayKey and is
                // passed to the NPR calculation as-is.
                rpuElectionTriggerArray=(List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationYearlyArrayKey");
                string permTableRatingKeyName="EffPermTableRating_"+currGUID+"";
                double permTableRating=AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, permTableRatingKeyName));
                // Enumerable.Sum over nullable doubles skips nulls and returns 0 for an empty
                // list, so an empty COI array takes the zero-total branch.
                double totalCoiRateArray=(double)origCoiRateArray.Sum().Value;
                // With no COI rates at all, the segment's NPR rates are simply a copy of the
                // illustration-wide NSP rate array.
                if (totalCoiRateArray==zero) {
                    List<double?> nSPRateArray=new List<double?> (AsHelper.ToInt(0));nSPRateArray.AddRange(Enumerable.Repeat<double?>(zero, AsHelper.ToInt(0)));
                    nSPRateArray=(List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
                    tempCombinedCalculatedNPRRateArray=AsHelper.DeepClone<double?>(nSPRateArray);
                }
                if (totalCoiRateArray>zero) {
                    // The array covers ages from issue up to 116. For example, issue age 35 gives
                    // 81 entries, all set to zero before the call fills them through the ref
                    // parameter.
                    ageDiff=116-issueAge;
                    tempCombinedCalculatedNPRRateArray=new List<double?> (AsHelper.ToInt(ageDiff));tempCombinedCalculatedNPRRateArray.AddRange(Enumerable.Repeat<double?>(zero, AsHelper.ToInt(ageDiff)));
                    string result=Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, emptyValue, MONYAMT, issueAge, maximumPaidUpAgeFromMap, permTableRating, npRCalculationRulesMap, ulProductCalculationRulesMap, mortTableCollection, rpuElectionTriggerArray, activeTriggerArray, origCoiRateArray, ref tempCombinedCalculatedNPRRateArray);
                }
                // Juvenile segments build a second NPR array from juvenile COI rates and a
                // juvenile mortality table, then splice its early years into the main array.
                if (issueAge<juvenileIssueAgeLimitFromMap) {
                    string juvenileTobaccoForNPRFromMap=System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
                    // The base juvenile tobacco value is used only for the ucSegFundProcessingType
                    // product and only when it is not NA. Otherwise the segment rules map's
                    // juvenile tobacco basis is used.
                    if (((juvenileTobaccoForNPRFromMap==notApplicable) || (productCode!=ucSegFundProcessingType))) {
                        juvenileTobaccoForNPRFromMap=System.Convert.ToString(AsHelper.ItemAtIndex(nPRSegmentCalculationRulesMap, "JuvenileTobaccoForNPRFromMap"));
                    }
                    int juvenileAttainedAgeLimitFromMap=AsHelper.ToInt(AsHelper.ItemAtIndex(nPRSegmentCalculationRulesMap, "JuvenileAttainedAgeLimitFromMap"));
                    currMortTable="MortalityTableCollection_"+gender+"_"+juvenileTobaccoForNPRFromMap+"";
                    Dictionary<string, object> juvenileMortTableCollection=(Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, currMortTable);
                    string juvenileCoiRateArrayName="JuvenileCOIRateArray_"+currGUID+"";
                    List<double?> juvenileCoiRateArray=new List<double?> (AsHelper.ToInt(0));juvenileCoiRateArray.AddRange(Enumerable.Repeat<double?>(zero, AsHelper.ToInt(0)));
                    juvenileCoiRateArray=(List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, juvenileCoiRateArrayName);
                    List<double?> origJuvenileCoiRateArray=AsHelper.DeepClone<double?>(juvenileCoiRateArray);
                    if ((productCode==AP_Universal || productCode==SPUL_APBFlag_var_band)) {
                        double reducedCOI=0.02;
                        // Applies the same 2 percent reduction and two-place rounding as the main
                        // COI rates, for the same two product codes.
                        AsHelper.Resize<double?>(ref origJuvenileCoiRateArray, AsHelper.GetMinLength(origJuvenileCoiRateArray));
                        for (int i = 0; i < origJuvenileCoiRateArray.Count; i++) {
                            origJuvenileCoiRateArray[i] = AsHelper.Round(origJuvenileCoiRateArray[i].Value*( 1 - reducedCOI ) , 2 );
                        }
                    }
                    totalCoiRateArray=(double)origJuvenileCoiRateArray.Sum().Value;
                    if (totalCoiRateArray==zero) {
                        List<double?> nSPRateArray=new List<double?> (AsHelper.ToInt(0));nSPRateArray.AddRange(Enumerable.Repeat<double?>(zero, AsHelper.ToInt(0)));
                        nSPRateArray=(List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
                        juvenileTempCombinedCalculatedNPRRateArray=AsHelper.DeepClone<double?>(nSPRateArray);
                    }
                    if (totalCoiRateArray>zero) {
                        // Reuses ageDiff from the main path rather than recomputing it, so the
                        // juvenile array has the same length as the main array built for this
                        // segment.
                        juvenileTempCombinedCalculatedNPRRateArray=new List<double?> (AsHelper.ToInt(ageDiff));juvenileTempCombinedCalculatedNPRRateArray.AddRange(Enumerable.Repeat<double?>(zero, AsHelper.ToInt(ageDiff)));
                        string result=Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, emptyValue, MONYAMT, issueAge, maximumPaidUpAgeFromMap, permTableRating, npRCalculationRulesMap, ulProductCalculationRulesMap, juvenileMortTableCollection, rpuElectionTriggerArray, activeTriggerArray, origJuvenileCoiRateArray, ref juvenileTempCombinedCalculatedNPRRateArray);
                    }
                    // Counts how many leading years take juvenile rates. For example, an attained
                    // age limit of 18 and issue age 5 give 18 − 5 − 1 = 12, so indexes 0 to 11 are
                    // overwritten. A limit at or below issueAge + 1 overwrites nothing.
                    int juvenileEndAgeLimit=juvenileAttainedAgeLimitFromMap-issueAge-oneValue;
                    for (int ageIndex = 0; ageIndex < juvenileEndAgeLimit; ageIndex++) {
                        int i=ageIndex;
                        double newValue=AsHelper.ToDouble(AsHelper.ItemAtIndex(juvenileTempCombinedCalculatedNPRRateArray, i));
                        // Writing by index needs the main array to have at least
                        // juvenileEndAgeLimit entries; ArgumentOutOfRangeException is thrown
                        // otherwise.
                        tempCombinedCalculatedNPRRateArray[i]=newValue;
                    }
                }
                List<int?> elecFundChangeArray=new List<int?> (AsHelper.ToInt(0));elecFundChangeArray.AddRange(Enumerable.Repeat<int?>(emptyValue, AsHelper.ToInt(0)));
                // Despite the local name, this reads the list stored under
                // RPUElectionTriggerArrayKey.
                elecFundChangeArray=(List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "RPUElectionTriggerArrayKey");
                // When the trigger value appears anywhere in the list, NSP rates replace the
                // segment's NPR rates from the trigger's year onward.
                int elecFundChangeTriggerExists=AsHelper.ToInt(AsHelper.Exists(elecFundChangeArray, triggerValue));
                if (elecFundChangeTriggerExists==oneValue) {
                    // Only the first occurrence of the trigger counts; any later ones are ignored.
                    int elecFundChangeTriggerIndex=AsHelper.ToInt(AsHelper.IndexOf(elecFundChangeArray, triggerValue));
                    // The trigger index is converted to a year with integer division. For example,
                    // index 23 gives 23 / 12 = 1, and index 10 gives 0.
                    int elecFundChangeTriggerYear=elecFundChangeTriggerIndex/12;
                    List<double?> nSPRateArray=new List<double?> (AsHelper.ToInt(0));nSPRateArray.AddRange(Enumerable.Repeat<double?>(zero, AsHelper.ToInt(0)));
                    nSPRateArray=(List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
                    int nSPRateArrayLength=nSPRateArray.Count;
                    // Iterations stop at whichever of the two arrays ends first, counted from the
                    // trigger year. For example, ageDiff 81, an NSP length of 100 and trigger year
                    // 2 give min(81, 100) − 2 = 79 passes, writing indexes 2 to 80.
                    int nspIterateLimit=AsHelper.MinOf(ageDiff, nSPRateArrayLength)-elecFundChangeTriggerYear;
                    for (int indx = 0; indx < nspIterateLimit; indx++) {
                        int r=indx;
                        int adjustedIndex=elecFundChangeTriggerYear+r;
                        double newValue=AsHelper.ToDouble(AsHelper.ItemAtIndex(nSPRateArray, adjustedIndex));
                        // Indexes up to ageDiff − 1 are written here, which assumes the working
                        // array has at least ageDiff entries.
                        tempCombinedCalculatedNPRRateArray[adjustedIndex]=newValue;
                    }
                }
                string issueNPRRateArrayName="IssueNPRRateArray_"+currGUID+"";
                // The same list object is passed for both keys; the calls here do not make a
                // separate copy of it.
                AsHelper.CollectionSetValue(SegmentsDataCollection, issueNPRRateArrayName, tempCombinedCalculatedNPRRateArray);
                string originalIssueNPRRateArrayName="OriginalIssueNPRRateArray_"+currGUID+"";
                AsHelper.CollectionSetValue(SegmentsDataCollection, originalIssueNPRRateArrayName, tempCombinedCalculatedNPRRateArray);
            }
            // After the loop, one fund-level array is built from the first contract's death
            // benefit option rather than per segment.
            Dictionary<string, object> inputArraysCollection=(Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
            int contractIndex=emptyValue;
            List<string> deathBenefitOptionArray=new List<string> (AsHelper.ToInt(0));deathBenefitOptionArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            deathBenefitOptionArray=(List<string>)AsHelper.ItemAtIndex(inputArraysCollection, "DeathBenefitOptionArrayKey");
            // contractIndex is 0, so only the first element of the death benefit option list
            // decides the branch below.
            string deathBenefitOption=System.Convert.ToString(AsHelper.ItemAtIndex(deathBenefitOptionArray, contractIndex));
            // Defaults to MONYAMT entries of 1.0, which are kept as-is for the period certain
            // option.
            List<double?> fundNpRRateArray=new List<double?> (AsHelper.ToInt(MONYAMT));fundNpRRateArray.AddRange(Enumerable.Repeat<double?>(fundUnit, AsHelper.ToInt(MONYAMT)));
            if (deathBenefitOption!=ucDB_Option_Period_Certain) {
                List<double?> nSPRateArray=new List<double?> (AsHelper.ToInt(0));nSPRateArray.AddRange(Enumerable.Repeat<double?>(fundUnit, AsHelper.ToInt(0)));
                nSPRateArray=(List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
                // The per-unit divisor comes from the NPR rules map. Because this is
                // floating-point division, a value of 0 yields infinity or NaN rather than an
                // exception.
                double unitsToCoverPer1000UNL=AsHelper.ToDouble(AsHelper.ItemAtIndex(npRCalculationRulesMap, "NPRRateValuePerUnitFromMap"));
                AsHelper.Resize<double?>(ref fundNpRRateArray, AsHelper.GetMinLength(nSPRateArray));
                for (int i = 0; i < fundNpRRateArray.Count; i++) {
                    // Each fund rate is the NSP rate divided by the per-unit value. For example,
                    // an NSP rate of 250 and a per-unit value of 5 give 50.
                    fundNpRRateArray[i] = nSPRateArray[i].Value/unitsToCoverPer1000UNL;
                }
            }
            AsHelper.CollectionSetValue(SegmentsDataCollection, "FundNPRRateArrayKey", fundNpRRateArray);
            // Writes the updated segment collection back under its key before the whole input
            // dictionary is returned to the caller.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
            return IllustrationInputDataCollection;
        }
    }
}
