/*
 * Computes a graded net premium rate for each illustrated policy year and writes it into
 * NPRRateArray, with side results stored in PremiumsDataCollection. It reads the year count and a
 * trigger array from that collection and picks a table rating. It builds one or two mortality-rate
 * arrays through Function_WLIllustrationGetMortalityTable and
 * Function_WLIllustrationCalcMortalityRateArray. When the dividend option is "1618" and the
 * product is "04", it also fetches TA rates from the rate cache. For each year, an inner pass over
 * the mortality array sums discounted, survival-weighted present values, which become the NPR
 * rate, an optional enhancement rate and, for product "04", a net single premium rate. The string
 * result is always "NA"; the real output goes through the ref parameter and the collection keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.CalcEngine.Generated;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
  public static class Function_WLIllustrationCalcNPRRateArray
  {
    /// <summary>
    /// Resolved once from the Ninject kernel when the type is initialized, and shared by every
    /// call.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    /// <summary>
    /// PremiumsDataCollection must hold YearsToIllustrateKey and a List&lt;int?&gt; under
    /// NPRRateTriggerArrayKey with at least that many entries, because the trigger array is written
    /// by year index. Whatever NPRRateArray holds on entry is replaced. Entries of the three COI
    /// arrays are cast to double, so a null entry throws InvalidOperationException.
    /// </summary>
    public static string Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, List<string> SegmentRolesGUIDArray, string SegmentProductCode, string SegmentLivesType, int SegmentEffIssueAge, int COIDuration, string SegmentEffGender, string SegmentEffTobaccoPremiumBasis, Dictionary<string, Object> PremiumsDataCollection, Dictionary<string, Object> RolesDataCollection, List<double?> COIRateArray, List<double?> COINSRateArray, List<double?> COISMRateArray, ref List<double?> NPRRateArray)
    {
      Int32 ONE = 0;
      double ONE_DBL = 0;
      double ZERO = 0;
      Int32 ZERO_INT = 0;
      Int32 FLAG_ON = 0;
      string strNA = string.Empty;
      string LIVESTYPE_SINGLE = string.Empty;
      Int32 MAXNPRAGE = 0;
      Int32 MAXNUMYRSTOILLUS = 0;
      Int32 JUVENILE_ISSUE_AGE_LIMIT = 0;
      Int32 ADULT_AGE = 0;
      double INTEREST_FACTOR = 0;
      Int32 NPR_GRADE_YEARS = 0;
      string TOBACCO_BLENDED = string.Empty;
      string PRODUCTCODE_04 = string.Empty;
      string PRODUCTCODE_08 = string.Empty;
      string PRODUCTCODE_80 = string.Empty;
      string DIVIDENDOPTION_TA = string.Empty;
      Int32 tmpYearsToIllustrate = 0;
      double tmpTableRating = 0;
      string tmpRoleGUID = string.Empty;
      string tmpRoleRatingKey = string.Empty;
      string tmpMORT = string.Empty;
      Dictionary<string, Object> MORT = new Dictionary<string, Object>();
      Int32 tmpMaxIssueAge = 0;
      Int32 tmpMaxAge = 0;
      Int32 tmpCOIDuration = 0;
      Int32 tmpLimitedAgeFlag = 0;
      Int32 tmpARRAYSIZE = 0;
      Int32 tmpMaxIssueAge3 = 0;
      List<double?> tmpMortRateArray = new List<double?>();
      List<double?> tmpBlendedMortRateArray = new List<double?>();
      string tmpMortReturn = string.Empty;
      Int32 tmpTAFlag = 0;
      double tmpREQUESTEDENHANCEMENTAMOUNT = 0;
      string tmpDIVIDENDOPTTRAN = string.Empty;
      string tmpTARateTable = string.Empty;
      List<double?> Segment_TA_COIRateArray = new List<double?>();
      string tmpBaseGenderKey = string.Empty;
      string tmpBaseTobaccoKey = string.Empty;
      string tmpBaseLivesTypeKey = string.Empty;
      Int32 tmpBaseEffIssueAgeKey = 0;
      string tmpBaseShortNameKey = string.Empty;
      Dictionary<string, Object> SegmentRulesCollection = new Dictionary<string, Object>();
      string tmpCOIPeriodType = string.Empty;
      List<double?> COIRateArray2 = new List<double?>();
      List<double?> COINSRateArray2 = new List<double?>();
      List<double?> COISMRateArray2 = new List<double?>();
      Int32 tmpCOIRateCount = 0;
      Int32 age = 0;
      double tmpNPRRate = 0;
      double tmpEnhNPRRate = 0;
      double tmpEnhNetCost = 0;
      Int32 tmpYR = 0;
      Int32 tmpYR2 = 0;
      double discountFactor = 0;
      double nspDiscountFactor = 0;
      double survivalFactor = 0;
      double nspSurvivalFactor = 0;
      double pvDeathBenAfterGrade = 0;
      double pvDeathBen = 0;
      double pvCOI = 0;
      double pvCOIAfterGrade = 0;
      double pvTA = 0;
      double pvTAAfterGrade = 0;
      double finalNPRRate = 0;
      double nspRate = 0;
      double enhNPRRate = 0;
      double nspPVDeathBen = 0;
      double survivalAtGrade = 0;
      List<double?> adjMortRateArray = new List<double?>();
      double gradingFactor = 0;
      Int32 innerYR = 0;
      Int32 innerYR2 = 0;
      double coiRate = 0;
      double taRate = 0;
      Int32 innerAge = 0;
      double mortRate = 0;
      Int32 gradeYear = 0;
      Int32 triggerFlag = 0;
      double netCost = 0;
      List<double?> EnhNPRRateArray = new List<double?>();
      List<int?> NPRRateTriggerArray = new List<int?>();
      Int32 nspYR = 0;
      Int32 nspYR2 = 0;
      double nspMortRate = 0;
      double nspSurvivalAtYear = 0;
      List<double?> NSPRateArray = new List<double?>();

      // Working constants. For example, INTEREST_FACTOR 1.035 gives a one-year discount of 1/1.035
      // ≈ 0.96618, and NPR_GRADE_YEARS 8 spreads the grading factor over eight years.
      ONE = 1;
      ONE_DBL = 1;
      ZERO = 0;
      ZERO_INT = 0;
      FLAG_ON = 1;
      strNA = "NA";
      LIVESTYPE_SINGLE = "01";
      MAXNPRAGE = 100;
      MAXNUMYRSTOILLUS = 85;
      JUVENILE_ISSUE_AGE_LIMIT = 17;
      ADULT_AGE = 18;
      INTEREST_FACTOR = 1.035;
      NPR_GRADE_YEARS = 8;
      TOBACCO_BLENDED = "00";
      PRODUCTCODE_04 = "04";
      PRODUCTCODE_08 = "08";
      PRODUCTCODE_80 = "80";
      DIVIDENDOPTION_TA = "1618";

      // The year count drives the outer loop and sizes the NPR, NSP and TA arrays.
      tmpYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

      NPRRateArray = new List<double?>(AsHelper.ToInt(tmpYearsToIllustrate));
      NPRRateArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(tmpYearsToIllustrate)));
      AsHelper.Resize(ref NPRRateArray, AsHelper.GetMinLength(NPRRateArray));
      for (int iicii = 0; iicii < NPRRateArray.Count; iicii++)
      {
        NPRRateArray[iicii] = (double)NPRRateArray[iicii];
      }

      NPRRateTriggerArray = new List<int?>(AsHelper.ToInt(tmpYearsToIllustrate));
      NPRRateTriggerArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(tmpYearsToIllustrate)));
      // The zero-filled list is replaced by the collection's own list, so later writes update that
      // shared list; a value of another type makes the cast throw.
      NPRRateTriggerArray = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "NPRRateTriggerArrayKey");

      // Determine the table rating of the insured.
      tmpTableRating = ZERO;
      // For a single life or product "08"/"80", the rating is read under "RolePermTableRating_"
      // plus the first role GUID. For other combinations not caught by the "04" joint branch
      // below, the rating stays 0, which zeroes every adjusted mortality rate.
      if (SegmentLivesType == LIVESTYPE_SINGLE || SegmentProductCode == PRODUCTCODE_08 || SegmentProductCode == PRODUCTCODE_80)
      {
        tmpRoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, 0));
        tmpRoleRatingKey = "RolePermTableRating_" + tmpRoleGUID;
        tmpTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, tmpRoleRatingKey));
      }
      if (SegmentLivesType != LIVESTYPE_SINGLE && SegmentProductCode == PRODUCTCODE_04)
      {
        // One is added to the joint value, so 0.25 becomes a multiplier of 1.25 on each mortality
        // rate.
        tmpTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
        tmpTableRating += ONE_DBL;
      }

      // Get the mortality rate table for the illustration.
      tmpMORT = "SLF_SSPPL_NPR_RATE";
      // The first mortality table is chosen by the segment's gender and tobacco basis.
      MORT = Function_WLIllustrationGetMortalityTable.Execute(illusCtx, tmpMORT
      , SegmentEffGender, SegmentEffTobaccoPremiumBasis);

      // The projection length is 106 minus the issue age; issue age 0 gets one extra entry. For
      // example, issue age 35 gives 71 entries and issue age 0 gives 107.
      tmpMaxIssueAge = 106;
      tmpMaxAge = MAXNPRAGE;
      tmpCOIDuration = COIDuration;
      tmpLimitedAgeFlag = ZERO_INT;
      tmpARRAYSIZE = tmpMaxIssueAge - SegmentEffIssueAge;
      if (SegmentEffIssueAge == ZERO_INT)
        tmpARRAYSIZE = tmpMaxIssueAge - SegmentEffIssueAge + 1;

      // For these products the maximum age is 85.
      if (SegmentProductCode == PRODUCTCODE_08 ||
        SegmentProductCode == PRODUCTCODE_80)
      {
        // For products "08"/"80", the horizon becomes 85 minus the issue age. Issue age 40 gives
        // 45, which is below 106, so the limited flag is set, and the array size, COI duration and
        // horizon all become 45, with max age 85.
        tmpMaxIssueAge3 = MAXNUMYRSTOILLUS - SegmentEffIssueAge;
        if (tmpMaxIssueAge3 < tmpMaxIssueAge)
          tmpLimitedAgeFlag = ONE;
        tmpMaxIssueAge = AsHelper.MinOf(tmpMaxIssueAge3, tmpMaxIssueAge);
        tmpMaxAge = MAXNUMYRSTOILLUS;
        tmpCOIDuration = tmpMaxIssueAge;
        tmpARRAYSIZE = tmpMaxIssueAge;
      }

      // Both arrays are zero-filled to the projection length before filling; the blended array
      // stays all zeros unless the juvenile branch fills it.
      tmpMortRateArray = new List<double?>(AsHelper.ToInt(tmpARRAYSIZE));
      tmpMortRateArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(tmpARRAYSIZE)));
      tmpBlendedMortRateArray = new List<double?>(AsHelper.ToInt(tmpARRAYSIZE));
      tmpBlendedMortRateArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(tmpARRAYSIZE)));
      // Fills tmpMortRateArray by ref, one rate per projected year starting at the issue age.
      tmpMortReturn = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, tmpMORT, tmpARRAYSIZE, SegmentEffIssueAge, MORT, ref tmpMortRateArray);

      // Juvenile issue ages also use the blended mortality table.
      if (SegmentEffIssueAge < JUVENILE_ISSUE_AGE_LIMIT)
      {
        // Issue ages under 17 also load a blended table, with tobacco basis "00" and the same
        // gender, into tmpBlendedMortRateArray.
        tmpMORT = "SLF_WL_NPR_BLENDED_RATE";
        MORT = Function_WLIllustrationGetMortalityTable.Execute(illusCtx, tmpMORT, SegmentEffGender, TOBACCO_BLENDED);
        tmpMortReturn = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, tmpMORT, tmpARRAYSIZE, SegmentEffIssueAge, MORT, ref tmpBlendedMortRateArray);
      }

      // The TA flag stays off, and the TA rate array stays zeros, unless the dividend-option
      // branch below runs.
      tmpTAFlag = ZERO_INT;
      tmpREQUESTEDENHANCEMENTAMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "RequestedEnhancementAmountKey"));
      tmpDIVIDENDOPTTRAN = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "InitialDividendOptionKey"));
      tmpTARateTable = "SLF_PAR_TA";
      Segment_TA_COIRateArray = new List<double?>(AsHelper.ToInt(tmpYearsToIllustrate));
      Segment_TA_COIRateArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(tmpYearsToIllustrate)));

      // Get the TA COI rates of the base segment.
      if (tmpDIVIDENDOPTTRAN == DIVIDENDOPTION_TA && SegmentProductCode == PRODUCTCODE_04)
      {
        tmpTAFlag = ONE;
        tmpBaseGenderKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
        tmpBaseTobaccoKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
        tmpBaseLivesTypeKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
        tmpBaseEffIssueAgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
        tmpBaseShortNameKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));
        SegmentRulesCollection = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, tmpBaseShortNameKey);
        tmpCOIPeriodType = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesCollection, "COIPeriodTypeFromMap"));
        // The request is keyed by the base segment's gender, tobacco, lives type and issue age,
        // and by the COI period type from that segment's rules. IllustrationEffectiveDate.Value
        // throws when the date is null, and the using block disposes the request.
        using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(tmpTARateTable, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
        {
          rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", tmpBaseGenderKey);
          rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", tmpBaseTobaccoKey);
          rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", tmpBaseLivesTypeKey);
          rateRequest.RateCriteria.SetCriteriaFromMapping("COIPeriodType", tmpCOIPeriodType);
          rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", tmpBaseEffIssueAgeKey);
          Segment_TA_COIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, ONE, tmpYearsToIllustrate);
        }
        // The fetched TA rates are published under TA_COIRateArrayKey.
        AsHelper.CollectionSetValue(PremiumsDataCollection, "TA_COIRateArrayKey", Segment_TA_COIRateArray);
      }

      // This array is sized to the projection length but indexed by year, so with TA on the year
      // count must not exceed that length.
      EnhNPRRateArray = new List<double?>(AsHelper.ToInt(tmpARRAYSIZE));
      EnhNPRRateArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(tmpARRAYSIZE)));

      // Copies of the COI arrays hold non-null doubles. The main copy's length, tmpCOIRateCount,
      // bounds where the inner loop reads COI rates.
      AsHelper.Resize(ref COIRateArray2, AsHelper.GetMinLength(COIRateArray));
      for (int i = 0; i < COIRateArray2.Count; i++)
      {
        COIRateArray2[i] = (double)COIRateArray[i];
      }
      AsHelper.Resize(ref COINSRateArray2, AsHelper.GetMinLength(COINSRateArray));
      for (int i = 0; i < COINSRateArray2.Count; i++)
      {
        COINSRateArray2[i] = (double)COINSRateArray[i];
      }
      AsHelper.Resize(ref COISMRateArray2, AsHelper.GetMinLength(COISMRateArray));
      for (int i = 0; i < COISMRateArray2.Count; i++)
      {
        COISMRateArray2[i] = (double)COISMRateArray[i];
      }
      tmpCOIRateCount = COIRateArray2.Count;

      // NPRRateArray and NSPRateArray start as zeros here, so years past the max age or without an
      // NSP calculation keep 0.
      NPRRateArray = new List<double?>(AsHelper.ToInt(tmpYearsToIllustrate));
      NPRRateArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(tmpYearsToIllustrate)));
      NSPRateArray = new List<double?>(AsHelper.ToInt(tmpYearsToIllustrate));
      NSPRateArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(tmpYearsToIllustrate)));

      age = ZERO_INT;
      tmpNPRRate = ZERO;
      tmpEnhNPRRate = ZERO;
      tmpEnhNetCost = ONE_DBL;

      // Each outer year recomputes everything from policy start; age is the issue age plus the
      // year index.
      for (int yearIndex = 0; yearIndex < tmpYearsToIllustrate; yearIndex++)
      {
        tmpYR = yearIndex;
        tmpYR2 = tmpYR + 1;
        age = tmpYR + SegmentEffIssueAge;
        // Both discount factors restart at one year's discount each outer year and are multiplied
        // down inside the inner loops.
        discountFactor = ONE / INTEREST_FACTOR;
        nspDiscountFactor = ONE / INTEREST_FACTOR;
        survivalFactor = ZERO;
        nspSurvivalFactor = ZERO;
        pvDeathBenAfterGrade = ZERO;
        pvDeathBen = ZERO;
        pvCOI = ZERO;
        pvCOIAfterGrade = ZERO;
        pvTA = ZERO;
        pvTAAfterGrade = ZERO;
        finalNPRRate = ZERO;
        nspRate = ZERO;
        enhNPRRate = ZERO;
        nspPVDeathBen = ZERO;
        survivalAtGrade = ZERO;

        // Apply the table rating to the mortality rates, capped at 1000.
        AsHelper.Resize(ref adjMortRateArray, AsHelper.GetMinLength(tmpMortRateArray));
        for (int i = 0; i < adjMortRateArray.Count; i++)
        {
          adjMortRateArray[i] = AsHelper.MinOf(1000d, tmpTableRating * (double)tmpMortRateArray[i]);
        }
        // For product "04" with a juvenile issue age, blended rates apply while the current age is
        // under 18 when COIDuration is 100, and in every year otherwise.
        if (SegmentProductCode == PRODUCTCODE_04)
        {
          if (SegmentEffIssueAge < JUVENILE_ISSUE_AGE_LIMIT && age < ADULT_AGE && COIDuration == 100)
          {
            AsHelper.Resize(ref adjMortRateArray, AsHelper.GetMinLength(tmpBlendedMortRateArray));
            for (int i = 0; i < adjMortRateArray.Count; i++)
            {
              adjMortRateArray[i] = AsHelper.MinOf(1000d, tmpTableRating * (double)tmpBlendedMortRateArray[i]);
            }
          }
          if (SegmentEffIssueAge < JUVENILE_ISSUE_AGE_LIMIT && COIDuration != 100)
          {
            AsHelper.Resize(ref adjMortRateArray, AsHelper.GetMinLength(tmpBlendedMortRateArray));
            for (int i = 0; i < adjMortRateArray.Count; i++)
            {
              adjMortRateArray[i] = AsHelper.MinOf(1000d, tmpTableRating * (double)tmpBlendedMortRateArray[i]);
            }
          }
        }
        // For products "08"/"80" with a juvenile issue age, blended rates apply while the current
        // age is under 18.
        if (SegmentProductCode == PRODUCTCODE_08 || SegmentProductCode == PRODUCTCODE_80)
        {
          if (SegmentEffIssueAge < JUVENILE_ISSUE_AGE_LIMIT && age < ADULT_AGE)
          {
            AsHelper.Resize(ref adjMortRateArray, AsHelper.GetMinLength(tmpBlendedMortRateArray));
            for (int i = 0; i < adjMortRateArray.Count; i++)
            {
              adjMortRateArray[i] = AsHelper.MinOf(1000d, tmpTableRating * (double)tmpBlendedMortRateArray[i]);
            }
          }
        }
        // The grading factor is min(1, (year+1)/8): year index 0 gives 0.125, index 3 gives 0.5,
        // and index 7 onward gives 1.
        gradingFactor = AsHelper.MinOf(ONE_DBL, AsHelper.ToDecimal(tmpYR2) / AsHelper.ToDecimal(NPR_GRADE_YEARS));

        tmpNPRRate = ZERO;
        triggerFlag = ZERO_INT;
        // Compute the present values needed for the NPR rate.
        if (age < tmpMaxAge)
        {
          // Step k covers projected year k+1 from issue. discountFactor is multiplied before use,
          // so it equals (1/1.035)^(k+1). survivalFactor is updated after use, so each term
          // carries survival to the start of that projected year.
          for (int k = 0; k < tmpARRAYSIZE; k++)
          {
            innerYR = k;
            innerYR2 = innerYR + ONE;
            // COI and TA rates default to 1, so for product "04" pvCOI is just a discounted
            // survival annuity.
            coiRate = ONE_DBL;
            taRate = ONE_DBL;
            innerAge = SegmentEffIssueAge + innerYR;
            mortRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(adjMortRateArray, innerYR));

            // For products "08"/"80", adult issue ages use the main COI rates. Juvenile issue ages
            // use COINS rates, switching to COISM for projected ages 18 and up while the current
            // age is under 18, and back to the main rates once the current age is also adult. For
            // example, issue age 10, current age 12 and projected age 20 give COISM.
            if (innerYR < tmpCOIRateCount && (SegmentProductCode == PRODUCTCODE_08 || SegmentProductCode == PRODUCTCODE_80))
            {
              coiRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray2, innerYR));
              if (SegmentEffIssueAge < JUVENILE_ISSUE_AGE_LIMIT)
              {
                coiRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COINSRateArray, innerYR));
                if (age < ADULT_AGE && innerAge >= ADULT_AGE)
                {
                  coiRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COISMRateArray, innerYR));
                }
                if (age >= ADULT_AGE && innerAge >= ADULT_AGE)
                {
                  coiRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray2, innerYR));
                }
              }
            }
            if (tmpTAFlag == FLAG_ON && tmpYearsToIllustrate > innerYR)
            {
              taRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(Segment_TA_COIRateArray, innerYR));
            }

            if (innerYR2 > ONE)
            {
              discountFactor *= ONE / INTEREST_FACTOR;
            }

            // Death benefits count only for projected years beyond both year 8 and the current
            // year. With the limited flag set, they also stop at the max age.
            if (innerYR2 > NPR_GRADE_YEARS && innerYR2 > tmpYR2)
            {
              if (tmpLimitedAgeFlag == ZERO_INT)
              {
                pvDeathBenAfterGrade += survivalFactor * mortRate / 1000d * discountFactor;
              }
              if (tmpLimitedAgeFlag == ONE && innerAge < tmpMaxAge)
              {
                pvDeathBenAfterGrade += survivalFactor * mortRate / 1000d * discountFactor;
              }
            }

            // The first projected year's death term has no survival factor, since survival to its
            // start is 1.
            if (innerYR2 == ONE)
            {
              pvDeathBen += mortRate / 1000d * discountFactor;
            }
            if (innerYR2 > ONE)
            {
              if (tmpLimitedAgeFlag == ZERO_INT)
              {
                pvDeathBen += survivalFactor * mortRate / 1000d * discountFactor;
              }
              if (tmpLimitedAgeFlag == ONE && innerAge < tmpMaxAge)
              {
                pvDeathBen += survivalFactor * mortRate / 1000d * discountFactor;
              }
            }

            // COI present value covers projected years within the COI duration and below the max
            // age; the first term assigns rather than adds.
            if (innerYR2 <= tmpCOIDuration)
            {
              if (innerYR2 == ONE)
              {
                pvCOI = discountFactor * coiRate;
              }
              if (innerYR2 > ONE && innerAge < tmpMaxAge)
              {
                pvCOI += survivalFactor * discountFactor * coiRate;
              }
            }
            if (tmpTAFlag == FLAG_ON)
            {
              if (innerYR2 == ONE)
              {
                pvTA = discountFactor * taRate;
              }
              if (innerYR2 > ONE && innerAge < tmpMaxAge)
              {
                pvTA += survivalFactor * discountFactor * taRate;
              }
            }

            // Within the first eight policy years, the after-grade COI sum counts projected years
            // past 8. Later years count only projected years past the current year.
            if (innerYR2 <= tmpCOIDuration)
            {
              if (tmpYR2 <= NPR_GRADE_YEARS)
              {
                if (innerYR2 > NPR_GRADE_YEARS && innerAge < tmpMaxAge)
                {
                  pvCOIAfterGrade += survivalFactor * discountFactor * coiRate;
                }
              }
              if (tmpYR2 > NPR_GRADE_YEARS)
              {
                if (innerYR2 > NPR_GRADE_YEARS && innerAge < tmpMaxAge && innerYR2 > tmpYR2)
                {
                  pvCOIAfterGrade += survivalFactor * discountFactor * coiRate;
                }
              }
            }
            if (tmpTAFlag == FLAG_ON)
            {
              if (tmpYR2 <= NPR_GRADE_YEARS)
              {
                if (innerYR2 > NPR_GRADE_YEARS && innerAge < tmpMaxAge)
                {
                  pvTAAfterGrade += survivalFactor * discountFactor * taRate;
                }
              }
              if (tmpYR2 > NPR_GRADE_YEARS)
              {
                if (innerYR2 > NPR_GRADE_YEARS && innerAge < tmpMaxAge && innerYR2 > tmpYR2)
                {
                  pvTAAfterGrade += survivalFactor * discountFactor * taRate;
                }
              }
            }

            // Calculate next annual survival factor.
            if (innerYR2 == ONE)
            {
              survivalFactor = 1d - mortRate / 1000d;
            }
            if (innerYR2 > ONE)
            {
              survivalFactor *= 1d - mortRate / 1000d;
            }

            // gradeYear is max(8, year+1): year index 2 gives 8, and index 11 gives 12.
            // survivalAtGrade captures survival through that many years.
            gradeYear = AsHelper.MaxOf(NPR_GRADE_YEARS, tmpYR2);
            if (innerYR2 == gradeYear)
            {
              survivalAtGrade = survivalFactor;
            }
          }

          // Compute the NPR rate.
          tmpNPRRate = ZERO;
          triggerFlag = ZERO_INT;
          // netCost is (PV after-grade deaths − PV deaths / PV COI × PV after-grade COI) × 1000.
          // For year index 3 with grading 0.5, gradeYear 8 gives 1.035^8.5 ≈ 1.3397, so netCost
          // 2.0 and survival 0.95 give 0.5 × 1.3397 / 0.95 × 2 ≈ 1.410.
          netCost = (pvDeathBenAfterGrade - pvDeathBen / pvCOI * pvCOIAfterGrade) * 1000d;
          if (netCost != ZERO)
          {
            triggerFlag = ONE;
            tmpNPRRate = gradingFactor * AsHelper.Pow(INTEREST_FACTOR, gradeYear + 0.5) / survivalAtGrade * netCost;
          }

          // Compute the enhancement NPR rate.
          if (tmpTAFlag == FLAG_ON)
          {
            // Same formula using TA present values. The result is floored at 0, stays 0 when the
            // net cost is zero, and is forced to 1000 when survival at the grade year is zero.
            tmpEnhNetCost = (pvDeathBenAfterGrade - pvDeathBen / pvTA * pvTAAfterGrade) * 1000d;
            if (tmpEnhNetCost != ZERO)
            {
              tmpEnhNPRRate = gradingFactor * AsHelper.Pow(INTEREST_FACTOR, gradeYear + 0.5) / survivalAtGrade * tmpEnhNetCost;
              enhNPRRate = AsHelper.MaxOf(ZERO, tmpEnhNPRRate);
            }
            if (survivalAtGrade == ZERO)
            {
              enhNPRRate = 1000d;
            }
            EnhNPRRateArray[tmpYR] = enhNPRRate;
            // The whole array is stored again each year, so the collection always holds the list
            // as filled so far.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "EnhNPRRateArrayKey", EnhNPRRateArray);
          }
        }

        // Negative rates are floored to 0, but the trigger still records 1 whenever the net cost
        // was nonzero.
        finalNPRRate = AsHelper.MaxOf(ZERO, tmpNPRRate);
        NPRRateArray[tmpYR] = finalNPRRate;
        NPRRateTriggerArray[tmpYR] = triggerFlag;
        AsHelper.CollectionSetValue(PremiumsDataCollection, "NPRRateTriggerArrayKey", NPRRateTriggerArray);

        // Compute the net single premium rate.
        if (SegmentProductCode == PRODUCTCODE_04)
        {
          // The NSP pass restarts at policy start. Death values reset to zero through the current
          // year and accumulate only after it. nspSurvivalAtYear holds survival through year+1
          // years, and the rate from the final inner step is what gets stored.
          for (int j = 0; j < tmpARRAYSIZE; j++)
          {
            nspYR = j;
            nspYR2 = nspYR + ONE;

            if (nspYR2 > ONE)
            {
              nspDiscountFactor *= ONE / INTEREST_FACTOR;
            }

            nspMortRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(adjMortRateArray, nspYR));

            if (nspYR2 <= tmpYR2)
            {
              nspPVDeathBen = ZERO;
            }
            if (nspYR2 > tmpYR2)
            {
              nspPVDeathBen += nspSurvivalFactor * nspMortRate / 1000d * nspDiscountFactor;
            }

            if (nspYR2 == ONE)
            {
              nspSurvivalFactor = 1d - nspMortRate / 1000d;
            }
            if (nspYR2 > ONE)
            {
              nspSurvivalFactor *= 1d - nspMortRate / 1000d;
            }
            if (nspYR2 == tmpYR2)
            {
              nspSurvivalAtYear = nspSurvivalFactor;
            }

            if (nspSurvivalAtYear > ZERO)
            {
              // For year index 0 the accumulation factor is 1.035^1.5; zero survival instead
              // yields 1000.
              nspRate = AsHelper.Pow(INTEREST_FACTOR, tmpYR2 + 0.5) / nspSurvivalAtYear * (nspPVDeathBen * 1000d);
            }
            if (nspSurvivalAtYear == ZERO)
            {
              nspRate = 1000d;
            }
          }
          NSPRateArray[tmpYR] = nspRate;
          AsHelper.CollectionSetValue(PremiumsDataCollection, "NSPRateArrayKey", NSPRateArray);
        }
      }

      // Always returns "NA"; callers get results through NPRRateArray and PremiumsDataCollection.
      return strNA;
    }
  }
}
