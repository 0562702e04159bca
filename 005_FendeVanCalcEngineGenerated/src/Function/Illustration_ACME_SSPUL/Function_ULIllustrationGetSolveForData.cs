/*
 * Prepares a solve-for parameter dictionary before an iterative solve runs. It reads the
 * TargetSolveTypeKey entry, and when that entry equals one of a few string codes it writes a year
 * count into YearsToTargetKey along with a tolerance. It then resets four control flags to false
 * and stores fresh empty lists for the lower-bound, higher-bound and per-trial histories. All
 * reads and writes go through one shared AsHelper instance. The dictionary passed in is the one
 * returned, so the caller sees the changes through its own reference as well as through the return
 * value.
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
    /// <summary>
    /// Stateless apart from the helper field, so concurrent calls interfere only if they share the
    /// same dictionary argument.
    /// </summary>
    public static class Function_ULIllustrationGetSolveForData
    {
        /// <summary>
        /// Resolved once, when the type is first used, from the Ninject kernel and then shared by
        /// every call. If the kernel cannot resolve IAsHelper, Ninject throws during type
        /// initialization, so the first call fails with a TypeInitializationException and later
        /// calls fail the same way.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Works on SolveForDataCollection in place and returns that same instance, not a copy.
        /// YearsToIllustrate and YearsUntilRPUElection are used only by the branches that compute a
        /// capped horizon. The "131"/"137" branch ignores both and takes its year count straight
        /// from the dictionary.
        /// </summary>
        public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> SolveForDataCollection, Int32 YearsToIllustrate, Int32 YearsUntilRPUElection)
        {
            // Every local starts at a default value and gets its real value in the assignment
            // block below. Nothing here depends on the order in which the locals are declared.
            Double Dx_DflMaxTrialAmt = 0D;
			Int32 L0_DflMaxIterations = 0;
			Double V0_One = 0D;
			Double N0_Zero = 0D;
			Int32 L0_Zero = 0;
			Int32 L0_Neg1 = 0;
			Double Dx_Neg1 = 0D;
			String SDx_TARGET_SOLVE_TYPE_KEY_CHECKED = String.Empty;
			String SDx_TARGET_SOLVE_TYPE_KEY_UNCHECKED = String.Empty;
			Boolean AV0_TRUE = false;
			Boolean AV0_FALSE = false;
			String SDx_TARGET_SOLVE_SUB_TYPE_PARTIAL_KEY = String.Empty;
			String SDx_TARGET_SOLVE_SUB_TYPE_FULL_KEY = String.Empty;
			Int32 L0_One = 0;
			Int32 L0_Null = 0;
			String SB_NONE = String.Empty;
			Double Dx_Pi = 0D;
			Int32 L0_Two = 0;
			String SDb_POLICY_TYPE_BASE = String.Empty;
			String SDb_POLICY_TYPE_RPU = String.Empty;
			String SDb_TARGET_SOLVE_TYPE_BENEFIT = String.Empty;
			String SDb_TARGET_SOLVE_TYPE_PLANNED_PREMIUM = String.Empty;
			String SDb_TARGET_SOLVE_TYPE_EXPENSE = String.Empty;
			String SDb_TARGET_SOLVE_TYPE_CASH_VALUE = String.Empty;
			String SDb_PREMIUM_MODE_ANNUAL = String.Empty;
			String SDb_PREMIUM_MODE_MONTHLY = String.Empty;
			String SDb_PLAN_CODE_T10 = String.Empty;
			String SDb_PLAN_CODE_T10RPB = String.Empty;
			String SDb_PLAN_CODE_T15 = String.Empty;
			String SDb_PLAN_CODE_T20 = String.Empty;
			String SDb_PLAN_CODE_T30 = String.Empty;
			String SDb_BENEFIT_CLASS_DB = String.Empty;
			String SDb_BENEFIT_CLASS_RIDER = String.Empty;
			String SDb_BENEFIT_CLASS_SUFFIX = String.Empty;
			String SDb_CASH_VALUE_TYPE_ENDING = String.Empty;
			String SDb_CASH_VALUE_TYPE_BEGINNING = String.Empty;
			String SDb_CASH_VALUE_BASIS_GUARANTEED = String.Empty;
			String SDb_CASH_VALUE_BASIS_RPU = String.Empty;
			String SDb_SHIFTING_PERIOD_AGE = String.Empty;
			String SDb_SHIFTING_PERIOD_DURATION = String.Empty;
			String SDb_CALC_TYPE_NEW_BUSINESS = String.Empty;
			String SDb_CALC_TYPE_MONTHLY_REVIEW_BILLING_PREMIUM = String.Empty;
			String SDb_CALC_TYPE_PAY_CHANGE = String.Empty;
			String SDb_CALC_TYPE_BATCH = String.Empty;
			String SDb_CALC_TYPE_ROLLOVER = String.Empty;
			String SDb_CALC_TYPE_DAILY_BILLING = String.Empty;
			String SDb_CALC_MODE_ANNUAL = String.Empty;
			String SDb_CALC_MODE_MONTHLY = String.Empty;
			String SDb_CALC_MODE_NONE = String.Empty;
			String SDb_CALC_TYPE_ILLUSTRATION = String.Empty;
			String SDb_MLNX_TYPE_WMA_LOAD = String.Empty;
			String SDb_MLNX_TYPE_WMA_AV_RATE = String.Empty;
			String SDb_MLNX_TYPE_WMA_CSV_RATE = String.Empty;
			String SDb_MLNX_TYPE_COI_RATE = String.Empty;
			String SDb_CALC_GROUP_LOAD = String.Empty;
			String SDb_CALC_GROUP_COIAV = String.Empty;
			String SDb_COI_CHARGE_FOR_WMA_SCHED_CUR = String.Empty;
			String SDb_COI_CHARGE_FOR_WMA_SCHED_GTD = String.Empty;
			String SDb_COI_CHARGE_FOR_WMA_COIAV = String.Empty;
			String SDb_COI_CHARGE_FOR_WMA_LOAD = String.Empty;
			String SDb_COI_CHARGE_FOR_WMA_LOAD_SCH_COI = String.Empty;
			String SDb_COI_CHARGE_FOR_WMA_CREDIT = String.Empty;
			String SDb_POLICY_STATUS_PAID_UP = String.Empty;
			String SDb_POLICY_STATUS_INFORCE = String.Empty;
			String SDb_POLICY_STATUS_GRACE = String.Empty;
			String SDb_PREM_CLASS_SCHEDULED = String.Empty;
			String SDb_PREM_CLASS_CURRENT = String.Empty;
			String SDb_TAX_RECALC_PREMIUM_MET_TEST_KEY = String.Empty;
			String SDb_TAX_RECALC_BENEFIT_CHANGED_TEST_KEY = String.Empty;
			String SDb_TAX_RECALC_FACE_INCREASE_TEST_KEY = String.Empty;
			String SDb_TAX_RECALC_CAP_ROLLING_AVR7_CALC_KEY = String.Empty;
			String SDb_TAX_RECALC_CAP_RESET_GPT5_CALC_KEY = String.Empty;
			String SDb_TAX_RECALC_CAP_FULL_RESET_GPT5_KEY = String.Empty;
			String SDb_TAX_RECALC_PARTIAL_CAP_RESET_GPT7_KEY = String.Empty;
			String SDb_TAX_RECALC_REFACTOR_RESET_GPT5_KEY = String.Empty;
			String SDb_TAX_RECALC_CHECK_USPAR7_OVERPAY_KEY = String.Empty;
			String SDb_TAX_RECALC_CHECK_MEC_STATUS_KEY = String.Empty;
			String SDb_TAX_RECALC_LIMITED_PAY_PLAN_KEY = String.Empty;
			String SDb_TAX_RECALC_LIMITED_PAY_MEC_OVERPAY_KEY = String.Empty;
			String SDb_TAX_RECALC_ANT_SELECTION_IND_KEY = String.Empty;
			String SDb_TAX_RECALC_POST_MEC_STATUS_IND_KEY = String.Empty;
			String SDb_TARGET_VALUE_TYPE_CVAT = String.Empty;
			String SDb_TARGET_VALUE_TYPE_GSP = String.Empty;
			String SDb_SOLVE_BASIS_CURRENT = String.Empty;
			String SDb_SOLVE_BASIS_GUARANTEED = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_BENEFIT = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_PREMIUM = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_CASHVALUE = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_EXPENSE = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_MATURITY = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_SUBTYPE_PARTIAL = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_SUBTYPE_FULL = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_SUBTYPE_MINIMUM = String.Empty;
			String SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_SURRENDER = String.Empty;
			String SDb_TAX_TEST_GPTMC_BENEFIT_CHANGE = String.Empty;
			String SDb_TAX_TEST_GPTBR_RETURN_OF_PREM_DIV = String.Empty;
			String SDb_TAX_TEST_GPTMC_FACE_INCREASE = String.Empty;
			String SDb_TAX_RECALC_CAP_7PP_RESET_CALC = String.Empty;
			String SDb_TAX_RECALC_CAP_GPT5_RESET_CALC = String.Empty;
			String SDb_TAX_RECALC_CAP_GPT5_RESET_FULL = String.Empty;
			String SDb_TAX_RECALC_CAP_GPT7_RESET_PARTIAL = String.Empty;
			String SDb_TAX_RECALC_MEC_STATUS_RESET_GPT5 = String.Empty;
			String SDb_TAX_TEST_USPAR7_CORR_FOR_OVERPAY = String.Empty;
			String SDb_TAX_TEST_USPAR7_CHECK_MEC_STATUS = String.Empty;
			Int32 L0_Three = 0;
			Int32 L0_LowBound = 0;
			Int32 L0_HighBound = 0;
			String Lx_TargetSolveTypeKey = String.Empty;
			Int32 TargetYear = 0;
			Int32 NumberOfYears = 0;
			Int32 LimitingAnniv6PayEndYears = 0;
			String Lx_TargetSolveSubTypeKey = String.Empty;


			Dx_DflMaxTrialAmt = AsHelper.ToDouble(999999999999);
			L0_DflMaxIterations = AsHelper.ToInt(1);
			
			V0_One = AsHelper.ToDouble(1);
			
			N0_Zero = AsHelper.ToDouble(0);
			L0_Zero = AsHelper.ToInt(0);
			L0_Neg1 = AsHelper.ToInt(-1);
			
			Dx_Neg1 = AsHelper.ToDouble(-1.0);
			
			SDx_TARGET_SOLVE_TYPE_KEY_CHECKED = System.Convert.ToString("CHECKED");
			SDx_TARGET_SOLVE_TYPE_KEY_UNCHECKED = System.Convert.ToString("UNCHECKED");
			// AV0_FALSE is the value written into every control flag and into BandCodeFoundKey
			// further down.
			AV0_TRUE = AsHelper.ToBool(true);
			AV0_FALSE = AsHelper.ToBool(false);
			SDx_TARGET_SOLVE_SUB_TYPE_PARTIAL_KEY = System.Convert.ToString("01");
			SDx_TARGET_SOLVE_SUB_TYPE_FULL_KEY = System.Convert.ToString("00");
			
			L0_One = AsHelper.ToInt(1);
			L0_Null = AsHelper.ToInt(0);
			
			SB_NONE = System.Convert.ToString("NA");
			
			Dx_Pi = AsHelper.ToDouble(3.141592);
			
			L0_Two = AsHelper.ToInt(2);
			// Many of these codes share the same literal ("01", "02" and so on). A comparison by
			// value cannot tell such constants apart, so only the specific constants named in the
			// branches below decide which branch runs.
			SDb_POLICY_TYPE_BASE = System.Convert.ToString("01");
			SDb_POLICY_TYPE_RPU = System.Convert.ToString("02");
			SDb_TARGET_SOLVE_TYPE_BENEFIT = System.Convert.ToString("01");
			SDb_TARGET_SOLVE_TYPE_PLANNED_PREMIUM = System.Convert.ToString("02");
			SDb_TARGET_SOLVE_TYPE_EXPENSE = System.Convert.ToString("01");
			SDb_TARGET_SOLVE_TYPE_CASH_VALUE = System.Convert.ToString("03");
			SDb_PREMIUM_MODE_ANNUAL = System.Convert.ToString("01");
			SDb_PREMIUM_MODE_MONTHLY = System.Convert.ToString("12");
			SDb_PLAN_CODE_T10 = System.Convert.ToString("T10");
			SDb_PLAN_CODE_T10RPB = System.Convert.ToString("T10RPB");
			SDb_PLAN_CODE_T15 = System.Convert.ToString("T15");
			SDb_PLAN_CODE_T20 = System.Convert.ToString("T20");
			SDb_PLAN_CODE_T30 = System.Convert.ToString("T30");
			SDb_BENEFIT_CLASS_DB = System.Convert.ToString("01");
			SDb_BENEFIT_CLASS_RIDER = System.Convert.ToString("02");
			SDb_BENEFIT_CLASS_SUFFIX = System.Convert.ToString("03");
			SDb_CASH_VALUE_TYPE_ENDING = System.Convert.ToString("01");
			SDb_CASH_VALUE_TYPE_BEGINNING = System.Convert.ToString("03");
			SDb_CASH_VALUE_BASIS_GUARANTEED = System.Convert.ToString("02");
			SDb_CASH_VALUE_BASIS_RPU = System.Convert.ToString("04");
			SDb_SHIFTING_PERIOD_AGE = System.Convert.ToString("37");
			SDb_SHIFTING_PERIOD_DURATION = System.Convert.ToString("01");
			SDb_CALC_TYPE_NEW_BUSINESS = System.Convert.ToString("35");
			SDb_CALC_TYPE_MONTHLY_REVIEW_BILLING_PREMIUM = System.Convert.ToString("20");
			SDb_CALC_TYPE_PAY_CHANGE = System.Convert.ToString("07");
			SDb_CALC_TYPE_BATCH = System.Convert.ToString("00");
			SDb_CALC_TYPE_ROLLOVER = System.Convert.ToString("01");
			SDb_CALC_TYPE_DAILY_BILLING = System.Convert.ToString("02");
			SDb_CALC_MODE_ANNUAL = System.Convert.ToString("01");
			SDb_CALC_MODE_MONTHLY = System.Convert.ToString("02");
			SDb_CALC_MODE_NONE = System.Convert.ToString("00");
			SDb_CALC_TYPE_ILLUSTRATION = System.Convert.ToString("11");
			SDb_MLNX_TYPE_WMA_LOAD = System.Convert.ToString("10");
			SDb_MLNX_TYPE_WMA_AV_RATE = System.Convert.ToString("79");
			SDb_MLNX_TYPE_WMA_CSV_RATE = System.Convert.ToString("01");
			SDb_MLNX_TYPE_COI_RATE = System.Convert.ToString("04");
			SDb_CALC_GROUP_LOAD = System.Convert.ToString("71");
			SDb_CALC_GROUP_COIAV = System.Convert.ToString("34");
			SDb_COI_CHARGE_FOR_WMA_SCHED_CUR = System.Convert.ToString("01");
			SDb_COI_CHARGE_FOR_WMA_SCHED_GTD = System.Convert.ToString("02");
			SDb_COI_CHARGE_FOR_WMA_COIAV = System.Convert.ToString("03");
			SDb_COI_CHARGE_FOR_WMA_LOAD = System.Convert.ToString("04");
			SDb_COI_CHARGE_FOR_WMA_LOAD_SCH_COI = System.Convert.ToString("01");
			SDb_COI_CHARGE_FOR_WMA_CREDIT = System.Convert.ToString("02");
			SDb_POLICY_STATUS_PAID_UP = System.Convert.ToString("34");
			SDb_POLICY_STATUS_INFORCE = System.Convert.ToString("300");
			// "341" is the value the third branch compares TargetSolveTypeKey against.
			SDb_POLICY_STATUS_GRACE = System.Convert.ToString("341");
			// "301" and "340" drive the branches that read SolvePeriodEndYearKey and
			// TargetSolveSubTypeKey.
			SDb_PREM_CLASS_SCHEDULED = System.Convert.ToString("301");
			SDb_PREM_CLASS_CURRENT = System.Convert.ToString("340");
			SDb_TAX_RECALC_PREMIUM_MET_TEST_KEY = System.Convert.ToString("701");
			// "700" here and SDb_TAX_RECALC_CHECK_MEC_STATUS_KEY hold the same string. Likewise
			// "701" equals SDb_TAX_RECALC_LIMITED_PAY_PLAN_KEY. Either name would select the same
			// branch.
			SDb_TAX_RECALC_BENEFIT_CHANGED_TEST_KEY = System.Convert.ToString("700");
			SDb_TAX_RECALC_FACE_INCREASE_TEST_KEY = System.Convert.ToString("3401");
			SDb_TAX_RECALC_CAP_ROLLING_AVR7_CALC_KEY = System.Convert.ToString("3402");
			SDb_TAX_RECALC_CAP_RESET_GPT5_CALC_KEY = System.Convert.ToString("3403");
			// "131" and "137" select the branch that copies SolveTargetYearKey unchanged.
			SDb_TAX_RECALC_CAP_FULL_RESET_GPT5_KEY = System.Convert.ToString("131");
			SDb_TAX_RECALC_PARTIAL_CAP_RESET_GPT7_KEY = System.Convert.ToString("137");
			// "520" and "530" select the shared capped-horizon branch.
			SDb_TAX_RECALC_REFACTOR_RESET_GPT5_KEY = System.Convert.ToString("520");
			SDb_TAX_RECALC_CHECK_USPAR7_OVERPAY_KEY = System.Convert.ToString("530");
			SDb_TAX_RECALC_CHECK_MEC_STATUS_KEY = System.Convert.ToString("700");
			SDb_TAX_RECALC_LIMITED_PAY_PLAN_KEY = System.Convert.ToString("701");
			SDb_TAX_RECALC_LIMITED_PAY_MEC_OVERPAY_KEY = System.Convert.ToString("01");
			SDb_TAX_RECALC_ANT_SELECTION_IND_KEY = System.Convert.ToString("02");
			SDb_TAX_RECALC_POST_MEC_STATUS_IND_KEY = System.Convert.ToString("01");
			SDb_TARGET_VALUE_TYPE_CVAT = System.Convert.ToString("02");
			SDb_TARGET_VALUE_TYPE_GSP = System.Convert.ToString("03");
			SDb_SOLVE_BASIS_CURRENT = System.Convert.ToString("01");
			SDb_SOLVE_BASIS_GUARANTEED = System.Convert.ToString("02");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_BENEFIT = System.Convert.ToString("01");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_PREMIUM = System.Convert.ToString("02");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_CASHVALUE = System.Convert.ToString("03");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_EXPENSE = System.Convert.ToString("04");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_MATURITY = System.Convert.ToString("05");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_SUBTYPE_PARTIAL = System.Convert.ToString("01");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_SUBTYPE_FULL = System.Convert.ToString("02");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_SUBTYPE_MINIMUM = System.Convert.ToString("03");
			SDb_SOLVE_TARGET_SOLVE_TYPE_KEY_SURRENDER = System.Convert.ToString("04");
			SDb_TAX_TEST_GPTMC_BENEFIT_CHANGE = System.Convert.ToString("22");
			SDb_TAX_TEST_GPTBR_RETURN_OF_PREM_DIV = System.Convert.ToString("34");
			SDb_TAX_TEST_GPTMC_FACE_INCREASE = System.Convert.ToString("75");
			SDb_TAX_RECALC_CAP_7PP_RESET_CALC = System.Convert.ToString("76");
			SDb_TAX_RECALC_CAP_GPT5_RESET_CALC = System.Convert.ToString("77");
			SDb_TAX_RECALC_CAP_GPT5_RESET_FULL = System.Convert.ToString("78");
			SDb_TAX_RECALC_CAP_GPT7_RESET_PARTIAL = System.Convert.ToString("08");
			SDb_TAX_RECALC_MEC_STATUS_RESET_GPT5 = System.Convert.ToString("80");
			SDb_TAX_TEST_USPAR7_CORR_FOR_OVERPAY = System.Convert.ToString("01");
			SDb_TAX_TEST_USPAR7_CHECK_MEC_STATUS = System.Convert.ToString("02");
			
			L0_Three = AsHelper.ToInt(3);
			L0_LowBound = AsHelper.ToInt(1);
			L0_HighBound = AsHelper.ToInt(2);
			
			// The value is converted to a string before any comparison, so a numeric entry such as
			// 131 becomes "131" and still matches. C# == on strings is ordinal and case-sensitive,
			// so "0131" or " 131" match no branch. If the lookup returns null, Convert.ToString
			// turns it into an empty string and no branch runs.
			Lx_TargetSolveTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
			// The nine codes tested across these if-blocks are all different strings, so at most
			// one block runs per call even though they are separate ifs rather than an else-if
			// chain.
			if ((Lx_TargetSolveTypeKey == SDb_TAX_RECALC_CAP_FULL_RESET_GPT5_KEY || Lx_TargetSolveTypeKey == SDb_TAX_RECALC_PARTIAL_CAP_RESET_GPT7_KEY))
			{
				// TargetYear comes from SolveTargetYearKey through ToInt. This is the only branch
				// whose YearsToTarget is not limited by YearsToIllustrate or
				// YearsUntilRPUElection.
				TargetYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetYearKey"));
				AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", TargetYear);
				// Every type-specific branch sets the tolerance to the integer 1. Solve types that
				// match no branch leave QualaTroleranceKey as it was.
				AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
			}
			
			// For "341", the horizon is the MinOf of the illustration length and the years until
			// the RPU election. With a smallest-value MinOf, 30 and 12 give 12.
			if (Lx_TargetSolveTypeKey == SDb_POLICY_STATUS_GRACE)
			{
				NumberOfYears = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
				AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", NumberOfYears);
				AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
			}
			
			if (Lx_TargetSolveTypeKey == SDb_PREM_CLASS_SCHEDULED)
			{
				// SolvePeriodEndYearKey is read only in this branch and becomes a third limit on
				// the horizon.
				LimitingAnniv6PayEndYears = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
				NumberOfYears = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
				// The horizon is the MinOf of all three inputs, applied in two steps. With a
				// smallest-value MinOf, YearsToIllustrate 30, YearsUntilRPUElection 25 and
				// SolvePeriodEndYearKey 10 give 25 after the first step and 10 after the second.
				NumberOfYears = AsHelper.MinOf(NumberOfYears, LimitingAnniv6PayEndYears);
				AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", NumberOfYears);
				AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
			}
			
			if (Lx_TargetSolveTypeKey == SDb_PREM_CLASS_CURRENT)
			{
				NumberOfYears = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
				AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", NumberOfYears);
				AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
				// The sub-type key is read only after YearsToTargetKey and the tolerance have been
				// written. Its value is held in a local and is not written back into the
				// dictionary.
				Lx_TargetSolveSubTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey"));
			}
			
			// Keys "520" and "530" share the capped horizon rule and set only YearsToTargetKey and
			// QualaTroleranceKey.
			if (Lx_TargetSolveTypeKey == SDb_TAX_RECALC_REFACTOR_RESET_GPT5_KEY || Lx_TargetSolveTypeKey == SDb_TAX_RECALC_CHECK_USPAR7_OVERPAY_KEY)
			{
				NumberOfYears = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
				AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", NumberOfYears);
				AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
			}
			
			// The "700"/"701" branch is the only one that writes YearsToIllustrateKey and
			// BandCodeFoundKey. YearsToIllustrateKey gets the uncapped illustration length, while
			// YearsToTargetKey gets the capped value. With a smallest-value MinOf, 40 and 15 store
			// 40 and 15 respectively.
			if (Lx_TargetSolveTypeKey == SDb_TAX_RECALC_BENEFIT_CHANGED_TEST_KEY || Lx_TargetSolveTypeKey == SDb_TAX_RECALC_PREMIUM_MET_TEST_KEY)
			{
				NumberOfYears = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
				AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", NumberOfYears);
				AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToIllustrateKey", YearsToIllustrate);
				AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
				// BandCodeFoundKey is set to false here. Solve types outside this branch leave any
				// earlier BandCodeFoundKey value in place.
				AsHelper.CollectionSetValue(SolveForDataCollection, "BandCodeFoundKey", AV0_FALSE);
			}
			
			// The four flags are reset on every call whatever the solve type, including types that
			// matched no branch. A dictionary reused from an earlier solve therefore starts with
			// no exit, failure or last-bound state carried over.
			AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", AV0_FALSE);
			AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", AV0_FALSE);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", AV0_FALSE);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", AV0_FALSE);
			
			
			// The capacity and repeat count are both ToInt(0), so each list holds no elements once
			// this code has run. Code that fills these lists later has to Add entries, because
			// indexing an empty list throws ArgumentOutOfRangeException.
			List<Nullable<double>> LowerBoundTrialAmountArray = new List<Nullable<double>>(AsHelper.ToInt(0));
			LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat(new Nullable<double>(0D), AsHelper.ToInt(0)));
			// Each call stores a new list instance under this key, replacing any list left by an
			// earlier call. Trial history from a previous solve is dropped rather than cleared in
			// place.
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArray);
            
			List<Nullable<double>> LowerBoundTrialResultArray = new List<Nullable<double>>(AsHelper.ToInt(0));
			LowerBoundTrialResultArray.AddRange(Enumerable.Repeat(new Nullable<double>(0D), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", LowerBoundTrialResultArray);
			
			List<Nullable<int>> LowerBoundLapseStatusArray = new List<Nullable<int>>(AsHelper.ToInt(0));
			// The L0_Zero fill value is repeated zero times, so it never becomes an element. The
			// lapse-status and iteration lists start empty just like the amount and result lists.
			LowerBoundLapseStatusArray.AddRange(Enumerable.Repeat(new Nullable<int>(L0_Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundLapseStatusArrayKey", LowerBoundLapseStatusArray);
			
			List<Nullable<int>> LowerBoundIterationArray = new List<Nullable<int>>(AsHelper.ToInt(0));
			LowerBoundIterationArray.AddRange(Enumerable.Repeat(new Nullable<int>(L0_Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundIterationArrayKey", LowerBoundIterationArray);   
			
			// The higher-bound lists mirror the four lower-bound lists key for key: amount,
			// result, lapse status and iteration. Both sides start empty.
			List<Nullable<double>> HigherBoundTrialAmountArray = new List<Nullable<double>>(AsHelper.ToInt(0));
			HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat(new Nullable<double>(0D), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArray);
			
			List<Nullable<double>> HigherBoundTrialResultArray = new List<Nullable<double>>(AsHelper.ToInt(0));
			HigherBoundTrialResultArray.AddRange(Enumerable.Repeat(new Nullable<double>(0D), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", HigherBoundTrialResultArray);
			
			List<Nullable<int>> HigherBoundLapseStatusArray = new List<Nullable<int>>(AsHelper.ToInt(0));
			HigherBoundLapseStatusArray.AddRange(Enumerable.Repeat(new Nullable<int>(L0_Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundLapseStatusArrayKey", HigherBoundLapseStatusArray);
			
			List<Nullable<int>> HigherBoundIterationArray = new List<Nullable<int>>(AsHelper.ToInt(0));
			HigherBoundIterationArray.AddRange(Enumerable.Repeat(new Nullable<int>(L0_Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundIterationArrayKey", HigherBoundIterationArray);   
			
			// The trial amount and result lists use nullable doubles. The lapse year and lapse
			// status lists use nullable ints, matching the element types of the bound lists.
			List<Nullable<double>> TrialAmountArray = new List<Nullable<double>>(AsHelper.ToInt(0));
			TrialAmountArray.AddRange(Enumerable.Repeat(new Nullable<double>(0D), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", TrialAmountArray);
			
			List<Nullable<double>> TrialResultArray = new List<Nullable<double>>(AsHelper.ToInt(0));
			TrialResultArray.AddRange(Enumerable.Repeat(new Nullable<double>(0D), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
			
			List<Nullable<int>> LapseYearArray = new List<Nullable<int>>(AsHelper.ToInt(0));
			LapseYearArray.AddRange(Enumerable.Repeat(new Nullable<int>(L0_Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "LapseYearArrayKey", LapseYearArray);
			
			List<Nullable<int>> LapseStatusArray = new List<Nullable<int>>(AsHelper.ToInt(0));
			LapseStatusArray.AddRange(Enumerable.Repeat(new Nullable<int>(L0_Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "LapseStatusArrayKey", LapseStatusArray);

            // Returns the same dictionary that was passed in. Callers that hold the original
            // reference already see every value written above.
            return SolveForDataCollection;
        }
    }
}
