/*
 * Classifies one trial switch-to-cash year of a solve-for search as a lower bound or a higher
 * bound, and records the result in SolveForDataCollection. Execute reads the trial under
 * TrialAmountKey, which the companion Year method stores there, and converts it to a whole year.
 * It then scans the beginning-of-year total PUA array from that year onward for any value below
 * the crossover PUA. A hit makes the trial a lower bound and no hit makes it a higher bound. The
 * trial is appended to the matching bound array, which the Year method's bisection reads on later
 * iterations, and both last-trial flags are rewritten.
 */
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
  public static class Function_WLIllustrationGetTrialSwitchToCashResult
  {
    /// <summary>
    /// Resolved once from the Ninject kernel during type initialization and shared by every call.
    /// All conversions, lookups and collection writes below go through it.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// Returns the same SolveForDataCollection it was given, after updating it. Every call sets
    /// exactly one of the two bound flags to TRUE.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int IterationIndex, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection)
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

      int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection,"YearsToIllustrateKey")); 
      double TrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,"TrialAmountKey"));
      // The scan needs a whole year, so the double trial is converted by AsHelper.ToInteger before
      // it is used in any index arithmetic.
      int TrialInteger = AsHelper.ToInteger(TrialAmount);

      // Only the scan below can set IterationComplete to TRUE, and that flag alone decides which
      // bound the trial goes to.
      bool IterationComplete = FALSE;
      bool TrialAmountIsLowerBound = FALSE;
      bool TrialAmountIsHigherBound = FALSE;
  
      List<double?> TotalPUADurationalCurrentArray = new List<double?>(AsHelper.ToInt(0));
      TotalPUADurationalCurrentArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
      // The scan indexes this array directly with the year offsets computed from the trial, so the
      // array must reach at least index YearsToIllustrate.
      TotalPUADurationalCurrentArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection,"BOYTotalPUAArrayKey");

      // This is the threshold PUA. The first scanned year whose beginning-of-year PUA is strictly
      // below it ends the scan.
      double CrossoverPUAByTrialIndex = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,"CrossoverPUAKey"));
      // This equals YearsToIllustrate - TrialInteger + 2, so the scan covers indexes TrialInteger
      // - 1 through YearsToIllustrate inclusive. For 30 years and a trial of 20, that is 12 passes
      // over indexes 19 to 30. When TrialInteger exceeds YearsToIllustrate + 1 the count is zero
      // or negative, the loop does not run, and the trial becomes a higher bound.
      int IterationsToDo = YearsToIllustrate + COUNT_INCREMENT - TrialInteger + COUNT_INCREMENT;
      
      for(int trialYearIndex = 0; trialYearIndex < IterationsToDo; trialYearIndex++ )
      {
        int TrialYearIterator = trialYearIndex;
      
        // Maps the pass number to an array index. Pass 0 reads index TrialInteger - 1 and the last
        // pass reads index YearsToIllustrate.
        TrialYearIterator = TrialInteger + TrialYearIterator - COUNT_INCREMENT; 

        double TotalPUABOYDurational = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalPUADurationalCurrentArray,TrialYearIterator));
        // The comparison is strict, so a PUA equal to the crossover does not stop the scan. The
        // first year below it sets the flag and breaks out, and later years are not examined.
        if (TotalPUABOYDurational < CrossoverPUAByTrialIndex)
        {
          IterationComplete = TRUE;
          if (IterationComplete == TRUE) 
          {
            break;
          }
        } 
      }

      // This test and the next one are complementary, so exactly one bound flag becomes TRUE.
      if (IterationComplete == TRUE) 
      {
        TrialAmountIsLowerBound = TRUE;
      }

      if (IterationComplete == FALSE) 
      {
        TrialAmountIsHigherBound = TRUE;
      }

      // Set ExitSolveForFlag to TRUE if the first trial year already keeps the PUA at or above the crossover PUA
      if (IterationIndex == SOLVE_FOR_ITERATION_MIN && TrialAmountIsHigherBound == TRUE)
      {
        // On iteration 0 the trial is the starting year the Year method derived, so a higher bound
        // there ends the search at once.
        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", TRUE);
      }

      // Set ExitSolveForFlag to TRUE if trial year is higher than the duration that needs to be illustrated
      if (TrialInteger > YearsToIllustrate && TrialAmountIsLowerBound == TRUE)
      {
        // Given the scan range, this holds only when TrialInteger equals YearsToIllustrate + 1 and
        // the PUA at index YearsToIllustrate is below the crossover. Any larger trial runs no
        // passes and is classified as a higher bound instead.
        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", TRUE);
      }

      if (TrialAmountIsLowerBound == TRUE) 
      {
        List<double?> LowerBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
        LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
        // The list stored under this key must already exist, because the trial is appended to it
        // directly.
        LowerBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection,"LowerBoundTrialAmountArrayKey");
        
        // The list is stored back under the same key. The Year method treats its last element as
        // the most recent lower bound.
        LowerBoundTrialAmountArray.Add(TrialAmount);
        AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArray);
      }

      if (TrialAmountIsHigherBound == TRUE) 
      {
        List<double?> HigherBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
        HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
        // This follows the same append-and-store pattern as the lower bounds. The Year method
        // takes the last element here as the current upper end of the bisection bracket.
        HigherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection,"HigherBoundTrialAmountArrayKey");
        HigherBoundTrialAmountArray.Add(TrialAmount);
        AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArray);
      }

      // Both flags are overwritten on every call, so they describe only the most recent trial.
      AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", TrialAmountIsLowerBound);
      AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", TrialAmountIsHigherBound);

      // The caller gets back the dictionary it passed in, now carrying the updated bound arrays
      // and flags.
      return SolveForDataCollection;
    }
  }
}
