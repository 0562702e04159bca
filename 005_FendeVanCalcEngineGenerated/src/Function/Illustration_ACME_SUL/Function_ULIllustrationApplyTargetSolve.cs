/*
 * Runs a target solve for each GUID in the solve-for list and returns one output map built from
 * the projections. For each GUID it loads that GUID's solve-for data and then runs up to 50
 * trials. In each trial GetTrialAmount sets up the trial, GetScenarioInputData and
 * SpecifiedScenario project the scenario to the target year, and GetTrialResult decides whether to
 * stop. GetSolvedInput then writes the result into the input arrays and segments, and the solved
 * amount is recorded by its type code. If no solve failed, the scenario is projected once more
 * over the full illustration years. The solved values and the failure flag are added to the output
 * map, and each GUID is validated against it in turn.
 */
using System;
using System.Collections.Generic; // IDictionary
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Attributes;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using System.Linq;
using System.Security.Cryptography;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Static holder for the single Execute entry point; the helper field is its only state, so
    /// separate calls share nothing else through this class.
    /// </summary>
    [OappsBasicClass(LoadOrder=1)]
    public static class Function_ULIllustrationApplyTargetSolve
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialised; every
        /// conversion and every dictionary or list lookup in Execute goes through this instance.
        /// </summary>
        readonly static IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();

        /// <summary>
        /// The caller's IllustrationInputDataCollection is changed by setting keys inside it, never
        /// by replacing the reference. It must hold InputArraysCollectionKey,
        /// ULProductCalculationRulesMapKey, YearsToIllustrateKey, YearsUntilRPUElectionKey,
        /// MonthsToIllustrateKey and SegmentsDataCollectionKey, and the casts below throw
        /// InvalidCastException if a stored value has another type.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, object IllustrationBasisObject, ref Dictionary<string, object> IllustrationInputDataCollection)
        {
            //Environment Constants
            int DefaultMaxIterationsTargetSolveParamVar = AsHelper.ToInt(50);
            // RETURN VAR DefaultMaxIterationsTargetSolveParamVar;

            double DefaultHReferenceTargetSolveParamVar = AsHelper.ToDouble(999999999999);
            // RETURN VAR DefaultHReferenceTargetSolveParamVar;

            int DefaultOnValueCheckBoxParamVar = AsHelper.ToInt(1);
            // RETURN VAR DefaultOnValueCheckBoxParamVar;

            double DefaultOnValueCheckBoxUlrParamVar = AsHelper.ToDouble(1);
            // RETURN VAR DefaultOnValueCheckBoxUlrParamVar;

            double DefaultOffValueCheckBoxUlrParamVar = AsHelper.ToDouble(0);
            // RETURN VAR DefaultOffValueCheckBoxUlrParamVar;

            int ListIndexZeroLhsParamVar = AsHelper.ToInt(0);
            // RETURN VAR ListIndexZeroLhsParamVar;

            int ListIndexStartPrevCalcYearLhsParamVar = AsHelper.ToInt(-1);
            // RETURN VAR ListIndexStartPrevCalcYearLhsParamVar;

            double PrevStartingCalcYear = AsHelper.ToDouble(-1);
            // RETURN VAR PrevStartingCalcYear;

            string YourValueChecked = System.Convert.ToString("CHECKED");
            // RETURN VAR YourValueChecked;

            string YourValueUnchecked = System.Convert.ToString("UNCHECKED");
            // RETURN VAR YourValueUnchecked;

            //RETURN

            bool SolveTriggerPassBoolParamVar = AsHelper.ToBool(true);
            // RETURN VAR SolveTriggerPassBoolParamVar;

            bool SolveTriggerFailBoolParamVar = AsHelper.ToBool(false);
            // RETURN VAR SolveTriggerFailBoolParamVar;

            string FaceAmtTargetSolveTypeParamVar = System.Convert.ToString("01");
            // RETURN VAR FaceAmtTargetSolveTypeParamVar;

            string MoneyTargetSolveSubTypeParamVar = System.Convert.ToString("00");
            // RETURN VAR MoneyTargetSolveSubTypeParamVar;

            int SolveForLoopTriggerOnParamVar = AsHelper.ToInt(1);
            // RETURN VAR SolveForLoopTriggerOnParamVar;

            int SolveForLoopTriggerOffParamVar = AsHelper.ToInt(0);
            // RETURN VAR SolveForLoopTriggerOffParamVar;

            string BlankStringParamVar = System.Convert.ToString("NA");
            // RETURN VAR BlankStringParamVar;

            double PiValueParamVar = AsHelper.ToDouble(3.141592);
            // RETURN VAR PiValueParamVar;

            int IncreaseBaseNumbArrayIndexByOneParamVar = AsHelper.ToInt(2);
            // RETURN VAR IncreaseBaseNumbArrayIndexByOneParamVar;

            string TargetSolveTypeLevPremParamVar = System.Convert.ToString("01");
            // RETURN VAR TargetSolveTypeLevPremParamVar;

            string TargetSolveTypeSurrChgParamVar = System.Convert.ToString("02");
            // RETURN VAR TargetSolveTypeSurrChgParamVar;

            string TargetSolveSubTypeSCParamVar = System.Convert.ToString("01");
            // RETURN VAR TargetSolveSubTypeSCParamVar;

            string TargetSolveSubTypeSCPBParamVar = System.Convert.ToString("02");
            // RETURN VAR TargetSolveSubTypeSCPBParamVar;

            string TargetSolveSubTypeLPParamVar = System.Convert.ToString("01");
            // RETURN VAR TargetSolveSubTypeLPParamVar;

            string TargetSolveSubTypeLPDCCParamVar = System.Convert.ToString("03");
            // RETURN VAR TargetSolveSubTypeLPDCCParamVar;

            string TargetSolveTypeBasePremParamVar = System.Convert.ToString("01");
            // RETURN VAR TargetSolveTypeBasePremParamVar;

            string TargetSolveTypeYearsParamVar = System.Convert.ToString("12");
            // RETURN VAR TargetSolveTypeYearsParamVar;

            string T10RecurHoursTypeParamVar = System.Convert.ToString("T10");
            // RETURN VAR T10RecurHoursTypeParamVar;

            string T10RPBRecurHoursTypeParamVar = System.Convert.ToString("T10RPB");
            // RETURN VAR T10RPBRecurHoursTypeParamVar;

            string T15RecurHoursTypeParamVar = System.Convert.ToString("T15");
            // RETURN VAR T15RecurHoursTypeParamVar;

            string T20RecurHoursTypeParamVar = System.Convert.ToString("T20");
            // RETURN VAR T20RecurHoursTypeParamVar;

            string T30RecurHoursTypeParamVar = System.Convert.ToString("T30");
            // RETURN VAR T30RecurHoursTypeParamVar;

            string PaymentSchTypeAnnParamVar = System.Convert.ToString("01");
            // RETURN VAR PaymentSchTypeAnnParamVar;

            string PaymentSchTypeSemiParamVar = System.Convert.ToString("02");
            // RETURN VAR PaymentSchTypeSemiParamVar;

            string PaymentSchTypeQtrParamVar = System.Convert.ToString("03");
            // RETURN VAR PaymentSchTypeQtrParamVar;

            string PaymentSchTypeMonthParamVar = System.Convert.ToString("01");
            // RETURN VAR PaymentSchTypeMonthParamVar;

            string PaymentSchTypeQtr2ParamVar = System.Convert.ToString("03");
            // RETURN VAR PaymentSchTypeQtr2ParamVar;

            string PaymentSchTypeSemi2ParamVar = System.Convert.ToString("02");
            // RETURN VAR PaymentSchTypeSemi2ParamVar;

            string PaymentSchTypeAnn2ParamVar = System.Convert.ToString("04");
            // RETURN VAR PaymentSchTypeAnn2ParamVar;

            string BenefitTypeNormalParamVar = System.Convert.ToString("37");
            // RETURN VAR BenefitTypeNormalParamVar;

            string DefaultScBridgeMonthParamVar = System.Convert.ToString("01");
            // RETURN VAR DefaultScBridgeMonthParamVar;

            string DefaultScBridgeDayParamVar = System.Convert.ToString("35");
            // RETURN VAR DefaultScBridgeDayParamVar;

            string DefaultLpBridgeMonthParamVar = System.Convert.ToString("20");
            // RETURN VAR DefaultLpBridgeMonthParamVar;

            string DefaultLpBridgeDayParamVar = System.Convert.ToString("07");
            // RETURN VAR DefaultLpBridgeDayParamVar;

            string TermYearsLpType2FcGcTypeParamVar = System.Convert.ToString("00");
            // RETURN VAR TermYearsLpType2FcGcTypeParamVar;

            string SegmentFcGcTypeParamVar = System.Convert.ToString("01");
            // RETURN VAR SegmentFcGcTypeParamVar;

            string GuarPremFcGcTypeParamVar = System.Convert.ToString("02");
            // RETURN VAR GuarPremFcGcTypeParamVar;

            string TargetPremFglGlpTypeParamVar = System.Convert.ToString("01");
            // RETURN VAR TargetPremFglGlpTypeParamVar;

            string GuarPremFglGlpTypeParamVar = System.Convert.ToString("02");
            // RETURN VAR GuarPremFglGlpTypeParamVar;

            string TermYearsFglGlpTypeParamVar = System.Convert.ToString("00");
            // RETURN VAR TermYearsFglGlpTypeParamVar;

            string ScenarioLpType2Scen1FgglParamVar = System.Convert.ToString("11");
            // RETURN VAR ScenarioLpType2Scen1FgglParamVar;

            string ScenarioLpTypeScen2GglParamVar = System.Convert.ToString("10");
            // RETURN VAR ScenarioLpTypeScen2GglParamVar;

            string ScenarioTsmPrefixScen3IndParamVar = System.Convert.ToString("79");
            // RETURN VAR ScenarioTsmPrefixScen3IndParamVar;

            string ScenarioCalcBasisGuarOnlyParamVar = System.Convert.ToString("01");
            // RETURN VAR ScenarioCalcBasisGuarOnlyParamVar;

            string ScenarioCalcBasisBothScenParamVar = System.Convert.ToString("04");
            // RETURN VAR ScenarioCalcBasisBothScenParamVar;

            string ScenarioLpTypeIndParamVar = System.Convert.ToString("71");
            // RETURN VAR ScenarioLpTypeIndParamVar;

            string SCBenefitTypeParamVar = System.Convert.ToString("34");
            // RETURN VAR SCBenefitTypeParamVar;

            string TargetWdCalcBasisIndParamVar = System.Convert.ToString("01");
            // RETURN VAR TargetWdCalcBasisIndParamVar;

            string TargetWdCalcBasisGuarParamVar = System.Convert.ToString("02");
            // RETURN VAR TargetWdCalcBasisGuarParamVar;

            string TargetWdCalcBasisGglFglParamVar = System.Convert.ToString("03");
            // RETURN VAR TargetWdCalcBasisGglFglParamVar;

            string TargetWdCalcBasisIndUsedParamVar = System.Convert.ToString("04");
            // RETURN VAR TargetWdCalcBasisIndUsedParamVar;

            string WdBalanceFileNumMinParamVar = System.Convert.ToString("01");
            // RETURN VAR WdBalanceFileNumMinParamVar;

            string WdBalanceFileNumMaxParamVar = System.Convert.ToString("02");
            // RETURN VAR WdBalanceFileNumMaxParamVar;

            string FCLoanYN = System.Convert.ToString("34");
            // RETURN VAR FCLoanYN;

            string FCLoanSchUnchecked = System.Convert.ToString("300");
            // RETURN VAR FCLoanSchUnchecked;

            string FCLoanSchChecked = System.Convert.ToString("341");
            // RETURN VAR FCLoanSchChecked;

            string LoanYNFC = System.Convert.ToString("301");
            // RETURN VAR LoanYNFC;

            string LoanSchFC = System.Convert.ToString("340");
            // RETURN VAR LoanSchFC;

            string WdYN = System.Convert.ToString("701");
            // RETURN VAR WdYN;

            string WdSch = System.Convert.ToString("700");
            // RETURN VAR WdSch;

            string WdYNFCUnchecked = System.Convert.ToString("3401");
            // RETURN VAR WdYNFCUnchecked;

            string WdYNFCChecked = System.Convert.ToString("3402");
            // RETURN VAR WdYNFCChecked;

            string WdYNFCUntlWDChecked = System.Convert.ToString("3403");
            // RETURN VAR WdYNFCUntlWDChecked;

            string TargetSolveTypeCoveragAmt = System.Convert.ToString("131");
            // RETURN VAR TargetSolveTypeCoveragAmt;

            string TargetSolveTypeCoveragAmtUpreb = System.Convert.ToString("137");
            // RETURN VAR TargetSolveTypeCoveragAmtUpreb;

            string TargetSolveTypeFundWDAmt = System.Convert.ToString("520");
            // RETURN VAR TargetSolveTypeFundWDAmt;

            string TargetSolveTypeFundWDAmtUpreb = System.Convert.ToString("530");
            // RETURN VAR TargetSolveTypeFundWDAmtUpreb;

            string TargetSolveTypeFundWDDur = System.Convert.ToString("700");
            // RETURN VAR TargetSolveTypeFundWDDur;

            string TargetSolveTypeFundLoanDur = System.Convert.ToString("701");
            // RETURN VAR TargetSolveTypeFundLoanDur;

            string SolveAdjustAtMaturityFromDcYN = System.Convert.ToString("01");
            // RETURN VAR SolveAdjustAtMaturityFromDcYN;

            string SolveAdjustAtMaturityFromDcNA = System.Convert.ToString("02");
            // RETURN VAR SolveAdjustAtMaturityFromDcNA;

            string IRYieldTypeYearToDate = System.Convert.ToString("01");
            // RETURN VAR IRYieldTypeYearToDate;

            string IRYieldTypeMonth = System.Convert.ToString("02");
            // RETURN VAR IRYieldTypeMonth;

            string IRYieldTypeYear = System.Convert.ToString("03");
            // RETURN VAR IRYieldTypeYear;

            string ShadowNaarIndEdgeYN = System.Convert.ToString("01");
            // RETURN VAR ShadowNaarIndEdgeYN;

            string ShadowNaarIndEdgeNA = System.Convert.ToString("02");
            // RETURN VAR ShadowNaarIndEdgeNA;

            string ShadowNaarStructure0Year = System.Convert.ToString("01");
            // RETURN VAR ShadowNaarStructure0Year;

            string ShadowNaarStructure2Avg = System.Convert.ToString("02");
            // RETURN VAR ShadowNaarStructure2Avg;

            string ShadowNaarStructure3FV = System.Convert.ToString("03");
            // RETURN VAR ShadowNaarStructure3FV;

            string ShadowNaarStructure4Tot = System.Convert.ToString("04");
            // RETURN VAR ShadowNaarStructure4Tot;

            string ShadowNaarStructure5AvgFV = System.Convert.ToString("05");
            // RETURN VAR ShadowNaarStructure5AvgFV;

            string ShadowNaarGlpYN = System.Convert.ToString("01");
            // RETURN VAR ShadowNaarGlpYN;

            string ShadowNaarGlpOrderIndTotResVal = System.Convert.ToString("02");
            // RETURN VAR ShadowNaarGlpOrderIndTotResVal;

            string ShadowNaarGlpOrderTotIndResVal = System.Convert.ToString("03");
            // RETURN VAR ShadowNaarGlpOrderTotIndResVal;

            string ShadowNaarGlpOrderIndTotResFile = System.Convert.ToString("04");
            // RETURN VAR ShadowNaarGlpOrderIndTotResFile;

            string TsmPrefixYN = System.Convert.ToString("22");
            // RETURN VAR TsmPrefixYN;

            string BenefitTypeSC = System.Convert.ToString("34");
            // RETURN VAR BenefitTypeSC;

            string GlidepathAdjInd1 = System.Convert.ToString("75");
            // RETURN VAR GlidepathAdjInd1;

            string GlidepathAdjInd2 = System.Convert.ToString("76");
            // RETURN VAR GlidepathAdjInd2;

            string GlidepathAdjInd3 = System.Convert.ToString("77");
            // RETURN VAR GlidepathAdjInd3;

            string GlidepathAdjInd4 = System.Convert.ToString("78");
            // RETURN VAR GlidepathAdjInd4;

            string ULIllustrationOutputByAgeKey = System.Convert.ToString("08");
            // RETURN VAR ULIllustrationOutputByAgeKey;

            string ULIllustrationOutputByDurationKey = System.Convert.ToString("80");
            // RETURN VAR ULIllustrationOutputByDurationKey;

            string CustomIllustrationProcessInd = System.Convert.ToString("01");
            // RETURN VAR CustomIllustrationProcessInd;

            string CustomIllustrationProcessDaysMonths = System.Convert.ToString("02");
            // RETURN VAR CustomIllustrationProcessDaysMonths;

            //RETURN

            int SegmentsTypeLpIndex = AsHelper.ToInt(3);
            // RETURN VAR SegmentsTypeLpIndex;

            int IncreaseBaseNumbArrayIndexByRightValueParamVar = AsHelper.ToInt(1);
            // RETURN VAR IncreaseBaseNumbArrayIndexByRightValueParamVar;

            int YearIncreaseParamVar = AsHelper.ToInt(2);
            // RETURN VAR YearIncreaseParamVar;

            //PARAM IN IllustrationInputDataCollection

            Dictionary<string, object> IllustrationInputDataCollection2 = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");

            // Product calculation rules map; it is never reassigned here and is passed unchanged
            // to GetTrialAmount and ValidateSolve.
            Dictionary<string, object> IllustrationInputDataCollection1 = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");

            // Output map of the current projection. It starts empty, so the first trial's
            // GetTrialAmount sees no earlier output; later it is replaced by each scenario run, by
            // GetTrialResult and by ValidateSolve.
            Dictionary<string, object> AssignValueToListAsKeyValueInHashMapParamOut = new Dictionary<string, object>();

            // Start with an empty list so the variable is never unassigned before the stored list
            // replaces it.
            List<string> SolveForDataGUIDArray = new List<string>(0);
            SolveForDataGUIDArray.AddRange(Enumerable.Repeat(System.Convert.ToString("''"), 0));

            // The stored GUID list replaces the placeholder; its order fixes the order in which
            // GUIDs are solved and later validated.
            SolveForDataGUIDArray = (List<string>)AsHelper.ItemAtIndex(IllustrationInputDataCollection2, "SolveForDataGUIDArrayKey");

            //FUNCTION

            double SolvedCoverageAmount = 0;
            // The solved values stay at zero unless some GUID's type code matches below. They are
            // not reset between GUIDs, so with GUIDs of type "131" then "520" the payment amount
            // comes from the first and the withdrawal/loan amount from the second.
            double SolvedWDLoanAmount = 0;
            double SolvedPaymentDuration = 0;
            double SolvedPaymentAmount = 0;

            // Placeholder replaced for each GUID; after the loop it holds the last processed
            // GUID's solve-for data unless the final run replaces it.
            Dictionary<string, object> TempSolveForDataCollection = new Dictionary<string, object>();
            // Read before the loop so that, with an empty GUID list, the final full-length run
            // still has the years to illustrate.
            int MaximumTermYears = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            // End year passed to SpecifiedScenario: the target year during trials,
            // MaximumTermYears in the final run.
            int MaxStartingCalcYear = 0;
            // Stays false when the GUID list is empty, which lets the final full run happen.
            bool FailedSolveFlag = false;

            // Captured once; the validation loop at the end reuses it, so it visits every GUID
            // even when this loop stops early on a failed solve.
            int CountArray = SolveForDataGUIDArray.Count();
            for (int ArrayIndex = 0; ArrayIndex < CountArray; ArrayIndex++)
            {
                string IllustrationGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataGUIDArray, ArrayIndex));

                // Per-GUID key, built by prefixing the GUID, e.g. GUID "abc" gives
                // "SolveForDataCollection_abc".
                string SolveForDataCollection = "SolveForDataCollection_" + IllustrationGUID;

                // Per-GUID solve-for data is stored inside the input arrays collection, not in the
                // outer collection.
                TempSolveForDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection2, SolveForDataCollection);

                // Re-read on every pass so each GUID's GetSolveForData gets the years to
                // illustrate from the outer collection.
                MaximumTermYears = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));

                // Minimum payment period comes from the years-until-RPU-election value and is
                // passed alongside the maximum term.
                int MinimumPaymentPeriodYears = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsUntilRPUElectionKey"));

                // GetSolveForData returns the collection used from here on; the stored one is only
                // its input.
                TempSolveForDataCollection = Function_ULIllustrationGetSolveForData.Execute(illusCtx, TempSolveForDataCollection, MaximumTermYears, MinimumPaymentPeriodYears);

                // Target year read from the prepared solve-for data.
                int TargetYear = AsHelper.ToInt(AsHelper.ItemAtIndex(TempSolveForDataCollection, "YearsToTargetKey"));

                // Trials therefore project only up to the target year, e.g. a target of 20 years
                // runs each trial scenario to 20 instead of the full illustration length.
                MaxStartingCalcYear = TargetYear;

                // DebugMode from the policy is compared with 1 here and again after the trial
                // loop.
                int DebugModeValue = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "DebugMode"));

                if (DebugModeValue == SolveForLoopTriggerOnParamVar)
                {
                    int KillYear = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillYear"));

                    int KillMonth = AsHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "KillMonth"));

                }

                PrevStartingCalcYear = AsHelper.ToInt(ListIndexZeroLhsParamVar);

                // Starts false, so the trial loop continues until GetTrialResult sets the exit
                // flag.
                bool ExitSolveForLoop = SolveTriggerFailBoolParamVar;

                // At most 50 trials. If the exit flag is never set, the loop ends after trial
                // index 49 and the last trial's data goes on to GetSolvedInput.
                for (int SolveForIndex = 0; SolveForIndex < DefaultMaxIterationsTargetSolveParamVar; SolveForIndex++)
                {
                    // The zero-based trial index is passed to both GetTrialAmount and
                    // GetTrialResult so each can tell the first trial from later ones.
                    int CurrentLoopCounter = SolveForIndex;

                    int StartingCalcYear = CurrentLoopCounter;

                    // GetTrialAmount gets the previous trial's output map (empty on the first
                    // trial) and may replace TempSolveForDataCollection through the ref argument.
                    // The input arrays collection it returns is the one this trial runs on.
                    IllustrationInputDataCollection2 = Function_ULIllustrationGetTrialAmount.Execute(illusCtx, 
                        IllustrationInputDataCollection1, IllustrationInputDataCollection2, AssignValueToListAsKeyValueInHashMapParamOut,
                        CurrentLoopCounter, TempSolveForDataCollection, ref TempSolveForDataCollection);

                    // Written back so the outer collection, which GetScenarioInputData receives,
                    // holds this trial's input arrays rather than those of the previous trial.
                    AsHelper.CollectionSetValue(IllustrationInputDataCollection, "InputArraysCollectionKey",
                                                IllustrationInputDataCollection2);

                    // Scenario input is rebuilt every trial from the outer collection and the
                    // current solve-for data.
                    Dictionary<string, object> ScenarioInputData = Function_ULIllustrationGetScenarioInputData.Execute(illusCtx, IllustrationBasisObject, IllustrationInputDataCollection, TempSolveForDataCollection);

                    // Projects the scenario up to the target year; the returned map replaces the
                    // previous trial's output.
                    AssignValueToListAsKeyValueInHashMapParamOut = Function_ULIllustrationSpecifiedScenario.Execute(
                        illusCtx, IllustrationInputDataCollection2, TempSolveForDataCollection, ScenarioInputData, MaxStartingCalcYear);

                    // Both collections are packed into one dictionary so GetTrialResult can
                    // replace either one through its single ref parameter.
                    Dictionary<string, object> DataCollection = new Dictionary<string, object>();

                    AsHelper.CollectionSetValue(DataCollection, "TempSolveForDataCollectionKey", TempSolveForDataCollection);

                    AsHelper.CollectionSetValue(DataCollection, "OutputArraysCollectionKey", AssignValueToListAsKeyValueInHashMapParamOut);

                    // GetTrialResult also returns the input arrays collection that the next trial
                    // starts from.
                    IllustrationInputDataCollection2 = Function_ULIllustrationGetTrialResult.Execute(illusCtx,
                                                                IllustrationInputDataCollection2, CurrentLoopCounter,
                                                                DataCollection, ref DataCollection);

                    // Read back because GetTrialResult may have put a different solve-for
                    // collection under this key.
                    TempSolveForDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(DataCollection, "TempSolveForDataCollectionKey");

                    // The output map is likewise read back, so the next trial's GetTrialAmount
                    // sees what GetTrialResult left.
                    AssignValueToListAsKeyValueInHashMapParamOut = (Dictionary<string, object>)AsHelper.ItemAtIndex(DataCollection, "OutputArraysCollectionKey");

                    // Each trial builds its own pack again before calling GetTrialResult.
                    DataCollection = new Dictionary<string, object>();

                    // The exit flag is read from the solve-for data that GetTrialResult returned.
                    ExitSolveForLoop = AsHelper.ToBool(AsHelper.ItemAtIndex(TempSolveForDataCollection, "ExitSolveForLoopKey"));

                    // True means this trial ended the solve; false continues to the next trial, up
                    // to the 50-trial limit.
                    if (ExitSolveForLoop == SolveTriggerPassBoolParamVar)
                    {
                        break;
                    }
                }

                if (DebugModeValue == SolveForLoopTriggerOnParamVar)
                {
                    List<double?> LowerBound = new List<double?> (0);
                    LowerBound.AddRange(new double?[0]);

                    LowerBound = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollection, "LowerBoundTrialAmountArrayKey");

                    List<double?> HigherBound = new List<double?>(0);
                    HigherBound.AddRange(new double?[0]);

                    HigherBound = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollection, "HigherBoundTrialAmountArrayKey");

                    List<double?> TrialAmount = new List<double?> (0);
                    TrialAmount.AddRange(Enumerable.Repeat(new double?(0.0), 0));

                    TrialAmount = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollection, "TrialAmountArrayKey");

                    List<double?> TrialResult = new List<double?>(0);
                    TrialResult.AddRange(Enumerable.Repeat(new double?(0.0), 0));

                    TrialResult = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollection, "TrialResultArrayKey");
                }

                // Month count handed to GetSolvedInput with the final solve-for data.
                int MonthsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MonthsToIllustrateKey"));

                // Segments are passed both by value and by ref; GetSolvedInput may return a
                // different collection, which is what gets stored back below.
                Dictionary<string, object> SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");

                // Applies the final solve-for data of this GUID to the input arrays; the returned
                // collection is what later GUIDs and the final run use.
                IllustrationInputDataCollection2 = Function_ULIllustrationGetSolvedInput.Execute(illusCtx,
                    IllustrationInputDataCollection2, TempSolveForDataCollection, MonthsToIllustrate, SegmentsDataCollection, ref SegmentsDataCollection);

                // Stored back so the caller, through the ref parameter, sees the segments from
                // GetSolvedInput.
                AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);

                // Stored back so the next GUID's GetScenarioInputData reads arrays that include
                // this GUID's solved input.
                AsHelper.CollectionSetValue(IllustrationInputDataCollection, "InputArraysCollectionKey", IllustrationInputDataCollection2);

                // The type code selects which solved value receives the trial amount; a code that
                // matches none of the checks below leaves all four unchanged.
                string TargetSolveType = System.Convert.ToString(AsHelper.ItemAtIndex(TempSolveForDataCollection, "TargetSolveTypeKey"));
                // Amount of the last trial run for this GUID, whether or not the solve stopped on
                // the exit flag.
                double SolvedTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(TempSolveForDataCollection, "TrialAmountKey"));
                // Codes "341", "301", "131" and "137" store the trial amount as the payment
                // amount.
                if (TargetSolveType == FCLoanSchChecked || TargetSolveType == LoanYNFC || TargetSolveType == TargetSolveTypeCoveragAmt || TargetSolveType == TargetSolveTypeCoveragAmtUpreb)
                {
                    SolvedPaymentAmount = SolvedTrialAmount;
                }

                // Code "340" stores it as the payment duration.
                if (TargetSolveType == LoanSchFC)
                {
                    SolvedPaymentDuration = SolvedTrialAmount;
                }

                // Codes "520" and "530" store it as the withdrawal/loan amount.
                if (TargetSolveType == TargetSolveTypeFundWDAmt || TargetSolveType == TargetSolveTypeFundWDAmtUpreb)
                {
                    SolvedWDLoanAmount = SolvedTrialAmount;
                }

                // Codes "700" and "701" store it in SolvedCoverageAmount.
                if (TargetSolveType == TargetSolveTypeFundWDDur || TargetSolveType == TargetSolveTypeFundLoanDur)
                {
                    SolvedCoverageAmount = SolvedTrialAmount;
                }

                // Overwritten for each GUID, so after the loop it holds the flag of the last GUID
                // processed.
                FailedSolveFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(TempSolveForDataCollection, "FailedSolveFlagKey"));

                // A failed solve stops the remaining GUIDs from being solved; the output map then
                // stays that of the failing GUID's last trial, and the final run below is skipped.
                if (FailedSolveFlag == SolveTriggerPassBoolParamVar)
                {
                    break;
                }
            }

            // When nothing failed, including when the GUID list is empty, the scenario is run once
            // more with the solve trigger switched off and the type and subtype set to "NA". This
            // run covers MaximumTermYears instead of the target year. Its output replaces the
            // output map from the trials. With an empty GUID list, MaximumTermYears still holds
            // the years to illustrate read before the loop.
            if (FailedSolveFlag == SolveTriggerFailBoolParamVar)
            {
                // A fresh collection, so no trial amounts or flags from the last GUID reach this
                // run.
                TempSolveForDataCollection = new Dictionary<string, object>();

                // Trigger value 0, the off value, while the trials ran with the data from
                // GetSolveForData.
                AsHelper.CollectionSetValue(TempSolveForDataCollection, "SolveForTargetTriggerKey", SolveForLoopTriggerOffParamVar);

                AsHelper.CollectionSetValue(TempSolveForDataCollection, "TargetSolveTypeKey", BlankStringParamVar);

                AsHelper.CollectionSetValue(TempSolveForDataCollection, "TargetSolveSubTypeKey", BlankStringParamVar);

                // Built from the outer collection, which by now holds the input arrays from the
                // last GetSolvedInput.
                Dictionary<string, object> ScenarioInputData = Function_ULIllustrationGetScenarioInputData.Execute(illusCtx, IllustrationBasisObject, IllustrationInputDataCollection, TempSolveForDataCollection);

                // The full illustration length replaces the last GUID's target year as the end
                // year.
                MaxStartingCalcYear = MaximumTermYears;

                // Runs on the input arrays as left by the last GUID's GetSolvedInput, or as first
                // read when the GUID list is empty.
                AssignValueToListAsKeyValueInHashMapParamOut = Function_ULIllustrationSpecifiedScenario.Execute(illusCtx, IllustrationInputDataCollection2, TempSolveForDataCollection, ScenarioInputData, MaxStartingCalcYear);
            }

            // The solved values are added to whichever output map is current, so the caller reads
            // them from the same map as the projection output.
            AsHelper.CollectionSetValue(AssignValueToListAsKeyValueInHashMapParamOut, "SolvedPaymentAmountKey", SolvedPaymentAmount);

            AsHelper.CollectionSetValue(AssignValueToListAsKeyValueInHashMapParamOut, "SolvedPaymentDurationKey", SolvedPaymentDuration);

            AsHelper.CollectionSetValue(AssignValueToListAsKeyValueInHashMapParamOut, "SolvedWDLoanAmountKey", SolvedWDLoanAmount);

            AsHelper.CollectionSetValue(AssignValueToListAsKeyValueInHashMapParamOut, "SolvedCoverageAmountKey", SolvedCoverageAmount);

            // Lets the caller tell a failed solve from a completed one; false also results when
            // there were no GUIDs.
            AsHelper.CollectionSetValue(AssignValueToListAsKeyValueInHashMapParamOut, "FailedSolveFlagKey", FailedSolveFlag);

            // Validation covers all CountArray GUIDs, including any that were not solved because
            // an earlier one failed.
            for (int ArrayIndex = 0; ArrayIndex < CountArray; ArrayIndex++)
            {
                int IllustrationNum = ArrayIndex;

                string IllustrationGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataGUIDArray, IllustrationNum));

                string SolveForDataCollection = "SolveForDataCollection_" + IllustrationGUID;

                // The per-GUID data is read again from the input arrays collection as it now
                // stands, not taken from the last TempSolveForDataCollection.
                TempSolveForDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection2, SolveForDataCollection);

                // Each ValidateSolve call receives the map returned by the previous call, so with
                // several GUIDs the validations build on one another.
                AssignValueToListAsKeyValueInHashMapParamOut = Function_ULIllustrationValidateSolve.Execute(illusCtx, IllustrationInputDataCollection1, TempSolveForDataCollection, AssignValueToListAsKeyValueInHashMapParamOut);
            }

            // The returned map carries the projection output, the solved values, the failure flag
            // and any changes made by ValidateSolve.
            return AssignValueToListAsKeyValueInHashMapParamOut;
        }

    }
}
