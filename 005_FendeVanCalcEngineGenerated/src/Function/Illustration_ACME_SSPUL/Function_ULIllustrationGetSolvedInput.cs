/*
 * Adjusts the illustration inputs before a solve run, according to the solve type code held in
 * SolveForDataCollection. For the premium solve codes, for withdrawals and for loans, it adds a
 * per-month solve array into the matching scheduled-amount array element by element. It stores the
 * sum back and replaces the solve array with MonthsToIllustrate zeros. Withdrawals and loans both
 * draw on the one array stored under ScheduledWDLoansAmountForSolveArrayKey. For the two segment
 * amount codes, it records the trial amount in SegmentsDataCollection under a key built from the
 * base segment GUID. InputArraysCollection is changed in place and returned, and
 * SegmentsDataCollection comes back through the ref parameter.
 */
using System;
using System.Linq;
using System.Web;
using System.ComponentModel;
using System.Web.Security;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.Configuration;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// WFIS Function. Additional functions can be added via the Function Editor.
    /// </summary>
    public static class Function_ULIllustrationGetSolvedInput
    {
        /// <summary>
        /// Helper used for every conversion, lookup, resize and dictionary write below; it is
        /// resolved once from the Ninject kernel when the class is first initialized and is shared
        /// by all calls.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        //Function Logic Start

        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, Dictionary<string, Object> InputArraysCollection, Dictionary<string, Object> SolveForDataCollection, int MonthsToIllustrate, Dictionary<string, Object> SegmentsDataCollection, ref Dictionary<string, Object> oSegmentsDataCollection)
        {
            //Variable Declarations
            string LC_JointSelectionFullNonTobacco = string.Empty;
            string LC_JointSelectionFullTobacco = string.Empty;
            string LC_JointSelectionSingleNonTobacco = string.Empty;
            string LC_PlanTypeACME = string.Empty;
            string LC_PlanTypeUL = string.Empty;
            string LC_BaseSegment = string.Empty;
            string LC_SegmentHySALSP10 = string.Empty;
            string LC_SegmentHySALSP10RPB = string.Empty;
            string LC_SegmentHySALSP15 = string.Empty;
            string LC_SegmentHySALSP20 = string.Empty;
            string LC_SegmentHySALSP30 = string.Empty;
            string LC_PlanSaleTypePreferred = string.Empty;
            string LC_PlanSaleTypeStandard = string.Empty;
            string LC_PlanSaleTypeSubStd = string.Empty;
            string LC_BillingModePAC = string.Empty;
            string LC_BillingModeAnnual = string.Empty;
            string LC_BillingModeSemiAnnual = string.Empty;
            string LC_InsuredClassMale = string.Empty;
            string LC_InsuredClassFemale = string.Empty;
            string LC_BaseCoverageCode = string.Empty;
            string LC_BaseCovClassSPage = string.Empty;
            string LC_BaseCovClassSPULIPage = string.Empty;
            string LC_BaseCovClassSPULVPage = string.Empty;
            string LC_BaseCovClassSPULIPULVPage = string.Empty;
            string LC_AlterationImplementDateAsProcessDate = string.Empty;
            string LC_SolveTypecodeDateOfBirth = string.Empty;
            string LC_SolveTypecodeIssueAge = string.Empty;
            string LC_SolveTypecodeIssueAgeOnLastBirthday = string.Empty;
            string LC_SolveTypecodeIssueAgeWhenPreciseAgeIsFractional = string.Empty;
            string LC_SolveTypecodeSmokingStatus = string.Empty;
            string LC_SolveTypecodeNumberOfRatableLivesPermanent = string.Empty;
            string LC_SolveTypecodeSpecifiedAmountNoMEC = string.Empty;
            string LC_SolveTypecodeTotalScheduledPremiumsAmountTarget = string.Empty;
            string LC_SolveTypecodeScheduledWithdrawalsTarget = string.Empty;
            string LC_SolveTypecodeScheduledLoansTarget = string.Empty;
            string LC_SolveTypecodeScheduledLoadsTarget = string.Empty;
            string LC_SolveTypecodeActualBaseSegmentAmountOnce = string.Empty;
            string LC_SolveTypecodePolicyTerminationValue = string.Empty;
            string LC_TargetSegmentSolveTypecodeBasePlan = string.Empty;
            string LC_TargetSegmentSolveTypecodeRider = string.Empty;
            string LC_TargetSegmentSolveTypecodeTerm = string.Empty;
            string LC_TargetSegmentSolveTypecodeAll = string.Empty;
            string LC_SolveBasisCurrent = string.Empty;
            string LC_SolveBasisGuaranteed = string.Empty;
            string LC_SolveTypecodeCashValueTarget = string.Empty;
            string LC_SolveTypecodePremium = string.Empty;
            string LC_SolveTypecodePremiumToEndow = string.Empty;
            string LC_SolveTypecodeMinimumPremium = string.Empty;
            string LC_SolveTypecodePremiumForTarget = string.Empty;
            string LC_SolveTypecodeSegmentAmountTarget = string.Empty;
            string LC_SolveTypecodeSegmentAmount = string.Empty;
            string LC_SolveSubTypecodeCashValue = string.Empty;
            string LC_SolveSubTypecodeDeathBenefit = string.Empty;
            string LC_SolveSubTypecodeSurrenderValue = string.Empty;
            string LC_SolveTypecodeLevelPremium = string.Empty;
            string LC_SolveTypecodeMaximumPremium = string.Empty;
            string LC_SolveTypecodeWithdrawals = string.Empty;
            string LC_SolveTypecodeLoans = string.Empty;
            string LC_SolveResultSegmentAmount = string.Empty;
            string LC_SolveResultSegmentAmountTarget = string.Empty;
            string LC_SolveDurationTypeYears = string.Empty;
            string LC_SolveDurationTypeAge = string.Empty;
            string LC_SolveStartTypeYear = string.Empty;
            string LC_SolveStartTypeAge = string.Empty;
            string LC_SolveStartTypeIssue = string.Empty;
            string LC_SolveOptionOn = string.Empty;
            string LC_SolveOptionOff = string.Empty;
            string LC_SolveTargetYear = string.Empty;
            string LC_SolveTargetAge = string.Empty;
            string LC_SolveTargetMaturity = string.Empty;
            string LC_SolveTargetLifetime = string.Empty;
            string LC_SolveTargetEndowment = string.Empty;
            string LC_SolvePeriodMonthly = string.Empty;
            string LC_SolvePeriodQuarterly = string.Empty;
            string LC_SolvePeriodSemiAnnual = string.Empty;
            string LC_SolvePeriodAnnual = string.Empty;
            string LC_SolveTypecodeFaceAmount = string.Empty;
            string LC_SolveTypecodeEndowment = string.Empty;
            string LC_SolveTypecodeRiderPremium = string.Empty;
            string LC_SolveTypecodeRiderAmount = string.Empty;
            string LC_SolveTypecodeRiderDuration = string.Empty;
            string LC_SolveTypecodeRiderTarget = string.Empty;
            string LC_SolveTypecodeDeathBenefitOption = string.Empty;
            string LC_SolveTypecodeLoanRepayment = string.Empty;
            string LC_SolveResultSuccess = string.Empty;
            string LC_SolveResultFailure = string.Empty;
            int LC_IzeroValue = 0;
            int LC_IoneValue = 0;
            int LC_IintltInfinity = 0;
            double LC_NmaxFiniteValue = 0d;
            int LC_IsixtyFiveValue = 0;
            double LC_NnoAmountSpecifiedValue = 0d;
            double LC_NnullValue = 0d;
            int LC_IzeroAmountErrorValue = 0;
            int LC_IminusOneValue = 0;
            double LC_N_One_Value = 0d;
            string LC_YesExtractingCOITable = string.Empty;
            string LC_DoNotExtractCOITable = string.Empty;
            bool LC_BYes = false;
            bool LC_BNo = false;
            string LC_NonTobaccoSmoker = string.Empty;
            string LC_TobaccoSmoker = string.Empty;
            int LC_ILowSACorridor = 0;
            int LC_IHighSACorridor = 0;
            string LC_NAOutputFormat = string.Empty;
            double LC_PiRadian = 0d;
            int LC_AtLeastOneValue = 0;
            // Hold the solve type and subtype read from SolveForDataCollection; every branch below
            // is chosen by comparing these strings with the codes set in the constants block.
            string LC_SolveTypeCode = string.Empty;
            string LC_SolveTypeSubCode = string.Empty;
            // Set to true when the solve is one of the premium kinds that take the deposit merge;
            // the value decides whether the deposit arrays are touched at all.
            bool LC_BIsTargetSolveAmountCond = false;
            List<double?> LN_vScheduledDepositsAmount = new List<double?>();
            List<double?> LN_vScheduledDepositsForSolveAmount = new List<double?>();
            List<double?> LN_vScheduledDepositsAmount_primRes = new List<double?>();
            List<double?> LN_vScheduledWithdrawalsAmount = new List<double?>();
            List<double?> LN_vScheduledWDLoansAmountForSolveAmount = new List<double?>();
            List<double?> LN_vScheduledWithdrawalsAmount_primRes = new List<double?>();
            List<double?> LN_vScheduledLoansAmountPL = new List<double?>();
            List<double?> LN_vScheduledLoansAmountPL_primRes = new List<double?>();
            double LN_TrialSegmentAmount = 0d;
            string LC_BaseSegmentGuidWithPrefix = string.Empty;
            string LC_PreviousSegmentGuidKey = string.Empty;
            // Serves only as a carrier for handing SegmentsDataCollection back through the ref
            // parameter at the end.
            Dictionary<string, Object> oSolveInputArraysCollection = new Dictionary<string, Object>();

            //Constants - VAR[XUNQ=31dd4d52]
            LC_JointSelectionFullNonTobacco = Convert.ToString("01");
            // Codes are string literals and are matched by exact string equality, so 0131 or a
            // value with spaces would not equal 131. The branches below test the solve codes 131,
            // 137, 341, 301 and 340 (with subtypes 3401 and 3403), 520, 530, 700 and 701. They
            // also use the zero fill value and the yes and no flags.
            LC_JointSelectionFullTobacco = Convert.ToString("02");
            LC_JointSelectionSingleNonTobacco = Convert.ToString("01");
            LC_PlanTypeACME = Convert.ToString("02");
            LC_PlanTypeUL = Convert.ToString("01");
            LC_BaseSegment = Convert.ToString("03");
            LC_SegmentHySALSP10 = Convert.ToString("01");
            LC_SegmentHySALSP10RPB = Convert.ToString("12");
            LC_SegmentHySALSP15 = Convert.ToString("T10");
            LC_SegmentHySALSP20 = Convert.ToString("T10RPB");
            LC_SegmentHySALSP30 = Convert.ToString("T15");
            LC_PlanSaleTypePreferred = Convert.ToString("T20");
            LC_PlanSaleTypeStandard = Convert.ToString("T30");
            LC_PlanSaleTypeSubStd = Convert.ToString("01");
            LC_BillingModePAC = Convert.ToString("02");
            LC_BillingModeAnnual = Convert.ToString("03");
            LC_BillingModeSemiAnnual = Convert.ToString("01");
            LC_InsuredClassMale = Convert.ToString("03");
            LC_InsuredClassFemale = Convert.ToString("02");
            LC_BaseCoverageCode = Convert.ToString("04");
            LC_BaseCovClassSPage = Convert.ToString("37");
            LC_BaseCovClassSPULIPage = Convert.ToString("01");
            LC_BaseCovClassSPULVPage = Convert.ToString("35");
            LC_BaseCovClassSPULIPULVPage = Convert.ToString("20");
            LC_AlterationImplementDateAsProcessDate = Convert.ToString("07");
            LC_SolveTypecodeDateOfBirth = Convert.ToString("00");
            LC_SolveTypecodeIssueAge = Convert.ToString("01");
            LC_SolveTypecodeIssueAgeOnLastBirthday = Convert.ToString("02");
            LC_SolveTypecodeIssueAgeWhenPreciseAgeIsFractional = Convert.ToString("01");
            LC_SolveTypecodeSmokingStatus = Convert.ToString("02");
            LC_SolveTypecodeNumberOfRatableLivesPermanent = Convert.ToString("00");
            LC_SolveTypecodeSpecifiedAmountNoMEC = Convert.ToString("11");
            LC_SolveTypecodeTotalScheduledPremiumsAmountTarget = Convert.ToString("10");
            LC_SolveTypecodeScheduledWithdrawalsTarget = Convert.ToString("79");
            LC_SolveTypecodeScheduledLoansTarget = Convert.ToString("01");
            LC_SolveTypecodeScheduledLoadsTarget = Convert.ToString("04");
            LC_SolveTypecodeActualBaseSegmentAmountOnce = Convert.ToString("71");
            LC_SolveTypecodePolicyTerminationValue = Convert.ToString("34");
            LC_TargetSegmentSolveTypecodeBasePlan = Convert.ToString("01");
            LC_TargetSegmentSolveTypecodeRider = Convert.ToString("02");
            LC_TargetSegmentSolveTypecodeTerm = Convert.ToString("03");
            LC_TargetSegmentSolveTypecodeAll = Convert.ToString("04");
            LC_SolveBasisCurrent = Convert.ToString("01");
            LC_SolveBasisGuaranteed = Convert.ToString("02");
            LC_SolveTypecodeCashValueTarget = Convert.ToString("34");
            // Of the premium codes set here, 341, 301 and 340 are among those that set the merge
            // flag below, while 300 is not; level and maximum premium use 131 and 137, set further
            // down.
            LC_SolveTypecodePremium = Convert.ToString("300");
            LC_SolveTypecodePremiumToEndow = Convert.ToString("341");
            LC_SolveTypecodeMinimumPremium = Convert.ToString("301");
            LC_SolveTypecodePremiumForTarget = Convert.ToString("340");
            LC_SolveTypecodeSegmentAmountTarget = Convert.ToString("701");
            LC_SolveTypecodeSegmentAmount = Convert.ToString("700");
            // A 340 solve takes the deposit merge only with subtype 3401 or 3403; subtype 3402
            // leaves the deposits alone.
            LC_SolveSubTypecodeCashValue = Convert.ToString("3401");
            LC_SolveSubTypecodeDeathBenefit = Convert.ToString("3402");
            LC_SolveSubTypecodeSurrenderValue = Convert.ToString("3403");
            LC_SolveTypecodeLevelPremium = Convert.ToString("131");
            LC_SolveTypecodeMaximumPremium = Convert.ToString("137");
            LC_SolveTypecodeWithdrawals = Convert.ToString("520");
            LC_SolveTypecodeLoans = Convert.ToString("530");
            LC_SolveResultSegmentAmount = Convert.ToString("700");
            LC_SolveResultSegmentAmountTarget = Convert.ToString("701");
            LC_SolveDurationTypeYears = Convert.ToString("01");
            LC_SolveDurationTypeAge = Convert.ToString("02");
            LC_SolveStartTypeYear = Convert.ToString("01");
            LC_SolveStartTypeAge = Convert.ToString("02");
            LC_SolveStartTypeIssue = Convert.ToString("03");
            LC_SolveOptionOn = Convert.ToString("01");
            LC_SolveOptionOff = Convert.ToString("02");
            LC_SolveTargetYear = Convert.ToString("01");
            LC_SolveTargetAge = Convert.ToString("02");
            LC_SolveTargetMaturity = Convert.ToString("03");
            LC_SolveTargetLifetime = Convert.ToString("04");
            LC_SolveTargetEndowment = Convert.ToString("05");
            LC_SolvePeriodMonthly = Convert.ToString("01");
            LC_SolvePeriodQuarterly = Convert.ToString("02");
            LC_SolvePeriodSemiAnnual = Convert.ToString("03");
            LC_SolvePeriodAnnual = Convert.ToString("04");
            LC_SolveTypecodeFaceAmount = Convert.ToString("22");
            LC_SolveTypecodeEndowment = Convert.ToString("34");
            LC_SolveTypecodeRiderPremium = Convert.ToString("75");
            LC_SolveTypecodeRiderAmount = Convert.ToString("76");
            LC_SolveTypecodeRiderDuration = Convert.ToString("77");
            LC_SolveTypecodeRiderTarget = Convert.ToString("78");
            LC_SolveTypecodeDeathBenefitOption = Convert.ToString("08");
            LC_SolveTypecodeLoanRepayment = Convert.ToString("80");
            LC_SolveResultSuccess = Convert.ToString("01");
            LC_SolveResultFailure = Convert.ToString("02");
            LC_IzeroValue = AsHelper.ToInt(3);
            LC_IoneValue = AsHelper.ToInt(1);
            LC_IintltInfinity = AsHelper.ToInt(2);
            LC_NmaxFiniteValue = AsHelper.ToDouble(999999999999L);
            LC_IsixtyFiveValue = AsHelper.ToInt(1);
            LC_NnoAmountSpecifiedValue = AsHelper.ToDouble(1);
            // Zero fill value used when the solve arrays are rebuilt after each merge.
            LC_NnullValue = AsHelper.ToDouble(0);
            LC_IzeroAmountErrorValue = AsHelper.ToInt(0);
            LC_IminusOneValue = AsHelper.ToInt(-1);
            LC_N_One_Value = AsHelper.ToDouble(-1.0d);

            LC_YesExtractingCOITable = Convert.ToString("CHECKED");
            LC_DoNotExtractCOITable = Convert.ToString("UNCHECKED");
            // True and false values that the merge flag is set to and compared with.
            LC_BYes = AsHelper.ToBool(true);
            LC_BNo = AsHelper.ToBool(false);
            LC_NonTobaccoSmoker = Convert.ToString("01");
            LC_TobaccoSmoker = Convert.ToString("00");
            LC_ILowSACorridor = AsHelper.ToInt(1);
            LC_IHighSACorridor = AsHelper.ToInt(0);
            LC_NAOutputFormat = Convert.ToString("NA");
            LC_PiRadian = AsHelper.ToDouble(3.141592);
            LC_AtLeastOneValue = AsHelper.ToInt(2);

            //Resolve dependencies - VAR[XUNQ=31dd4d52]
            LC_SolveTypeCode = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
            LC_SolveTypeSubCode = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey"));

            // Starts false so the flag depends only on the current solve code; the three checks
            // that follow can only raise it.
            LC_BIsTargetSolveAmountCond = LC_BNo;
            // Level premium (131) and maximum premium (137) solves take the deposit merge.
            if (LC_SolveTypeCode == LC_SolveTypecodeLevelPremium || LC_SolveTypeCode == LC_SolveTypecodeMaximumPremium)
            {
                LC_BIsTargetSolveAmountCond = LC_BYes;
            }
            // Premium-to-endow (341) and minimum premium (301) solves take it as well.
            if (LC_SolveTypeCode == LC_SolveTypecodePremiumToEndow || LC_SolveTypeCode == LC_SolveTypecodeMinimumPremium)
            {
                LC_BIsTargetSolveAmountCond = LC_BYes;
            }
            // Premium-for-target (340) takes it only with subtype 3401 or 3403; with any other
            // subtype the deposit arrays stay as they are.
            if (LC_SolveTypeCode == LC_SolveTypecodePremiumForTarget && (LC_SolveTypeSubCode == LC_SolveSubTypecodeCashValue || LC_SolveTypeSubCode == LC_SolveSubTypecodeSurrenderValue))
            {
                LC_BIsTargetSolveAmountCond = LC_BYes;
            }
            // Folds the solve deposits into the scheduled deposits. Example: a month with a
            // scheduled deposit of 100 and a solve deposit of 50 ends with 150 in the scheduled
            // array and 0.0 in the solve array.
            if ((LC_BIsTargetSolveAmountCond == LC_BYes))
            {
                // The empty list built here is replaced two lines down by the list stored in the
                // collection, so the merge reads the caller's array. The cast throws if that entry
                // is not a List<double?>.
                LN_vScheduledDepositsAmount = new List<double?>(AsHelper.ToInt(0));
                LN_vScheduledDepositsAmount.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                LN_vScheduledDepositsAmount = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledDepositsAmountArrayKey");

                LN_vScheduledDepositsForSolveAmount = new List<double?>(AsHelper.ToInt(0));
                LN_vScheduledDepositsForSolveAmount.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                LN_vScheduledDepositsForSolveAmount = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey");

                // The result list is sized from both inputs through GetMinLength, and the loop
                // runs to the result's Count, so that size bounds the indices read from both
                // arrays.
                AsHelper.Resize<double?>(ref LN_vScheduledDepositsAmount_primRes, AsHelper.GetMinLength(LN_vScheduledDepositsAmount, LN_vScheduledDepositsForSolveAmount)); //CUAL3
                for (int LI_SPLIT = 0; LI_SPLIT < LN_vScheduledDepositsAmount_primRes.Count; LI_SPLIT++) //CUAL3
                {
                    // Nullable addition gives null if either element is null, and the cast to
                    // double then throws InvalidOperationException, so both arrays must hold a
                    // value at every index in range.
                    LN_vScheduledDepositsAmount_primRes[LI_SPLIT] = (double)(LN_vScheduledDepositsAmount[LI_SPLIT] + LN_vScheduledDepositsForSolveAmount[LI_SPLIT]); //CUAL3
                }

                // Stores the summed list under the scheduled deposits key of the dictionary the
                // caller passed in, so the caller sees the new list.
                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountArrayKey", LN_vScheduledDepositsAmount_primRes);

                // Rebuilds the solve deposits as MonthsToIllustrate zeros, for example 120 entries
                // of 0.0 for 120 months, so a later pass of this merge adds nothing more from
                // them.
                LN_vScheduledDepositsForSolveAmount = new List<double?>(AsHelper.ToInt(MonthsToIllustrate));
                LN_vScheduledDepositsForSolveAmount.AddRange(Enumerable.Repeat<double?>(LC_NnullValue, AsHelper.ToInt(MonthsToIllustrate)));
                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey", LN_vScheduledDepositsForSolveAmount);
            }
            // Withdrawal solve (520) uses the same merge and reset as the deposits, but the array
            // added in is the one it shares with loan solves.
            if ((LC_SolveTypeCode == LC_SolveTypecodeWithdrawals))
            {
                LN_vScheduledWithdrawalsAmount = new List<double?>(AsHelper.ToInt(0));
                LN_vScheduledWithdrawalsAmount.AddRange(Enumerable.Repeat<double?>(LC_NnullValue, AsHelper.ToInt(0)));
                LN_vScheduledWithdrawalsAmount = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWithdrawalsAmountArrayKey");

                LN_vScheduledWDLoansAmountForSolveAmount = new List<double?>(AsHelper.ToInt(0));
                LN_vScheduledWDLoansAmountForSolveAmount.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                // Same replacement pattern as the deposit merge: the empty list is discarded for
                // the stored one, and the cast throws on any other type.
                LN_vScheduledWDLoansAmountForSolveAmount = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey");

                // Same sizing rule as the deposit merge; the result's Count bounds the indices
                // read from both arrays.
                AsHelper.Resize<double?>(ref LN_vScheduledWithdrawalsAmount_primRes, AsHelper.GetMinLength(LN_vScheduledWithdrawalsAmount, LN_vScheduledWDLoansAmountForSolveAmount)); //CUAL3
                for (int LI_SPLIT = 0; LI_SPLIT < LN_vScheduledWithdrawalsAmount_primRes.Count; LI_SPLIT++) //CUAL3
                {
                    // A null in either array at an index in range makes the cast throw here too.
                    LN_vScheduledWithdrawalsAmount_primRes[LI_SPLIT] = (double)(LN_vScheduledWithdrawalsAmount[LI_SPLIT] + LN_vScheduledWDLoansAmountForSolveAmount[LI_SPLIT]); //CUAL3
                }

                // Replaces the stored withdrawals with the summed list in the caller's dictionary.
                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWithdrawalsAmountArrayKey", LN_vScheduledWithdrawalsAmount_primRes);

                // Rebuilds the shared solve array as zeros of the illustration length; because
                // loans read the same key, that array holds only zeros after this merge.
                LN_vScheduledWDLoansAmountForSolveAmount = new List<double?>(AsHelper.ToInt(MonthsToIllustrate));
                LN_vScheduledWDLoansAmountForSolveAmount.AddRange(Enumerable.Repeat<double?>(LC_NnullValue, AsHelper.ToInt(MonthsToIllustrate)));
                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey", LN_vScheduledWDLoansAmountForSolveAmount);

            }
            // Loan solve (530) merges the shared solve array into the scheduled loans array
            // instead of the withdrawals. Codes 520 and 530 differ, so at most one of these two
            // merges runs per call.
            if ((LC_SolveTypeCode == LC_SolveTypecodeLoans))
            {
                LN_vScheduledLoansAmountPL = new List<double?>(AsHelper.ToInt(0));
                LN_vScheduledLoansAmountPL.AddRange(Enumerable.Repeat<double?>(LC_NnullValue, AsHelper.ToInt(0)));
                LN_vScheduledLoansAmountPL = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledLoansAmountArrayKey");

                LN_vScheduledWDLoansAmountForSolveAmount = new List<double?>(AsHelper.ToInt(0));
                LN_vScheduledWDLoansAmountForSolveAmount.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                // Reads the same shared array as the withdrawal branch; the empty list above is
                // discarded for the stored one.
                LN_vScheduledWDLoansAmountForSolveAmount = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey");

                // Same sizing rule as the other merges; the result's Count bounds the indices read
                // from both inputs.
                AsHelper.Resize<double?>(ref LN_vScheduledLoansAmountPL_primRes, AsHelper.GetMinLength(LN_vScheduledLoansAmountPL, LN_vScheduledWDLoansAmountForSolveAmount)); //CUAL3
                for (int LI_SPLIT = 0; LI_SPLIT < LN_vScheduledLoansAmountPL_primRes.Count; LI_SPLIT++) //CUAL3
                {
                    // Example: a scheduled loan of 200 plus a solve amount of 25 in the same month
                    // gives 225; a null in either element makes the cast throw.
                    LN_vScheduledLoansAmountPL_primRes[LI_SPLIT] = (double)(LN_vScheduledLoansAmountPL[LI_SPLIT] + LN_vScheduledWDLoansAmountForSolveAmount[LI_SPLIT]); //CUAL3
                }

                // Replaces the stored loan amounts with the summed list in the caller's
                // dictionary.
                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledLoansAmountArrayKey", LN_vScheduledLoansAmountPL_primRes);

                // Rebuilds the shared solve array as MonthsToIllustrate zeros, so its amounts are
                // not added again by a later merge.
                LN_vScheduledWDLoansAmountForSolveAmount = new List<double?>(AsHelper.ToInt(MonthsToIllustrate));
                LN_vScheduledWDLoansAmountForSolveAmount.AddRange(Enumerable.Repeat<double?>(LC_NnullValue, AsHelper.ToInt(MonthsToIllustrate)));
                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey", LN_vScheduledWDLoansAmountForSolveAmount);

            }
            // Segment amount solves (700 or 701) leave the arrays alone and record the trial
            // amount instead.
            if ((LC_SolveTypeCode == LC_SolveTypecodeSegmentAmount || LC_SolveTypeCode == LC_SolveTypecodeSegmentAmountTarget))
            {
                // The trial amount read under TrialAmountKey, converted to double by AsHelper.
                LN_TrialSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
                LC_BaseSegmentGuidWithPrefix = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBaseSegmentGUIDKey"));

                // Example: a GUID entry of g1 gives the key OriginalSegmentAmount_g1, while a null
                // GUID entry (turned into an empty string above) gives just
                // OriginalSegmentAmount_.
                LC_PreviousSegmentGuidKey = string.Concat("OriginalSegmentAmount_", LC_BaseSegmentGuidWithPrefix);
                // Written into the SegmentsDataCollection instance passed in, so the caller's
                // dictionary holds the trial amount under that key.
                AsHelper.CollectionSetValue(SegmentsDataCollection, LC_PreviousSegmentGuidKey, LN_TrialSegmentAmount);
            }

            //Return Results
            oSolveInputArraysCollection = new Dictionary<string, Object>();
            // SegmentsDataCollection is stored under RenameKey in a fresh dictionary and read
            // straight back, so oSegmentsDataCollection receives the value read from that key; the
            // cast throws if it is not a Dictionary<string, Object>.
            AsHelper.CollectionSetValue(oSolveInputArraysCollection, "RenameKey", SegmentsDataCollection);
            oSegmentsDataCollection = (Dictionary<string, Object>)AsHelper.ItemAtIndex(oSolveInputArraysCollection, "RenameKey");
            // Returns the same InputArraysCollection instance that was passed in, now holding any
            // merged arrays.
            return InputArraysCollection;
        }
    }
}
