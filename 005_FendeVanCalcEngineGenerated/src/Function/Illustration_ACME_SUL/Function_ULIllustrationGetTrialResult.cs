/*
 * Evaluates one trial of an iterative solve. It takes a solve-state dictionary and a
 * projection-output dictionary from InputCollectionsCollection and computes a trial result for the
 * current TrialAmount by a rule chosen by TargetSolveType. It then files the trial as a lower
 * bound or a higher bound. Each call appends to running history lists kept in the solve state,
 * including lapse status, lapse year, trial result and bound amounts, results, statuses and
 * iterations. It can also set ExitSolveForLoopKey, FailedSolveFlagKey, TrialAmountKey and rebuilt
 * scheduled-amount arrays. Those values steer whatever loop calls it next, so the list keys must
 * already hold lists before the first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using System.Collections.Concurrent;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Stateless apart from the shared helper: every value a trial needs is read from the
    /// dictionaries passed in, and every effect is written back into them, so calls for different
    /// solves do not interfere except through those dictionaries.
    /// </summary>
    public static class Function_ULIllustrationGetTrialResult
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call; all dictionary and list reads, writes, conversions, rounding and min/max go
        /// through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// IterationIndex is the zero-based trial number; several branches treat IterationIndex 0
        /// specially and stop the loop at once when the very first trial already decides the
        /// outcome. oInputCollectionsCollection is always replaced on return, whatever it held on
        /// entry.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> InputArraysCollection, System.Int32 IterationIndex, Dictionary<string, object> InputCollectionsCollection, ref Dictionary<string, object> oInputCollectionsCollection)
        {
            Dictionary<string, object> SolveForDataCollection = new Dictionary<string, object>();
            Dictionary<string, object> OutputArraysCollection = new Dictionary<string, object>();
            // The solve state is read from TempSolveForDataCollectionKey, and the empty
            // dictionaries built above are replaced. All later reads and writes of state and
            // outputs go through these two dictionaries.
            SolveForDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(InputCollectionsCollection, "TempSolveForDataCollectionKey");
            OutputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(InputCollectionsCollection, "OutputArraysCollectionKey");
            // Starting value for the running minimum of spare withdrawal or loan room in the
            // "520"/"530" branch; if no year is scanned it becomes that branch's result unchanged.
            System.Double HighBoundMaxTrialAmount = (double)999999999999;
            System.Int32 LapseStatusChecked = (int)1;
            System.Double TrialAmountDefaultIncrement = (double)1;
            System.Double DefaultTrialAmount = (double)0;
            // Holds 0 and is used below as a plain zero: as the first-year list index and as the
            // floor when counting years.
            System.Int32 TrialResultLowerThanZero = (int)0;
            System.Int32 TrialResultGreatThanOrEqualZero = (int)-1;
            // The trial result this call records; each branch overwrites it, and it keeps -1 only
            // when TargetSolveType matches none of the branches, in which case no trial result is
            // appended.
            System.Double TrialResultProcessedDivision = (double)-1;
            // Of the constant codes below, the branches compare TargetSolveType with exactly eight
            // values: "131", "137", "301", "341", "340", "520", "530", "700" and "701" (one branch
            // takes both "131" and "137", another both "520" and "530"). The values differ, so at
            // most one branch runs per call. Codes "01" and "12" are also compared with
            // DepositModality, and "01" with the band code.
            System.String SolveLapseFlagChecked = (string)"CHECKED";
            System.String SolveLapseFlagUnchecked = (string)"UNCHECKED";
            System.Boolean AffirmativeBool = (bool)true;
            System.Boolean NegativeBool = (bool)false;
            System.String processOrderMainFunction = (string)"01";
            System.String processOrderChangedFunction = (string)"00";
            System.Int32 LapseStatusBoolTrue = (int)1;
            System.Int32 LapseStatusBoolFalse = (int)0;
            System.String NotAppliedString = (string)"NA";
            System.Double ConstantPI = (double)3.141592;
            System.Int32 integerValue_2 = (int)2;
            System.String TargetSolveTypeMinFundValueProt = (string)"01";
            System.String TargetSolveTypeLastBandStrategy = (string)"02";
            System.String TargetSolveTypeFundValue = (string)"01";
            System.String TargetSolveTypeDepositYear = (string)"02";
            System.String TargetSolveTypePremium = (string)"01";
            System.String TargetSolveTypeMinDeposit = (string)"03";
            System.String TargetSolveTypeCashValue = (string)"01";
            System.String TargetSolveTypeNetWD = (string)"12";
            System.String TargetSolveSubTypeTen = (string)"T10";
            System.String TargetSolveSubTypeTen_RPB = (string)"T10RPB";
            System.String TargetSolveSubTypeFifteen = (string)"T15";
            System.String TargetSolveSubTypeTwenty = (string)"T20";
            System.String TargetSolveSubTypeThirty = (string)"T30";
            System.String TargetSolveTypeDeathBenefitOption = (string)"01";
            System.String TargetSolveTypeDeathBenefitLevel = (string)"02";
            System.String TargetSolveTypeDeathBenefitTax = (string)"03";
            System.String TargetSolveTypePreTaxCSVAccessReq = (string)"01";
            System.String TargetSolveTypePreTaxCSVLoanInt = (string)"03";
            System.String TargetSolveTypePreTaxCSVWithdrawals = (string)"02";
            System.String TargetSolveTypePreTaxCSVLoanAmount = (string)"04";
            System.String TargetSolveTypeSAStrategyID = (string)"37";
            System.String TargetSolveTypeSABandCode = (string)"01";
            System.String TargetSolveTypeSASegEnrollment = (string)"35";
            System.String TargetSolveTypeSAST_AllocationPerc = (string)"20";
            System.String TargetSolveTypeSADialType = (string)"07";
            System.String TargetSolveTypeSACreditedRateType = (string)"00";
            System.String ConstantTrueByOneCrossConfig = (string)"01";
            System.String ConstantFalseByOneCrossConfig = (string)"02";
            System.String BooleanSolveFalseByOneCrossConfig = (string)"01";
            System.String BooleanSolveFalseByTwoCrossConfig = (string)"02";
            System.String TargetSolveTypeEffective_MEC_Status_Testin7Years = (string)"00";
            System.String TargetSolveTypeSA_DecrementSummary = (string)"11";
            System.String TargetSolveTypeSA_DecrementSummary_Terminator = (string)"10";
            System.String TargetSolveTypeClientPrioritySequence = (string)"79";
            System.String TargetSolveTypePolicyPrioritySequence_FirstOption_PlannedModPrem = (string)"01";
            System.String TargetSolveTypePolicyPrioritySequence_FirstOption_CreditedRate = (string)"04";
            System.String TargetSolveTypeProductFeatureCode = (string)"71";
            System.String TargetSolveTypeDecrementFactor = (string)"34";
            System.String DecrementOptionZeroCOICharge = (string)"01";
            System.String DecrementOptionCumulativeFaceAmount = (string)"02";
            System.String DecrementOptionFixedCOICharge = (string)"03";
            System.String DecrementOptionPercSAAllocation = (string)"04";
            System.String SummaryOnlyOption = (string)"01";
            System.String DetailsAndSummaryOption = (string)"02";
            System.String TargetSolveTypeDecrementFactorFlatExtra = (string)"34";
            System.String TargetSolveTypeDecrementFactorAmountReducedStandardRating = (string)"300";
            System.String TargetSolveTypeDecrementFactorAmountReducedSubstandardRating = (string)"341";
            System.String TargetSolveTypeDecrementFactorGuaranteedCOIStandardRating = (string)"301";
            System.String TargetSolveTypeDecrementFactorGuaranteedCOISubstandardRating = (string)"340";
            System.String TargetSolveTypeDecrementFactorCOIPenaltyStandardRating = (string)"701";
            System.String TargetSolveTypeDecrementFactorCOIPenaltySubstandardRating = (string)"700";
            System.String TargetSolveCOIPenaltyFactorsImplementation_ByFactorApplied = (string)"3401";
            System.String TargetSolveCOIPenaltyFactorsImplementation_ByRateAdjustment = (string)"3402";
            System.String TargetSolveCOIPenaltyFactorsImplementation_ByCOIChargeMortality = (string)"3403";
            System.String TargetSolveCOIPenaltyFactorsError_PolicyIssuedBeforeFiveYears = (string)"131";
            System.String TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL = (string)"137";
            System.String TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL_StandardRating = (string)"520";
            System.String TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL_SubstandardRating = (string)"530";
            System.String TargetSolveCOIPenaltyFactorsError_ProductRatingsNotInStandardRange = (string)"700";
            System.String TargetSolveCOIPenaltyFactorsError_ProductRatingsNotInSubstandardRange = (string)"701";
            System.String ConditionNotApplicableClassCode = (string)"01";
            System.String ConditionApplicableClassCode = (string)"02";
            System.String SolveInitialPremiumBased_PlannedModalPremium = (string)"01";
            System.String SolveInitialPremiumBased_CreditedRate = (string)"02";
            System.String SolveInitialPremiumBased_LoanInterestRate = (string)"01";
            System.String SolveInitialPremiumBased_ServiceFeeRate = (string)"02";
            System.String SolveInitialPremiumBased_ModalPremium = (string)"03";
            System.String SolveInitialPremiumBased_FundModalLoad = (string)"04";
            System.String SolveInitialPremiumBased_FixedSAModalLoad = (string)"05";
            System.String SolveInitialPremiumBased_RequestedPremium_InitialDepositAmount = (string)"01";
            System.String SolveInitialPremiumBased_LumpSum_Requested_PolicyRegularPremium = (string)"02";
            System.String SolvePremiumBased_ModeOfInitialDeposit_Annual = (string)"03";
            System.String SolvePremiumBased_ModeOfInitialDeposit_Monthly = (string)"04";
            System.String TargetSolveTypeSAAllocationOption = (string)"22";
            System.String TargetSolveTypeExchangeMode = (string)"34";
            System.String TargetSolveTypeSAActualAllocationPercBand1 = (string)"75";
            System.String TargetSolveTypeSAActualAllocationPercBand2 = (string)"76";
            System.String TargetSolveTypeSAActualAllocationPercBand3 = (string)"77";
            System.String TargetSolveTypeSAActualAllocationPercBand4 = (string)"78";
            System.String TargetSolveTypeExchangeCustomStructure = (string)"08";
            System.String TargetSolveTypeExchangeUnitValue = (string)"80";
            System.String NotAppliedDepositIssueBaseIndicator = (string)"01";
            System.String AppliedDepositIssueBaseIndicator = (string)"02";
            System.Int32 MaxNumberOfTimesTrialResultFlipSignChanges = (int)3;
            // Reused below as a list index into the yearly arrays rather than as a counter of
            // solve iterations.
            System.Int32 currentIteration = (int)1;
            System.Int32 previousIteration = (int)2;
            // At most one of these two flags becomes true per call, because every branch's
            // lower-bound and higher-bound conditions exclude each other; which one is set decides
            // whether the lower-bound or the higher-bound history is appended at the end.
            System.Boolean SolvedForMinCoverage = (bool)NegativeBool;
            System.Boolean SolvedFailedForMinCoverage = (bool)NegativeBool;
            // These defaults of 0 are only recorded when the matching SolvedForMinCoverage or
            // SolvedFailedForMinCoverage flag is set, so a branch that sets neither leaves them
            // unrecorded.
            System.Int32 LowBoundLapseStatus = (int)0;
            System.Double LowBoundTrialAmount = (double)0;
            System.Double LowBoundTrialResult = (double)0;
            System.Int32 HighBoundLapseStatus = (int)0;
            System.Double HighBoundTrialAmount = (double)0;
            System.Double HighBoundTrialResult = (double)0;
            // The amount being tried this iteration, as left in the solve state by the caller or
            // by the previous call.
            System.Double TrialAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
            System.String TargetSolveType = (System.String)Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
            System.String TargetSolveSubType = (System.String)Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey"));
            System.Boolean LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey"));
            // Lapse status of this trial as 1 (lapsed) or 0 (in force); the "701" branch can later
            // force it to 1 before storing it as a higher-bound status.
            System.Int32 TrialResultStatus = (LapseFlag == AffirmativeBool) ? LapseStatusBoolTrue : LapseStatusBoolFalse;
            System.Collections.Generic.List<System.Int32?> LapseStatusArray = new List<System.Int32?>(0);
            LapseStatusArray.AddRange(Enumerable.Repeat<System.Int32?>(0, 0));
            // The empty list built above is replaced by the list stored under the key. Appending
            // to that stored list and writing it back keeps one running history per key, one entry
            // per call regardless of which branch runs.
            LapseStatusArray = (System.Collections.Generic.List<System.Int32?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LapseStatusArrayKey");
            LapseStatusArray.Add(TrialResultStatus);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LapseStatusArrayKey", LapseStatusArray);
            // Last projected year of this trial; the "131"/"137" branch re-reads the same key
            // before comparing it with the target year.
            System.Int32 LastIllustratedYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
            System.Int32 LapseYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseYearKey"));
            System.Collections.Generic.List<System.Int32?> LapseYearArray = new List<System.Int32?>(0);
            LapseYearArray.AddRange(Enumerable.Repeat<System.Int32?>(0, 0));
            // Lapse years are appended every call, alongside the lapse statuses, so both histories
            // grow in step with the number of trials.
            LapseYearArray = (System.Collections.Generic.List<System.Int32?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LapseYearArrayKey");
            LapseYearArray.Add(LapseYear);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LapseYearArrayKey", LapseYearArray);
            System.Int32 SolvePeriodStartYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
            // A lapse before the solve period begins marks the whole solve as failed; for example
            // LapseYear 3 with SolvePeriodStartYear 5 sets the flag. Nothing in this method clears
            // the flag once set.
            if (LapseYear < SolvePeriodStartYear)
            {
                AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", AffirmativeBool);
            }
            // Target-value branch: the trial result is the projected value in the target year
            // minus the target amount, so a negative result means the trial fell short.
            if (TargetSolveType == TargetSolveCOIPenaltyFactorsError_PolicyIssuedBeforeFiveYears || TargetSolveType == TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL)
            {
                System.Int32 TargetSolveYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetYearKey"));
                LastIllustratedYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
                // If the projection stopped before the target year there is no value to read, so
                // the result is 0 minus the target; a target of 50000 gives -50000, which is filed
                // as a lower bound.
                if (LastIllustratedYear < TargetSolveYear)
                {
                    System.Double TargetSolveTypeAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetAmountKey"));
                    TrialResultProcessedDivision = DefaultTrialAmount - TargetSolveTypeAmount;
                }
                if (!(LastIllustratedYear < TargetSolveYear))
                {
                    System.Double TargetSolveTypeAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetAmountKey"));
                    // For "131" the projected pre-tax CSV is read at index TargetSolveYear - 1
                    // because year 1 sits at index 0; target year 10 with 42000 at index 9 and a
                    // target of 50000 gives -8000.
                    if (TargetSolveType == TargetSolveCOIPenaltyFactorsError_PolicyIssuedBeforeFiveYears)
                    {
                        System.Collections.Generic.List<System.Double?> YearlyPreTaxCSVArray = new List<System.Double?>(0);
                        YearlyPreTaxCSVArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                        YearlyPreTaxCSVArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxCSVArrayKey");
                        System.Double LastIllustratedYearCSVTaxableAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyPreTaxCSVArray, TargetSolveYear - 1));
                        TrialResultProcessedDivision = LastIllustratedYearCSVTaxableAmount - TargetSolveTypeAmount;
                    }
                    // For "137" the same subtraction is made against the projected death benefit
                    // for the target year.
                    if (TargetSolveType == TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL)
                    {
                        System.Collections.Generic.List<System.Double?> YearlyPolicyDeathBenefitArray = new List<System.Double?>(0);
                        YearlyPolicyDeathBenefitArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                        YearlyPolicyDeathBenefitArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyDeathBenefitArrayKey");
                        System.Double LastIllustratedYearDeathBenefit = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyPolicyDeathBenefitArray, TargetSolveYear - 1));
                        TrialResultProcessedDivision = LastIllustratedYearDeathBenefit - TargetSolveTypeAmount;
                    }
                }
                System.Collections.Generic.List<System.Double?> TrialResultArray = new List<System.Double?>(0);
                TrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                TrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
                // The result is recorded before it is classified, so the trial-result history gets
                // an entry even when the cap block below ends the solve.
                TrialResultArray.Add(TrialResultProcessedDivision);
                AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
                // Sign decides the bound: negative means the trial amount was too small (lower
                // bound), zero or above means it reached the target (higher bound); a result of
                // exactly 0 counts as reaching it.
                if (TrialResultProcessedDivision < 0)
                {
                    LowBoundLapseStatus = TrialResultStatus;
                    LowBoundTrialAmount = TrialAmount;
                    LowBoundTrialResult = TrialResultProcessedDivision;
                    SolvedForMinCoverage = AffirmativeBool;
                }
                if (TrialResultProcessedDivision >= 0)
                {
                    HighBoundLapseStatus = TrialResultStatus;
                    HighBoundTrialAmount = TrialAmount;
                    HighBoundTrialResult = TrialResultProcessedDivision;
                    SolvedFailedForMinCoverage = AffirmativeBool;
                    // When the very first trial already reaches the target there is nothing to
                    // search between, so the loop is told to stop.
                    if (IterationIndex == 0)
                    {
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    }
                }
                // Ceiling on the trial amount. If the search has climbed to 999,999,999 and the
                // target is still not reached, the amount is pinned there, the scheduled deposits
                // are rebuilt from it, the loop stops and the solve is marked failed.
                System.Double MaxTrialAmount = (double)999999999;
                if (TrialAmount >= MaxTrialAmount && SolvedForMinCoverage == AffirmativeBool)
                {
                    TrialAmount = MaxTrialAmount;
                    System.Collections.Generic.List<System.Double?> ScheduledDepositsSolveIndicatorArray = new List<System.Double?>(0);
                    ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    ScheduledDepositsSolveIndicatorArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "ScheduledDepositsSolveIndicatorArrayKey");
                    System.Collections.Generic.List<System.Double?> ScheduledDepositsAmountForSolveArray = new List<System.Double?>();
                    // The amount array takes the length of the indicator array, and each year's
                    // deposit is that year's indicator times the trial amount. Indicators [1, 1,
                    // 0] at the cap give [999999999, 999999999, 0]; every indicator must be
                    // non-null, since .Value is read.
                    AsHelper.Resize<System.Double?>(ref ScheduledDepositsAmountForSolveArray, AsHelper.GetMinLength(new System.Collections.IList[] { ScheduledDepositsSolveIndicatorArray }));
                    for (int year = 0; year < ScheduledDepositsAmountForSolveArray.Count; year++)
                    {
                        ScheduledDepositsAmountForSolveArray[year] = ScheduledDepositsSolveIndicatorArray[year].Value * TrialAmount;
                    }
                    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArray);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", TrialAmount);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", AffirmativeBool);
                }
            }
            // Service-account branch: the trial result is the largest of the service account at
            // the start of the solve period and the yearly totals transferred to it from that year
            // through the last projected year.
            if (TargetSolveType == TargetSolveTypeDecrementFactorGuaranteedCOIStandardRating)
            {
                TrialResultProcessedDivision = DefaultTrialAmount;
                System.Int32 solvePeriodStartYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                // Counts the years from the solve start through the last projected year inclusive;
                // start 3 and last year 20 give 18, and MaxOf keeps the count at 0 when the
                // projection ends before the start.
                System.Int32 numberOfIllustratedYearsAfterTargetYear = AsHelper.MaxOf(0, LastIllustratedYear - solvePeriodStartYear + 1);
                System.Collections.Generic.List<System.Double?> YearlyServiceAccountArray = new List<System.Double?>(0);
                YearlyServiceAccountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                YearlyServiceAccountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
                // Index of the solve start year in the zero-based yearly arrays; start year 3
                // reads index 2.
                currentIteration = solvePeriodStartYear - 1;
                System.Double YearlyServiceAccount = (System.Double)DefaultTrialAmount;
                // When the policy lapsed before the solve start, the starting service account
                // stays 0 instead of being read.
                if (!(LapseYear < solvePeriodStartYear))
                {
                    YearlyServiceAccount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyServiceAccountArray, currentIteration));
                }
                System.Double MaxYearlyServiceAccount = (System.Double)YearlyServiceAccount;
                System.Collections.Generic.List<System.Double?> YearlyTotalTransferToServiceAccountArray = new List<System.Double?>(0);
                YearlyTotalTransferToServiceAccountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                YearlyTotalTransferToServiceAccountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTotalTransferToServiceAccountArrayKey");
                // Scans transfer-array indexes solvePeriodStartYear - 1 up to LastIllustratedYear
                // - 1; with start 3 and 18 years it reads indexes 2 through 19, keeping the
                // largest value seen.
                for (int year = 0; year < numberOfIllustratedYearsAfterTargetYear; year++)
                {
                    currentIteration = year;
                    currentIteration = solvePeriodStartYear - 1 + currentIteration;
                    YearlyServiceAccount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyTotalTransferToServiceAccountArray, currentIteration));
                    if (YearlyServiceAccount > MaxYearlyServiceAccount)
                    {
                        MaxYearlyServiceAccount = YearlyServiceAccount;
                    }
                }
                TrialResultProcessedDivision = MaxYearlyServiceAccount;
                // A result of exactly 0 (nothing went to the service account) is a lower bound and
                // anything above 0 a higher bound; a negative maximum sets neither flag, so no
                // bound history is appended for that trial.
                if (MaxYearlyServiceAccount == DefaultTrialAmount)
                {
                    LowBoundLapseStatus = TrialResultStatus;
                    LowBoundTrialAmount = TrialAmount;
                    LowBoundTrialResult = TrialResultProcessedDivision;
                    SolvedForMinCoverage = AffirmativeBool;
                }
                if (MaxYearlyServiceAccount > DefaultTrialAmount)
                {
                    HighBoundLapseStatus = TrialResultStatus;
                    HighBoundTrialAmount = TrialAmount;
                    HighBoundTrialResult = TrialResultProcessedDivision;
                    SolvedFailedForMinCoverage = AffirmativeBool;
                }
                // Same 999,999,999 ceiling as in the target-value branch: the amount is pinned,
                // deposits rebuilt, the loop stopped and the solve marked failed.
                System.Double MaxTrialAmount = (double)999999999;
                if (TrialAmount >= MaxTrialAmount && SolvedForMinCoverage == AffirmativeBool)
                {
                    TrialAmount = MaxTrialAmount;
                    System.Collections.Generic.List<System.Double?> ScheduledDepositsSolveIndicatorArray = new List<System.Double?>(0);
                    ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    ScheduledDepositsSolveIndicatorArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "ScheduledDepositsSolveIndicatorArrayKey");
                    System.Collections.Generic.List<System.Double?> ScheduledDepositsAmountForSolveArray = new List<System.Double?>();
                    AsHelper.Resize<System.Double?>(ref ScheduledDepositsAmountForSolveArray, AsHelper.GetMinLength(new System.Collections.IList[] { ScheduledDepositsSolveIndicatorArray }));
                    for (int year = 0; year < ScheduledDepositsAmountForSolveArray.Count; year++)
                    {
                        ScheduledDepositsAmountForSolveArray[year] = ScheduledDepositsSolveIndicatorArray[year].Value * TrialAmount;
                    }
                    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArray);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", TrialAmount);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", AffirmativeBool);
                }
                System.Collections.Generic.List<System.Double?> TrialResultArray = new List<System.Double?>(0);
                TrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                TrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
                TrialResultArray.Add(TrialResultProcessedDivision);
                AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
                // On the first trial, if the service account already received transfers or the
                // policy lapsed before the solve start, the trial amount is set to 0, the
                // scheduled deposits are rebuilt as all zeros and the loop stops.
                if (IterationIndex == 0)
                {
                    if (MaxYearlyServiceAccount > DefaultTrialAmount || LapseYear < solvePeriodStartYear)
                    {
                        TrialAmount = DefaultTrialAmount;
                        System.Collections.Generic.List<System.Double?> ScheduledDepositsSolveIndicatorArray = new List<System.Double?>(0);
                        ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                        ScheduledDepositsSolveIndicatorArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "ScheduledDepositsSolveIndicatorArrayKey");
                        System.Collections.Generic.List<System.Double?> ScheduledDepositsAmountForSolveArray = new List<System.Double?>();
                        AsHelper.Resize<System.Double?>(ref ScheduledDepositsAmountForSolveArray, AsHelper.GetMinLength(new System.Collections.IList[] { ScheduledDepositsSolveIndicatorArray }));
                        for (int year = 0; year < ScheduledDepositsAmountForSolveArray.Count; year++)
                        {
                            ScheduledDepositsAmountForSolveArray[year] = ScheduledDepositsSolveIndicatorArray[year].Value * TrialAmount;
                        }
                        AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArray);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", TrialAmount);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    }
                }
            }
            // Account-value branch: the trial result is the lowest yearly total of fund value plus
            // service account, while the bound is chosen by lapse rather than by the result's
            // sign.
            if (TargetSolveType == TargetSolveTypeDecrementFactorAmountReducedSubstandardRating)
            {
                System.Collections.Generic.List<System.Double?> YearlyFundValueArray = new List<System.Double?>(0);
                YearlyFundValueArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                YearlyFundValueArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueArrayKey");
                System.Collections.Generic.List<System.Double?> YearlyServiceAccountArray = new List<System.Double?>(0);
                YearlyServiceAccountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                YearlyServiceAccountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
                System.Collections.Generic.List<System.Double?> YearlyAccountValueArray = new List<System.Double?>();
                // The two arrays are added element by element up to the shorter length; fund [100,
                // 50, 80] and service [0, 10] give [100, 60], so the result is 60. Both arrays
                // need at least one year for Min to yield a value to cast.
                AsHelper.Resize<System.Double?>(ref YearlyAccountValueArray, AsHelper.GetMinLength(new System.Collections.IList[] { YearlyFundValueArray, YearlyServiceAccountArray }));
                for (int year = 0; year < YearlyAccountValueArray.Count; year++)
                {
                    YearlyAccountValueArray[year] = YearlyFundValueArray[year].Value + YearlyServiceAccountArray[year].Value;
                }
                TrialResultProcessedDivision = (double)YearlyAccountValueArray.Min();
                // A lapsed trial is a lower bound and an in-force trial a higher bound; the two
                // LapseFlag tests cover both cases, so exactly one applies.
                if (LapseFlag == AffirmativeBool)
                {
                    LowBoundLapseStatus = TrialResultStatus;
                    LowBoundTrialAmount = TrialAmount;
                    LowBoundTrialResult = TrialResultProcessedDivision;
                    SolvedForMinCoverage = AffirmativeBool;
                }
                if (LapseFlag == NegativeBool)
                {
                    HighBoundLapseStatus = TrialResultStatus;
                    HighBoundTrialAmount = TrialAmount;
                    HighBoundTrialResult = TrialResultProcessedDivision;
                    SolvedFailedForMinCoverage = AffirmativeBool;
                    if (IterationIndex == 0)
                    {
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    }
                    // The minimum-deposit stopping test below applies only when the solve period
                    // starts in year 1.
                    SolvePeriodStartYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                    if (SolvePeriodStartYear == 1)
                    {
                        System.Double MinimumDepositAmount = (double)DefaultTrialAmount;
                        System.Double initialPremiumDifference = (double)DefaultTrialAmount;
                        System.Collections.Generic.List<System.Double?> LumpSumDepositAmountArray = new List<System.Double?>(0);
                        LumpSumDepositAmountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                        LumpSumDepositAmountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(InputArraysCollection, "LumpSumDepositAmountArrayKey");
                        // First-year lump-sum deposit, read at index 0.
                        System.Double ConstantIssueDate_LumpSumDepositAmountArray = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(LumpSumDepositAmountArray, TrialResultLowerThanZero));
                        System.String DepositModality = (string)Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection, "DepositModalityKey"));
                        // DepositModality "01" compares the first annual minimum deposit with the
                        // lump sum: minimum 6000 and lump sum 2000 give a gap of 4000. MaxOf keeps
                        // the gap from going below 0.
                        if (DepositModality == TargetSolveTypeCashValue)
                        {
                            System.Collections.Generic.List<System.Double?> SolveYearlyMinDepositsArray = new List<System.Double?>(0);
                            SolveYearlyMinDepositsArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                            SolveYearlyMinDepositsArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey");
                            MinimumDepositAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveYearlyMinDepositsArray, TrialResultLowerThanZero));
                            initialPremiumDifference = AsHelper.MaxOf(DefaultTrialAmount, MinimumDepositAmount - ConstantIssueDate_LumpSumDepositAmountArray);
                        }
                        // DepositModality "12" compares the first monthly minimum with one twelfth
                        // of the lump sum: minimum 500 and lump sum 3000 give 500 - 250 = 250.
                        if (DepositModality == TargetSolveTypeNetWD)
                        {
                            System.Collections.Generic.List<System.Double?> SolveMonthlyMinDepositsArray = new List<System.Double?>(0);
                            SolveMonthlyMinDepositsArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                            SolveMonthlyMinDepositsArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey");
                            MinimumDepositAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveMonthlyMinDepositsArray, TrialResultLowerThanZero));
                            initialPremiumDifference = AsHelper.MaxOf(DefaultTrialAmount, MinimumDepositAmount - (ConstantIssueDate_LumpSumDepositAmountArray / 12d));
                        }
                        // The loop stops when the trial amount equals the gap rounded to a whole
                        // number, or one more than that when rounding went down. If Round turns
                        // 249.4 into 249, trial amounts 249 and 250 both stop it; for 249.6
                        // rounded to 250, only 250 does.
                        System.Double initialPremiumDifferenceRound = (System.Double)AsHelper.Round(initialPremiumDifference, 0);
                        if (TrialAmount == initialPremiumDifferenceRound || (initialPremiumDifferenceRound < initialPremiumDifference && TrialAmount == initialPremiumDifferenceRound + 1d))
                        {
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                        }
                    }
                }
                // Same 999,999,999 ceiling handling as the other branches, applied only when this
                // trial was a lower bound.
                System.Double MaxTrialAmount = (double)999999999;
                if (TrialAmount >= MaxTrialAmount && SolvedForMinCoverage == AffirmativeBool)
                {
                    TrialAmount = MaxTrialAmount;
                    System.Collections.Generic.List<System.Double?> ScheduledDepositsSolveIndicatorArray = new List<System.Double?>(0);
                    ScheduledDepositsSolveIndicatorArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    ScheduledDepositsSolveIndicatorArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "ScheduledDepositsSolveIndicatorArrayKey");
                    System.Collections.Generic.List<System.Double?> ScheduledDepositsAmountForSolveArray = new List<System.Double?>();
                    AsHelper.Resize<System.Double?>(ref ScheduledDepositsAmountForSolveArray, AsHelper.GetMinLength(new System.Collections.IList[] { ScheduledDepositsSolveIndicatorArray }));
                    for (int index = 0; index < ScheduledDepositsAmountForSolveArray.Count; index++)
                    {
                        ScheduledDepositsAmountForSolveArray[index] = ScheduledDepositsSolveIndicatorArray[index].Value * TrialAmount;
                    }
                    AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", ScheduledDepositsAmountForSolveArray);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", TrialAmount);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", AffirmativeBool);
                }
                System.Collections.Generic.List<System.Double?> TrialResultArray = new List<System.Double?>(0);
                TrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                TrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
                TrialResultArray.Add(TrialResultProcessedDivision);
                AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
            }
            // Lapse-year branch: the trial result is the lapse year itself, compared directly with
            // the trial amount further down.
            if (TargetSolveType == TargetSolveTypeDecrementFactorGuaranteedCOISubstandardRating)
            {
                TrialResultProcessedDivision = AsHelper.ToDecimal(LapseYear);
                System.Collections.Generic.List<System.Double?> TrialResultArray = new List<System.Double?>(0);
                TrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                TrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
                TrialResultArray.Add(TrialResultProcessedDivision);
                AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
                // An in-force trial is a higher bound. The loop stops when this same trial amount
                // already appears in the higher-bound history, meaning the search has repeated a
                // point, or when the amount equals the solve start year.
                if (LapseFlag == NegativeBool)
                {
                    HighBoundLapseStatus = TrialResultStatus;
                    HighBoundTrialAmount = TrialAmount;
                    HighBoundTrialResult = TrialResultProcessedDivision;
                    SolvedFailedForMinCoverage = AffirmativeBool;
                    System.Collections.Generic.List<System.Double?> HigherBoundTrialAmountArray = new List<System.Double?>(0);
                    HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    HigherBoundTrialAmountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
                    // Exists is converted to an int, and only a value of 1 counts as the amount
                    // being found.
                    System.Int32 trialAmountExists = AsHelper.ToInt(AsHelper.Exists(HigherBoundTrialAmountArray, TrialAmount));
                    if (trialAmountExists == 1)
                    {
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    }
                    System.Double solvePeriodStartYearAmount = AsHelper.ToDecimal(SolvePeriodStartYear);
                    if (TrialAmount == solvePeriodStartYearAmount)
                    {
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    }
                }
                // A lapsed trial is a lower bound; with the in-force test above, exactly one bound
                // is taken.
                if (LapseFlag == AffirmativeBool)
                {
                    LowBoundLapseStatus = TrialResultStatus;
                    LowBoundTrialAmount = TrialAmount;
                    LowBoundTrialResult = TrialResultProcessedDivision;
                    SolvedForMinCoverage = AffirmativeBool;
                }
                // If the lapse year is not beyond the trial amount, the trial amount is stepped
                // down to one below the lapse year, never under 1, and the solve stops as failed.
                // Lapse year 7 with trial 9 gives 6; lapse year 1 gives 1.
                if (TrialResultProcessedDivision <= TrialAmount)
                {
                    TrialAmount = AsHelper.MaxOf(TrialAmountDefaultIncrement, TrialResultProcessedDivision - TrialAmountDefaultIncrement);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", TrialAmount);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", AffirmativeBool);
                }
            }
            // Withdrawal/loan branch: "530" compares requested pre-tax loans with available loans,
            // and "520" uses the withdrawal arrays held in the same two locals. The result
            // measures the tightest year within the solve period.
            if (TargetSolveType == TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL_StandardRating || TargetSolveType == TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL_SubstandardRating)
            {
                TrialResultProcessedDivision = DefaultTrialAmount;
                System.Collections.Generic.List<System.Double?> YearlyRequestedPreTaxLoansArray = new List<System.Double?>();
                System.Collections.Generic.List<System.Double?> YearlyAvailableLoansArray = new List<System.Double?>();
                if (TargetSolveType == TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL_SubstandardRating)
                {
                    YearlyRequestedPreTaxLoansArray = new List<System.Double?>(0);
                    YearlyRequestedPreTaxLoansArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    YearlyRequestedPreTaxLoansArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey");
                    YearlyAvailableLoansArray = new List<System.Double?>(0);
                    YearlyAvailableLoansArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    YearlyAvailableLoansArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAvailableLoansArrayKey");
                }
                if (TargetSolveType == TargetSolveCOIPenaltyFactorsError_CoverageTypeIsNotVUL_StandardRating)
                {
                    YearlyRequestedPreTaxLoansArray = new List<System.Double?>(0);
                    YearlyRequestedPreTaxLoansArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    YearlyRequestedPreTaxLoansArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey");
                    YearlyAvailableLoansArray = new List<System.Double?>(0);
                    YearlyAvailableLoansArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    YearlyAvailableLoansArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAvailableWithdrawalsArrayKey");
                }
                // Deposit_Default tracks the smallest spare room (available minus requested) over
                // years that fit, starting from 999999999999. Deposit_DepositYear tracks the most
                // negative shortfall over years that do not fit, starting from 0.
                System.Boolean YearlyRequestedPreTaxLoansGreatThanAvailableLoans = (bool)NegativeBool;
                System.Boolean YearlyRequestedPreTaxLoansEqualToZero = (bool)NegativeBool;
                System.Double Deposit_DepositYear = (double)DefaultTrialAmount;
                System.Double Deposit_Default = (double)HighBoundMaxTrialAmount;
                SolvePeriodStartYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                System.Int32 solvePeriodEndYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
                // Years from the solve start through the earlier of the solve end and the last
                // projected year, floored at 0. Start 5, end 10 and last year 8 give 4 years.
                System.Int32 numberOfIllustratedYears = AsHelper.MaxOf(AsHelper.MinOf(solvePeriodEndYear, LastIllustratedYear) - SolvePeriodStartYear + 1, TrialResultLowerThanZero);
                for (int year = 0; year < numberOfIllustratedYears; year++)
                {
                    currentIteration = year;
                    // Zero-based index of the year being checked: solve start 5 and loop year 0
                    // read index 4, so the example above reads indexes 4 to 7.
                    System.Int32 ActualIllustratedYear = SolvePeriodStartYear + currentIteration - 1;
                    System.Double avail_yearPreTaxWDLoans = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyAvailableLoansArray, ActualIllustratedYear));
                    System.Double Requested_yearPreTaxWDLoans = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyRequestedPreTaxLoansArray, ActualIllustratedYear));
                    if (Requested_yearPreTaxWDLoans > avail_yearPreTaxWDLoans)
                    {
                        YearlyRequestedPreTaxLoansGreatThanAvailableLoans = AffirmativeBool;
                    }
                    if (Requested_yearPreTaxWDLoans == DefaultTrialAmount)
                    {
                        YearlyRequestedPreTaxLoansEqualToZero = AffirmativeBool;
                    }
                    if (Requested_yearPreTaxWDLoans <= avail_yearPreTaxWDLoans)
                    {
                        Deposit_Default = AsHelper.MinOf(Deposit_Default, avail_yearPreTaxWDLoans - Requested_yearPreTaxWDLoans);
                    }
                    if (Requested_yearPreTaxWDLoans > avail_yearPreTaxWDLoans)
                    {
                        Deposit_DepositYear = AsHelper.MinOf(Deposit_DepositYear, avail_yearPreTaxWDLoans - Requested_yearPreTaxWDLoans);
                    }
                }
                TrialResultProcessedDivision = DefaultTrialAmount;
                // If every year fits, the result is the smallest spare room (the 999999999999
                // start value when no year was scanned). Otherwise it is the worst shortfall:
                // available [100, 80] against requested [60, 90] gives -10.
                if (YearlyRequestedPreTaxLoansGreatThanAvailableLoans == NegativeBool)
                {
                    TrialResultProcessedDivision = Deposit_Default;
                }
                if (YearlyRequestedPreTaxLoansGreatThanAvailableLoans == AffirmativeBool)
                {
                    TrialResultProcessedDivision = Deposit_DepositYear;
                }
                // A lapse or any year requesting more than is available makes the trial a higher
                // bound. On the first trial the scheduled withdrawal/loan amounts are rebuilt with
                // a trial amount of 0 and the loop stops.
                if (LapseFlag == AffirmativeBool || YearlyRequestedPreTaxLoansGreatThanAvailableLoans == AffirmativeBool)
                {
                    HighBoundLapseStatus = TrialResultStatus;
                    HighBoundTrialAmount = TrialAmount;
                    HighBoundTrialResult = TrialResultProcessedDivision;
                    SolvedFailedForMinCoverage = AffirmativeBool;
                    if (IterationIndex == 0)
                    {
                        TrialAmount = DefaultTrialAmount;
                        System.Collections.Generic.List<System.Double?> ScheduledWDLoansSolveIndicatorArray = new List<System.Double?>(0);
                        ScheduledWDLoansSolveIndicatorArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                        ScheduledWDLoansSolveIndicatorArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "ScheduledWDLoansSolveIndicatorArrayKey");
                        System.Collections.Generic.List<System.Double?> ScheduledWDLoansAmountForSolveArray = new List<System.Double?>();
                        AsHelper.Resize<System.Double?>(ref ScheduledWDLoansAmountForSolveArray, AsHelper.GetMinLength(new System.Collections.IList[] { ScheduledWDLoansSolveIndicatorArray }));
                        for (int index = 0; index < ScheduledWDLoansAmountForSolveArray.Count; index++)
                        {
                            ScheduledWDLoansAmountForSolveArray[index] = ScheduledWDLoansSolveIndicatorArray[index].Value * TrialAmount;
                        }
                        AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey", ScheduledWDLoansAmountForSolveArray);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", TrialAmount);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    }
                }
                // Complement of the condition above: in force with every year fitting makes the
                // trial a lower bound.
                if (LapseFlag == NegativeBool && YearlyRequestedPreTaxLoansGreatThanAvailableLoans == NegativeBool)
                {
                    LowBoundLapseStatus = TrialResultStatus;
                    LowBoundTrialAmount = TrialAmount;
                    LowBoundTrialResult = TrialResultProcessedDivision;
                    SolvedForMinCoverage = AffirmativeBool;
                }
                System.Collections.Generic.List<System.Double?> TrialResultArray = new List<System.Double?>(0);
                TrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                TrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
                TrialResultArray.Add(TrialResultProcessedDivision);
                AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
            }
            // Band-code branch: minimum and planned first-year deposits are both rounded to 2
            // decimals before being compared, so differences below a cent do not change the
            // outcome.
            if (TargetSolveType == TargetSolveTypeDecrementFactorCOIPenaltySubstandardRating)
            {
                System.Boolean BandCodeFoundFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
                System.Double yearlyPlannedDepositAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "FirstEffMinDepositKey"));
                yearlyPlannedDepositAmount = AsHelper.Round(yearlyPlannedDepositAmount, 2);
                System.Double ActualYearlyPlannedDepositsArray = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "FirstYearPlannedDepositKey"));
                ActualYearlyPlannedDepositsArray = AsHelper.Round(ActualYearlyPlannedDepositsArray, 2);
                // A lapse, or a planned first-year deposit below the minimum, makes the trial a
                // higher bound with the lapse year as its result. With band code "01" and no band
                // found yet, the loop stops and the outputs are flagged as solved below the
                // product minimum.
                if (LapseFlag == AffirmativeBool || ActualYearlyPlannedDepositsArray < yearlyPlannedDepositAmount)
                {
                    TrialResultProcessedDivision = AsHelper.ToDecimal(LapseYear);
                    HighBoundLapseStatus = TrialResultStatus;
                    HighBoundTrialAmount = TrialAmount;
                    HighBoundTrialResult = TrialResultProcessedDivision;
                    SolvedFailedForMinCoverage = AffirmativeBool;
                    System.String policyPrioritySequence = (string)Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBandCodeKey"));
                    if (policyPrioritySequence == ConstantTrueByOneCrossConfig && BandCodeFoundFlag == NegativeBool)
                    {
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                        AsHelper.CollectionSetValue(OutputArraysCollection, "SolvedAmountBelowProductMinimumKey", AffirmativeBool);
                    }
                }
                // Otherwise the trial is a lower bound, with the lowest yearly
                // fund-plus-service-account total as its result (same element-wise sum over the
                // shorter length as the "341" branch), and the band is marked as found.
                if (LapseFlag == NegativeBool && ActualYearlyPlannedDepositsArray >= yearlyPlannedDepositAmount)
                {
                    System.Collections.Generic.List<System.Double?> YearlyFundValueArray = new List<System.Double?>(0);
                    YearlyFundValueArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    YearlyFundValueArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueArrayKey");
                    System.Collections.Generic.List<System.Double?> YearlyServiceAccountArray = new List<System.Double?>(0);
                    YearlyServiceAccountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    YearlyServiceAccountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
                    System.Collections.Generic.List<System.Double?> YearlyAccountValueArray = new List<System.Double?>();
                    AsHelper.Resize<System.Double?>(ref YearlyAccountValueArray, AsHelper.GetMinLength(new System.Collections.IList[] { YearlyFundValueArray, YearlyServiceAccountArray }));
                    for (int year = 0; year < YearlyAccountValueArray.Count; year++)
                    {
                        YearlyAccountValueArray[year] = YearlyFundValueArray[year].Value + YearlyServiceAccountArray[year].Value;
                    }
                    TrialResultProcessedDivision = (double)YearlyAccountValueArray.Min();
                    LowBoundLapseStatus = TrialResultStatus;
                    LowBoundTrialAmount = TrialAmount;
                    LowBoundTrialResult = TrialResultProcessedDivision;
                    SolvedForMinCoverage = AffirmativeBool;
                    if (BandCodeFoundFlag == NegativeBool)
                    {
                        AsHelper.CollectionSetValue(SolveForDataCollection, "BandCodeFoundKey", AffirmativeBool);
                    }
                    System.Collections.Generic.List<System.Double?> HigherBoundTrialAmountArray = new List<System.Double?>(0);
                    HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    HigherBoundTrialAmountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
                    System.Int32 indexArray = (int)HigherBoundTrialAmountArray.Count;
                    // When higher bounds exist, the loop stops if the latest higher bound is
                    // exactly the tolerance above this trial. High 1000, trial 990 and tolerance
                    // 10 stop it. The test is exact equality, so a gap of 10.0000001 does not.
                    if (indexArray > DefaultTrialAmount)
                    {
                        HighBoundTrialAmount = (double)AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray, indexArray - 1));
                        System.Double initialPremiumDifference = HighBoundTrialAmount - TrialAmount;
                        System.Double DeltaTriAmtToBisect = (double)AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));
                        if (initialPremiumDifference == DeltaTriAmtToBisect)
                        {
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                        }
                    }
                }
                System.Collections.Generic.List<System.Double?> TrialResultArray = new List<System.Double?>(0);
                TrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                TrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
                TrialResultArray.Add(TrialResultProcessedDivision);
                AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
            }
            // Transfer-sum branch: the trial result is the total of all yearly transfers to the
            // service account. Nulls in the list add nothing to the Sum.
            if (TargetSolveType == TargetSolveTypeDecrementFactorCOIPenaltyStandardRating)
            {
                System.Boolean BandCodeFoundFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
                System.Double TArgetSolveTypeMinCoverageAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey"));
                System.Double yearlyPlannedDepositAmount = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "FirstEffMinDepositKey"));
                yearlyPlannedDepositAmount = AsHelper.Round(yearlyPlannedDepositAmount, 2);
                System.Double ActualYearlyPlannedDepositsArray = (System.Double)AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "FirstYearPlannedDepositKey"));
                ActualYearlyPlannedDepositsArray = AsHelper.Round(ActualYearlyPlannedDepositsArray, 2);
                System.Collections.Generic.List<System.Double?> YearlyTotalTransferToServiceAccountArray = new List<System.Double?>(0);
                YearlyTotalTransferToServiceAccountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                YearlyTotalTransferToServiceAccountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTotalTransferToServiceAccountArrayKey");
                TrialResultProcessedDivision = (double)YearlyTotalTransferToServiceAccountArray.Sum();
                // With a positive total, the bound follows the lapse and deposit test. In the
                // failing case the stored status is forced to 1 even if the policy did not lapse,
                // so a deposit shortfall is recorded as lapsed. Band code "06" with no band found
                // yet stops the loop.
                if (TrialResultProcessedDivision > DefaultTrialAmount)
                {
                    if (LapseFlag == AffirmativeBool || ActualYearlyPlannedDepositsArray < yearlyPlannedDepositAmount)
                    {
                        TrialResultStatus = LapseStatusBoolTrue;
                        HighBoundLapseStatus = TrialResultStatus;
                        HighBoundTrialAmount = TrialAmount;
                        HighBoundTrialResult = TrialResultProcessedDivision;
                        SolvedFailedForMinCoverage = AffirmativeBool;
                    }
                    if (LapseFlag == NegativeBool && ActualYearlyPlannedDepositsArray >= yearlyPlannedDepositAmount)
                    {
                        LowBoundLapseStatus = TrialResultStatus;
                        LowBoundTrialAmount = TrialAmount;
                        LowBoundTrialResult = TrialResultProcessedDivision;
                        SolvedForMinCoverage = AffirmativeBool;
                    }
                    System.String policyPrioritySequence = (string)Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBandCodeKey"));
                    if (policyPrioritySequence == "06" && BandCodeFoundFlag == NegativeBool)
                    {
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    }
                }
                // A total of exactly 0 is a higher bound. When lower bounds exist, the loop stops
                // if this trial is exactly the tolerance above the latest one, for example trial
                // 510, last low 500 and tolerance 10. A negative total sets neither flag.
                if (TrialResultProcessedDivision == DefaultTrialAmount)
                {
                    HighBoundLapseStatus = TrialResultStatus;
                    HighBoundTrialAmount = TrialAmount;
                    HighBoundTrialResult = TrialResultProcessedDivision;
                    SolvedFailedForMinCoverage = AffirmativeBool;
                    System.Collections.Generic.List<System.Double?> LowerBoundTrialAmountArray = new List<System.Double?>(0);
                    LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                    LowerBoundTrialAmountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
                    System.Int32 indexArray = (int)LowerBoundTrialAmountArray.Count;
                    if (indexArray > LapseStatusBoolFalse)
                    {
                        LowBoundTrialAmount = (double)AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray, indexArray - 1));
                        System.Double initialPremiumDifference = TrialAmount - LowBoundTrialAmount;
                        System.Double DeltaTriAmtToBisect = (double)AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));
                        if (initialPremiumDifference == DeltaTriAmtToBisect)
                        {
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                        }
                    }
                }
                // Once this branch has recorded a higher bound, the band is marked as found for
                // later trials.
                if (SolvedFailedForMinCoverage == AffirmativeBool && BandCodeFoundFlag == NegativeBool)
                {
                    AsHelper.CollectionSetValue(SolveForDataCollection, "BandCodeFoundKey", AffirmativeBool);
                }
                // A lapse at exactly the minimum coverage amount means no smaller amount can be
                // tried, so the loop stops and the outputs are flagged as solved below the product
                // minimum.
                if (LapseFlag == AffirmativeBool && TrialAmount == TArgetSolveTypeMinCoverageAmount)
                {
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AffirmativeBool);
                    AsHelper.CollectionSetValue(OutputArraysCollection, "SolvedAmountBelowProductMinimumKey", AffirmativeBool);
                }
                System.Collections.Generic.List<System.Double?> TrialResultArray = new List<System.Double?>(0);
                TrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                TrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
                TrialResultArray.Add(TrialResultProcessedDivision);
                AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
            }
            // Lower-bound trial: its amount, result, lapse status and iteration number go into
            // four parallel histories, which stay aligned because all four grow together. The
            // last-trial flags are set so that only LastTrialIsLowBoundKey is true.
            if (SolvedForMinCoverage == AffirmativeBool)
            {
                System.Collections.Generic.List<System.Double?> LowerBoundTrialAmountArray = new List<System.Double?>(0);
                LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                LowerBoundTrialAmountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
                LowerBoundTrialAmountArray.Add(LowBoundTrialAmount);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArray);
                System.Collections.Generic.List<System.Double?> LowerBoundTrialResultArray = new List<System.Double?>(0);
                LowerBoundTrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                LowerBoundTrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
                LowerBoundTrialResultArray.Add(LowBoundTrialResult);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", LowerBoundTrialResultArray);
                System.Collections.Generic.List<System.Int32?> LowerBoundLapseStatusArray = new List<System.Int32?>(0);
                LowerBoundLapseStatusArray.AddRange(Enumerable.Repeat<System.Int32?>(0, 0));
                LowerBoundLapseStatusArray = (System.Collections.Generic.List<System.Int32?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundLapseStatusArrayKey");
                LowerBoundLapseStatusArray.Add(LowBoundLapseStatus);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundLapseStatusArrayKey", LowerBoundLapseStatusArray);
                System.Collections.Generic.List<System.Int32?> LowerBoundIterationArray = new List<System.Int32?>(0);
                LowerBoundIterationArray.AddRange(Enumerable.Repeat<System.Int32?>(0, 0));
                LowerBoundIterationArray = (System.Collections.Generic.List<System.Int32?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundIterationArrayKey");
                LowerBoundIterationArray.Add(IterationIndex);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundIterationArrayKey", LowerBoundIterationArray);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", AffirmativeBool);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", NegativeBool);
            }
            // Higher-bound trial: the same four parallel histories on the high side, with only
            // LastTrialIsHighBoundKey set. If neither block runs, both flags keep their values
            // from the previous call.
            if (SolvedFailedForMinCoverage == AffirmativeBool)
            {
                System.Collections.Generic.List<System.Double?> HigherBoundTrialAmountArray = new List<System.Double?>(0);
                HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                HigherBoundTrialAmountArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
                HigherBoundTrialAmountArray.Add(HighBoundTrialAmount);
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArray);
                System.Collections.Generic.List<System.Double?> HigherBoundTrialResultArray = new List<System.Double?>(0);
                HigherBoundTrialResultArray.AddRange(Enumerable.Repeat<System.Double?>(0, 0));
                HigherBoundTrialResultArray = (System.Collections.Generic.List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialResultArrayKey");
                HigherBoundTrialResultArray.Add(HighBoundTrialResult);
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", HigherBoundTrialResultArray);
                System.Collections.Generic.List<System.Int32?> HigherBoundLapseStatusArray = new List<System.Int32?>(0);
                HigherBoundLapseStatusArray.AddRange(Enumerable.Repeat<System.Int32?>(0, 0));
                HigherBoundLapseStatusArray = (System.Collections.Generic.List<System.Int32?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundLapseStatusArrayKey");
                HigherBoundLapseStatusArray.Add(HighBoundLapseStatus);
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundLapseStatusArrayKey", HigherBoundLapseStatusArray);
                System.Collections.Generic.List<System.Int32?> HigherBoundIterationArray = new List<System.Int32?>(0);
                HigherBoundIterationArray.AddRange(Enumerable.Repeat<System.Int32?>(0, 0));
                HigherBoundIterationArray = (System.Collections.Generic.List<System.Int32?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundIterationArrayKey");
                HigherBoundIterationArray.Add(IterationIndex);
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundIterationArrayKey", HigherBoundIterationArray);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", NegativeBool);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", AffirmativeBool);
            }
            // The solve state is also placed into InputArraysCollection, under
            // SolveForDataCollectionKey rather than the TempSolveForDataCollectionKey it was read
            // from.
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForDataCollectionKey", SolveForDataCollection);
            // Each dictionary goes through the scratch dictionary under RenameKey and is read back
            // before the key is overwritten, so each read must stay directly after its own set.
            Dictionary<string, object> renameFunction = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(renameFunction, "RenameKey", SolveForDataCollection);
            Dictionary<string, object> tempSolveForDataCollectionKey = (Dictionary<string, object>)AsHelper.ItemAtIndex(renameFunction, "RenameKey");
            AsHelper.CollectionSetValue(renameFunction, "RenameKey", OutputArraysCollection);
            Dictionary<string, object> outputArraysCollectionKey = (Dictionary<string, object>)AsHelper.ItemAtIndex(renameFunction, "RenameKey");
            // The outgoing collection uses the same two keys that are read at the start, so it has
            // the same shape as InputCollectionsCollection.
            oInputCollectionsCollection = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(oInputCollectionsCollection, "TempSolveForDataCollectionKey", tempSolveForDataCollectionKey);
            AsHelper.CollectionSetValue(oInputCollectionsCollection, "OutputArraysCollectionKey", outputArraysCollectionKey);
            // The returned dictionary is the one passed in, now also carrying the solve state and
            // any rebuilt scheduled deposit or withdrawal/loan amounts.
            return InputArraysCollection;
        }
    }
}
