/*
 * Credits one illustration month's deposits to a universal life scenario held in
 * ScenarioDataCollection, reading and writing running balances under string keys. Execute sums the
 * month's lump-sum and scheduled deposits, may add a target-solve deposit, and may raise the total
 * to a point-in-time solve floor. When the month is a year start, it also sweeps the service
 * account balance into the deposit. Any amount above the remaining maximum deposit goes to the
 * service account, and the rest, less premium tax, goes to the fund value. Monthly and yearly
 * totals are written back into the same dictionary, which is returned.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
public static class Function_ULIllustrationCreditDeposits
{
  /// <summary>
  /// The helper is resolved from the Ninject kernel once, when the class is first used, and every
  /// Execute call shares it. All lookups, conversions, rounding and writes below go through it.
  /// </summary>
  private static readonly IAsHelper AsHelper =
  NinjectKernelHelper.GetKernel().Get<IAsHelper>();
  /// <summary>
  /// SolveForDataCollection is read only for the target solve type and subtype.
  /// ScenarioDataCollection is both the input and the output, and it is changed in place.
  /// </summary>
  public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
  Dictionary<string,object> SolveForDataCollection,
  Dictionary<string,object> ScenarioDataCollection)
  {
      double ZERO = 0;
      int FIRST_IDX = 0;
      int TRIGGER_ON = 1;
      bool TRUE = true;
      bool FALSE = false;
      string ANNUAL = "01";
      string MONTHLY = "12";
      string G2125_SEVEN_SEL = "34";
      string _300_W = "300";
      string TOT_NON_FORF = "341";
      string CSV_MAX_SURR = "301";
      string MONTH_DURATION = "340";
      string FOR_LIFE = "3401";
      string FOR_NO_CV = "3403";
      string TARGET_SOLVE_131 = "131";
      string TARGET_SOLVE_137 = "137";
      
      // MONTHIDX is the illustration month, and it is the index into every per-month array read
      // below.
      int MONTHIDX = AsHelper.ToInt((AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")));
      List<int?> TABL_MONTH = new List<int?>(AsHelper.ToInt(0));
      TABL_MONTH.AddRange(Enumerable.Repeat((int?)(0), AsHelper.ToInt(0)));
      TABL_MONTH = (List<int?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "CalendarMonthArrayKey");
      // var_MONTHIDX_l and var_ZERO_m are the calendar months at MONTHIDX and at index 0. When
      // they are equal, the month is handled as a year start: the remaining maximum is reset and
      // the service account is swept. For example, index 0 matches, and so does index 12 if the
      // array repeats every twelve entries.
      int var_MONTHIDX_l = AsHelper.ToInt((AsHelper.ItemAtIndex(TABL_MONTH, MONTHIDX)));
      int var_ZERO_m = AsHelper.ToInt((AsHelper.ItemAtIndex(TABL_MONTH, FIRST_IDX)));
      Dictionary<string,object> INPUTARRAYCOLL = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
      List<double?> TABL_PREM_OUTLAY = new List<double?>(AsHelper.ToInt(0));
      TABL_PREM_OUTLAY.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
      TABL_PREM_OUTLAY = (List<double?>)AsHelper.ItemAtIndex(INPUTARRAYCOLL, "LumpSumDepositAmountArrayKey");
      List<double?> TABL_PREM_DEPOSIT = new List<double?>(AsHelper.ToInt(0));
      TABL_PREM_DEPOSIT.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
      TABL_PREM_DEPOSIT = (List<double?>)AsHelper.ItemAtIndex(INPUTARRAYCOLL, "ScheduledDepositsAmountArrayKey");
      int var_SOLVE_TARGET_TRIGGER_n = AsHelper.ToInt((AsHelper.ItemAtIndex(INPUTARRAYCOLL, "SolveForTargetTriggerKey")));
      int var_SOLVE_PIT_TRIGGER_o = AsHelper.ToInt((AsHelper.ItemAtIndex(INPUTARRAYCOLL, "SolveForPITTriggerKey")));
      double var_SERVICE_ACCOUNT_p = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey")));
      double var_REMAIN_MAX_DEP_AMT_q = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "RemainingMaxDepositKey")));
      // At a year start, the remaining maximum is rebuilt as MaxOf the maximum deposit and the
      // yearly minimum deposit, so a minimum larger than the maximum still fits under the cap. In
      // other months, the stored remaining amount carries over.
      if ((var_MONTHIDX_l == var_ZERO_m)) {
        double verify_max_s = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey")));
        double min_dep_t = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMinDepositKey")));
        var_REMAIN_MAX_DEP_AMT_q = AsHelper.MaxOf(verify_max_s, min_dep_t);
      }
      double var_PREM_TAX_RATE_r = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey")));
      double var_TOT_PREM_TAX_u = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxKey")));
      double var_FUND_VALUE_v = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey")));
      double fund_dep_y_w = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyPlannedDepositKey")));
      double total_dep_y_x = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyTotalDepositKey")));
      double sa_dep_y_y = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyServiceAccountDepositKey")));
      double to_sa_y_z = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalTransferToServiceAccountKey")));
      double fv_dep_y_aa = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueDepositKey")));
      // The base deposit for the month is the lump sum plus the scheduled deposit at MONTHIDX, for
      // example 1,000 + 200 = 1,200.
      double AMT_LUMP_ab = AsHelper.ToDouble((AsHelper.ItemAtIndex(TABL_PREM_OUTLAY, MONTHIDX))) + AsHelper.ToDouble((AsHelper.ItemAtIndex(TABL_PREM_DEPOSIT, MONTHIDX)));
      // With target solving on, solve_lump_flag_ac is set when the solve type is one of the listed
      // codes, or when it is MONTH_DURATION with subtype FOR_LIFE or FOR_NO_CV. These are exact
      // string matches. Only when the flag is set is this month's amount from the solve array
      // added to the deposit.
      if ((var_SOLVE_TARGET_TRIGGER_n == TRIGGER_ON)) {
        bool solve_lump_flag_ac = FALSE;
        string SOLVE_SOLUTION_TYPE = System.Convert.ToString((AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey")));
        string SOLVE_SOLUTION_SUBTYPE = System.Convert.ToString((AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey")));
        if (((SOLVE_SOLUTION_TYPE == TARGET_SOLVE_131) || (SOLVE_SOLUTION_TYPE == TARGET_SOLVE_137))) {
          solve_lump_flag_ac = TRUE;
        }
        if (((SOLVE_SOLUTION_TYPE == TOT_NON_FORF) || (SOLVE_SOLUTION_TYPE == CSV_MAX_SURR))) {
          solve_lump_flag_ac = TRUE;
        }
        if (((SOLVE_SOLUTION_TYPE == MONTH_DURATION) && ((SOLVE_SOLUTION_SUBTYPE == FOR_LIFE) || (SOLVE_SOLUTION_SUBTYPE == FOR_NO_CV)))) {
          solve_lump_flag_ac = TRUE;
        }
        if ((solve_lump_flag_ac == TRUE)) {
          List<double?> TABL_PREM_SOLVE = new List<double?>(AsHelper.ToInt(0));
          TABL_PREM_SOLVE.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
          TABL_PREM_SOLVE = (List<double?>)AsHelper.ItemAtIndex(INPUTARRAYCOLL, "ScheduledDepositsAmountForSolveArrayKey");
          double AMT_SOLVE_ad = AsHelper.ToDouble((AsHelper.ItemAtIndex(TABL_PREM_SOLVE, MONTHIDX)));
          AMT_LUMP_ab = AMT_LUMP_ab + AMT_SOLVE_ad;
        }
      }
      // For a point-in-time solve, the month's code and the modality choose a floor from the
      // yearly or monthly minimum or maximum deposit. A code or modality that matches none of the
      // cases leaves the floor at 0.0. The deposit is then raised to the floor, so 1,200 against a
      // monthly floor of 1,500 becomes 1,500.
      if ((var_SOLVE_PIT_TRIGGER_o == TRIGGER_ON)) {
        List<string> TABL_PIT_SOL_CODE = new List<string>(AsHelper.ToInt(0));
        TABL_PIT_SOL_CODE.AddRange(Enumerable.Repeat((string)"", AsHelper.ToInt(0)));
        TABL_PIT_SOL_CODE = (List<string>)AsHelper.ItemAtIndex(INPUTARRAYCOLL, "PITSolveTypeArrayKey");
        string SOLVE_PIT_SOL_CODE = System.Convert.ToString((AsHelper.ItemAtIndex(TABL_PIT_SOL_CODE, MONTHIDX)));
        string SOLVE_MODAL_MODE = System.Convert.ToString((AsHelper.ItemAtIndex(INPUTARRAYCOLL, "PITSolveModalityKey")));
        double PIT_SOLVE_MIN_DEPOSIT_ad = 0.0;
        if ((SOLVE_PIT_SOL_CODE == G2125_SEVEN_SEL)) {
          if ((SOLVE_MODAL_MODE == ANNUAL)) {
            PIT_SOLVE_MIN_DEPOSIT_ad = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMinDepositKey")));
          }
          if ((SOLVE_MODAL_MODE == MONTHLY)) {
            PIT_SOLVE_MIN_DEPOSIT_ad = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMinDepositKey")));
          }
        }
        if ((SOLVE_PIT_SOL_CODE == _300_W)) {
          if ((SOLVE_MODAL_MODE == ANNUAL)) {
            PIT_SOLVE_MIN_DEPOSIT_ad = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMaxDepositKey")));
          }
          if ((SOLVE_MODAL_MODE == MONTHLY)) {
            PIT_SOLVE_MIN_DEPOSIT_ad = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMaxDepositKey")));
          }
        }
        AMT_LUMP_ab = AsHelper.MaxOf(AMT_LUMP_ab, PIT_SOLVE_MIN_DEPOSIT_ad);
      }
      // The yearly planned total takes the deposit before any service account sweep, so
      // PlannedDepositKey and YearlyPlannedDepositKey never include swept money.
      fund_dep_y_w = fund_dep_y_w + AMT_LUMP_ab;
      double CALC_PAID_PREM = AMT_LUMP_ab;
      double SERVICE_ACCOUNT_SOL = 0;
      // At a year start, the whole service account balance is added to the paid amount and the
      // account is emptied. SERVICE_ACCOUNT_SOL keeps the swept amount so it can be netted out of
      // the transfer total.
      if ((var_MONTHIDX_l == var_ZERO_m)) {
        CALC_PAID_PREM = CALC_PAID_PREM + var_SERVICE_ACCOUNT_p;
        SERVICE_ACCOUNT_SOL = var_SERVICE_ACCOUNT_p;
        var_SERVICE_ACCOUNT_p = ZERO;
      }
      total_dep_y_x = total_dep_y_x + CALC_PAID_PREM;
      // Only the excess over the remaining maximum goes to the service account, floored at zero
      // and rounded to cents. For example, paying 1,500 with 1,000 remaining saves 500 and sends
      // 1,000 to the fund. This step must use the remaining maximum before it is reduced further
      // down.
      double AMT_SAVED = AsHelper.ToDouble((AsHelper.Round((AsHelper.MaxOf(ZERO, (CALC_PAID_PREM - var_REMAIN_MAX_DEP_AMT_q))), 2)));
      var_SERVICE_ACCOUNT_p = var_SERVICE_ACCOUNT_p + AMT_SAVED;
      sa_dep_y_y = sa_dep_y_y + AMT_SAVED;
      to_sa_y_z = to_sa_y_z + AMT_SAVED;
      // The swept balance is subtracted from the transfer total, so for a year-start month the net
      // change to the transfer total is AMT_SAVED minus the swept amount.
      if ((var_MONTHIDX_l == var_ZERO_m)) {
        to_sa_y_z = to_sa_y_z - SERVICE_ACCOUNT_SOL;
      }
      double AMT_FUND = AsHelper.ToDouble((AsHelper.Round((CALC_PAID_PREM - AMT_SAVED), 2)));
      // MILEAGE_FARE is the fund portion times the rate read from PremiumTaxRateKey, rounded to
      // cents. It is added to the PremiumTaxKey total and taken off the fund value. For example,
      // 1,000 to the fund at 0.02 gives 20.00, and the fund value grows by 980.00.
      double MILEAGE_FARE = AsHelper.ToDouble((AsHelper.Round((AMT_FUND * var_PREM_TAX_RATE_r), 2)));
      var_TOT_PREM_TAX_u = var_TOT_PREM_TAX_u + MILEAGE_FARE;
      var_FUND_VALUE_v = var_FUND_VALUE_v + AMT_FUND - MILEAGE_FARE;
      // The remaining maximum drops only by the fund portion, never below zero. In the example,
      // 1,000 − 1,000 leaves 0, so further deposits before the next year-start reset are diverted
      // wholly to the service account.
      var_REMAIN_MAX_DEP_AMT_q = AsHelper.ToDouble((AsHelper.Round((AsHelper.MaxOf(ZERO, (var_REMAIN_MAX_DEP_AMT_q - AMT_FUND))), 2)));
      fv_dep_y_aa = fv_dep_y_aa + AMT_FUND;
      // Every running value is written back under its key so that later reads of the same keys see
      // these balances. The plain keys hold this month's amounts, and the Yearly keys hold
      // accumulated totals.
      AsHelper.CollectionSetValue(ScenarioDataCollection, "PlannedDepositKey", (object)AMT_LUMP_ab);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyPlannedDepositKey", (object)fund_dep_y_w);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalDepositKey", (object)CALC_PAID_PREM);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyTotalDepositKey", (object)total_dep_y_x);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountDepositKey", (object)AMT_SAVED);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", (object)var_SERVICE_ACCOUNT_p);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountDepositKey", (object)sa_dep_y_y);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", (object)to_sa_y_z);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueDepositKey", (object)AMT_FUND);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPremiumTaxKey", (object)MILEAGE_FARE);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "PremiumTaxKey", (object)var_TOT_PREM_TAX_u);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", (object)var_FUND_VALUE_v);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingMaxDepositKey", (object)var_REMAIN_MAX_DEP_AMT_q);
      AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueDepositKey", (object)fv_dep_y_aa);
      
      // The method returns the same dictionary instance that was passed in, now changed in place.
      return ScenarioDataCollection;
  }
}
}
