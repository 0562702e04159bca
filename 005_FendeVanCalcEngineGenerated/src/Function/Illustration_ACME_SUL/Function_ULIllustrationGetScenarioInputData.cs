/*
 * Builds a new scenario dictionary for one illustration run by copying values from the
 * illustration input collection and the basis object under fixed keys, after first resetting the
 * segment data against the solve-for state. In a solve-for pass, the first-year COI, COI override
 * and issue NPR functions may rerun on the input collection, and every later read then comes from
 * the collection they return. The filled dictionary then passes through the interest-rate and
 * ETP-layer functions, each of which returns the dictionary used from then on. Two empty
 * validation message lists are added last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationGetScenarioInputData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call, so the kernel must already hold an IAsHelper binding by then.
        /// </summary>
        private static readonly IAsHelper AsHelper =    NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Returns a dictionary created inside this call, not the input collection. The illusCtx
        /// argument goes unchanged to every called function. IllustrationBasisObject supplies
        /// AnchorBasisIndicator and is passed on to the interest-rate step.
        /// IllustrationInputDataCollection may be replaced inside the solve-for branch, and then
        /// all later reads use the replacement. SolveForDataCollection is only read here and passed
        /// to the segment reset and first-year COI functions.
        /// </summary>
        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, object IllustrationBasisObject, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> SolveForDataCollection)
        {
            string string0 = string.Empty;
            double double1 = 0.0D;
            int int2 = 0;
            double double3 = 0.0D;
            double double4 = 0.0D;
            int int5 = 0;
            int int6 = 0;
            double double7 = 0.0D;
            string string10 = string.Empty;
            string string11 = string.Empty;
            bool bool12 = false;
            bool bool13 = false;
            string string14 = string.Empty;
            string string15 = string.Empty;
            int int16 = 0;
            int int17 = 0;
            string string18 = string.Empty;
            double double20 = 0.0D;
            int int21 = 0;
            string string22 = string.Empty;
            string string23 = string.Empty;
            string string24 = string.Empty;
            string string25 = string.Empty;
            string string26 = string.Empty;
            string string27 = string.Empty;
            string string28 = string.Empty;
            string string102 = string.Empty;
            string string103 = string.Empty;
            string string104 = string.Empty;
            string string105 = string.Empty;
            string string106 = string.Empty;
            string string107 = string.Empty;
            string string108 = string.Empty;
            string string109 = string.Empty;
            string string110 = string.Empty;
            string string111 = string.Empty;
            string string112 = string.Empty;
            string string113 = string.Empty;
            string string114 = string.Empty;
            string string115 = string.Empty;
            string string116 = string.Empty;
            string string117 = string.Empty;
            string string118 = string.Empty;
            string string119 = string.Empty;
            string string120 = string.Empty;
            string string121 = string.Empty;
            string string122 = string.Empty;
            string string123 = string.Empty;
            string string124 = string.Empty;
            string string125 = string.Empty;
            string string126 = string.Empty;
            string string127 = string.Empty;
            string string128 = string.Empty;
            string string129 = string.Empty;
            string string130 = string.Empty;
            string string131 = string.Empty;
            string string132 = string.Empty;
            string string133 = string.Empty;
            string string134 = string.Empty;
            string string135 = string.Empty;
            string string136 = string.Empty;
            string string137 = string.Empty;
            string string138 = string.Empty;
            string string139 = string.Empty;
            string string140 = string.Empty;
            string string141 = string.Empty;
            string string142 = string.Empty;
            string string143 = string.Empty;
            string string144 = string.Empty;
            string string145 = string.Empty;
            string string146 = string.Empty;
            string string147 = string.Empty;
            string string148 = string.Empty;
            string string149 = string.Empty;
            string string150 = string.Empty;
            string string151 = string.Empty;
            string string152 = string.Empty;
            string string153 = string.Empty;
            string string154 = string.Empty;
            string string155 = string.Empty;
            string string156 = string.Empty;
            string string157 = string.Empty;
            string string158 = string.Empty;
            string string159 = string.Empty;
            string string160 = string.Empty;
            string string161 = string.Empty;
            string string162 = string.Empty;
            string string163 = string.Empty;
            string string164 = string.Empty;
            string string165 = string.Empty;
            string string166 = string.Empty;
            string string167 = string.Empty;
            string string168 = string.Empty;
            string string169 = string.Empty;
            string string170 = string.Empty;
            string string171 = string.Empty;
            string string172 = string.Empty;
            string string173 = string.Empty;
            string string174 = string.Empty;
            string string175 = string.Empty;
            string string176 = string.Empty;
            string string177 = string.Empty;
            string string178 = string.Empty;
            string string179 = string.Empty;
            string string180 = string.Empty;
            string s00000000 = string.Empty;
            
            int int55 = 0;
            int i00000005 = 0;
            DateTime? dt0000 = null;
            DateTime? dt0001 = null;
            DateTime? dt0002 = null;
            int int112 = 0;
            string s00000001 = string.Empty;
            int int114 = 0;
            int int115 = 0;
            int int116 = 0;
            int i00000026 = 0;
            bool b00000033 = false;
            
            
            // Resolves IPolicyTool from the kernel on each call and reads the policy's PolicyGUID
            // field, converted to a string.
            string0 = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            double1 = Convert.ToDouble(999999999999);
            int2 = Convert.ToInt32(1);
            double3 = Convert.ToDouble(1);
            double4 = Convert.ToDouble(0);
            int5 = Convert.ToInt32(0);
            // Of these literals, the code below reads only a few: int5 (0) is the policy year and
            // the validation list size, int16 (1) is the trigger value, bool13 (false) is the
            // band-found test, and string144 and string145 ("701", "700") are the accepted solve
            // types.
            int6 = Convert.ToInt32(-1);
            double7 = Convert.ToDouble(-1);
            string10 = Convert.ToString("CHECKED");
            string11 = Convert.ToString("UNCHECKED");
            bool12 = Convert.ToBoolean(true);
            bool13 = Convert.ToBoolean(false);
            string14 = Convert.ToString("01");
            string15 = Convert.ToString("00");
            int16 = Convert.ToInt32(01);
            int17 = Convert.ToInt32(0);
            string18 = Convert.ToString("NA");
            double20 = Convert.ToDouble(3.141592);
            int21 = Convert.ToInt32(2);
            string22 = Convert.ToString("01");
            string23 = Convert.ToString("02");
            string24 = Convert.ToString("01");
            string25 = Convert.ToString("02");
            string26 = Convert.ToString("01");
            string27 = Convert.ToString("03");
            string28 = Convert.ToString("01");
            string102 = Convert.ToString("12");
            string103 = Convert.ToString("T10");
            string104 = Convert.ToString("T10RPB");
            string105 = Convert.ToString("T15");
            string106 = Convert.ToString("T20");
            string107 = Convert.ToString("T30");
            string108 = Convert.ToString("01");
            string109 = Convert.ToString("02");
            string110 = Convert.ToString("03");
            string111 = Convert.ToString("01");
            string112 = Convert.ToString("03");
            string113 = Convert.ToString("02");
            string114 = Convert.ToString("04");
            string115 = Convert.ToString("37");
            string116 = Convert.ToString("01");
            string117 = Convert.ToString("35");
            string118 = Convert.ToString("20");
            string119 = Convert.ToString("07");
            string120 = Convert.ToString("00");
            string121 = Convert.ToString("01");
            string122 = Convert.ToString("02");
            string123 = Convert.ToString("01");
            string124 = Convert.ToString("02");
            string125 = Convert.ToString("00");
            string126 = Convert.ToString("11");
            string127 = Convert.ToString("10");
            string128 = Convert.ToString("79");
            string129 = Convert.ToString("01");
            string130 = Convert.ToString("04");
            string131 = Convert.ToString("71");
            string132 = Convert.ToString("34");
            string133 = Convert.ToString("01");
            string134 = Convert.ToString("02");
            string135 = Convert.ToString("03");
            string136 = Convert.ToString("04");
            string137 = Convert.ToString("01");
            string138 = Convert.ToString("02");
            string139 = Convert.ToString("34");
            string140 = Convert.ToString("300");
            string141 = Convert.ToString("341");
            string142 = Convert.ToString("301");
            string143 = Convert.ToString("340");
            string144 = Convert.ToString("701");
            string145 = Convert.ToString("700");
            string146 = Convert.ToString("3401");
            string147 = Convert.ToString("3402");
            string148 = Convert.ToString("3403");
            string149 = Convert.ToString("131");
            string150 = Convert.ToString("137");
            string151 = Convert.ToString("520");
            string152 = Convert.ToString("530");
            string153 = Convert.ToString("700");
            string154 = Convert.ToString("701");
            string155 = Convert.ToString("01");
            string156 = Convert.ToString("02");
            string157 = Convert.ToString("01");
            string158 = Convert.ToString("02");
            string159 = Convert.ToString("03");
            string160 = Convert.ToString("01");
            string161 = Convert.ToString("02");
            string162 = Convert.ToString("01");
            string163 = Convert.ToString("02");
            string164 = Convert.ToString("03");
            string165 = Convert.ToString("04");
            string166 = Convert.ToString("05");
            string167 = Convert.ToString("01");
            string168 = Convert.ToString("02");
            string169 = Convert.ToString("03");
            string170 = Convert.ToString("04");
            string171 = Convert.ToString("22");
            string172 = Convert.ToString("34");
            string173 = Convert.ToString("75");
            string174 = Convert.ToString("76");
            string175 = Convert.ToString("77");
            string176 = Convert.ToString("78");
            string177 = Convert.ToString("08");
            string178 = Convert.ToString("80");
            string179 = Convert.ToString("01");
            string180 = Convert.ToString("02");
            int int181 = Convert.ToInt32(3);
            int int182 = Convert.ToInt32(1);
            int int183 = Convert.ToInt32(2);

            // *****************************************
            // ====> Initialize Dictionary for Overrides
            // *****************************************
            Dictionary<string, object> ScenarioInputData = new Dictionary<string, object>();

            // **********************************************************
            // Set IllustrationBasis RelatedData Values onto the Datastore
            // **********************************************************

            // ****AnchorBasisIndicator
            int55 = AsHelper.ToInt(AsHelper.GetProperty(IllustrationBasisObject, "AnchorBasisIndicator"));
            // The basis object's property is stored under a name with a Key suffix, which is the
            // naming used for every key in the returned dictionary.
            AsHelper.CollectionSetValue(ScenarioInputData, "AnchorBasisIndicatorKey", int55);

            // *****************************************
            // ====> GET IllustrationInputDataCollection Datacollections
            // *****************************************

            // *****************************************
            // ====> Get InputArraysCollectiondata Value
            // *****************************************
            Dictionary<string, object> InputArraysCollectiondata = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
            // This is taken from the input collection before any solve-for recalculation, so it is
            // the original input-arrays entry even when the branch below replaces
            // IllustrationInputDataCollection.
            AsHelper.CollectionSetValue(ScenarioInputData, "InputArraysCollectionKey", InputArraysCollectiondata);

            // *****************************************
            // ====> Get Policy Year
            // *****************************************
            AsHelper.CollectionSetValue(ScenarioInputData, "PolicyYearKey", int5);

            // *****************************************
            // ====> Get SegmentsDataCollection Value and Reset Values
            // *****************************************
            Dictionary<string, object> SegmentsDataCollectiondata = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
            InputArraysCollectiondata = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
            // The segment reset runs on every call, before the solve-for test, so both the
            // recalculation branch and the stored segments start from the reset data rather than
            // the raw input.
            SegmentsDataCollectiondata = Function_ULIllustrationResetSegmentsData.Execute(illusCtx, SegmentsDataCollectiondata, SolveForDataCollection);
            
            // *****************************************
            // ====> IF SolveForTargetTrigger - Recalculate Internals needing SolveFor Parameter Input
            // *****************************************
            i00000005 = AsHelper.ToInt(AsHelper.ItemAtIndex(InputArraysCollectiondata, "SolveForTargetTriggerKey"));
            // The recalculation runs only when the trigger equals int16 (1); a trigger of 0 leaves
            // the reset segments as they are.
            if (i00000005 == int16)
            {
                s00000000 = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
                // Only solve types "700" and "701" lead to recalculation; any other type skips it
                // even when the trigger is set.
                if (s00000000.Equals(string145) || s00000000.Equals(string144))
                {
                    b00000033 = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
                    i00000026 = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "IterationIndexKey"));
                    // Both conditions are needed: no band code found yet, and an iteration index
                    // above int5 (0). So the first iteration never recalculates. For example,
                    // index 0 skips, while index 3 with BandCodeFound false recalculates.
                    if (b00000033.Equals(bool13) && i00000026 > int5)
                    {
                        // The first-year COI function gets the solve-for data and returns the
                        // collection that replaces the local reference. All later reads in this
                        // method, through to the year arrays, come from that returned collection.
                        IllustrationInputDataCollection = Function_ULIllustrationGetFirstYearCOIRate.Execute(illusCtx, IllustrationInputDataCollection, SolveForDataCollection);
                        // The reset segments are written into the returned collection before the
                        // override and NPR steps, because those two functions receive only the
                        // collection and take their segments from it.
                        AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollectiondata);
                        // Each step takes the collection returned by the previous step, so the
                        // order first-year COI, then override, then issue NPR is the order in
                        // which their results build on each other.
                        IllustrationInputDataCollection = Function_ULIllustrationCalcCOIOverride.Execute(illusCtx, IllustrationInputDataCollection);
                        IllustrationInputDataCollection = Function_ULIllustrationCalcIssueNPRRates.Execute(illusCtx, IllustrationInputDataCollection);

                        s00000001 = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ProductShortNameKey"));
                        // The COI type switch step runs only for this exact, case-sensitive
                        // product short name.
                        if (s00000001.Equals("SELDEVEX_SUL"))
                        {
                            IllustrationInputDataCollection = Function_ULIllustrationCalcCOITypeSwitchData.Execute(illusCtx, IllustrationInputDataCollection);
                        }

                        // The segments are read back after the recalculation so that any change
                        // the called functions made to them is what gets stored below.
                        SegmentsDataCollectiondata = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
                    }
                }
            } //End SolveForTargetTrigger

            // *****************************************
            // ====> Get NSPRateArray
            // *****************************************
            AsHelper.CollectionSetValue(ScenarioInputData, "SegmentsDataCollectionKey", SegmentsDataCollectiondata);
            List<double?> doublelist0 = new List<double?>(AsHelper.ToInt(0));
            // A count of zero leaves this list empty, and the next line replaces it anyway. A cast
            // on a stored null gives null, while a stored value of another type makes the cast
            // throw InvalidCastException.
            doublelist0.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
            doublelist0 = (List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "NSPRateArrayKey", doublelist0);

            // *****************************************
            // ====> Get ETP Base Layer Needs Flags
            // *****************************************
            Dictionary<string, object> ETPRatesCollection = new Dictionary<string, object>();
            // Same pattern as the rate arrays: the new dictionary is replaced by the stored item,
            // so a null stored value is passed on as null.
            ETPRatesCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ETPRatesCollectionKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "ETPRatesCollectionKey", ETPRatesCollection);

            // *****************************************
            // ====> GET JuvBase ETP Decrement Multiple Rates Flags
            // *****************************************
            Dictionary<string, object> JuvBaseETPRatesCollection = new Dictionary<string, object>();
            JuvBaseETPRatesCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "JuvBaseETPRatesCollectionKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "JuvBaseETPRatesCollectionKey", JuvBaseETPRatesCollection);

            // *****************************************
            // ====> GET JuvTerm ETP Decrement Multiple Rates Flags
            // *****************************************
            Dictionary<string, object> JuvTermETPRatesCollection = new Dictionary<string, object>();
            JuvTermETPRatesCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "JuvTermETPRatesCollectionKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "JuvTermETPRatesCollectionKey", JuvTermETPRatesCollection);

            // *****************************************
            // ====> GET Product Short Name
            // *****************************************
            s00000001 = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ProductShortNameKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "ProductShortNameKey", s00000001);

            // *****************************************
            // ====> GET ULProductCalculationRulesMap Collection
            // *****************************************
            Dictionary<string, object> ULProductCalculationRulesMap = new Dictionary<string, object>();
            ULProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "ULProductCalculationRulesMapKey", ULProductCalculationRulesMap);

            // *****************************************
            // ====> GET Mortality Composite Collection
            // *****************************************
            Dictionary<string, object> MortalityDataCollection = new Dictionary<string, object>();
            MortalityDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MortalityDataCollectionKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "MortalityDataCollectionKey", MortalityDataCollection);

            // *****************************************
            // ====> GET PolicyFee
            // *****************************************
            double7 = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PolicyFeeKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "PolicyFeeKey", double7);

            // *****************************************
            // ====> GET PremiumTaxRate
            // *****************************************
            double double57 = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PremiumTaxRateKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "PremiumTaxRateKey", double57);

            // *****************************************
            // ====> GET SurrenderChargesRateArray
            // *****************************************
            List<double?> doublelist1 = new List<double?>(AsHelper.ToInt(0));
            // The repeat count is zero, so double4 never enters the list before it is replaced by
            // the stored array.
            doublelist1.AddRange(Enumerable.Repeat<double?>(double4, AsHelper.ToInt(0)));
            doublelist1 = (List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SurrenderChargesRateArrayKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "SurrenderChargesRateArrayKey", doublelist1);

            // *****************************************
            // ====> GET RPUElectionTriggerArray
            // *****************************************
            List<int?> intlist0 = new List<int?>(AsHelper.ToInt(0));
            // This follows the same pattern: int5 fills no elements because the count is zero.
            intlist0.AddRange(Enumerable.Repeat<int?>(int5, AsHelper.ToInt(0)));
            intlist0 = (List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "RPUElectionTriggerArrayKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "RPUElectionTriggerArrayKey", intlist0);

            // *****************************************
            // ====> GET IllustrationEffectiveDateKey
            // *****************************************
            dt0000 = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "IllustrationEffectiveDateKey", dt0000);

            // *****************************************
            // ====> SET IllustrationStartDateKey = IllustrationEffectiveDateKey
            // *****************************************
            dt0001 = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "IllustrationStartDateKey", dt0001);

            // *****************************************
            // ====> SET IllustrationStartDateKey = IllustrationEffectiveDateKey
            // *****************************************
            dt0002 = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "IllustrationStartDateKey", dt0002);

            // *****************************************
            // ====> SET StopMonth
            // *****************************************
            int112 = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "StopMonthKey"));
            s00000001 = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationStopOptionKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "IllustrationStopOptionKey", s00000001);
            AsHelper.CollectionSetValue(ScenarioInputData, "StopMonthKey", int112);

            // *****************************************
            // ====> SET Internal Illustration Years Looping Duration
            // *****************************************
            int114 = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationYearsLoopDurationKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "IllustrationYearsLoopDurationKey", int114);

            // *****************************************
            // ====> GET YearsToIllustrate
            // *****************************************
            int115 = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "YearsToIllustrateKey", int115);

            // *****************************************
            // ====> GET MonthsToIllustrate
            // *****************************************
            int116 = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "MonthsToIllustrateKey", int116);

            // *****************************************
            // ====> GET CalendarMonthArray
            // *****************************************
            List<int?> intlist1 = new List<int?>(AsHelper.ToInt(0));
            // As with the other arrays, a zero count adds nothing, and the stored List<int?>
            // replaces this list.
            intlist1.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
            intlist1 = (List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "CalendarMonthArrayKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "CalendarMonthArrayKey", intlist1);

            // *****************************************
            // ====> GET MonthDurationArray
            // *****************************************
            List<int?> intlist2 = new List<int?>(AsHelper.ToInt(0));
            intlist2.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
            intlist2 = (List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthDurationArrayKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "MonthDurationArrayKey", intlist2);

            // *****************************************
            // ====> GET YearDurationMonthlyArray
            // *****************************************
            List<int?> intlist3 = new List<int?>(AsHelper.ToInt(0));
            intlist3.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
            intlist3 = (List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationMonthlyArrayKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "YearDurationMonthlyArrayKey", intlist3);

            // *****************************************
            // ====> GET YearDurationYearlyArray
            // *****************************************
            List<int?> intlist4 = new List<int?>(AsHelper.ToInt(0));
            intlist4.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
            intlist4 = (List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationYearlyArrayKey");
            AsHelper.CollectionSetValue(ScenarioInputData, "YearDurationYearlyArrayKey", intlist4);

            // *****************************************
            // ====> IF Illustrating without a SolveFor
            // *****************************************
            bool b00000034 = AsHelper.ToBool(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustratePolicyKey"));
            AsHelper.CollectionSetValue(ScenarioInputData, "IllustratePolicyKey", b00000034);

            // *****************************************
            // ====> GetInterestRates
            // *****************************************
            ScenarioInputData = Function_ULIllustrationGetInterestRates.Execute(illusCtx, ScenarioInputData, InputArraysCollectiondata, IllustrationBasisObject);

            // *****************************************
            // ====> GetETP Layers
            // *****************************************
            ScenarioInputData = Function_ULIllustrationETPLayers.Execute(illusCtx, ScenarioInputData);

            // *****************************************
            // ====> Set ValidationMessage Arrays
            // *****************************************
            List<string> stringlist0 = new List<string>(AsHelper.ToInt(int5));
            stringlist0.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(int5)));
            AsHelper.CollectionSetValue(ScenarioInputData, "ValidationMessageIDArrayKey", stringlist0);

            List<string> stringlist1 = new List<string>(AsHelper.ToInt(int5));
            stringlist1.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(int5)));
            AsHelper.CollectionSetValue(ScenarioInputData, "ValidationMessageTransactionGUIDArrayKey", stringlist1);


            // Returns the dictionary produced by the ETP-layer step, with the two validation lists
            // set on it.
            return ScenarioInputData;
        }
    }

}
