/*
 * Computes, for each illustrated policy year, the rate at which the premiums paid so far balance
 * that year's total death benefit, and stores the per-year results back in the premium data
 * collection. Execute reads the year count, premium frequency, premium lists and death benefit
 * list from the dictionary, and builds an annual premium list. It then runs a separate bisection
 * search for every year. Years whose death benefit is zero or less get -1. The same dictionary
 * passed in is returned, with the result list under IRRDeathBenefitArrayKey.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
  public static class Function_WLIllustrationCalcIRR
  {
    /// <summary>
    /// Resolved from the Ninject kernel when the class is initialized and shared by every call; all
    /// conversions, rounding, powers and collection lookups below go through it.
    /// </summary>
    static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// PremiumsDataCollection must hold the year count, frequency, premium and death benefit
    /// entries read below; the list entries are cast straight to List&lt;double?&gt;.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection)
    {
      string YEARLY_PAYMENTMETHOD_CONST = Convert.ToString("01");
      string MONTH_PAYMENTMETHOD_CONST = Convert.ToString("02");
      
      string BASIC_COVERAGETYPE_CONST = Convert.ToString("01");
      string RPB_COVERAGETYPE_CONST = Convert.ToString("03");
      string TERM_COVERAGETYPE_CONST = Convert.ToString("01");
      
      // A premium frequency equal to this value, "12", is what switches on the annualizing step
      // below.
      string CURRENT_PRODUCTAGETYPE_CONST = Convert.ToString("12");
      string ATATIME_PRODUCTAGETYPE_CONST = Convert.ToString("99");
      
      string ILLUSTRATIONTABLETYPE_CONST = Convert.ToString("T10");
      string MATURITYAGETABLETYPE_CONST = Convert.ToString("T10RPB");
      string CSVALUESTABLETYPE_CONST = Convert.ToString("T15");
      string CSRECSTABLETYPE_CONST = Convert.ToString("T20");
      string T30TABLETYPE_CONST = Convert.ToString("T30");
      
      string STANDARDRIDERCODE_CONST = Convert.ToString("01");
      string BSPRIDERCODE_CONST = Convert.ToString("02");
      
      string CPR60RIDERCODE_CONST = Convert.ToString("03");
      string IPROPRIDERCODE_CONST = Convert.ToString("01");
      string OPROPRIDERCODE_CONST = Convert.ToString("03");
      string PNRRIDERCODE_CONST = Convert.ToString("02");
      
      string STANDARD_RIDER_AGEBASIS = Convert.ToString("04");
      string BSP_RIDER_AGEBASIS = Convert.ToString("00");
      
      int CUT_OFF_AGE_100 = AsHelper.ToInt(100);
      int CUT_OFF_AGE_85 = AsHelper.ToInt(85);
      int CUT_OFF_AGE_70 = AsHelper.ToInt(70);
      int CUT_OFF_AGE_70b = AsHelper.ToInt(70);
      
      int CUT_OFF_AGE_20 = AsHelper.ToInt(20);
      int CUT_OFF_AGE_55 = AsHelper.ToInt(55);
      int CUT_OFF_AGE_10 = AsHelper.ToInt(10);
      
      int CUT_OFF_AGE_60 = AsHelper.ToInt(60);
      int CUT_OFF_AGE_60b = AsHelper.ToInt(60);
      int CUT_OFF_AGE_70c = AsHelper.ToInt(70);
      int CUT_OFF_AGE_70d = AsHelper.ToInt(70);
      
      int CUT_OFF_AGE_25 = AsHelper.ToInt(25);
      int CUT_OFF_AGE_17 = AsHelper.ToInt(17);
      int CUT_OFF_AGE_18 = AsHelper.ToInt(18);
      int CUT_OFF_AGE_16 = AsHelper.ToInt(16);
      int CUT_OFF_AGE_9 = AsHelper.ToInt(9);
      
      double INFLATION_RATE = AsHelper.ToDouble(1.035);
      int PARTICIPATION_PERCENTAGE = AsHelper.ToInt(8);
      double INTEREST_RATE = AsHelper.ToDouble(0.09);
      
      string FEATUREID_LIMITEDPAYMENTFLAGTABLE_GTPLP_BASE_10 = Convert.ToString("37");
      string FEATUREID_LIMITEDPAYMENTFLAGTABLE_GTPLP_BASE_15 = Convert.ToString("01");
      string FEATUREID_LIMITEDPAYMENTFLAGTABLE_GTPLP_BASE_20 = Convert.ToString("35");
      string FEATURE_ID_YRT100 = Convert.ToString("20");
      
      string ANCHOR_RULEID = Convert.ToString("07");
      
      string SSPPLMaturityAgeThreshold_FEATURE = Convert.ToString("00");
      string CaseCharacteristic1_DCDIndicator = Convert.ToString("01");
      string CaseCharacteristic2_LifeSituation = Convert.ToString("02");
      string CaseCharacteristic3_Furlough = Convert.ToString("00");
      string COMMISSIONABLE_CONST_FLAG = Convert.ToString("01");
      string RIDER_PARTCODE = Convert.ToString("02");
      string BASE_PARTCODE = Convert.ToString("00");
      
      string WOP_PRODUCT_CODE = Convert.ToString("04");
      string TERM_PRODUCT_CODE = Convert.ToString("71");
      string SSPPL_PRODUCT_CODE = Convert.ToString("34");
      
      string STANDARD_RIDER_ATTAINED_AGEBASIS = Convert.ToString("01");
      string STANDARD_RIDER_ISSUE_AGEBASIS = Convert.ToString("02");
      
      string PLAN_CODE_03 = Convert.ToString("03");
      string PLAN_CODE_04 = Convert.ToString("04");
      string PLAN_CODE_04B = Convert.ToString("04");
      string PLAN_CODE_22 = Convert.ToString("22");
      string PLAN_CODE_34 = Convert.ToString("34");
      string PLAN_CODE_75 = Convert.ToString("75");
      string PLAN_CODE_76 = Convert.ToString("76");
      string PLAN_CODE_77 = Convert.ToString("77");
      string PLAN_CODE_78 = Convert.ToString("78");
      string PLAN_CODE_08 = Convert.ToString("08");
      string PLAN_CODE_80 = Convert.ToString("80");
      string PLAN_CODE_71 = Convert.ToString("71");
      
      double GROSSRATE_INTEREST_CALC = AsHelper.ToDouble(100.00);
      
      string LIMPAY10_TABLE_ID = Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
      string LIMPAY15_TABLE_ID = Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
      string LIMPAY20_TABLE_ID = Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
      string YRT100_TABLE_ID = Convert.ToString("SLF_SSPPL_BASE_YRT100");
      string ANCHOR_TABLE_ID = Convert.ToString("ANCHOR");
      
      GROSSRATE_INTEREST_CALC = AsHelper.ToDouble(100.00);
      
      string OPTION_CODE_01 = Convert.ToString("01");
      string OPTION_CODE_02 = Convert.ToString("02");
      string OPTION_CODE_03 = Convert.ToString("03");
      string INDICATOR_CODE_01 = Convert.ToString("01");
      string INDICATOR_CODE_02 = Convert.ToString("02");
      string FORM_CODE_1618 = Convert.ToString("1618");
      
      double MAX_AMOUNT = AsHelper.ToDouble(999999999999L);
      int ONE = AsHelper.ToInt(1);
      double DIVISOR = AsHelper.ToDouble(1);
      double ZERO = AsHelper.ToDouble(0);
      int ZEROINT = AsHelper.ToInt(0);
      int NEG_ONE = AsHelper.ToInt(-1);
      double NEG_ONEDBL = AsHelper.ToDouble(-1d);
      string CHECKED = Convert.ToString("CHECKED");
      string UNCHECKED = Convert.ToString("UNCHECKED");
      bool TRUE_BOOL = AsHelper.ToBool(true);
      bool FALSE_BOOL = AsHelper.ToBool(false);
      string YES_FLAG = Convert.ToString("01");
      string NO_FLAG = Convert.ToString("00");
      int TRUE_INT = AsHelper.ToInt(1);
      int FALSE_INT = AsHelper.ToInt(0);
      string NOT_APPLICABLE = Convert.ToString("NA");
      double PI = AsHelper.ToDouble(3.141592);
      int TWO = AsHelper.ToInt(2);
      
      // Sets the length of IRR_ARRAY and the number of yearly searches; the death benefit and
      // premium lists are read by year index up to this count.
      int YEARS_TO_ILLUSTRATE = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
      
      var MONTHLY_TOTAL_PREMIUM_ARRAY = new List<double?>(AsHelper.ToInt(YEARS_TO_ILLUSTRATE));
      MONTHLY_TOTAL_PREMIUM_ARRAY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YEARS_TO_ILLUSTRATE)));
      // The zero-filled list built just above is replaced by the collection's own list, so its
      // length comes from the collection; the total premium and death benefit lists follow the
      // same pattern.
      MONTHLY_TOTAL_PREMIUM_ARRAY = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
      
      string PREMIUM_FREQUENCY = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
      
      var TOTAL_PREMIUM_ARRAY = new List<double?>(AsHelper.ToInt(YEARS_TO_ILLUSTRATE));
      TOTAL_PREMIUM_ARRAY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YEARS_TO_ILLUSTRATE)));
      TOTAL_PREMIUM_ARRAY = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
      
      // The rate search reads premiums only from this clone; for other frequencies it keeps the
      // total premium values as they are.
      var ANNUAL_PREMIUM_ARRAY = AsHelper.DeepClone<double?>(TOTAL_PREMIUM_ARRAY);
      
      //Monthly premiums are annualized before the rate search.
      if (PREMIUM_FREQUENCY == CURRENT_PRODUCTAGETYPE_CONST)
      {
        MONTHLY_TOTAL_PREMIUM_ARRAY = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
        // Sizes the annual list to the length AsHelper.GetMinLength gives for the monthly list,
        // and the loop then indexes the monthly list up to that count.
        AsHelper.Resize(ref ANNUAL_PREMIUM_ARRAY, AsHelper.GetMinLength(new System.Collections.IList[]{MONTHLY_TOTAL_PREMIUM_ARRAY}));
        for (int PREMIUM_COUNTER = 0; PREMIUM_COUNTER < ANNUAL_PREMIUM_ARRAY.Count; PREMIUM_COUNTER++)
        {
          // Twelve times the monthly amount rounded to cents: 85.50 gives 1026.00, and 33.333
          // gives 399.996, stored as 400.00.
          ANNUAL_PREMIUM_ARRAY[PREMIUM_COUNTER] = AsHelper.Round(MONTHLY_TOTAL_PREMIUM_ARRAY[PREMIUM_COUNTER].Value * 12, 2);
        }
      }
      
      var TOTAL_DEATH_BENEFIT_ARRAY = new List<double?>(AsHelper.ToInt(YEARS_TO_ILLUSTRATE));
      TOTAL_DEATH_BENEFIT_ARRAY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YEARS_TO_ILLUSTRATE)));
      TOTAL_DEATH_BENEFIT_ARRAY = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalDeathBenefitArrayKey");
      
      // With one payment per year, year N has N periods and premiums are indexed by period exactly
      // as by year.
      int PAYMENTS_PER_YEAR = AsHelper.ToInt(1);
      
      var IRR_ARRAY = new List<double?>(AsHelper.ToInt(YEARS_TO_ILLUSTRATE));
      IRR_ARRAY.AddRange(Enumerable.Repeat<double?>(ZERO, AsHelper.ToInt(YEARS_TO_ILLUSTRATE)));
      
      // Carries across years, so in year N it holds the premiums of years 1 through N.
      double CUMULATIVE_PREMIUM = ZERO;
      double PRECISION = AsHelper.ToDouble(0.0001);
      // Declared outside the year loop, but set anew each year by exactly one of the two checks
      // below, since a total is either at most or above the benefit.
      double UPPER_RATE = 0;
      double DIFFERENCE = 0;
      
      for (int YEAR_COUNTER = 0; YEAR_COUNTER < YEARS_TO_ILLUSTRATE; YEAR_COUNTER++)
      {
        int YEAR_INDEX = YEAR_COUNTER;
        int POLICY_YEAR = YEAR_INDEX + 1;
        double DEATH_BENEFIT = AsHelper.ToDouble(AsHelper.ItemAtIndex(TOTAL_DEATH_BENEFIT_ARRAY, YEAR_INDEX));
        double PREMIUM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ANNUAL_PREMIUM_ARRAY, YEAR_INDEX));
        CUMULATIVE_PREMIUM += PREMIUM;
        double TOTAL_PREMIUMS_PAID = CUMULATIVE_PREMIUM;
        double LOWER_RATE = AsHelper.ToDouble(0);
        int PREMIUMS_EXCEED_BENEFIT = FALSE_INT;
        
        if (TOTAL_PREMIUMS_PAID <= DEATH_BENEFIT)
        {
          // Premiums not above the benefit give a positive rate, so the bracket is 0 to 100000 /
          // POLICY_YEAR; this is integer division, so year 3 starts at 33333, not 33333.33.
          UPPER_RATE = 100000 / POLICY_YEAR;
        }
        if (TOTAL_PREMIUMS_PAID > DEATH_BENEFIT)
        {
          PREMIUMS_EXCEED_BENEFIT = TRUE_INT;
          // Premiums above the benefit give a negative rate, so the bracket is 0 to -1 and
          // UPPER_RATE is the more negative end; the flag swaps which sign of DIFFERENCE moves
          // which bound.
          UPPER_RATE = -1d;
        }
        
        double PRESENT_VALUE_OF_BENEFIT = AsHelper.ToDouble(0);
        int NUMBER_OF_PERIODS = POLICY_YEAR * PAYMENTS_PER_YEAR;
        // Kept when the death benefit is zero or less, since no search runs for that year.
        double IRR_VALUE = AsHelper.ToDouble(-1d);
        
        if (DEATH_BENEFIT > 0)
        {
          double RATE = ZERO;
          var RATE_HISTORY = new List<double?>(AsHelper.ToInt(0));
          RATE_HISTORY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
          var DIFFERENCE_HISTORY = new List<double?>(AsHelper.ToInt(0));
          DIFFERENCE_HISTORY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
          var LOWER_RATE_HISTORY = new List<double?>(AsHelper.ToInt(0));
          LOWER_RATE_HISTORY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
          var UPPER_RATE_HISTORY = new List<double?>(AsHelper.ToInt(0));
          UPPER_RATE_HISTORY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
          // Absolute differences at the current bounds, used at the end to pick the closer one; a
          // bound that never moves keeps 0 here.
          double LOWER_DIFFERENCE = ZERO;
          double UPPER_DIFFERENCE = ZERO;
          
          //Bisection search for the rate at which premiums and death benefit balance.
          for (int ITERATION = 0; ITERATION < 10000; ITERATION++)
          {
            // Midpoint snapped to a multiple of PRECISION: bounds 0 and 100000 give a first try of
            // 50000, and a midpoint of 0.123456 becomes 0.1235.
            RATE = 0.5 * (UPPER_RATE + LOWER_RATE);
            RATE = AsHelper.ToDouble(AsHelper.Round(RATE / PRECISION, 0));
            RATE *= PRECISION;
            
            if (TOTAL_PREMIUMS_PAID <= DEATH_BENEFIT)
            {
              // The benefit is discounted over all NUMBER_OF_PERIODS, while each premium is
              // discounted from the start of its period (exponent from 0), so the first premium is
              // not discounted. Example: year 1, premium 1000, benefit 100000 compares
              // 100000/(1+r) with 1000, balancing at r = 99.
              PRESENT_VALUE_OF_BENEFIT = DEATH_BENEFIT / AsHelper.Pow(1 + RATE, NUMBER_OF_PERIODS);
              double PRESENT_VALUE_OF_PREMIUMS = AsHelper.ToDouble(0);
              for (int PERIOD = 0; PERIOD < NUMBER_OF_PERIODS; PERIOD++)
              {
                double PERIOD_PREMIUM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ANNUAL_PREMIUM_ARRAY, PERIOD));
                PRESENT_VALUE_OF_PREMIUMS += PERIOD_PREMIUM / AsHelper.Pow(1 + RATE, PERIOD);
              }
              DIFFERENCE = PRESENT_VALUE_OF_BENEFIT - PRESENT_VALUE_OF_PREMIUMS;
            }
            if (TOTAL_PREMIUMS_PAID > DEATH_BENEFIT)
            {
              // Each premium is compounded to the end of the last period with exponent
              // NUMBER_OF_PERIODS - PERIOD, so the first premium grows for the full term, and the
              // benefit is compared undiscounted.
              double ACCUMULATED_BENEFIT = DEATH_BENEFIT;
              double ACCUMULATED_PREMIUMS = AsHelper.ToDouble(0);
              for (int PERIOD = 0; PERIOD < NUMBER_OF_PERIODS; PERIOD++)
              {
                double PERIOD_PREMIUM = AsHelper.ToDouble(AsHelper.ItemAtIndex(ANNUAL_PREMIUM_ARRAY, PERIOD));
                ACCUMULATED_PREMIUMS += PERIOD_PREMIUM * AsHelper.Pow(1 + RATE, NUMBER_OF_PERIODS - PERIOD);
              }
              DIFFERENCE = ACCUMULATED_BENEFIT - ACCUMULATED_PREMIUMS;
            }
            
            // With premiums above the benefit a negative DIFFERENCE moves LOWER_RATE and a
            // positive one UPPER_RATE; the other case reverses this. A DIFFERENCE of exactly 0
            // moves neither bound and ends the search.
            if (PREMIUMS_EXCEED_BENEFIT == TRUE_INT)
            {
              if (DIFFERENCE < 0)
              {
                LOWER_RATE = RATE;
                LOWER_DIFFERENCE = AsHelper.AbsOf(DIFFERENCE);
                LOWER_RATE_HISTORY.Add(RATE);
              }
              if (DIFFERENCE > 0)
              {
                UPPER_RATE = RATE;
                UPPER_DIFFERENCE = AsHelper.AbsOf(DIFFERENCE);
                UPPER_RATE_HISTORY.Add(RATE);
              }
            }
            if (PREMIUMS_EXCEED_BENEFIT == FALSE_INT)
            {
              if (DIFFERENCE > 0)
              {
                LOWER_RATE = RATE;
                LOWER_DIFFERENCE = AsHelper.AbsOf(DIFFERENCE);
                LOWER_RATE_HISTORY.Add(RATE);
              }
              if (DIFFERENCE < 0)
              {
                UPPER_RATE = RATE;
                UPPER_DIFFERENCE = AsHelper.AbsOf(DIFFERENCE);
                UPPER_RATE_HISTORY.Add(RATE);
              }
            }
            
            RATE_HISTORY.Add(RATE);
            DIFFERENCE_HISTORY.Add(DIFFERENCE);
            
            // The bracket width is snapped to PRECISION like the rate, so the test below stops
            // once the bounds are one step apart or a rate balances exactly.
            double RATE_SPREAD = AsHelper.AbsOf(UPPER_RATE - LOWER_RATE);
            RATE_SPREAD = AsHelper.ToDouble(AsHelper.Round(RATE_SPREAD / PRECISION, 0));
            RATE_SPREAD *= PRECISION;
            
            if (RATE_SPREAD == PRECISION || DIFFERENCE == 0)
            {
              // Takes the bound whose last DIFFERENCE was smaller in size, the lower one on a tie;
              // a bound that never moved keeps 0 and so is taken, the lower one if neither moved.
              if (LOWER_DIFFERENCE <= UPPER_DIFFERENCE)
              {
                RATE = LOWER_RATE;
              }
              if (UPPER_DIFFERENCE < LOWER_DIFFERENCE)
              {
                RATE = UPPER_RATE;
              }
              break;
            }
          }
          // If 10000 iterations pass without the stop test, RATE is the last midpoint; either way
          // it is rounded to 5 decimals.
          IRR_VALUE = AsHelper.ToDouble(AsHelper.Round(RATE, 5));
        }
        
        IRR_ARRAY[YEAR_INDEX] = IRR_VALUE;
        // Stored on every pass; after the last year the stored list holds every year's value.
        AsHelper.CollectionSetValue(PremiumsDataCollection, "IRRDeathBenefitArrayKey", IRR_ARRAY);
      }
      return PremiumsDataCollection;
    }
  }
}
