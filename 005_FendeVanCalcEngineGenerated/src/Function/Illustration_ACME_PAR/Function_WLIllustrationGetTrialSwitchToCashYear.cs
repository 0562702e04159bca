/*
 * Chooses the next trial switch-to-cash year for a solve-for search and sets the dividend options
 * to cash from that year through the last illustrated year. On IterationIndex 0 it derives a
 * starting year as the maximum of several limits: the requested year or one past the COI duration,
 * the premium offset year, the year after the last PUA below the crossover, and the year after the
 * last positive after-cutoff premium. Iteration 1 tries YearsToIllustrate + 1. Later iterations
 * bisect between the latest lower and higher bounds that the Result method appended, and set the
 * exit and failure flags. The chosen trial goes under TrialAmountKey for the Result method, and
 * both collections are returned wrapped in a new dictionary.
 */
using System;
using Ninject;
using System.Collections;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
  public static class Function_WLIllustrationGetTrialSwitchToCashYear
  {
    /// <summary>
    /// Resolved once from the Ninject kernel during type initialization and shared by every call to
    /// Execute.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// At most one of the three IterationIndex branches runs. A negative IterationIndex matches
    /// none of them, so the trial stays at MONETARY_VALUE_MIN.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int IterationIndex, Dictionary<string,object> SolveForDataCollection, Dictionary<string,object> DividendsDataCollection, Dictionary<string,object> PremiumsDataCollection)
    {
      var DOUBLE_MAX = AsHelper.ToDouble(999999999999);
      var COUNT_INCREMENT = AsHelper.ToInt(1);
      var FACTOR_NO_CONVERSION = AsHelper.ToDouble(1);
      var MONETARY_VALUE_MIN = AsHelper.ToDouble(0);
      var SOLVE_FOR_ITERATION_MIN = AsHelper.ToInt(0);
      var ITEM_INDEX_MIN = AsHelper.ToInt(-1);

      var DISABLED = AsHelper.ToDouble(-1);
      var CHECKED = Convert.ToString("CHECKED");
      var UNCHECKED = Convert.ToString("UNCHECKED");
      var TRUE = AsHelper.ToBool(true);
      var FALSE = AsHelper.ToBool(false);
      var VALUE_01 = Convert.ToString("01");
      var VALUE_00 = Convert.ToString("00");
      var INDEX_FIRST = AsHelper.ToInt(1);
      var COUNT_NONE = AsHelper.ToInt(0);
      var VALUE_NA = Convert.ToString("NA");

      var PI = AsHelper.ToDouble(3.141592);

      var QUOTE_GEN = AsHelper.ToInt(2);
      var GEN_ACME = Convert.ToString("01");
      var GEN_A_CHAIN = Convert.ToString("02");
      var PD_TYPE_ACME = Convert.ToString("01");
      var PD_TYPE_A_CHAIN = Convert.ToString("03");
      var JURIS_NAIC = Convert.ToString("01");
      var JURIS_ALL = Convert.ToString("12");
      var CORP_ALL = Convert.ToString("99");
      var BB_T10 = Convert.ToString("T10");
      var BB_T10RPB = Convert.ToString("T10RPB");
      var BB_T15 = Convert.ToString("T15");
      var BB_T20 = Convert.ToString("T20");
      var BB_T30 = Convert.ToString("T30");
      var BB_TYPE_LEVEL = Convert.ToString("01");
      var BB_TYPE_ILP = Convert.ToString("02");
      var BB_TYPE_UNIVERSAL = Convert.ToString("03");
      var PRODUCT_TYPE_OLI = Convert.ToString("01");
      var PRODUCT_TYPE_LEVEL = Convert.ToString("03");
      var PRODUCT_TYPE_UNIVERSAL = Convert.ToString("02");
      var PRODUCT_TYPE_ILP = Convert.ToString("04");
      var PRODUCT_INDEX_NONE = Convert.ToString("00");

      var AGE_LIMIT_LAPSE = AsHelper.ToInt(100);
      var AGE_LIMIT_UNDER17   = AsHelper.ToInt(85); 
      var AGE_LIMIT_UNDER18_ILP = AsHelper.ToInt(70);
      var AGE_LIMIT_UNDER18_OTHER = AsHelper.ToInt(70);
      var AGE_LIMIT_UNDER20   = AsHelper.ToInt(20); 
      var AGE_LIMIT_ABOVE55   = AsHelper.ToInt(55); 
      var AGE_LIMIT_RETIRED   = AsHelper.ToInt(10);
      var AGE_LIMIT_LIVING_BENEFIT_ADJ_REDUCED_PAYMENT 	= AsHelper.ToInt(60);
      var AGE_LIMIT_LIVING_BENEFIT_ADJ_COI 	= AsHelper.ToInt(60);
      var AGE_LIMIT_LIVING_BENEFIT_ADJ 	  = AsHelper.ToInt(70);
      var AGE_LIMIT_LIVING_BENEFIT 	      = AsHelper.ToInt(70);      
      var AGE_LIMIT_DEATH_BENEFIT 	  = AsHelper.ToInt(25);
      var AGE_LIMIT_CHILD_UNDER_AGE  = AsHelper.ToInt(17);
      var AGE_LIMIT_CHILD_BENEFIT 	   = AsHelper.ToInt(18);
      var AGE_LIMIT_CHILD_BENEFIT_RIDER = AsHelper.ToInt(16);
      var AGE_LIMIT_BENEFIT_PREMIUM_PAYER_INCR_ATTAINED_AGE = AsHelper.ToInt(0);
      
      var FACTOR_INCREASING_DEATH_BENEFIT    = AsHelper.ToDouble(1.035);
      var COUNT_YEARS_SUBJECT_TO_CDR_RISK_FEE = AsHelper.ToInt(8);
      var FACTOR_CDR_RISK_CHARGE = AsHelper.ToDouble(0.09);
  
      var RIDER_TPD   = Convert.ToString("37");
      var RIDER_TPD_OPTION = Convert.ToString("01");
      var RIDER_XT    = Convert.ToString("35");
      var RIDER_LTCLR = Convert.ToString("20");
      var RIDER_RTUMR = Convert.ToString("07");
      var RIDER_QR    = Convert.ToString("00");
      var RIDER_QR_SM = Convert.ToString("01");
      var RIDER_QR_ORIGINAL = Convert.ToString("02");
      var RIDER_AMIR  = Convert.ToString("00");
      var RIDER_AMIR_SM = Convert.ToString("01");
      var RIDER_AMIR_ORIGINAL = Convert.ToString("02");
      var RIDER_OYC   = Convert.ToString("00");
      var RIDER_OYC_TRADITIONAL = Convert.ToString("04");
      var RIDER_ADBR  = Convert.ToString("71");
      var RIDER_CR    = Convert.ToString("34");
      var RIDER_CR_LEVEL = Convert.ToString("01");
      var RIDER_CR_CHILD = Convert.ToString("02");
      var RIDER_CR_LEVEL_TERM = Convert.ToString("03");
      var RIDER_CR_POINT2POINT = Convert.ToString("04");
      var RIDER_PMR  = Convert.ToString("04");
      var RIDER_YRT1  = Convert.ToString("22");
      var RIDER_LBR   = Convert.ToString("34");
      var RIDER_WOC   = Convert.ToString("75");
      var RIDER_WP    = Convert.ToString("76");
      var RIDER_WM    = Convert.ToString("77");
      var RIDER_LBTC  = Convert.ToString("78");
      var RIDER_WDR    = Convert.ToString("08");
      var RIDER_WDR_NOT_OFFERED = Convert.ToString("80");
      var RIDER_ADBR_ALT = Convert.ToString("71");
      
      var SOLVE_FOR_PRECISION = AsHelper.ToDouble(100);

      var QUOTE_SPEC_DURATION_BENEFIT_DEATH_10_YEAR             = Convert.ToString("01");
      var QUOTE_SPEC_DURATION_BENEFIT_DEATH_15_YEAR             = Convert.ToString("02");
      var QUOTE_SPEC_DURATION_BENEFIT_DEATH_20_YEAR             = Convert.ToString("03");      

      var QUOTE_SPEC_KT_INTERPOLATE                             = Convert.ToString("01");
      var QUOTE_SPEC_KT_VM20                                    = Convert.ToString("02");
      var QUOTE_SPEC_KT_VM20_BAND_B_10                          = Convert.ToString("03");
      var QUOTE_SPEC_KT_MATCH_SPECIAL_SITUATION                 = Convert.ToString("04");
      var QUOTE_SPEC_KT_OTHER                                   = Convert.ToString("05");

      var COVERAGE_REIN_ACHAIN_OPTIMAL = Convert.ToString("52");
      var COVERAGE_REIN_ACHAIN_BASE = Convert.ToString("53");

      var OPTION_CHILD_BENEFIT_RIDER_ORDER_OF_PROCESSING_LAST = Convert.ToString("520");
      var OPTION_CHILD_BENEFIT_RIDER_ORDER_OF_PROCESSING_THIRD_TO_LAST = Convert.ToString("530");

      var DIVIDEND_OPTION_CASH = Convert.ToString("161");
      var DIVIDEND_OPTION_PREMIUM_REDUCTION = Convert.ToString("162");
      var DIVIDEND_OPTION_ACCUMULATION = Convert.ToString("163");
      var DIVIDEND_OPTION_PAID_UP_ADDITIONS = Convert.ToString("164");
      var DIVIDEND_OPTION_COMBINED = Convert.ToString("1618");

      var QUOTE_SPEC_DURATIONAL_OPTION_DATA_06                  = Convert.ToString("06");
      var QUOTE_SPEC_DURATIONAL_OPTION_DATA_07                  = Convert.ToString("07");
      var QUOTE_SPEC_DURATIONAL_OPTION_DATA_USED                = Convert.ToString("08");
      var QUOTE_SPEC_DURATIONAL_OPTION_DATA_NOT_USED            = Convert.ToString("09");

      // Holds the trial year chosen by this call. It starts at 0, and the branch matching
      // IterationIndex assigns it.
      double Factor20YearTo30Year = MONETARY_VALUE_MIN;
      int PolicyYearDurationStart = 0;
      int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,"YearsToIllustrateKey")); 
      int IterationsToDo = 0;

      if (IterationIndex == SOLVE_FOR_ITERATION_MIN) 
      {
        // Code "08" takes the requested year into account and "09" ignores it. Any other value
        // leaves the start at 0 until the later steps raise it.
        string SwitchToCashMethod = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,"SwitchToCashMethodKey"));
        //External SwitchToCash Year
        int COIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,"COIDurationKey")); 
        if (SwitchToCashMethod == QUOTE_SPEC_DURATIONAL_OPTION_DATA_USED)
        {
          int RequestedSwitchToCashYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,"RequestedSwitchToCashYearKey")); 
          // The start becomes the largest of year 1, the requested year and one past the COI
          // duration. For example, a requested year of 5 with a COIDuration of 10 gives 11.
          PolicyYearDurationStart = AsHelper.MaxOf(COUNT_INCREMENT, RequestedSwitchToCashYear);
          PolicyYearDurationStart = AsHelper.MaxOf(PolicyYearDurationStart, COIDuration + 1);
        }

        if (SwitchToCashMethod == QUOTE_SPEC_DURATIONAL_OPTION_DATA_NOT_USED)
        {
          // Without a requested year, the start is the first year after the COI duration.
          PolicyYearDurationStart = COIDuration + 1;
        }

        //Premium offset illustrations part
        string PremiumOffsetMethod = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,"PremiumOffsetMethodKey"));
        if (PremiumOffsetMethod != VALUE_NA)
        {
          // Get year of premium offset
          int YearOfPremiumOffset = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection,"YearOfPremiumOffsetKey"));
          // When a premium offset method is set, the start is raised to at least the premium
          // offset year taken from the dividend data.
          PolicyYearDurationStart = AsHelper.MaxOf(PolicyYearDurationStart, YearOfPremiumOffset);
        }

        //Get the PUA for last YrOfDuration
        List<double?> TotalPUADurationalCurrentArray = new List<double?>(AsHelper.ToInt(0));
        TotalPUADurationalCurrentArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
        TotalPUADurationalCurrentArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection,"BOYTotalPUAArrayKey");

        double CrossoverPUAByTrialIndex = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,"CrossoverPUAKey"));
        // This is YearsToIllustrate - PolicyYearDurationStart + 2 passes, reading indexes
        // YearsToIllustrate down to PolicyYearDurationStart - 1. The latest years are therefore
        // checked first.
        IterationsToDo = YearsToIllustrate + COUNT_INCREMENT - PolicyYearDurationStart + COUNT_INCREMENT;
      
        for(int trialYearIndex = 0; trialYearIndex < IterationsToDo; trialYearIndex++ )
        {
          int TrialYearIterator = trialYearIndex;
      
          TrialYearIterator = YearsToIllustrate - TrialYearIterator; 

          double TotalPUABOYDurational = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalPUADurationalCurrentArray,TrialYearIterator));
          if (TotalPUABOYDurational < CrossoverPUAByTrialIndex)
          { 
            // The first hit from the end is the latest index whose PUA is below the crossover, and
            // the start moves to that index + 2 if that is larger. For 30 years, a start of 11 and
            // a latest hit at index 25, the start becomes max(11, 27) = 27. With no hit the start
            // is unchanged.
            int FirstPolicyYearDurationPUABeyondCrossoverPUA = TrialYearIterator + 1;
            PolicyYearDurationStart = AsHelper.MaxOf(PolicyYearDurationStart, FirstPolicyYearDurationPUABeyondCrossoverPUA + 1);
            if (TRUE) 
            {
              break;
            }
          }
        }

        List<double?> TotalPremiumArray = new List<double?>(AsHelper.ToInt(0));
        TotalPremiumArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
        TotalPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection,"TotalPremiumArrayKey");
        List<double?> PlusPaymentArray = new List<double?>(AsHelper.ToInt(0));
        PlusPaymentArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
        PlusPaymentArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection,"PlusPaymentArrayKey");
        List<int?> PremiumTriggerArray = new List<int?>(AsHelper.ToInt(0));
        PremiumTriggerArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(0)));
        PremiumTriggerArray = (List<int?>)AsHelper.ItemAtIndex(DividendsDataCollection,"PremiumTriggerArrayKey");

        List<double?> TotalAfterCutoffPremiumArray = new List<double?>();

        // The array is sized to the shortest of the three arrays so that the element-wise sum
        // stays in range. Each entry is the total premium plus the trigger times the plus payment:
        // 1000 + 1 * 250 = 1250, or 1000 when the trigger is 0. Entries must be non-null because
        // .Value is read.
        AsHelper.Resize(ref TotalAfterCutoffPremiumArray, AsHelper.GetMinLength(new IList[] { TotalPremiumArray, PremiumTriggerArray, PlusPaymentArray }));
        for (int i = 0; i < TotalAfterCutoffPremiumArray.Count; i++)
        {
          TotalAfterCutoffPremiumArray[i] = TotalPremiumArray[i].Value + PremiumTriggerArray[i].Value * PlusPaymentArray[i].Value;
        }

        // This is YearsToIllustrate - PolicyYearDurationStart + 1 passes over indexes
        // YearsToIllustrate - 1 down to PolicyYearDurationStart - 1. The latest index with a
        // positive amount moves the start to that index + 2, so index 19 lifts a start of 15 to
        // 21. A start already above YearsToIllustrate makes the count zero or less, and this scan
        // is skipped.
        IterationsToDo = YearsToIllustrate - PolicyYearDurationStart + COUNT_INCREMENT;
        for (int i = 0; i < IterationsToDo; i++)
        {
          int IterationIndexForTotalAfterCutoffPremiumArrayByYear = i;
          int IndexForTotalAfterCutoffPremiumArrayByYear = YearsToIllustrate - COUNT_INCREMENT - IterationIndexForTotalAfterCutoffPremiumArrayByYear;
          double DoubleIndexForTotalAfterCutoffPremiumArrayByYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalAfterCutoffPremiumArray,IndexForTotalAfterCutoffPremiumArrayByYear));
          if (DoubleIndexForTotalAfterCutoffPremiumArrayByYear > MONETARY_VALUE_MIN)
          {
            int FirstPolicyYearDurationNoRenewalPremium = IndexForTotalAfterCutoffPremiumArrayByYear + 2;
            PolicyYearDurationStart = AsHelper.MaxOf(PolicyYearDurationStart, FirstPolicyYearDurationNoRenewalPremium);
            break;
          }
        }


        // The starting year derived above becomes the first trial.
        Factor20YearTo30Year = AsHelper.ToDecimal(PolicyYearDurationStart);
      } // IterationIndex == 0

      if (IterationIndex == INDEX_FIRST) 
      {
        // The second trial is one past the last illustrated year. The cash-writing loop below then
        // runs zero passes, so this trial keeps the original dividend options in every year.
        Factor20YearTo30Year = AsHelper.ToDecimal(YearsToIllustrate + COUNT_INCREMENT);
      } // IterationIndex == 1

      if (IterationIndex > INDEX_FIRST) 
      {
        // The Result method fills these arrays with one entry per classified trial. The last entry
        // of each array is the most recent bound of that kind.
        var LowerBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection,"LowerBoundTrialAmountArrayKey");
        int LowerBoundTrialCount = LowerBoundTrialAmountArray.Count;

        // Count higher bound Trial Amounts 
        var HigherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection,"HigherBoundTrialAmountArrayKey");
        int HigherBoundTrialCount = HigherBoundTrialAmountArray.Count;

        // Set ExitSolveForFlag to TRUE if there are either zero lower bound
        // or zero upper bound trial amounts
        if (LowerBoundTrialCount == SOLVE_FOR_ITERATION_MIN || HigherBoundTrialCount == SOLVE_FOR_ITERATION_MIN) 
        {
          // Without both a lower bound and a higher bound there is nothing to bisect. The solve is
          // marked failed and stopped, and the trial falls back to YearsToIllustrate + 1.
          AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", TRUE);
          AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", TRUE);
          Factor20YearTo30Year = AsHelper.ToDecimal(YearsToIllustrate + COUNT_INCREMENT);
        }

        // Test if both lower bound and higher bound trial amounts are not zero
        if (LowerBoundTrialCount > SOLVE_FOR_ITERATION_MIN && HigherBoundTrialCount > SOLVE_FOR_ITERATION_MIN)
        {
          // Reads the last element of each bound array, which is the most recently appended bound.
          double HigherBoundMinimumTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArray ,HigherBoundTrialCount - COUNT_INCREMENT));
          double LowerBoundMaximumTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArray ,LowerBoundTrialCount - COUNT_INCREMENT));
          double QualaTrolerance = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,"QualaTroleranceKey"));
          // The width of the current bracket is the higher bound minus the lower bound, compared
          // against the tolerance read from the solve data.
          double SolveRange = HigherBoundMinimumTrialAmount - LowerBoundMaximumTrialAmount;
          if (SolveRange <= QualaTrolerance) 
          {
            // The bracket is within tolerance, so the higher bound is taken as the answer and the
            // search is told to stop.
            Factor20YearTo30Year = HigherBoundMinimumTrialAmount;
            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", TRUE);
          }
          if (SolveRange > QualaTrolerance) 
          {
            // Otherwise the midpoint, rounded to zero decimal places, becomes the next trial.
            // Bounds of 20 and 26 give 23.
            Factor20YearTo30Year = AsHelper.ToDouble(AsHelper.Round((0.5 * (LowerBoundMaximumTrialAmount + HigherBoundMinimumTrialAmount)),0));
          }
        }
      } // IterationIndex > 1

      List<double?> TrialAmountArray = new List<double?>(AsHelper.ToInt(0));
      TrialAmountArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
      TrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection,"TrialAmountArrayKey");
      // Every trial, including a final converged one, is appended to the history list, which must
      // already exist under TrialAmountArrayKey. The Result method reads the current trial from
      // TrialAmountKey.
      TrialAmountArray.Add(Factor20YearTo30Year);

      AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", Factor20YearTo30Year);
      AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", TrialAmountArray);

      List<string> OriginalDividendOptionArray = new List<string>(AsHelper.ToInt(0));
      OriginalDividendOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
      OriginalDividendOptionArray = (List<string>)AsHelper.ItemAtIndex(SolveForDataCollection,"OriginalDividendOptionArrayKey");
      // Constructing a new List copies the original options. The cash overrides below therefore
      // leave the list under OriginalDividendOptionArrayKey unchanged, and each call starts from
      // the original options.
      List<string> DividendOptionArray = new List<string>(OriginalDividendOptionArray);
      // Calculate PolicyYearDuration value at which switch to cash occurs
      PolicyYearDurationStart = AsHelper.ToInteger(Factor20YearTo30Year);
      // The passes cover indexes PolicyYearDurationStart - 1 through YearsToIllustrate - 1. For a
      // start of 23 and 30 years, this sets indexes 22 to 29, eight entries, to
      // DIVIDEND_OPTION_CASH.
      IterationsToDo = YearsToIllustrate - PolicyYearDurationStart + COUNT_INCREMENT;
      for (int PolicyYearDurationDefault = 0; PolicyYearDurationDefault < IterationsToDo; PolicyYearDurationDefault++ ) 
      {
        int IterationIndexForDividendOptionArray = PolicyYearDurationDefault;
        int PolicyYearDurationIterator = IterationIndexForDividendOptionArray + PolicyYearDurationStart - COUNT_INCREMENT;
        // The List indexer throws ArgumentOutOfRangeException in two cases: the start is below 1
        // while passes remain, or the option array has fewer than YearsToIllustrate entries.
        DividendOptionArray[PolicyYearDurationIterator] = DIVIDEND_OPTION_CASH;

      }

      // The trial year overwrites the requested-year input and is also written into the dividend
      // data. Both collections then carry the year applied to DividendOptionArray.
      AsHelper.CollectionSetValue(SolveForDataCollection, "RequestedSwitchToCashYearKey", PolicyYearDurationStart);
      AsHelper.CollectionSetValue(DividendsDataCollection, "SwitchToCashYearKey", PolicyYearDurationStart);
      AsHelper.CollectionSetValue(SolveForDataCollection, "DividendOptionArrayKey", DividendOptionArray);

      // A new dictionary wraps the two updated collections under their own keys, rather than
      // returning either one directly.
      Dictionary<string,object> collectionInfo = new Dictionary<string,object>();
      AsHelper.CollectionSetValue(collectionInfo, "SolveForDataCollectionKey", SolveForDataCollection);
      AsHelper.CollectionSetValue(collectionInfo, "DividendsDataCollectionKey", DividendsDataCollection);

      return collectionInfo;
    }
  }
}
