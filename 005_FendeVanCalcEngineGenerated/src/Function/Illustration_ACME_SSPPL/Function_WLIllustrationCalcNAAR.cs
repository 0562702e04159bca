/*
 * Builds a per-year net amount at risk list for one segment from its amount and two parallel
 * per-year inputs: a rate read per thousand and a trigger. Execute first fills the ref list with
 * YearsToIllustrate zeros, then overwrites it only for plan code "04" or for codes "08" and "80",
 * each with its own use of the trigger. Any other product code leaves the zero list. The method
 * returns "NA" and gives its result through NAARArray.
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
  public static class Function_WLIllustrationCalcNAAR
  {
    static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// NPRRateArray and NPRRateTriggerArray are read at the same year index; for plan "04" both are
    /// indexed directly up to the resized length.
    /// </summary>
    public static string Execute(IllustrationContext illusCtx, double SegmentAmount, int YearsToIllustrate, string SegmentProductCode, List<double?> NPRRateArray, List<int?> NPRRateTriggerArray, ref List<double?> NAARArray)
    {
      double MAX_AMOUNT = AsHelper.ToDouble(999999999999L);
      int ONE = AsHelper.ToInt(1);
      double ZERO = 0;
      int ZEROINT = 0;
      double DIVISOR = 1;
      int NEG_ONE = -1;
      double NEG_ONEDBL = -1;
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
      
      string YEARLY_PAYMENTMETHOD_CONST = Convert.ToString("01");
      string MONTH_PAYMENTMETHOD_CONST = Convert.ToString("02");
      
      string BASIC_COVERAGETYPE_CONST = Convert.ToString("01");
      string RPB_COVERAGETYPE_CONST = Convert.ToString("03");
      string TERM_COVERAGETYPE_CONST = Convert.ToString("01");
      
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
      
      int CUT_OFF_AGE_60 = AsHelper.ToInt(60);//60
      int CUT_OFF_AGE_60b = AsHelper.ToInt(60);//60
      int CUT_OFF_AGE_70c = AsHelper.ToInt(70);//70
      int CUT_OFF_AGE_70d = AsHelper.ToInt(70);//70
      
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
      
      // Zero-filled to YearsToIllustrate first, so a product code matching neither branch yields
      // all zeros, and the caller's list is replaced rather than edited.
      NAARArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
      NAARArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
      
      //Variables Used For Computation
      int COUNTER = AsHelper.ToInt(0);
      
      //Set NAAR equal to NET AMT AT RISK
      if (SegmentProductCode == PLAN_CODE_04B)
      {
        // For plan "04" the list is resized to the length AsHelper.GetMinLength gives for the two
        // inputs, so its length can differ from YearsToIllustrate.
        AsHelper.Resize(ref NAARArray, AsHelper.GetMinLength(new System.Collections.IList[]{NPRRateArray, NPRRateTriggerArray}));
        
        for (COUNTER = 0; AsHelper.ToInt(COUNTER) < AsHelper.ToInt(NAARArray.Count); COUNTER++)
        {
          // Amount times one minus the rate per thousand, times the trigger: amount 100000 with
          // rate 25 gives 97500 when the trigger is 1 and 0 when it is 0.
          NAARArray[AsHelper.ToInt(COUNTER)] = AsHelper.ToDouble(SegmentAmount) * AsHelper.ToDouble(1 - AsHelper.ToDouble(NPRRateArray[AsHelper.ToInt(COUNTER)]) / AsHelper.ToDouble(1000)) * AsHelper.ToDouble(NPRRateTriggerArray[AsHelper.ToInt(COUNTER)]);
        }
      }
      // Codes "08" and "80" walk all YearsToIllustrate years through AsHelper.ItemAtIndex and
      // treat the trigger as a switch rather than a multiplier.
      if ((SegmentProductCode == PLAN_CODE_08) || (SegmentProductCode == PLAN_CODE_80))
      {
        // Declared outside the loop, so a year whose trigger is neither 0 nor 1 repeats the
        // previous year's amount, or 0.00 in the first year.
        var NAAR_AMOUNT = 0.00;
        for (COUNTER = 0; AsHelper.ToInt(COUNTER) < AsHelper.ToInt(YearsToIllustrate); COUNTER++)
        {
          // Both values are converted from the lists' nullable entries through AsHelper; the
          // trigger is compared as an integer.
          var LOCAL_NPR_TRIGGER = AsHelper.ToInt(AsHelper.ItemAtIndex(NPRRateTriggerArray, AsHelper.ToInt(COUNTER)));
          var LOCAL_NPR_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRRateArray, AsHelper.ToInt(COUNTER)));
          if (AsHelper.ToInt(LOCAL_NPR_TRIGGER) == AsHelper.ToInt(1))
          {
            // Trigger 1 reduces the amount by the rate per thousand: 250000 at rate 4.2 gives
            // 250000 * 0.9958 = 248950.
            NAAR_AMOUNT = AsHelper.ToDouble(SegmentAmount) * AsHelper.ToDouble(1 - AsHelper.ToDouble(LOCAL_NPR_RATE) / AsHelper.ToDouble(1000));
          }
          if (AsHelper.ToInt(LOCAL_NPR_TRIGGER) == AsHelper.ToInt(0))
          {
            // Trigger 0 keeps the full segment amount, unlike plan "04", where a zero trigger
            // gives 0.
            NAAR_AMOUNT = AsHelper.ToDouble(SegmentAmount);
          }
          NAARArray[AsHelper.ToInt(COUNTER)] = NAAR_AMOUNT;
        }
      }
      // The returned "NA" is a fixed value; callers read the result from NAARArray.
      return NOT_APPLICABLE;
    }
  }
}
