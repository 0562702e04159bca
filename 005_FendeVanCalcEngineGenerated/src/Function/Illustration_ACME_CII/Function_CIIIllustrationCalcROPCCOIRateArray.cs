/*
 * Fills the ref list ROPCCOIRateArray with one COI rate per illustrated year for the
 * return-of-premium rider, and returns the text "NA". It reads the year count and effective date
 * from the illustration input. It looks up product rules for the base segment through
 * Function_CIIIllustrationGetSegmentsRules, and takes gender, tobacco, issue age, band, and the
 * ROP rate table and duration from the segment and premium collections. With these it pulls up to
 * four rate arrays from the IRateCache resolved by Ninject. It then walks the years, choosing
 * select, ultimate or YRT rates by base type (T10, T75, T100), issue age and tobacco code, and
 * zeroing years past the COI maturity age or duration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    /// <summary>
    /// Calculates return-of-premium ROPCCOIRateArray
    /// </summary>
    public static class  Function_CIIIllustrationCalcROPCCOIRateArray      
    {

    /// <summary>
    /// execute: 
    /// </summary>
    /// (
    /// IllustrationContext illusCtx,
    /// Dictionary<string, object> IllustrationInputDataCollection,
    /// Dictionary<string, object> SegmentsDataCollection,
    /// Dictionary<string, object> RolesDataCollection,
    /// Dictionary<string, object> PremiumsDataCollection,
    /// ref List<double?> ROPCCOIRateArray
    /// ) 
    /// \returns 
    public static string Execute (IllustrationContext illusCtx,
    Dictionary<string, object> IllustrationInputDataCollection,
    Dictionary<string, object> SegmentsDataCollection,
    Dictionary<string, object> RolesDataCollection,
    Dictionary<string, object> PremiumsDataCollection,
    ref List<double?> ROPCCOIRateArray
    ) 
    {
      double v_Big;
      int v_One;
      double v_One_Dbl;
      double v_Zero_Dbl;
      int v_Zero;
      int v_NegativeOne;
      double v_negative;
      string v_CHECKED;
      string v_UNCHECKED;
      bool v_True;
      bool v_False;
      string v_T_10;
      string v_T_1075_minimum;
      int v_One_int;
      int v_survivor;
      string v_NA;
      double v_pi;
      int v_Two;
      string v_segment_1;
      string v_segment_3;
      string v_segment_01;
      string v_segment_12;
      string v_segment_99;
      string v_segment_TO100;
      string v_segment_LP100;
      string v_previous_segment_1;
      string v_duration_1;
      string v_duration_2;
      string v_duration_3;
      string v_duration_4;
      string v_duration_0;
      int v_100;
      int v_65;
      int v_60;
      int v_60_0;
      int v_70;
      int v_70_0;
      int v_20_0;
      int v_permanent_age_1;
      int v_permanent_age_10;
      int v_16;
      double v_COI_rate_factor;
      double v_maxDuration;
      string v_19;
      string v_palette_1;
      string v_187;
      string v_186;
      string v_sex_male;
      string v_yrt_renewal;
      string v_yrt_non_renewal;
      string v_yrt_02;
      string v_smoking_status_1;
      string v_smoking_status_2;
      string v_smoking_status_3;
      string v_discount_1;
      string v_discount_2;
      string v_discount_3;
      string v_discount_4;
      string v_diagnostic_test_1;
      string v_diagnostic_test_2;
      string v_functional_age_1;
      string v_functional_age_2;
      string v_functional_age_3;
      string v_functional_age_4;
      string v_M_243_26;
      string v_M_243_27;
      string v_M_243_28;
      string v_M_243_29;
      string v_self_correcting;
      double v_50000;
      double v_200000;
      double v_100000;
      double v_250000;
      double v_500000;
      double v_1000000;
      double v_14;
      double v_18;
      int v_6;
      int v_4;
      string prod_1;
      string prod_2;
      string prod_3;
      string prod_4;
      string prod_5;
      string prod_6;
      double v_negative_3f;
      double v_negative_2f;
      int v_MinutesToRun;
      DateTime? v_AsOfDate;
      List<double?> v_ROPCCOIRateArrayplaceholder;
      // These rate arrays come back from IRateCache, and the year loop indexes them by age
      // (attained or issue age), not by policy year.
      List<double?> v_COI_rate_ult;
      List<double?> v_COI_rate_selec;
      List<double?> v_COI_rate_selec_yrt;
      List<double?> v_COI_rate_ultimate_yrt;
      string v_SegmentShortname;
      Dictionary<string, object> v_SegmentRules;
      string v_SelectType;
      string v_COIType;
      int v_COIDuration;
      string v_RateTable;
      string v_RateMatrix;
      string v_BaseType;
      int v_YearsSelect;
      int v_MatuAge;
      int v_COIMatuAge;
      int v_COIRenewal;
      string v_Gender;
      string v_Smoker;
      int v_IssueAge;
      string v_RateBand;
      string v_ROPCRateTable;
      int v_ROPCDuration;
      string v_ROPCDurationString;
      double v_SelectRate;
      double v_UltimateRate;
      double v_Rate;
      int v_Year_Select;
    
      //  <summary>
      //  Calculates ROP COI rates
      //  </summary>
      v_Big = AsHelper.ToDouble((object)(999999999999L));
      v_One = AsHelper.ToInt((object)(1));
      v_One_Dbl = AsHelper.ToDouble((object)(1));
      v_Zero_Dbl = AsHelper.ToDouble((object)(0));
      v_Zero = AsHelper.ToInt((object)(0));
      v_NegativeOne = AsHelper.ToInt((object)(-1));
      v_negative = AsHelper.ToDouble((object)(-1));
      v_CHECKED = System.Convert.ToString((object)("CHECKED"));
      v_UNCHECKED = System.Convert.ToString((object)("UNCHECKED"));
      v_True = AsHelper.ToBool((object)(true));
      v_False = AsHelper.ToBool((object)(false));
      v_T_10 = System.Convert.ToString((object)("01"));
      v_T_1075_minimum = System.Convert.ToString((object)("00"));
      v_One_int = AsHelper.ToInt((object)(1));
      v_survivor = AsHelper.ToInt((object)(0));
      v_NA = System.Convert.ToString((object)("NA"));
      v_pi = AsHelper.ToDouble((object)(3.141592));
      v_Two = AsHelper.ToInt((object)(2));
      v_segment_1 = System.Convert.ToString((object)("01"));
      v_segment_3 = System.Convert.ToString((object)("03"));
      v_segment_01 = System.Convert.ToString((object)("01"));
      v_segment_12 = System.Convert.ToString((object)("12"));
      v_segment_99 = System.Convert.ToString((object)("99"));
      v_segment_TO100 = System.Convert.ToString((object)("01"));
      v_segment_LP100 = System.Convert.ToString((object)("02"));
      v_previous_segment_1 = System.Convert.ToString((object)("03"));
      v_duration_1 = System.Convert.ToString((object)("01"));
      v_duration_2 = System.Convert.ToString((object)("03"));
      v_duration_3 = System.Convert.ToString((object)("02"));
      v_duration_4 = System.Convert.ToString((object)("04"));
      v_duration_0 = System.Convert.ToString((object)("00"));
      v_100 = AsHelper.ToInt((object)(100));
      v_65 = AsHelper.ToInt((object)(65));
      v_60 = AsHelper.ToInt((object)(60));
      v_60_0 = AsHelper.ToInt((object)(60));
      v_70 = AsHelper.ToInt((object)(70));
      v_70_0 = AsHelper.ToInt((object)(70));
      v_20_0 = AsHelper.ToInt((object)(25));
      // The loop compares against v_permanent_age_1 (17) and v_permanent_age_10 (18), so changing
      // these literals moves the juvenile and adult boundaries in every branch below.
      v_permanent_age_1 = AsHelper.ToInt((object)(17));
      v_permanent_age_10 = AsHelper.ToInt((object)(18));
      v_16 = AsHelper.ToInt((object)(16));
      v_COI_rate_factor = AsHelper.ToDouble((object)(0.09));
      v_maxDuration = AsHelper.ToDouble((object)(12));
      v_19 = System.Convert.ToString((object)("37"));
      v_palette_1 = System.Convert.ToString((object)("01"));
      v_187 = System.Convert.ToString((object)("35"));
      v_186 = System.Convert.ToString((object)("20"));
      v_sex_male = System.Convert.ToString((object)("07"));
      v_yrt_renewal = System.Convert.ToString((object)("00"));
      v_yrt_non_renewal = System.Convert.ToString((object)("01"));
      v_yrt_02 = System.Convert.ToString((object)("02"));
      v_smoking_status_1 = System.Convert.ToString((object)("00"));
      // v_smoking_status_2 ("01") selects the YRT branch and the extra juvenile lookups, while
      // v_smoking_status_3 ("02") is both the code for the level juvenile branch and the Tobacco
      // value forced into the YRT lookups.
      v_smoking_status_2 = System.Convert.ToString((object)("01"));
      v_smoking_status_3 = System.Convert.ToString((object)("02"));
      v_discount_1 = System.Convert.ToString((object)("01"));
      v_discount_2 = System.Convert.ToString((object)("02"));
      v_discount_3 = System.Convert.ToString((object)("03"));
      v_discount_4 = System.Convert.ToString((object)("04"));
      v_diagnostic_test_1 = System.Convert.ToString((object)("04"));
      v_diagnostic_test_2 = System.Convert.ToString((object)("76"));
      v_functional_age_1 = System.Convert.ToString((object)("77"));
      v_functional_age_2 = System.Convert.ToString((object)("71"));
      v_functional_age_3 = System.Convert.ToString((object)("69"));
      v_functional_age_4 = System.Convert.ToString((object)("72"));
      v_M_243_26 = System.Convert.ToString((object)("01"));
      v_M_243_27 = System.Convert.ToString((object)("02"));
      v_M_243_28 = System.Convert.ToString((object)("03"));
      v_M_243_29 = System.Convert.ToString((object)("01"));
      v_self_correcting = System.Convert.ToString((object)("02"));
      v_50000 = AsHelper.ToDouble((object)(50000));
      v_200000 = AsHelper.ToDouble((object)(50000));
      v_100000 = AsHelper.ToDouble((object)(50000));
      v_250000 = AsHelper.ToDouble((object)(100000));
      v_500000 = AsHelper.ToDouble((object)(250000));
      v_1000000 = AsHelper.ToDouble((object)(500000));
      v_14 = AsHelper.ToDouble((object)(50000));
      v_18 = AsHelper.ToDouble((object)(100000));
      v_6 = AsHelper.ToInt((object)(6));
      v_4 = AsHelper.ToInt((object)(4));
      prod_1 = System.Convert.ToString((object)("SELDEVEX_CII_T10_LIFEPAY"));
      prod_2 = System.Convert.ToString((object)("SELDEVEX_CII_T75_LIFEPAY"));
      prod_3 = System.Convert.ToString((object)("SELDEVEX_CII_T100_LIFEPAY"));
      prod_4 = System.Convert.ToString((object)("SELDEVEX_CII_T75_LIMPAY15"));
      prod_5 = System.Convert.ToString((object)("SELDEVEX_CII_T100_LIMPAY10"));
      prod_6 = System.Convert.ToString((object)("SELDEVEX_CII_T100_LIMPAY15"));
      v_negative_3f = AsHelper.ToDouble((object)(-3));
      v_negative_2f = AsHelper.ToDouble((object)(-2));
      // The year count sets the length of every per-year list and the loop bound; zero leaves
      // ROPCCOIRateArray empty, and a negative value makes the List capacity constructor throw
      // ArgumentOutOfRangeException.
      v_MinutesToRun = AsHelper.ToInt((object)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey")));
      // The effective date is passed through .Value as both dates of each rate request, so if this
      // yields null the first request throws InvalidOperationException.
      v_AsOfDate = AsHelper.ConvertToDateTime((object)(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey")));

      // Each per-year list is pre-filled with zeros so indexed writes in the loop stay in range;
      // the placeholder list records each year's attained age.
      v_ROPCCOIRateArrayplaceholder = new System.Collections.Generic.List<double?>(AsHelper.ToInt(v_MinutesToRun));
      v_ROPCCOIRateArrayplaceholder.AddRange(System.Linq.Enumerable.Repeat<double?>(v_Zero_Dbl, AsHelper.ToInt(v_MinutesToRun)));
      // The caller's list is replaced by a fresh zero-filled one, so any content passed in through
      // ref is discarded, and years no branch assigns stay 0.
      ROPCCOIRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(v_MinutesToRun));
      ROPCCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(v_Zero_Dbl, AsHelper.ToInt(v_MinutesToRun)));
      // These preallocations are replaced wherever a lookup below runs; a list whose lookup is
      // skipped stays a zero list of the year count.
      v_COI_rate_selec = new System.Collections.Generic.List<double?>(AsHelper.ToInt(v_MinutesToRun));
      v_COI_rate_selec.AddRange(System.Linq.Enumerable.Repeat<double?>(v_Zero_Dbl, AsHelper.ToInt(v_MinutesToRun)));
      v_COI_rate_ult = new System.Collections.Generic.List<double?>(AsHelper.ToInt(v_MinutesToRun));
      v_COI_rate_ult.AddRange(System.Linq.Enumerable.Repeat<double?>(v_Zero_Dbl, AsHelper.ToInt(v_MinutesToRun)));
      v_COI_rate_selec_yrt = new System.Collections.Generic.List<double?>(AsHelper.ToInt(v_MinutesToRun));
      v_COI_rate_selec_yrt.AddRange(System.Linq.Enumerable.Repeat<double?>(v_Zero_Dbl, AsHelper.ToInt(v_MinutesToRun)));
      v_COI_rate_ultimate_yrt = new System.Collections.Generic.List<double?>(AsHelper.ToInt(v_MinutesToRun));
      v_COI_rate_ultimate_yrt.AddRange(System.Linq.Enumerable.Repeat<double?>(v_Zero_Dbl, AsHelper.ToInt(v_MinutesToRun)));
      v_SegmentShortname = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentShortNameKey"));
      // The segment rules supply the base type, COI type and duration, rate type names, select
      // period, maturity ages and renewal period that every later step depends on.
      v_SegmentRules = Function_CIIIllustrationGetSegmentsRules.Execute(illusCtx, v_SegmentShortname);
      v_BaseType = Convert.ToString(AsHelper.ItemAtIndex(v_SegmentRules, "BaseTypeFromMap"));
      v_COIType = Convert.ToString(AsHelper.ItemAtIndex(v_SegmentRules, "COITypeFromMap"));
      v_COIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(v_SegmentRules, "COIDurationFromMap"));
      v_SelectType = Convert.ToString(AsHelper.ItemAtIndex(v_SegmentRules, "RateDescriptionFromMap"));
      v_RateMatrix = Convert.ToString(AsHelper.ItemAtIndex(v_SegmentRules, "SelectRateFromMap"));
      v_RateTable = Convert.ToString(AsHelper.ItemAtIndex(v_SegmentRules, "UltimateRateFromMap"));
      // In the T10 paths, v_YearsSelect is the last policy year on the select rate; from duration
      // v_YearsSelect+1 the ultimate rate applies.
      v_YearsSelect = AsHelper.ToInt(AsHelper.ItemAtIndex(v_SegmentRules, "AdultSwitchToUltimateYearFromMap"));
      v_MatuAge = AsHelper.ToInt(AsHelper.ItemAtIndex(v_SegmentRules, "MATURITY_AGEFromMap"));
      // v_MatuAge bounds the arrays fetched from the cache, while v_COIMatuAge is the attained age
      // from which the loop writes zero.
      v_COIMatuAge = AsHelper.ToInt(AsHelper.ItemAtIndex(v_SegmentRules, "BASE_CII_MATURITY_AGEFromMap"));
      // v_COIRenewal is the rate-reset period in years and the modulus in the loop; a value of
      // zero there raises DivideByZeroException.
      v_COIRenewal = AsHelper.ToInt(AsHelper.ItemAtIndex(v_SegmentRules, "COIRenewalFromMap"));
      v_Gender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffGenderKey"));
      v_Smoker = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffTobaccoPremiumBasisKey"));
      v_IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey"));
      v_RateBand = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BandKey"));
      v_ROPCRateTable = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPCRateDescriptionKey"));
      v_ROPCDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPCDurationKey"));
      // The first request receives the duration as text, and the later requests receive it as an
      // int.
      v_ROPCDurationString = AsHelper.ToText(AsHelper.ToInteger(v_ROPCDuration));

      // The select lookup always runs, keyed by gender, tobacco, band, base type, COI type, the
      // select rate type and duration, valid at the effective date; the request is disposed when
      // the block ends.
      using (var lv_RateRequest = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest(v_ROPCRateTable,v_AsOfDate.Value,v_AsOfDate.Value))
          {
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Gender", v_Gender);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", v_Smoker);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Band", v_RateBand);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", v_BaseType);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("COIType", v_COIType);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("RateType", v_RateMatrix);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Duration", v_ROPCDurationString);
              // GetRateArray is called with 0 and v_MatuAge, and its result replaces the
              // zero-filled list that the loop later reads by age.
              v_COI_rate_selec = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRateArray(lv_RateRequest, v_Zero, v_MatuAge);                  
          }
      
       
      // Ultimate rates are fetched only for T10, the one base type whose loop switches from select
      // to ultimate; for other types v_COI_rate_ult stays zero.
      if (v_BaseType == "T10") {
         using (var lv_RateRequest = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest(v_ROPCRateTable,v_AsOfDate.Value,v_AsOfDate.Value))
          {
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Gender", v_Gender);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", v_Smoker);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Band", v_RateBand);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", v_BaseType);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("COIType", v_COIType);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("RateType", v_RateTable);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Duration", v_ROPCDuration);
              v_COI_rate_ult = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRateArray(lv_RateRequest, v_Zero, v_MatuAge);                  
          }
      }
      // For issue ages under 18 with tobacco code "01", a separate select array is fetched with
      // Tobacco forced to "02"; the loop uses it while the attained age is 17 or less.
      if (v_IssueAge < v_permanent_age_10 && v_Smoker == v_smoking_status_2) {
        using (var lv_RateRequest = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest(v_ROPCRateTable,v_AsOfDate.Value,v_AsOfDate.Value))
          {
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Gender", v_Gender);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", v_smoking_status_3);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Band", v_RateBand);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", v_BaseType);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("COIType", v_COIType);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("RateType", v_RateMatrix);
              lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Duration", v_ROPCDuration);
              v_COI_rate_selec_yrt = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRateArray(lv_RateRequest, v_Zero, v_MatuAge);                  
           }

         // The juvenile ultimate YRT array is needed only for T10, where the loop reads it after
         // the first renewal period for attained ages of 17 or below.
         if ( v_BaseType == "T10") {
            using (var lv_RateRequest = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest(v_ROPCRateTable,v_AsOfDate.Value,v_AsOfDate.Value))
             {
               lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Gender", v_Gender);
               lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", v_smoking_status_3);
               lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Band", v_RateBand);
               lv_RateRequest.RateCriteria.SetCriteriaFromMapping("BaseType", v_BaseType);
               lv_RateRequest.RateCriteria.SetCriteriaFromMapping("COIType", v_COIType);
               lv_RateRequest.RateCriteria.SetCriteriaFromMapping("RateType", v_RateTable);
               lv_RateRequest.RateCriteria.SetCriteriaFromMapping("Duration", v_ROPCDuration);
               v_COI_rate_ultimate_yrt = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRateArray(lv_RateRequest, v_Zero, v_MatuAge);                  
             
              }

           }
       }

      // These values carry across iterations: rates refresh only in reset years and otherwise
      // repeat the last value.
      v_SelectRate = v_Zero_Dbl;
      v_UltimateRate = v_Zero_Dbl;
      v_Rate = v_Zero_Dbl;
      v_Year_Select = v_Zero;
      // Index i is the policy year counted from 0; with issue age 40, i=0 is duration 1 at
      // attained age 40.
      for ( int i = 0; i <= (v_MinutesToRun) - 1 ; i = i+ 1 )
        {
         int lv_current_snape;
         int lv_attained_age;
         int lv_duration;
         int lv_current_year;
         lv_attained_age = i + v_IssueAge;
         lv_duration = i + 1;
         v_ROPCCOIRateArrayplaceholder[i] = lv_attained_age;
    
         // This is to calculate if rate change at annuiversary
         lv_current_snape = i % v_COIRenewal;
    
         if (v_BaseType == "T10") {
            // lv_current_snape is i modulo v_COIRenewal. With renewal 10 and issue age 40, rates
            // are read at age 40 for years 0–9 and refreshed at age 50 in year 10.
            if (lv_current_snape == v_Zero || i == v_Zero) {
               v_SelectRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_selec, lv_attained_age));
               v_UltimateRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_ult, lv_attained_age));
            }
            // On T10, issue ages of 18 or more take the current select rate and switch to ultimate
            // after v_YearsSelect years. They get zero once attained age reaches v_COIMatuAge,
            // because each later assignment overrides the earlier one.
            if (! (v_IssueAge < v_permanent_age_10)) {
               ROPCCOIRateArray[i] = v_SelectRate;
               // Age is above 17
               if (lv_duration > v_YearsSelect) {
                  ROPCCOIRateArray[i] = v_UltimateRate;
               }
               if (! (lv_attained_age < v_COIMatuAge)) {
                  ROPCCOIRateArray[i] = v_Zero_Dbl;
               }
            }
         }
    
         // Standard of T75 and T100
         if (v_BaseType == "T75" || v_BaseType == "T100") {
            // T75 and T100 use a level rate read at the issue age every year, not at the attained
            // age.
            v_SelectRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_selec, v_IssueAge));
            if (! (v_IssueAge < v_permanent_age_10)) {
               ROPCCOIRateArray[i] = v_SelectRate;
               // A year gets zero at the COI maturity age or after v_COIDuration years, whichever
               // comes first; for example, issue age 50, COIDuration 25 and COIMatuAge 100 give
               // zero from duration 26.
               if (lv_attained_age >= v_COIMatuAge || lv_duration > v_COIDuration) {
                  ROPCCOIRateArray[i] = v_Zero_Dbl;
               }
            }
         }
         // The branches above write nothing for issue ages under 18, so here the rate is set by
         // tobacco code, and any other code leaves the year at zero.
         if (v_IssueAge < v_permanent_age_10) {
    
            // Tobacco code "02" reuses v_SelectRate as the base-type branch left it, so on T10 it
            // follows the renewal refreshes and on T75/T100 it is the issue-age rate.
            if (v_Smoker == v_smoking_status_3) {
               ROPCCOIRateArray[i] = v_SelectRate;
               if (lv_duration > v_YearsSelect && v_BaseType == "T10") {
                  ROPCCOIRateArray[i] = v_UltimateRate;
               }
               if (! (lv_attained_age < v_COIMatuAge)) {
                  ROPCCOIRateArray[i] = v_Zero_Dbl;
               }
            }
            // YRT
            if (v_Smoker == v_smoking_status_2) {
               // v_Year_Select records the attained age at the start of each renewal period, and
               // every YRT lookup in this branch indexes its array by it.
               if (lv_current_snape == v_Zero) {
                  v_Year_Select = lv_attained_age;
               }
               lv_current_year = v_Zero;
               // This flag forces an extra reset in the year a juvenile issued at 17 or younger
               // reaches 18, moving from the juvenile YRT array to the adult select array.
               // v_Year_Select is not updated that year, so the lookup still uses the age at the
               // last renewal.
               if (v_IssueAge <= v_permanent_age_1 && lv_attained_age == v_permanent_age_10) {
                  lv_current_year = v_One;
               }
               // For example, with issue age 15 and renewal 5, year 0 reads v_COI_rate_selec_yrt
               // at 15, and year 3 (age 18) resets to v_COI_rate_selec at 15. Year 5 (age 20,
               // duration 6) takes the ultimate branch at 20, which on T10 reads v_COI_rate_ult.
               if ((lv_current_snape == v_Zero || lv_current_year == v_One) && lv_attained_age < v_COIMatuAge) {
    
                  // Select formula
                  if (! (lv_duration > v_COIRenewal)) {
                     // Within the first renewal period, the attained age picks the array: 17 or
                     // below uses the juvenile YRT select rates, and above 17 uses the regular
                     // select rates.
                     if (! (lv_attained_age > v_permanent_age_1)) {
                        v_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_selec_yrt, v_Year_Select));
                     }
                     if (lv_attained_age > v_permanent_age_1) {
                        v_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_selec, v_Year_Select));
                        if (v_BaseType == "T10") {
                           if (lv_duration > v_COIRenewal) {
                              v_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_ult, v_Year_Select));
                           }
                        }
                     }
                  }
                  // Ultimate
                  if (lv_duration > v_COIRenewal) {
                     // After the first renewal period, the juvenile or adult array is chosen the
                     // same way, and T10 takes the ultimate version of each.
                     if (! (lv_attained_age > v_permanent_age_1)) {
                        v_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_selec_yrt, v_Year_Select));
                        if (v_BaseType == "T10") {
                           v_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_ultimate_yrt, v_Year_Select));
                        }
                     }
                     if (lv_attained_age > v_permanent_age_1) {
                        v_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_selec, v_Year_Select));
                        if (v_BaseType == "T10") {
                           v_Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(v_COI_rate_ult, v_Year_Select));
                        }
                     }
                  }
               }
               // v_Rate keeps its last reset value in the years between resets, so each renewal
               // period is level before the maturity-age and duration zeroing.
               ROPCCOIRateArray[i] = v_Rate;
               if (lv_attained_age >= v_COIMatuAge || lv_duration > v_COIDuration) {
                  ROPCCOIRateArray[i] = v_Zero_Dbl;
               }
            }
         }
      }
      // Rates reach the caller only through the ref list; the return value is always the constant
      // "NA".
      return v_NA;
    }

    /// <summary>
    /// AsHelper is resolved once from the Ninject kernel when the class is initialized, before
    /// Execute first runs, and it is shared by all calls.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
