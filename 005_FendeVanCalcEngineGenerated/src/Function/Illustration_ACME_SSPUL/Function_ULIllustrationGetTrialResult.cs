/*
 * Scores one trial of an iterative solve. The illustration has already been projected with the
 * current trial amount; this method reads the projected yearly arrays and reduces them to a single
 * trial result, using the rule for the target solve type. It then files the trial as a lower or
 * upper bound. Two dictionaries carry state between calls: the solve-state collection, which
 * builds up histories of lapse status, lapse year, trial results and bound amounts, and the
 * output-arrays collection from the projection. Branches may also set ExitSolveForLoopKey,
 * FailedSolveFlagKey or a new TrialAmountKey, and may rebuild scheduled deposit or withdrawal/loan
 * amounts in the input arrays. At the end both collections go back through the ref output under
 * the keys they were read from, and the input arrays are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Holds no state of its own apart from the shared helper, so calls work together only through
    /// what they write back into the dictionaries passed to Execute.
    /// </summary>
    public static class Function_ULIllustrationGetTrialResult
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by all
        /// calls; if the kernel cannot supply IAsHelper, the type initializer fails and every later
        /// use of the class throws TypeInitializationException.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Expects InputCollectionsCollection to hold two dictionaries, under
        /// TempSolveForDataCollectionKey and OutputArraysCollectionKey. IterationIndex 0 marks the
        /// first trial, which several branches handle by ending the loop at once. The ref parameter
        /// is replaced with a new dictionary on every call. The return value is the same
        /// InputArraysCollection that was passed in, possibly with rebuilt scheduled amounts and
        /// with the solve state added.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> InputArraysCollection, Int32 IterationIndex, Dictionary<string, object> InputCollectionsCollection, ref Dictionary<string, object> oInputCollectionsCollection)
        {
            // Solve state that is read and written throughout: trial amount, solve type, period
            // bounds, tolerance, band-code status and every per-trial history list.
            Dictionary<string, object> TempSolveForDataCollectionKey = new Dictionary<string, object>();
            // Projection results for the current trial, such as yearly fund values, lapse data and
            // deposit minimums; mostly read, but the 700 and 701 branches write
            // SolvedAmountBelowProductMinimumKey into it.
            Dictionary<string, object> OutputArraysCollectionKey = new Dictionary<string, object>();
            // Every local is declared with a default here before any is assigned; the named
            // constants get their real values in the run of assignments further down.
            double _999999999999 = 0;
            int _1 = 0;
            double _1Dbl = 0;
            double _0 = 0;
            int _0Integer = 0;
            int _npositive1 = 0;
            double _npositive1Dbl = 0;
            string off = string.Empty;
            string on = string.Empty;
            bool TRUE = false;
            bool FALSE = false;
            string AsOfDate = string.Empty;
            string Date_Format = string.Empty;
            int FIRSTYEAR = 0;
            int TempDisabled = 0;
            string NA = string.Empty;
            double pi = 0;
            int _2 = 0;
            string EndowmentYear_ConfigValue = string.Empty;
            string MorbidityTable_ConfigValue = string.Empty;
            string SubstandardTablePctg_ConfigValue = string.Empty;
            string SubstandardTableRating_ConfigValue = string.Empty;
            string STFlatTablePctg_ConfigValue = string.Empty;
            string STFlatTableAmt_ConfigValue = string.Empty;
            string STTempTablePctg_ConfigValue = string.Empty;
            string STTempTableDur_ConfigValue = string.Empty;
            string TransferAmtType_10 = string.Empty;
            string TransferAmtType_10RPB = string.Empty;
            string TransferAmtType_15 = string.Empty;
            string TransferAmtType_20 = string.Empty;
            string TransferAmtType_30 = string.Empty;
            string WithholdingTaxAssumption_ConfigValue = string.Empty;
            string EnableQMTNOLTest_ConfigValue = string.Empty;
            string AgeMethod_ConfigValue = string.Empty;
            string BandModifyType_ConfigValue = string.Empty;
            string CaseCalculationMethod_ConfigValue = string.Empty;
            string AccountClassCode_ConfigValue = string.Empty;
            string AccountMinimumType_ConfigValue = string.Empty;
            string HealthAssessment_ConfigValue = string.Empty;
            string RGUDateOfBirthIsLMD_ConfigValue = string.Empty;
            string Testing_GPT_No_ConfigValue = string.Empty;
            string Testing_SPT_No_ConfigValue = string.Empty;
            string Testing_CVAT_No_ConfigValue = string.Empty;
            string Derivation_MCV_Type = string.Empty;
            string ModelDeductionChargesBasedonPrimaryCvge = string.Empty;
            string ModelDeductionChargesAlternate = string.Empty;
            string ModelDateDefaultDateFormatConfigValue = string.Empty;
            string ModelADBAge = string.Empty;
            string AccumulateNLPCorridor = string.Empty;
            string TestQMAgg = string.Empty;
            string TestQMAggB = string.Empty;
            string TestQMAggC = string.Empty;
            string QMNDDB = string.Empty;
            string CVAT_RPU = string.Empty;
            string RPUAggregation = string.Empty;
            string MERMM = string.Empty;
            string MERMC = string.Empty;
            string MERKeepFace = string.Empty;
            string MERDecreaseFace = string.Empty;
            string QMTestType = string.Empty;
            string OptionA_01 = string.Empty;
            string OptionA_02 = string.Empty;
            string OptionA_34 = string.Empty;
            string SolveType_300 = string.Empty;
            string SolveType_341 = string.Empty;
            string SolveType_301 = string.Empty;
            string SolveType_340 = string.Empty;
            string SolveType_701 = string.Empty;
            string SolveType_700 = string.Empty;
            string SolveType_3401 = string.Empty;
            string SolveType_3402 = string.Empty;
            string SolveType_3403 = string.Empty;
            string SolveType_131 = string.Empty;
            string SolveType_137 = string.Empty;
            string SolveType_520 = string.Empty;
            string SolveType_530 = string.Empty;
            string SolveType_700B = string.Empty;
            string SolveType_701B = string.Empty;
            string OptionB_01 = string.Empty;
            string OptionB_02 = string.Empty;
            string OptionC_01 = string.Empty;
            string OptionC_02 = string.Empty;
            string OptionC_03 = string.Empty;
            string OptionD_01 = string.Empty;
            string OptionD_02 = string.Empty;
            string OptionE_01 = string.Empty;
            string OptionE_02 = string.Empty;
            string OptionE_03 = string.Empty;
            string OptionE_04 = string.Empty;
            string OptionE_05 = string.Empty;
            string OptionF_01 = string.Empty;
            string OptionF_02 = string.Empty;
            string OptionF_03 = string.Empty;
            string OptionF_04 = string.Empty;
            string OptionG_22 = string.Empty;
            string OptionG_34 = string.Empty;
            string OptionG_75 = string.Empty;
            string OptionG_76 = string.Empty;
            string OptionG_77 = string.Empty;
            string OptionG_78 = string.Empty;
            string OptionG_08 = string.Empty;
            string OptionG_80 = string.Empty;
            string OptionH_01 = string.Empty;
            string OptionH_02 = string.Empty;
            int _3Integer = 0;
            int TempEnabled = 0;
            int _2Integer = 0;
            // FALSE still holds its declared default of false at this point, so both flags start
            // false; they become true only when a branch files this trial on one side.
            bool LastTrialIsLowBoundKey = FALSE;
            bool LastTrialIsHighBoundKey = FALSE;
            // Amount tried in this iteration; it changes only when a branch pins it to the
            // ceiling, resets it to zero or steps it down, and the new value is then written back
            // into the solve state.
            double TrialAmountKey = 0;
            string TargetSolveTypeKey = string.Empty;
            string TargetSolveSubTypeKey = string.Empty;
            bool LapseFlagKey = FALSE;
            int LapseStatusKey = 0;
            List<int?> LapseStatusArrayKey = new List<int?>();
            int LastIllustratedYearKey = 0;
            int LapseYearKey = 0;
            List<int?> LapseYearArrayKey = new List<int?>();
            int SolvePeriodStartYearKey = 0;
            int SolveTargetYearKey = 0;
            double SolveTargetAmountKey = 0;
            // The single number the chosen branch reduces the projection to; its sign or value
            // decides the bound, and every branch appends it to TrialResultArrayKey.
            double TrialResultKey = 0;
            List<double?> YearlyPreTaxCSVArrayKey = new List<double?>();
            double TargetYearPreTaxCSV = 0;
            List<double?> YearlyPolicyDeathBenefitArrayKey = new List<double?>();
            double TargetYearDeathBenefit = 0;
            // Snapshot of the trial that decides a bound; the record blocks at the end append
            // these values to the matching history lists only when the matching LastTrialIs flag
            // is set.
            int LowBoundLapseStatus = 0;
            double LowBoundTrialAmount = 0;
            double LowBoundTrialResult = 0;
            int HighBoundLapseStatus = 0;
            double HighBoundTrialAmount = 0;
            double HighBoundTrialResult = 0;
            double MaxTrialAmount = 0;
            int SolvePeriodYearCount = 0;
            int ServiceAccountYearIndex = 0;
            double ServiceAccountTransfer = 0;
            double MaxServiceAccountTransfer = 0;
            double FirstYearMinDeposit = 0;
            double FirstYearRequiredDeposit = 0;
            List<double?> LumpSumDepositAmountArrayKey = new List<double?>();
            double FirstLumpSumDeposit = 0;
            string DepositModalityKey = string.Empty;
            List<double?> SolveYearlyMinDepositsArrayKey = new List<double?>();
            List<double?> SolveMonthlyMinDepositsArrayKey = new List<double?>();
            double RoundedRequiredDeposit = 0;
            // The indicator list comes from the solve state; this amount list is rebuilt from it
            // whenever a branch fixes a new trial amount for scheduled deposits.
            List<double?> ScheduledDepositsSolveIndicatorArrayKey = new List<double?>();
            List<double?> ScheduledDepositsAmountForSolveArrayKey = new List<double?>();
            int TrialAmountExists = 0;
            double SolvePeriodStartYearAmount = 0;
            List<double?> RequestedAmountArray = new List<double?>();
            List<double?> AvailableAmountArray = new List<double?>();
            bool RequestExceedsAvailable = FALSE;
            bool ZeroRequestFound = FALSE;
            double MinShortfall = 0;
            double MinMargin = 0;
            int SolvePeriodEndYearKey = 0;
            int SolvePeriodYears = 0;
            int PeriodOffset = 0;
            int PeriodYearIndex = 0;
            double AvailableAmount = 0;
            double RequestedAmount = 0;
            // Same pairing for scheduled withdrawals/loans, used only by the 520/530 branch on its
            // first trial.
            List<double?> ScheduledWDLoansSolveIndicatorArrayKey = new List<double?>();
            List<double?> ScheduledWDLoansAmountForSolveArrayKey = new List<double?>();
            bool BandCodeFoundKey = FALSE;
            double FirstEffMinDepositKey = 0;
            double FirstYearPlannedDepositKey = 0;
            string TargetSolveBandCodeKey = string.Empty;
            List<double?> YearlyFundValueArrayKey = new List<double?>();
            List<double?> YearlyServiceAccountArrayKey = new List<double?>();
            List<double?> FundPlusServiceAccountArray = new List<double?>();
            int HigherBoundCount = 0;
            double TrialAmountGap = 0;
            double QualaTroleranceKey = 0;
            double MinCovAmtKey = 0;
            List<double?> YearlyTotalTransferToServiceAccountArrayKey = new List<double?>();
            int LowerBoundCount = 0;
            List<double?> TrialResultArrayKey = new List<double?>();
            List<double?> LowerBoundTrialAmountArrayKey = new List<double?>();
            List<double?> LowerBoundTrialResultArrayKey = new List<double?>();
            List<int?> LowerBoundLapseStatusArrayKey = new List<int?>();
            List<int?> LowerBoundIterationArrayKey = new List<int?>();
            List<double?> HigherBoundTrialAmountArrayKey = new List<double?>();
            List<double?> HigherBoundTrialResultArrayKey = new List<double?>();
            List<int?> HigherBoundLapseStatusArrayKey = new List<int?>();
            List<int?> HigherBoundIterationArrayKey = new List<int?>();
            Dictionary<string, object> TempOutputArraysCollection = new Dictionary<string, object>();
            Dictionary<string, object> TempInputCollectionsCollection = new Dictionary<string, object>();
            Dictionary<string, object> OutputCollectionsCollection = new Dictionary<string, object>();
            int ServiceAccountLoopIndex = 0;
            int PeriodLoopIndex = 0;
            // Both casts throw InvalidCastException if the stored entries are of any type other
            // than Dictionary<string, object>.
            TempSolveForDataCollectionKey = (Dictionary<string, object>)AsHelper.ItemAtIndex(InputCollectionsCollection, "TempSolveForDataCollectionKey");
            OutputArraysCollectionKey = (Dictionary<string, object>)AsHelper.ItemAtIndex(InputCollectionsCollection, "OutputArraysCollectionKey");
            // These values feed the comparisons and defaults below: TRUE and FALSE for flag tests,
            // FIRSTYEAR and TempDisabled as lapse status, _0 and _1Dbl as numeric floors,
            // _999999999999 as the starting margin.
            _999999999999 = AsHelper.ToDouble(999999999999L);
            _1 = AsHelper.ToInt(1);
            _1Dbl = AsHelper.ToDouble(1);
            _0 = AsHelper.ToDouble(0);
            _0Integer = AsHelper.ToInt(0);
            _npositive1 = AsHelper.ToInt(-1);
            _npositive1Dbl = AsHelper.ToDouble(-1d);
            off = System.Convert.ToString("CHECKED");
            on = System.Convert.ToString("UNCHECKED");
            // TRUE and FALSE get their values here, after several locals above were already set
            // from FALSE while it held the default false; those locals therefore hold false, the
            // same value FALSE now has.
            TRUE = AsHelper.ToBool(true);
            FALSE = AsHelper.ToBool(false);
            AsOfDate = System.Convert.ToString("01");
            Date_Format = System.Convert.ToString("00");
            FIRSTYEAR = AsHelper.ToInt(1);
            TempDisabled = AsHelper.ToInt(0);
            NA = System.Convert.ToString("NA");
            pi = AsHelper.ToDouble(3.141592);
            _2 = AsHelper.ToInt(2);
            EndowmentYear_ConfigValue = System.Convert.ToString("01");
            MorbidityTable_ConfigValue = System.Convert.ToString("02");
            SubstandardTablePctg_ConfigValue = System.Convert.ToString("01");
            SubstandardTableRating_ConfigValue = System.Convert.ToString("02");
            STFlatTablePctg_ConfigValue = System.Convert.ToString("01");
            STFlatTableAmt_ConfigValue = System.Convert.ToString("03");
            STTempTablePctg_ConfigValue = System.Convert.ToString("01");
            STTempTableDur_ConfigValue = System.Convert.ToString("12");
            TransferAmtType_10 = System.Convert.ToString("T10");
            TransferAmtType_10RPB = System.Convert.ToString("T10RPB");
            TransferAmtType_15 = System.Convert.ToString("T15");
            TransferAmtType_20 = System.Convert.ToString("T20");
            TransferAmtType_30 = System.Convert.ToString("T30");
            WithholdingTaxAssumption_ConfigValue = System.Convert.ToString("01");
            EnableQMTNOLTest_ConfigValue = System.Convert.ToString("02");
            AgeMethod_ConfigValue = System.Convert.ToString("03");
            BandModifyType_ConfigValue = System.Convert.ToString("01");
            CaseCalculationMethod_ConfigValue = System.Convert.ToString("03");
            AccountClassCode_ConfigValue = System.Convert.ToString("02");
            AccountMinimumType_ConfigValue = System.Convert.ToString("04");
            HealthAssessment_ConfigValue = System.Convert.ToString("37");
            RGUDateOfBirthIsLMD_ConfigValue = System.Convert.ToString("01");
            Testing_GPT_No_ConfigValue = System.Convert.ToString("35");
            Testing_SPT_No_ConfigValue = System.Convert.ToString("20");
            Testing_CVAT_No_ConfigValue = System.Convert.ToString("07");
            Derivation_MCV_Type = System.Convert.ToString("00");
            ModelDeductionChargesBasedonPrimaryCvge = System.Convert.ToString("01");
            ModelDeductionChargesAlternate = System.Convert.ToString("02");
            ModelDateDefaultDateFormatConfigValue = System.Convert.ToString("01");
            ModelADBAge = System.Convert.ToString("02");
            AccumulateNLPCorridor = System.Convert.ToString("00");
            TestQMAgg = System.Convert.ToString("11");
            TestQMAggB = System.Convert.ToString("10");
            TestQMAggC = System.Convert.ToString("79");
            QMNDDB = System.Convert.ToString("01");
            CVAT_RPU = System.Convert.ToString("04");
            RPUAggregation = System.Convert.ToString("71");
            MERMM = System.Convert.ToString("34");
            MERMC = System.Convert.ToString("01");
            MERKeepFace = System.Convert.ToString("02");
            MERDecreaseFace = System.Convert.ToString("03");
            QMTestType = System.Convert.ToString("04");
            OptionA_01 = System.Convert.ToString("01");
            OptionA_02 = System.Convert.ToString("02");
            OptionA_34 = System.Convert.ToString("34");
            // Each branch below compares TargetSolveTypeKey against one or two of these codes with
            // ordinal string equality, so the stored text must match exactly; "3401", for
            // instance, never enters the 340 branch.
            SolveType_300 = System.Convert.ToString("300");
            SolveType_341 = System.Convert.ToString("341");
            SolveType_301 = System.Convert.ToString("301");
            SolveType_340 = System.Convert.ToString("340");
            SolveType_701 = System.Convert.ToString("701");
            SolveType_700 = System.Convert.ToString("700");
            SolveType_3401 = System.Convert.ToString("3401");
            SolveType_3402 = System.Convert.ToString("3402");
            SolveType_3403 = System.Convert.ToString("3403");
            SolveType_131 = System.Convert.ToString("131");
            SolveType_137 = System.Convert.ToString("137");
            SolveType_520 = System.Convert.ToString("520");
            SolveType_530 = System.Convert.ToString("530");
            // SolveType_700B and SolveType_701B hold the same text as SolveType_700 and
            // SolveType_701.
            SolveType_700B = System.Convert.ToString("700");
            SolveType_701B = System.Convert.ToString("701");
            OptionB_01 = System.Convert.ToString("01");
            OptionB_02 = System.Convert.ToString("02");
            OptionC_01 = System.Convert.ToString("01");
            OptionC_02 = System.Convert.ToString("02");
            OptionC_03 = System.Convert.ToString("03");
            OptionD_01 = System.Convert.ToString("01");
            OptionD_02 = System.Convert.ToString("02");
            OptionE_01 = System.Convert.ToString("01");
            OptionE_02 = System.Convert.ToString("02");
            OptionE_03 = System.Convert.ToString("03");
            OptionE_04 = System.Convert.ToString("04");
            OptionE_05 = System.Convert.ToString("05");
            OptionF_01 = System.Convert.ToString("01");
            OptionF_02 = System.Convert.ToString("02");
            OptionF_03 = System.Convert.ToString("03");
            OptionF_04 = System.Convert.ToString("04");
            OptionG_22 = System.Convert.ToString("22");
            OptionG_34 = System.Convert.ToString("34");
            OptionG_75 = System.Convert.ToString("75");
            OptionG_76 = System.Convert.ToString("76");
            OptionG_77 = System.Convert.ToString("77");
            OptionG_78 = System.Convert.ToString("78");
            OptionG_08 = System.Convert.ToString("08");
            OptionG_80 = System.Convert.ToString("80");
            OptionH_01 = System.Convert.ToString("01");
            OptionH_02 = System.Convert.ToString("02");
            _3Integer = AsHelper.ToInt(3);
            TempEnabled = AsHelper.ToInt(1);
            _2Integer = AsHelper.ToInt(2);
            // Reset on every call, so the flags seen at the end reflect only the branch run now
            // and not the stored flags from the previous trial.
            LastTrialIsLowBoundKey = FALSE;
            LastTrialIsHighBoundKey = FALSE;
            // The trial's inputs come from the solve state, not the projection: the amount that
            // was tried, and the target solve type that picks the branch below.
            TrialAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TrialAmountKey"));
            TargetSolveTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TargetSolveTypeKey"));
            TargetSolveSubTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TargetSolveSubTypeKey"));
            // A lapse in the projection is reduced to a status number: FIRSTYEAR (1) when
            // LapseFlagKey is true, TempDisabled (0) otherwise.
            LapseFlagKey = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollectionKey, "LapseFlagKey"));
            LapseStatusKey = ((LapseFlagKey) == (TRUE) ? FIRSTYEAR : TempDisabled);
            // The list built here is replaced by the assignment that follows. What matters is the
            // stored history list, which must already be a List<int?>, because Add is called on
            // whatever the cast yields.
            LapseStatusArrayKey = new List<int?>(AsHelper.ToInt(0));
            LapseStatusArrayKey.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
            LapseStatusArrayKey = (List<int?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "LapseStatusArrayKey");
            // One entry is appended on every call, before any branch runs, so this history grows
            // even for a solve type that has no branch below.
            LapseStatusArrayKey.Add(new int?(LapseStatusKey));
            AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LapseStatusArrayKey", LapseStatusArrayKey);
            // The 301 and 520/530 branches also use this value to bound their year loops.
            LastIllustratedYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollectionKey, "LastIllustratedYearKey"));
            // Appended to its own history, like the status; the 340 and 700 branches also use it
            // as the trial result.
            LapseYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollectionKey, "LapseYearKey"));
            LapseYearArrayKey = new List<int?>(AsHelper.ToInt(0));
            LapseYearArrayKey.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
            LapseYearArrayKey = (List<int?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "LapseYearArrayKey");
            LapseYearArrayKey.Add(new int?(LapseYearKey));
            AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LapseYearArrayKey", LapseYearArrayKey);
            // Years here are 1-based; branches subtract 1 from a year to index the 0-based yearly
            // arrays.
            SolvePeriodStartYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "SolvePeriodStartYearKey"));
            // A lapse before the solve period begins marks the solve as failed, e.g. lapse year 3
            // with start year 5. This does not end the loop by itself, because ExitSolveForLoopKey
            // is not set here, and the branches still score the trial.
            if ((LapseYearKey) < (SolvePeriodStartYearKey))
            {
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "FailedSolveFlagKey", TRUE);
            }
            // Solve types 131 and 137 compare one projected value in year SolveTargetYearKey
            // against SolveTargetAmountKey; a difference of zero or more counts as reaching the
            // target.
            if (((TargetSolveTypeKey) == (SolveType_131)) || ((TargetSolveTypeKey) == (SolveType_137)))
            {
                SolveTargetYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "SolveTargetYearKey"));
                LastIllustratedYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollectionKey, "LastIllustratedYearKey"));
                // If the projection stops before the target year, there is no value to compare, so
                // the result is the target negated: a target of 10000 gives -10000, which lands on
                // the low-bound side whenever the target is positive.
                if ((LastIllustratedYearKey) < (SolveTargetYearKey))
                {
                    SolveTargetAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "SolveTargetAmountKey"));
                    TrialResultKey = (_0 - SolveTargetAmountKey);
                }
                // This is the exact complement of the test above, so exactly one of the two blocks
                // runs.
                if (!( (LastIllustratedYearKey) < (SolveTargetYearKey) ))
                {
                    SolveTargetAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "SolveTargetAmountKey"));
                    if ((TargetSolveTypeKey) == (SolveType_131))
                    {
                        YearlyPreTaxCSVArrayKey = new List<double?>(AsHelper.ToInt(0));
                        YearlyPreTaxCSVArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                        YearlyPreTaxCSVArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyPreTaxCSVArrayKey");
                        // Target year 10 reads index 9. With a pre-tax cash value of 12000 there
                        // and a target of 10000, the result is 2000, an upper-bound trial; with
                        // 8000 the result is -2000, a lower-bound one.
                        TargetYearPreTaxCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyPreTaxCSVArrayKey, ((SolveTargetYearKey) - 1)));
                        TrialResultKey = (TargetYearPreTaxCSV - SolveTargetAmountKey);
                    }
                    if ((TargetSolveTypeKey) == (SolveType_137))
                    {
                        YearlyPolicyDeathBenefitArrayKey = new List<double?>(AsHelper.ToInt(0));
                        YearlyPolicyDeathBenefitArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                        YearlyPolicyDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyPolicyDeathBenefitArrayKey");
                        // Same arithmetic as the 131 case, applied to the yearly policy death
                        // benefit instead of the pre-tax cash value.
                        TargetYearDeathBenefit = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyPolicyDeathBenefitArrayKey, ((SolveTargetYearKey) - 1)));
                        TrialResultKey = (TargetYearDeathBenefit - SolveTargetAmountKey);
                    }
                }
                TrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                TrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                // The result is appended before the ceiling check below; that check can change
                // TrialAmountKey but never TrialResultKey, so the stored result is the one
                // actually scored.
                TrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TrialResultArrayKey");
                TrialResultArrayKey.Add(new double?(TrialResultKey));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialResultArrayKey", TrialResultArrayKey);
                // A negative result means the target was missed, so the trial is a lower bound;
                // zero or above means it was reached, so the trial is an upper bound. The two
                // tests are complements, so exactly one applies.
                if ((TrialResultKey) < (0d))
                {
                    LowBoundLapseStatus = (LapseStatusKey);
                    LowBoundTrialAmount = (TrialAmountKey);
                    LowBoundTrialResult = (TrialResultKey);
                    LastTrialIsLowBoundKey = (TRUE);
                }
                if ((TrialResultKey) >= (0d))
                {
                    HighBoundLapseStatus = (LapseStatusKey);
                    HighBoundTrialAmount = (TrialAmountKey);
                    HighBoundTrialResult = (TrialResultKey);
                    LastTrialIsHighBoundKey = (TRUE);
                    // Reaching the target on the very first trial ends the loop at once.
                    if ((IterationIndex) == (0))
                    {
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    }
                }
                // Ceiling of 999,999,999 on the trial amount, written as 9.99999999e+008.
                MaxTrialAmount = (9.99999999e+008);
                // A trial at or above the ceiling that still sits on the low side means no allowed
                // amount can succeed. The trial is pinned to the ceiling, the scheduled deposits
                // are rebuilt from it, the loop is told to exit and the solve is marked failed.
                if (((((TrialAmountKey) >= (MaxTrialAmount))) &&
                    ((LastTrialIsLowBoundKey) == (TRUE))))
                {
                    TrialAmountKey = (MaxTrialAmount);
                    ScheduledDepositsSolveIndicatorArrayKey = new List<double?>(AsHelper.ToInt(0));
                    ScheduledDepositsSolveIndicatorArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    ScheduledDepositsSolveIndicatorArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "ScheduledDepositsSolveIndicatorArrayKey");
                    // ScheduledDepositsAmountForSolveArrayKey starts empty and is sized from
                    // GetMinLength of the indicator list, so the fill loop runs over the resized
                    // count.
                    AsHelper.Resize<double?>(ref ScheduledDepositsAmountForSolveArrayKey, AsHelper.GetMinLength(ScheduledDepositsSolveIndicatorArrayKey));
                    for (int ic = 0; (ic) < (ScheduledDepositsAmountForSolveArrayKey.Count); ic++)
                    {
                        // Each entry is its indicator times the trial: indicators [1, 1, 0] with
                        // the ceiling give [999999999, 999999999, 0]. The cast to double throws if
                        // an indicator is null.
                        ScheduledDepositsAmountForSolveArrayKey[ic] = ((double)ScheduledDepositsSolveIndicatorArrayKey[ic] * TrialAmountKey);
                    }
                    // Written into the input arrays rather than the solve state, so the rebuilt
                    // schedule travels with the collection this method returns.
                    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArrayKey);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialAmountKey", TrialAmountKey);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "FailedSolveFlagKey", TRUE);
                }
            }
            // Solve type 301 scores a trial by the largest service-account amount over the solve
            // period. Zero marks a lower bound, any positive amount an upper bound.
            if ((TargetSolveTypeKey) == (SolveType_301))
            {
                TrialResultKey = (_0);
                SolvePeriodStartYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "SolvePeriodStartYearKey"));
                // Counts the years of the period that the projection covers, floored at 0: last
                // illustrated year 20 and start year 16 give 5, while a start past the last year
                // gives 0 and skips the loop.
                SolvePeriodYearCount = AsHelper.MaxOf(0, (LastIllustratedYearKey) - (SolvePeriodStartYearKey) + (1));
                YearlyServiceAccountArrayKey = new List<double?>(AsHelper.ToInt(0));
                YearlyServiceAccountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                YearlyServiceAccountArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyServiceAccountArrayKey");
                // The maximum is seeded with the service-account balance at the start year (index
                // start - 1), but only when the policy did not lapse before the period; otherwise
                // the seed stays 0.
                ServiceAccountYearIndex = (SolvePeriodStartYearKey) - (1);
                ServiceAccountTransfer = (_0);
                if (!( (LapseYearKey) < (SolvePeriodStartYearKey) ))
                {
                    ServiceAccountTransfer = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyServiceAccountArrayKey, ServiceAccountYearIndex));
                }
                MaxServiceAccountTransfer = (ServiceAccountTransfer);
                YearlyTotalTransferToServiceAccountArrayKey = new List<double?>(AsHelper.ToInt(0));
                YearlyTotalTransferToServiceAccountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                YearlyTotalTransferToServiceAccountArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyTotalTransferToServiceAccountArrayKey");
                ServiceAccountLoopIndex = (0);
                // Walks 0-based indices start-1 through start-1+count-1 of the yearly transfer
                // array and keeps the largest value. With start 16 and count 5 that covers indices
                // 15 to 19.
                for (; (ServiceAccountLoopIndex) < (SolvePeriodYearCount); ServiceAccountLoopIndex++)
                {
                    // The two assignments combine to start - 1 + loop index.
                    ServiceAccountYearIndex = (ServiceAccountLoopIndex);
                    ServiceAccountYearIndex = (SolvePeriodStartYearKey) - (1) + (ServiceAccountYearIndex);
                    ServiceAccountTransfer = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyTotalTransferToServiceAccountArrayKey, ServiceAccountYearIndex));
                    if ((ServiceAccountTransfer) > (MaxServiceAccountTransfer))
                    {
                        MaxServiceAccountTransfer = (ServiceAccountTransfer);
                    }
                }
                // If the seed and all transfers are negative, the maximum falls below zero and
                // neither bound test below matches, so this trial enters no bound history.
                TrialResultKey = (MaxServiceAccountTransfer);
                if ((MaxServiceAccountTransfer) == (_0))
                {
                    LowBoundLapseStatus = (LapseStatusKey);
                    LowBoundTrialAmount = (TrialAmountKey);
                    LowBoundTrialResult = (TrialResultKey);
                    LastTrialIsLowBoundKey = (TRUE);
                }
                if ((MaxServiceAccountTransfer) > (_0))
                {
                    HighBoundLapseStatus = (LapseStatusKey);
                    HighBoundTrialAmount = (TrialAmountKey);
                    HighBoundTrialResult = (TrialResultKey);
                    LastTrialIsHighBoundKey = (TRUE);
                }
                // Same ceiling handling as in the 131/137 branch; here it runs before the trial
                // result is appended, but it does not touch TrialResultKey.
                MaxTrialAmount = (9.99999999e+008);
                if (((((TrialAmountKey) >= (MaxTrialAmount))) &&
                    ((LastTrialIsLowBoundKey) == (TRUE))))
                {
                    TrialAmountKey = (MaxTrialAmount);
                    ScheduledDepositsSolveIndicatorArrayKey = new List<double?>(AsHelper.ToInt(0));
                    ScheduledDepositsSolveIndicatorArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    ScheduledDepositsSolveIndicatorArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "ScheduledDepositsSolveIndicatorArrayKey");
                    AsHelper.Resize<double?>(ref ScheduledDepositsAmountForSolveArrayKey, AsHelper.GetMinLength(ScheduledDepositsSolveIndicatorArrayKey));
                    for (int im = 0; (im) < (ScheduledDepositsAmountForSolveArrayKey.Count); im++)
                    {
                        ScheduledDepositsAmountForSolveArrayKey[im] = ((double)ScheduledDepositsSolveIndicatorArrayKey[im] * TrialAmountKey);
                    }
                    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArrayKey);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialAmountKey", TrialAmountKey);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "FailedSolveFlagKey", TRUE);
                }
                TrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                TrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                TrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TrialResultArrayKey");
                TrialResultArrayKey.Add(new double?(TrialResultKey));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialResultArrayKey", TrialResultArrayKey);
                // On the first trial, a positive transfer or a lapse before the period start ends
                // the solve with a zero trial. The scheduled deposits are rebuilt and the zero
                // amount is written back.
                if (((IterationIndex) == (0)))
                {
                    if ((((MaxServiceAccountTransfer) > (_0))) ||
                        ((LapseYearKey) < (SolvePeriodStartYearKey)))
                    {
                        TrialAmountKey = (_0);
                        ScheduledDepositsSolveIndicatorArrayKey = new List<double?>(AsHelper.ToInt(0));
                        ScheduledDepositsSolveIndicatorArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                        ScheduledDepositsSolveIndicatorArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "ScheduledDepositsSolveIndicatorArrayKey");
                        AsHelper.Resize<double?>(ref ScheduledDepositsAmountForSolveArrayKey, AsHelper.GetMinLength(ScheduledDepositsSolveIndicatorArrayKey));
                        for (int iq = 0; (iq) < (ScheduledDepositsAmountForSolveArrayKey.Count); iq++)
                        {
                            // With TrialAmountKey now 0, every entry becomes 0 whatever its
                            // indicator.
                            ScheduledDepositsAmountForSolveArrayKey[iq] = ((double)ScheduledDepositsSolveIndicatorArrayKey[iq] * TrialAmountKey);
                        }
                        AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArrayKey);
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialAmountKey", TrialAmountKey);
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    }
                }
            }
            // Solve type 341 scores the lowest combined fund plus service-account value across the
            // projected years; the lapse flag, not the sign of that value, decides the bound.
            if ((TargetSolveTypeKey) == (SolveType_341))
            {
                YearlyFundValueArrayKey = new List<double?>(AsHelper.ToInt(0));
                YearlyFundValueArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                YearlyFundValueArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyFundValueArrayKey");
                YearlyServiceAccountArrayKey = new List<double?>(AsHelper.ToInt(0));
                YearlyServiceAccountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                YearlyServiceAccountArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyServiceAccountArrayKey");
                // Summed element by element over the length GetMinLength gives for the two arrays:
                // fund [500, 300] and service [100, 50] give [600, 350] and a result of 350.
                AsHelper.Resize<double?>(ref FundPlusServiceAccountArray, AsHelper.GetMinLength(YearlyFundValueArrayKey, YearlyServiceAccountArrayKey));
                for (int it = 0; (it) < (FundPlusServiceAccountArray.Count); it++)
                {
                    // A null element in either array makes its cast to double throw.
                    FundPlusServiceAccountArray[it] = ((double)YearlyFundValueArrayKey[it] + (double)YearlyServiceAccountArrayKey[it]);
                }
                // If the combined list is empty, Min over nullable doubles returns null and the
                // cast to double throws InvalidOperationException.
                TrialResultKey = (double)(FundPlusServiceAccountArray.Min());
                if ((LapseFlagKey) == (TRUE))
                {
                    LowBoundLapseStatus = (LapseStatusKey);
                    LowBoundTrialAmount = (TrialAmountKey);
                    LowBoundTrialResult = (TrialResultKey);
                    LastTrialIsLowBoundKey = (TRUE);
                }
                if ((LapseFlagKey) == (FALSE))
                {
                    HighBoundLapseStatus = (LapseStatusKey);
                    HighBoundTrialAmount = (TrialAmountKey);
                    HighBoundTrialResult = (TrialResultKey);
                    LastTrialIsHighBoundKey = (TRUE);
                    // No lapse on the first trial ends the loop at once.
                    if ((IterationIndex) == (0))
                    {
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    }
                    SolvePeriodStartYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "SolvePeriodStartYearKey"));
                    // Only for a solve starting in year 1, the loop also ends once the trial
                    // matches the first-year deposit still needed after the first lump sum,
                    // rounded to a whole amount.
                    if (((SolvePeriodStartYearKey) == (1)))
                    {
                        FirstYearMinDeposit = (_0);
                        FirstYearRequiredDeposit = (_0);
                        LumpSumDepositAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                        LumpSumDepositAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                        LumpSumDepositAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "LumpSumDepositAmountArrayKey");
                        // Index 0 of the lump-sum deposits, the first year's lump sum.
                        FirstLumpSumDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(LumpSumDepositAmountArrayKey, _0Integer));
                        DepositModalityKey = System.Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection, "DepositModalityKey"));
                        // Modality "01" compares annual minimums and "12" compares monthly
                        // minimums; any other modality leaves the required deposit at 0, so only a
                        // trial of 0 triggers the exit below.
                        if ((DepositModalityKey) == ("01"))
                        {
                            SolveYearlyMinDepositsArrayKey = new List<double?>(AsHelper.ToInt(0));
                            SolveYearlyMinDepositsArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                            SolveYearlyMinDepositsArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "SolveYearlyMinDepositsArrayKey");
                            FirstYearMinDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveYearlyMinDepositsArrayKey, _0Integer));
                            // Floored at 0: a yearly minimum of 1200 with a lump sum of 1500 gives
                            // 0, and a minimum of 1200 with a lump sum of 400 gives 800.
                            FirstYearRequiredDeposit = AsHelper.MaxOf(_0, (FirstYearMinDeposit) - (FirstLumpSumDeposit));
                        }
                        if ((DepositModalityKey) == ("12"))
                        {
                            SolveMonthlyMinDepositsArrayKey = new List<double?>(AsHelper.ToInt(0));
                            SolveMonthlyMinDepositsArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                            SolveMonthlyMinDepositsArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "SolveMonthlyMinDepositsArrayKey");
                            FirstYearMinDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveMonthlyMinDepositsArrayKey, _0Integer));
                            // Division binds before subtraction, so the lump sum is spread over 12
                            // months and taken from the monthly minimum: a minimum of 500 with a
                            // lump sum of 2400 gives 500 - 200 = 300.
                            FirstYearRequiredDeposit = AsHelper.MaxOf(_0, (FirstYearMinDeposit) - (FirstLumpSumDeposit) / (12d));
                        }
                        // Rounded to 0 decimals via AsHelper.Round before the trial is compared
                        // with it.
                        RoundedRequiredDeposit = AsHelper.ToDouble(AsHelper.Round(FirstYearRequiredDeposit, 0));
                        // Ends the loop when the trial equals the rounded requirement, or when
                        // rounding went down and the trial is one above it. If Round turns 250.3
                        // into 250, trials of 250 and 251 both end the loop; for a requirement of
                        // exactly 250, only 250 does.
                        if ((((TrialAmountKey) == (RoundedRequiredDeposit))) ||
                            ((((RoundedRequiredDeposit) < (FirstYearRequiredDeposit))) && ((TrialAmountKey) == ((RoundedRequiredDeposit) + (1d)))))
                        {
                            AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                        }
                    }
                }
                // Same ceiling handling again; here a lower bound means the projection lapsed, so
                // a lapsing trial at the ceiling fails the solve.
                MaxTrialAmount = (9.99999999e+008);
                if (((((TrialAmountKey) >= (MaxTrialAmount))) &&
                    ((LastTrialIsLowBoundKey) == (TRUE))))
                {
                    TrialAmountKey = (MaxTrialAmount);
                    ScheduledDepositsSolveIndicatorArrayKey = new List<double?>(AsHelper.ToInt(0));
                    ScheduledDepositsSolveIndicatorArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    ScheduledDepositsSolveIndicatorArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "ScheduledDepositsSolveIndicatorArrayKey");
                    AsHelper.Resize<double?>(ref ScheduledDepositsAmountForSolveArrayKey, AsHelper.GetMinLength(ScheduledDepositsSolveIndicatorArrayKey));
                    for (int jd = 0; (jd) < (ScheduledDepositsAmountForSolveArrayKey.Count); jd++)
                    {
                        ScheduledDepositsAmountForSolveArrayKey[jd] = ((double)ScheduledDepositsSolveIndicatorArrayKey[jd] * TrialAmountKey);
                    }
                    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArrayKey);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialAmountKey", TrialAmountKey);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "FailedSolveFlagKey", TRUE);
                }
                TrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                TrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                TrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TrialResultArrayKey");
                TrialResultArrayKey.Add(new double?(TrialResultKey));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialResultArrayKey", TrialResultArrayKey);
            }
            // Solve type 340 uses the lapse year itself as the trial result and compares it with
            // the trial amount, so the trial amount is treated as a year number in this branch.
            if ((TargetSolveTypeKey) == (SolveType_340))
            {
                // Appended to the result history before any bound decision, unlike the 301 and 341
                // branches.
                TrialResultKey = AsHelper.ToDecimal(LapseYearKey);
                TrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                TrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                TrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TrialResultArrayKey");
                TrialResultArrayKey.Add(new double?(TrialResultKey));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialResultArrayKey", TrialResultArrayKey);
                if ((LapseFlagKey) == (FALSE))
                {
                    HighBoundLapseStatus = (LapseStatusKey);
                    HighBoundTrialAmount = (TrialAmountKey);
                    HighBoundTrialResult = (TrialResultKey);
                    LastTrialIsHighBoundKey = (TRUE);
                    HigherBoundTrialAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                    HigherBoundTrialAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    HigherBoundTrialAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "HigherBoundTrialAmountArrayKey");
                    // Reads the upper-bound history as it stood before this call, since the
                    // current trial is appended only in the record block at the end. A trial
                    // amount already recorded as an upper bound means the search is revisiting it,
                    // so the loop ends.
                    TrialAmountExists = AsHelper.ToInt(AsHelper.Exists(HigherBoundTrialAmountArrayKey, TrialAmountKey));
                    if ((TrialAmountExists) == (1))
                    {
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    }
                    // A trial equal to the solve period start year, e.g. 5.0 with start year 5,
                    // also ends the loop.
                    SolvePeriodStartYearAmount = AsHelper.ToDecimal(SolvePeriodStartYearKey);
                    if (((TrialAmountKey) == (SolvePeriodStartYearAmount)))
                    {
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    }
                }
                if ((LapseFlagKey) == (TRUE))
                {
                    LowBoundLapseStatus = (LapseStatusKey);
                    LowBoundTrialAmount = (TrialAmountKey);
                    LowBoundTrialResult = (TrialResultKey);
                    LastTrialIsLowBoundKey = (TRUE);
                }
                // This test runs whether or not the projection lapsed. When the lapse year is at
                // or before the trial, the trial steps to one year before the lapse, floored at 1,
                // and the solve ends as failed: lapse year 7 with trial 9 gives 6, and lapse year
                // 1 gives 1.
                if (((TrialResultKey) <= (TrialAmountKey)))
                {
                    TrialAmountKey = AsHelper.MaxOf(_1Dbl, (TrialResultKey) - (_1Dbl));
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialAmountKey", TrialAmountKey);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "FailedSolveFlagKey", TRUE);
                }
            }
            // Solve types 520 and 530 check requested amounts against available amounts year by
            // year over the solve period; 520 reads the withdrawal arrays and 530 the loan arrays.
            if (((TargetSolveTypeKey) == (SolveType_520)) || ((TargetSolveTypeKey) == (SolveType_530)))
            {
                TrialResultKey = (_0);
                if ((TargetSolveTypeKey) == (SolveType_530))
                {
                    RequestedAmountArray = new List<double?>(AsHelper.ToInt(0));
                    RequestedAmountArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    RequestedAmountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyRequestedPreTaxLoansArrayKey");
                    AvailableAmountArray = new List<double?>(AsHelper.ToInt(0));
                    AvailableAmountArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    AvailableAmountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyAvailableLoansArrayKey");
                }
                if ((TargetSolveTypeKey) == (SolveType_520))
                {
                    RequestedAmountArray = new List<double?>(AsHelper.ToInt(0));
                    RequestedAmountArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    RequestedAmountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyRequestedPreTaxWithdrawalsArrayKey");
                    AvailableAmountArray = new List<double?>(AsHelper.ToInt(0));
                    AvailableAmountArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    AvailableAmountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyAvailableWithdrawalsArrayKey");
                }
                RequestExceedsAvailable = (FALSE);
                ZeroRequestFound = (FALSE);
                MinShortfall = (_0);
                // MinMargin starts at 999,999,999,999 so that any real margin replaces it;
                // MinShortfall starts at 0 so that any negative gap replaces it.
                MinMargin = (_999999999999);
                SolvePeriodStartYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "SolvePeriodStartYearKey"));
                SolvePeriodEndYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "SolvePeriodEndYearKey"));
                // The period end is capped at the last illustrated year and the count floored at
                // 0: start 5, end 10 and last illustrated year 8 give 4 years, indices 4 to 7.
                SolvePeriodYears = AsHelper.MaxOf(AsHelper.MinOf(SolvePeriodEndYearKey, LastIllustratedYearKey) - (SolvePeriodStartYearKey) + (1), _0Integer);
                PeriodLoopIndex = (0);
                for (; (PeriodLoopIndex) < (SolvePeriodYears); PeriodLoopIndex++)
                {
                    PeriodOffset = (PeriodLoopIndex);
                    PeriodYearIndex = (SolvePeriodStartYearKey) + (PeriodOffset) - (1);
                    AvailableAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(AvailableAmountArray, PeriodYearIndex));
                    RequestedAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(RequestedAmountArray, PeriodYearIndex));
                    // A year whose request exceeds what is available pulls MinShortfall down to
                    // the most negative gap; every other year pulls MinMargin down to the smallest
                    // spare amount. Available 1000 with a request of 800 gives a margin of 200;
                    // available 500 with a request of 700 gives a shortfall of -200.
                    if ((RequestedAmount) > (AvailableAmount))
                    {
                        RequestExceedsAvailable = (TRUE);
                    }
                    if ((RequestedAmount) == (_0))
                    {
                        ZeroRequestFound = (TRUE);
                    }
                    if ((RequestedAmount) <= (AvailableAmount))
                    {
                        MinMargin = AsHelper.MinOf((MinMargin), (AvailableAmount) - (RequestedAmount));
                    }
                    if ((RequestedAmount) > (AvailableAmount))
                    {
                        MinShortfall = AsHelper.MinOf((MinShortfall), (AvailableAmount) - (RequestedAmount));
                    }
                }
                // Any shortfall year makes the result the worst shortfall, which is negative;
                // otherwise the result is the smallest margin. With zero period years the margin
                // stays at its starting 999,999,999,999.
                TrialResultKey = (_0);
                if ((RequestExceedsAvailable) == (FALSE))
                {
                    TrialResultKey = (MinMargin);
                }
                if ((RequestExceedsAvailable) == (TRUE))
                {
                    TrialResultKey = (MinShortfall);
                }
                // Here a lapse or any shortfall puts the trial on the upper-bound side. This is
                // the reverse of the 131/137 branch, where a negative result is the lower bound.
                if ((((LapseFlagKey) == (TRUE))) ||
                    ((RequestExceedsAvailable) == (TRUE)))
                {
                    HighBoundLapseStatus = (LapseStatusKey);
                    HighBoundTrialAmount = (TrialAmountKey);
                    HighBoundTrialResult = (TrialResultKey);
                    LastTrialIsHighBoundKey = (TRUE);
                    // On the first trial, a failure ends the solve with a zero trial and rebuilds
                    // the scheduled withdrawal/loan amounts in the input arrays, which makes every
                    // entry 0.
                    if ((IterationIndex) == (0))
                    {
                        TrialAmountKey = (_0);
                        ScheduledWDLoansSolveIndicatorArrayKey = new List<double?>(AsHelper.ToInt(0));
                        ScheduledWDLoansSolveIndicatorArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                        ScheduledWDLoansSolveIndicatorArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "ScheduledWDLoansSolveIndicatorArrayKey");
                        AsHelper.Resize<double?>(ref ScheduledWDLoansAmountForSolveArrayKey, AsHelper.GetMinLength(ScheduledWDLoansSolveIndicatorArrayKey));
                        for (int jx = 0; (jx) < (ScheduledWDLoansAmountForSolveArrayKey.Count); jx++)
                        {
                            ScheduledWDLoansAmountForSolveArrayKey[jx] = ((double)ScheduledWDLoansSolveIndicatorArrayKey[jx] * TrialAmountKey);
                        }
                        AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey", ScheduledWDLoansAmountForSolveArrayKey);
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialAmountKey", TrialAmountKey);
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    }
                }
                // Exact complement of the condition above, so each trial lands on exactly one
                // side.
                if ((((LapseFlagKey) == (FALSE))) &&
                    ((RequestExceedsAvailable) == (FALSE)))
                {
                    LowBoundLapseStatus = (LapseStatusKey);
                    LowBoundTrialAmount = (TrialAmountKey);
                    LowBoundTrialResult = (TrialResultKey);
                    LastTrialIsLowBoundKey = (TRUE);
                }
                TrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                TrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                TrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TrialResultArrayKey");
                TrialResultArrayKey.Add(new double?(TrialResultKey));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialResultArrayKey", TrialResultArrayKey);
            }
            // Solve type 700 first checks that the projection neither lapsed nor fell short of the
            // first effective minimum deposit. Both deposit amounts are rounded to 2 decimals
            // before the comparison, so differences that rounding removes do not count.
            if ((TargetSolveTypeKey) == (SolveType_700))
            {
                BandCodeFoundKey = AsHelper.ToBool(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "BandCodeFoundKey"));
                FirstEffMinDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollectionKey, "FirstEffMinDepositKey"));
                FirstEffMinDepositKey = AsHelper.Round(FirstEffMinDepositKey, 2);
                FirstYearPlannedDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollectionKey, "FirstYearPlannedDepositKey"));
                FirstYearPlannedDepositKey = AsHelper.Round(FirstYearPlannedDepositKey, 2);
                if ((((LapseFlagKey) == (TRUE))) ||
                    ((FirstYearPlannedDepositKey) < (FirstEffMinDepositKey)))
                {
                    // A failing trial takes the lapse year as its result and is filed as an upper
                    // bound.
                    TrialResultKey = AsHelper.ToDecimal(LapseYearKey);
                    HighBoundLapseStatus = (LapseStatusKey);
                    HighBoundTrialAmount = (TrialAmountKey);
                    HighBoundTrialResult = (TrialResultKey);
                    LastTrialIsHighBoundKey = (TRUE);
                    TargetSolveBandCodeKey = System.Convert.ToString(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TargetSolveBandCodeKey"));
                    // For band code "01", a failure before any passing trial has set
                    // BandCodeFoundKey ends the loop and flags the solved amount as below the
                    // product minimum in the output arrays.
                    if ((((TargetSolveBandCodeKey) == ("01"))) &&
                        ((BandCodeFoundKey) == (FALSE)))
                    {
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                        AsHelper.CollectionSetValue(OutputArraysCollectionKey, "SolvedAmountBelowProductMinimumKey", TRUE);
                    }
                }
                if ((((LapseFlagKey) == (FALSE))) &&
                    ((FirstYearPlannedDepositKey) >= (FirstEffMinDepositKey)))
                {
                    // A passing trial is scored by the lowest combined fund plus service-account
                    // value, as in the 341 branch. It is filed as a lower bound and records that a
                    // band code has been found.
                    YearlyFundValueArrayKey = new List<double?>(AsHelper.ToInt(0));
                    YearlyFundValueArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    YearlyFundValueArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyFundValueArrayKey");
                    YearlyServiceAccountArrayKey = new List<double?>(AsHelper.ToInt(0));
                    YearlyServiceAccountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    YearlyServiceAccountArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyServiceAccountArrayKey");
                    AsHelper.Resize<double?>(ref FundPlusServiceAccountArray, AsHelper.GetMinLength(YearlyFundValueArrayKey, YearlyServiceAccountArrayKey));
                    for (int ke = 0; (ke) < (FundPlusServiceAccountArray.Count); ke++)
                    {
                        FundPlusServiceAccountArray[ke] = ((double)YearlyFundValueArrayKey[ke] + (double)YearlyServiceAccountArrayKey[ke]);
                    }
                    TrialResultKey = (double)(FundPlusServiceAccountArray.Min());
                    LowBoundLapseStatus = (LapseStatusKey);
                    LowBoundTrialAmount = (TrialAmountKey);
                    LowBoundTrialResult = (TrialResultKey);
                    LastTrialIsLowBoundKey = (TRUE);
                    if ((BandCodeFoundKey) == (FALSE))
                    {
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "BandCodeFoundKey", TRUE);
                    }
                    HigherBoundTrialAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                    HigherBoundTrialAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    HigherBoundTrialAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "HigherBoundTrialAmountArrayKey");
                    // HighBoundTrialAmount is overwritten with the latest recorded upper-bound
                    // amount only to measure the gap; LastTrialIsHighBoundKey stays false on this
                    // path, so the value is not appended. The loop ends when the gap equals
                    // QualaTroleranceKey exactly, e.g. upper bound 1050, trial 1000, tolerance 50.
                    HigherBoundCount = HigherBoundTrialAmountArrayKey.Count;
                    if ((HigherBoundCount) > (_0))
                    {
                        HighBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArrayKey, (HigherBoundCount) - (1)));
                        TrialAmountGap = (HighBoundTrialAmount - TrialAmountKey);
                        QualaTroleranceKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "QualaTroleranceKey"));
                        if ((TrialAmountGap) == (QualaTroleranceKey))
                        {
                            AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                        }
                    }
                }
                TrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                TrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                TrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TrialResultArrayKey");
                TrialResultArrayKey.Add(new double?(TrialResultKey));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialResultArrayKey", TrialResultArrayKey);
            }
            // Solve type 701 scores the total transferred into the service account across all
            // projected years. Positive totals are sorted by lapse and deposit adequacy, and a
            // zero total is always filed as an upper bound.
            if ((TargetSolveTypeKey) == (SolveType_701))
            {
                BandCodeFoundKey = AsHelper.ToBool(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "BandCodeFoundKey"));
                MinCovAmtKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "MinCovAmtKey"));
                FirstEffMinDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollectionKey, "FirstEffMinDepositKey"));
                FirstEffMinDepositKey = AsHelper.Round(FirstEffMinDepositKey, 2);
                FirstYearPlannedDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollectionKey, "FirstYearPlannedDepositKey"));
                FirstYearPlannedDepositKey = AsHelper.Round(FirstYearPlannedDepositKey, 2);
                YearlyTotalTransferToServiceAccountArrayKey = new List<double?>(AsHelper.ToInt(0));
                YearlyTotalTransferToServiceAccountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                YearlyTotalTransferToServiceAccountArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollectionKey, "YearlyTotalTransferToServiceAccountArrayKey");
                // Sum over nullable doubles skips nulls and returns 0 for an empty list, so this
                // cast cannot fail.
                TrialResultKey = (double)(YearlyTotalTransferToServiceAccountArrayKey.Sum());
                if ((TrialResultKey) > (_0))
                {
                    if ((((LapseFlagKey) == (TRUE))) ||
                        ((FirstYearPlannedDepositKey) < (FirstEffMinDepositKey)))
                    {
                        // The lapse status is forced to FIRSTYEAR for the bound record only;
                        // LapseStatusArrayKey already got the projection's own status at the start
                        // of the call.
                        LapseStatusKey = (FIRSTYEAR);
                        HighBoundLapseStatus = (LapseStatusKey);
                        HighBoundTrialAmount = (TrialAmountKey);
                        HighBoundTrialResult = (TrialResultKey);
                        LastTrialIsHighBoundKey = (TRUE);
                    }
                    if ((((LapseFlagKey) == (FALSE))) &&
                        ((FirstYearPlannedDepositKey) >= (FirstEffMinDepositKey)))
                    {
                        LowBoundLapseStatus = (LapseStatusKey);
                        LowBoundTrialAmount = (TrialAmountKey);
                        LowBoundTrialResult = (TrialResultKey);
                        LastTrialIsLowBoundKey = (TRUE);
                    }
                    TargetSolveBandCodeKey = System.Convert.ToString(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TargetSolveBandCodeKey"));
                    // For band code "06", a positive total before any band code has been found
                    // ends the loop.
                    if ((((TargetSolveBandCodeKey) == ("06"))) &&
                        ((BandCodeFoundKey) == (FALSE)))
                    {
                        AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    }
                }
                // A negative total matches neither this test nor the one above, which leaves the
                // trial out of both bound histories.
                if ((TrialResultKey) == (_0))
                {
                    HighBoundLapseStatus = (LapseStatusKey);
                    HighBoundTrialAmount = (TrialAmountKey);
                    HighBoundTrialResult = (TrialResultKey);
                    LastTrialIsHighBoundKey = (TRUE);
                    LowerBoundTrialAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                    LowerBoundTrialAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    // Uses the lower-bound history as it stood before this call. The loop ends
                    // when the trial sits exactly QualaTroleranceKey above the latest lower bound,
                    // e.g. lower bound 950, trial 1000, tolerance 50.
                    LowerBoundTrialAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "LowerBoundTrialAmountArrayKey");
                    LowerBoundCount = LowerBoundTrialAmountArrayKey.Count;
                    if ((LowerBoundCount) > (_0Integer))
                    {
                        LowBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayKey, (LowerBoundCount) - (1)));
                        TrialAmountGap = (TrialAmountKey - LowBoundTrialAmount);
                        QualaTroleranceKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "QualaTroleranceKey"));
                        if ((TrialAmountGap) == (QualaTroleranceKey))
                        {
                            AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                        }
                    }
                }
                // Any upper-bound trial here records that a band code has been found, which turns
                // off the band-code exits in this branch and the 700 branch on later calls.
                if ((((LastTrialIsHighBoundKey) == (TRUE))) &&
                    ((BandCodeFoundKey) == (FALSE)))
                {
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "BandCodeFoundKey", TRUE);
                }
                // A lapse at exactly the minimum coverage amount ends the loop and flags the
                // output arrays as below the product minimum.
                if ((((LapseFlagKey) == (TRUE))) &&
                    ((TrialAmountKey) == (MinCovAmtKey)))
                {
                    AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "ExitSolveForLoopKey", TRUE);
                    AsHelper.CollectionSetValue(OutputArraysCollectionKey, "SolvedAmountBelowProductMinimumKey", TRUE);
                }
                TrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                TrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                TrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "TrialResultArrayKey");
                TrialResultArrayKey.Add(new double?(TrialResultKey));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "TrialResultArrayKey", TrialResultArrayKey);
            }
            // Each branch sets at most one LastTrialIs flag, and the solve-type codes are
            // distinct, so at most one of these record blocks runs. If neither flag is set, as for
            // a solve type with no branch here such as 300, the stored LastTrialIs flags keep
            // their previous values.
            if ((LastTrialIsLowBoundKey) == (TRUE))
            {
                // The four lower-bound lists grow together, so their indices stay aligned: entry n
                // of each describes the same trial.
                LowerBoundTrialAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                LowerBoundTrialAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                LowerBoundTrialAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "LowerBoundTrialAmountArrayKey");
                LowerBoundTrialAmountArrayKey.Add(new double?(LowBoundTrialAmount));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArrayKey);
                LowerBoundTrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                LowerBoundTrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                LowerBoundTrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "LowerBoundTrialResultArrayKey");
                LowerBoundTrialResultArrayKey.Add(new double?(LowBoundTrialResult));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LowerBoundTrialResultArrayKey", LowerBoundTrialResultArrayKey);
                LowerBoundLapseStatusArrayKey = new List<int?>(AsHelper.ToInt(0));
                LowerBoundLapseStatusArrayKey.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
                LowerBoundLapseStatusArrayKey = (List<int?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "LowerBoundLapseStatusArrayKey");
                LowerBoundLapseStatusArrayKey.Add(new int?(LowBoundLapseStatus));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LowerBoundLapseStatusArrayKey", LowerBoundLapseStatusArrayKey);
                LowerBoundIterationArrayKey = new List<int?>(AsHelper.ToInt(0));
                LowerBoundIterationArrayKey.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
                LowerBoundIterationArrayKey = (List<int?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "LowerBoundIterationArrayKey");
                // The iteration index links each bound to the call that produced it.
                LowerBoundIterationArrayKey.Add(new int?(IterationIndex));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LowerBoundIterationArrayKey", LowerBoundIterationArrayKey);
                // The stored flags tell the next call which side this trial fell on; after either
                // record block they are opposites.
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LastTrialIsLowBoundKey", TRUE);
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LastTrialIsHighBoundKey", FALSE);
            }
            if ((LastTrialIsHighBoundKey) == (TRUE))
            {
                // Same four-list append for the upper side; the 340 and 700 branches read
                // HigherBoundTrialAmountArrayKey on later calls to detect repeats and tolerance
                // gaps.
                HigherBoundTrialAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                HigherBoundTrialAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                HigherBoundTrialAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "HigherBoundTrialAmountArrayKey");
                HigherBoundTrialAmountArrayKey.Add(new double?(HighBoundTrialAmount));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArrayKey);
                HigherBoundTrialResultArrayKey = new List<double?>(AsHelper.ToInt(0));
                HigherBoundTrialResultArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                HigherBoundTrialResultArrayKey = (List<double?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "HigherBoundTrialResultArrayKey");
                HigherBoundTrialResultArrayKey.Add(new double?(HighBoundTrialResult));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "HigherBoundTrialResultArrayKey", HigherBoundTrialResultArrayKey);
                HigherBoundLapseStatusArrayKey = new List<int?>(AsHelper.ToInt(0));
                HigherBoundLapseStatusArrayKey.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
                HigherBoundLapseStatusArrayKey = (List<int?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "HigherBoundLapseStatusArrayKey");
                HigherBoundLapseStatusArrayKey.Add(new int?(HighBoundLapseStatus));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "HigherBoundLapseStatusArrayKey", HigherBoundLapseStatusArrayKey);
                HigherBoundIterationArrayKey = new List<int?>(AsHelper.ToInt(0));
                HigherBoundIterationArrayKey.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
                HigherBoundIterationArrayKey = (List<int?>)AsHelper.ItemAtIndex(TempSolveForDataCollectionKey, "HigherBoundIterationArrayKey");
                HigherBoundIterationArrayKey.Add(new int?(IterationIndex));
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "HigherBoundIterationArrayKey", HigherBoundIterationArrayKey);
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LastTrialIsLowBoundKey", FALSE);
                AsHelper.CollectionSetValue(TempSolveForDataCollectionKey, "LastTrialIsHighBoundKey", TRUE);
            }
            // The updated solve state is placed in the returned input arrays under
            // SolveForDataCollectionKey, a different key from the TempSolveForDataCollectionKey it
            // was read from.
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataCollectionKey", TempSolveForDataCollectionKey);
            // The scratch dictionary passes each collection in and out under a single key; each
            // one is read back before the key is overwritten, so the two reads yield different
            // collections.
            TempOutputArraysCollection = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(TempOutputArraysCollection, "RenameKey", TempSolveForDataCollectionKey);
            TempInputCollectionsCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(TempOutputArraysCollection, "RenameKey");
            AsHelper.CollectionSetValue(TempOutputArraysCollection, "RenameKey", OutputArraysCollectionKey);
            OutputCollectionsCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(TempOutputArraysCollection, "RenameKey");
            // The ref output is a new dictionary that holds the two collections under the same
            // keys this method reads at its start, so it can serve as InputCollectionsCollection
            // on a later call.
            oInputCollectionsCollection = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(oInputCollectionsCollection, "TempSolveForDataCollectionKey", TempInputCollectionsCollection);
            AsHelper.CollectionSetValue(oInputCollectionsCollection, "OutputArraysCollectionKey", OutputCollectionsCollection);
            // Returns the same input-arrays object it received, now carrying any rebuilt scheduled
            // amounts and the solve state.
            return InputArraysCollection;
        }
    }
}
