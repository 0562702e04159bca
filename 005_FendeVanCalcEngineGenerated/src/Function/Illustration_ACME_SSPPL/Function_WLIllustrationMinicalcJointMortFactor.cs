/*
 * Computes a joint-life mortality extra for a two-life segment, returned as the rated premium's
 * relative excess over a standard premium, rounded to three decimals. For segment lives type "01"
 * the answer is just the first life's rating minus one. For other types it is zero unless either
 * life's rating exceeds one. In that case the segment rules give a projection length, and each
 * life's per-thousand mortality is loaded from the AsRate table, scaled by a rate-cache factor and
 * multiplied by the life's rating. A yearly loop then turns these into survival and death
 * probabilities for the lives type, and discounted sums of them become insurance and annuity
 * totals whose ratio gives a premium per thousand on the standard and rated bases.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using FendeVan.CalcEngine.Generated;
using FendeVan.CalcEngine.Generated.Function;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Rate;
using Ninject.Parameters;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using System.Data.OleDb;
using System.Data.SqlClient;
using FendeVan.Engine.Library.Helpers;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// The class holds no state of its own besides the AsHelper reference below; all work happens
    /// inside Execute on locals.
    /// </summary>
    public static class Function_WLIllustrationMinicalcJointMortFactor
    {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute for numeric conversion, list indexing, resizing, powers and rounding.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Returns the joint mortality extra as a fraction: Life1_MortalityRating minus one for
        /// lives type "01", zero for other types when neither rating exceeds one, and otherwise the
        /// rated-to-standard premium ratio minus one. The two ages start each life's attained-age
        /// count. SegmentEffIssueAge is subtracted from the segment's paid-up maximum age to give
        /// the number of projected years. IllustrationEffectiveDate must have a value on the rated
        /// path, because its Value is read for both rate cache requests.
        /// </summary>
        public static double Execute
        (
           IllustrationContext illusCtx, 
		   DateTime? IllustrationEffectiveDate,  
		   int Life1_Age,  
		   int Life2_Age,  
		   string Life1_Gender,  
		   string Life2_Gender,  
		   string Life1_TobaccoPremiumBasis,  
		   string Life2_TobaccoPremiumBasis,  
		   string SegmentLivesType,  
		   string SegmentShortName,  
		   double Life1_MortalityRating,  
		   double Life2_MortalityRating,  
		   int SegmentEffIssueAge
		)
        {
            // Every local is declared here with a default, and most of them receive constant
            // values in the block below. The calculation reads One, OneOne, Zero, Zero2,
            // SEGMENTTYPEID14 to SEGMENTTYPEID17 and MAXAGE_100 among them.
            double Maximum_Value = 0;
            int One = 0;
            double OneOne = 0;
            double Zero = 0;
            int Zero2 = 0;
            int Negative_One = 0;
            double Negative_One_Decimal = 0;
            string CHECKED = string.Empty;
            string UNCHECKED = string.Empty;
            bool TRUE = false;
            bool FALSE = false;
            string ALBERTA = string.Empty;
            string QUEBEC = string.Empty;
            int PAYMENTFREQ_ONE = 0;
            int PAYMENTMODE_ANNUAL = 0;
            string NA = string.Empty;
            double PI = 0;
            int DURATION = 0;
            string SSPPL_EFFDATEID1 = string.Empty;
            string SSPPL_EFFDATEID2 = string.Empty;
            string SEGMENTTYPEID1 = string.Empty;
            string SEGMENTTYPEID2 = string.Empty;
            string SEGMENTTYPEID3 = string.Empty;
            string SEGMENTTYPEID4 = string.Empty;
            string SEGMENTTYPEID5 = string.Empty;
            string SEGMENTTYPEID6 = string.Empty;
            string SEGMENTTYPEID7 = string.Empty;
            string SEGMENTTYPEID8 = string.Empty;
            string SEGMENTTYPEID9 = string.Empty;
            string SEGMENTTYPEID10 = string.Empty;
            string SEGMENTTYPEID11 = string.Empty;
            string SEGMENTTYPEID12 = string.Empty;
            string SEGMENTTYPEID13 = string.Empty;
            string SEGMENTTYPEID14 = string.Empty;
            string SEGMENTTYPEID15 = string.Empty;
            string SEGMENTTYPEID16 = string.Empty;
            string SEGMENTTYPEID17 = string.Empty;
            string SEGMENTTYPEID18 = string.Empty;
            int MAXAGE_100 = 0;
            int MAXAGE_85 = 0;
            int MAXAGE_70 = 0;
            int MAXAGE_70_DUP1 = 0;
            int MAXAGE_20 = 0;
            int MAXAGE_55 = 0;
            int MAXAGE_10 = 0;
            int MAXAGE_60 = 0;
            int MAXAGE_60_DUP1 = 0;
            int MAXAGE_70_DUP2 = 0;
            int MAXAGE_70_DUP3 = 0;
            int MAXAGE_25 = 0;
            int MAXAGE_17 = 0;
            int MAXAGE_18 = 0;
            int MAXAGE_16 = 0;
            int MAXAGE_9 = 0;
            double INFLATIONRATE = 0;
            int DURATION_COSYEARS = 0;
            double SP_INFLATION = 0;
            string MORTALITYTABLE_ID2 = string.Empty;
            string MORTALITYTABLE_ID3 = string.Empty;
            string MORTALITYTABLE_ID4 = string.Empty;
            string JAAGE2 = string.Empty;
            string JAGENDER2 = string.Empty;
            string JATOBACCO2 = string.Empty;
            string JASMOKER2 = string.Empty;
            string JASMOKER2_DUP1 = string.Empty;
            string JASMOKER2_DUP2 = string.Empty;
            string RESTRICTION_GROUP_NAME1 = string.Empty;
            string RESTRICTION_GROUP_NAME2 = string.Empty;
            string RESTRICTION_GROUP_NAME3 = string.Empty;
            string RESTRICTION_GROUP_NAME4 = string.Empty;
            string RESTRICTION_GROUP_NAME5 = string.Empty;
            string RESTRICTION_GROUP_NAME6 = string.Empty;
            string RESTRICTION_GROUP_NAME7 = string.Empty;
            string RESTRICTION_GROUP_NAME8 = string.Empty;
            string RESTRICTION_GROUP_NAME9 = string.Empty;
            string RESTRICTION_GROUP_NAME10 = string.Empty;
            string DEFAULT_SIGNIFICANT_BENEFIT_PERCENT = string.Empty;
            string GROUP_LIMIT_COVERAGE = string.Empty;
            string GROUP_LIMIT_COVERAGE2 = string.Empty;
            string BASE_MINIMUM_DEATH_BENEFIT = string.Empty;
            string BASE_LIMPAY10 = string.Empty;
            string BASE_MINIMUM_DEATH_BENEFIT_DUP1 = string.Empty;
            string BASE_LIMPAY15 = string.Empty;
            string BASE_MINIMUM_DEATH_BENEFIT_DUP2 = string.Empty;
            string BASE_LIMPAY20 = string.Empty;
            string BASE_MINIMUM_DEATH_BENEFIT_DUP3 = string.Empty;
            double MAX_NET_AMOUNT_AT_RISK_PERCENT = 0;
            string PRODUCT_BASE_LIMPAY10 = string.Empty;
            string PRODUCT_BASE_LIMPAY15 = string.Empty;
            string PRODUCT_BASE_LIMPAY20 = string.Empty;
            string PRODUCT_BASE_YRT100 = string.Empty;
            string PRODUCT_ANCHOR = string.Empty;
            string ISSUE_STATE1 = string.Empty;
            string ISSUE_STATE2 = string.Empty;
            string ISSUE_STATE3 = string.Empty;
            string OPTION_ID1 = string.Empty;
            string OPTION_ID2 = string.Empty;
            string UNSURE_RATE1 = string.Empty;
            // Holds the value that is returned; the two branches on SegmentLivesType below are
            // exact opposites, so one of them always assigns it.
            double unsure_null = 0;
            Dictionary<string,object> segmentData = new Dictionary<string, object>();
            int paidUpMaximumAge = 0;
            int mortalityUpdateYears = 0;
            string mortalityTableID = string.Empty;
            Dictionary<string,object> tableMap1 = new Dictionary<string, object>();
            Dictionary<string,object> tableMap2 = new Dictionary<string, object>();
            string mortalityTable = string.Empty;
            string jMortFactor = string.Empty;
            double lifeOneSmokerMort = 0;
            double lifeTwoSmokerMort = 0;
            // Per-year mortality rates per thousand for each life, indexed by policy year from 0.
            // They are replaced by zero-filled lists of the projection length before the
            // rate-array function fills them.
            List<double?> lifeOneMorts = new List<double?>();
            List<double?> lifeTwoMorts = new List<double?>();
            // The rated lists begin empty and are only sized inside the rated branch, directly
            // before their values are computed.
            List<double?> lifeOneRatedMorts = new List<double?>();
            List<double?> lifeTwoRatedMorts = new List<double?>();
            double lifeOneSurvivalProb = 0;
            double lifeTwoSurvivalProb = 0;
            double lifeOneRatedSurvivalProb = 0;
            double lifeTwoRatedSurvivalProb = 0;
            double jointDeathProb = 0;
            double jointRatedDeathProb = 0;
            double jointSurvivalProb = 0;
            double lastSurvivalProb = 0;
            double jointRatedSurvivalProb = 0;
            double lastRatedSurvivalProb = 0;
            double annuityTotal = 0;
            double ratedAnnuityTotal = 0;
            double insuranceTotal = 0;
            double ratedInsuranceTotal = 0;
            double discountFactor = 0;
            int COIDuration = 0;
            double spareTotal = 0;
            int policyDuration = 0;
            int policyDurationMnYears = 0;
            double lifeOneMort = 0;
            double lifeTwoMort = 0;
            double lifeOneRatedMort = 0;
            double lifeTwoRatedMort = 0;
            int lifeOneAttainedAge = 0;
            int lifeTwoAttainedAge = 0;
            // Per-year snapshots of the running probabilities and totals, indexed by policy year;
            // the last entries of the four totals lists feed the premium comparison.
            List<double?> lifeOneSurvivalProbs = new List<double?>();
            List<double?> lifeTwoSurvivalProbs = new List<double?>();
            List<double?> jointSurvivalProbs = new List<double?>();
            List<double?> lastSurvivalProbs = new List<double?>();
            List<double?> jointDeathProbs = new List<double?>();
            List<double?> jointRatedDeathProbs = new List<double?>();
            List<double?> lifeOneRatedSurvivalProbs = new List<double?>();
            List<double?> lifeTwoRatedSurvivalProbs = new List<double?>();
            List<double?> jointRatedSurvivalProbs = new List<double?>();
            List<double?> lastRatedSurvivalProbs = new List<double?>();
            List<double?> annuityTotals = new List<double?>();
            List<double?> ratedAnnuityTotals = new List<double?>();
            List<double?> insuranceTotals = new List<double?>();
            List<double?> ratedInsuranceTotals = new List<double?>();
            double standardInsurance = 0;
            double ratedInsurance = 0;
            double standardAnnuity = 0;
            double ratedAnnuity = 0;
            double standardPremium = 0;
            double ratedPremium = 0;

            // Named constants are set through AsHelper conversions or Convert.ToString.
            // SEGMENTTYPEID14 to SEGMENTTYPEID17 hold "01", "03", "02" and "04" and select the
            // lives-type branches below, and MAXAGE_100 is the attained-age cap.
            Maximum_Value = AsHelper.ToDouble(999999999999);
            // One is added to a policy-year index to get the end-of-year count; OneOne is the
            // rating threshold and the amount subtracted from ratios and ratings.
            One = AsHelper.ToInt(1);
            OneOne = AsHelper.ToDouble(1);
            Zero = AsHelper.ToDouble(0);
            Zero2 = AsHelper.ToInt(0);
            Negative_One = AsHelper.ToInt(-1);
            Negative_One_Decimal = AsHelper.ToDouble(-1d);
            CHECKED = Convert.ToString("CHECKED");
            UNCHECKED = Convert.ToString("UNCHECKED");
            TRUE = AsHelper.ToBool(true);
            FALSE = AsHelper.ToBool(false);
            ALBERTA = Convert.ToString("01");
            QUEBEC = Convert.ToString("00");
            PAYMENTFREQ_ONE = AsHelper.ToInt(1);
            PAYMENTMODE_ANNUAL = AsHelper.ToInt(0);
            NA = Convert.ToString("NA");
            PI = AsHelper.ToDouble(3.141592);
            DURATION = AsHelper.ToInt(2);
            SSPPL_EFFDATEID1 = Convert.ToString("01");
            SSPPL_EFFDATEID2 = Convert.ToString("02");
            SEGMENTTYPEID1 = Convert.ToString("01");
            SEGMENTTYPEID2 = Convert.ToString("03");
            SEGMENTTYPEID3 = Convert.ToString("01");
            SEGMENTTYPEID4 = Convert.ToString("12");
            SEGMENTTYPEID5 = Convert.ToString("99");
            SEGMENTTYPEID6 = Convert.ToString("T10");
            SEGMENTTYPEID7 = Convert.ToString("T10RPB");
            SEGMENTTYPEID8 = Convert.ToString("T15");
            SEGMENTTYPEID9 = Convert.ToString("T20");
            SEGMENTTYPEID10 = Convert.ToString("T30");
            SEGMENTTYPEID11 = Convert.ToString("01");
            SEGMENTTYPEID12 = Convert.ToString("02");
            SEGMENTTYPEID13 = Convert.ToString("03");
            SEGMENTTYPEID14 = Convert.ToString("01");
            SEGMENTTYPEID15 = Convert.ToString("03");
            SEGMENTTYPEID16 = Convert.ToString("02");
            SEGMENTTYPEID17 = Convert.ToString("04");
            SEGMENTTYPEID18 = Convert.ToString("00");
            MAXAGE_100 = AsHelper.ToInt(100);
            MAXAGE_85 = AsHelper.ToInt(85);
            MAXAGE_70 = AsHelper.ToInt(70);
            MAXAGE_70_DUP1 = AsHelper.ToInt(70);
            MAXAGE_20 = AsHelper.ToInt(20);
            MAXAGE_55 = AsHelper.ToInt(55);
            MAXAGE_10 = AsHelper.ToInt(10);
            MAXAGE_60 = AsHelper.ToInt(60);
            MAXAGE_60_DUP1 = AsHelper.ToInt(60);
            MAXAGE_70_DUP2 = AsHelper.ToInt(70);
            MAXAGE_70_DUP3 = AsHelper.ToInt(70);
            MAXAGE_25 = AsHelper.ToInt(25);
            MAXAGE_17 = AsHelper.ToInt(17);
            MAXAGE_18 = AsHelper.ToInt(18);
            MAXAGE_16 = AsHelper.ToInt(16);
            MAXAGE_9 = AsHelper.ToInt(9);
            INFLATIONRATE = AsHelper.ToDouble(1.035);
            DURATION_COSYEARS = AsHelper.ToInt(8);
            SP_INFLATION = AsHelper.ToDouble(0.09);
            MORTALITYTABLE_ID2 = Convert.ToString("37");
            MORTALITYTABLE_ID3 = Convert.ToString("01");
            MORTALITYTABLE_ID4 = Convert.ToString("35");
            JAAGE2 = Convert.ToString("20");
            JAGENDER2 = Convert.ToString("07");
            JATOBACCO2 = Convert.ToString("00");
            JASMOKER2 = Convert.ToString("01");
            JASMOKER2_DUP1 = Convert.ToString("02");
            JASMOKER2_DUP2 = Convert.ToString("00");
            RESTRICTION_GROUP_NAME1 = Convert.ToString("01");
            RESTRICTION_GROUP_NAME2 = Convert.ToString("02");
            RESTRICTION_GROUP_NAME3 = Convert.ToString("00");
            RESTRICTION_GROUP_NAME4 = Convert.ToString("04");
            RESTRICTION_GROUP_NAME5 = Convert.ToString("71");
            RESTRICTION_GROUP_NAME6 = Convert.ToString("34");
            RESTRICTION_GROUP_NAME7 = Convert.ToString("01");
            RESTRICTION_GROUP_NAME8 = Convert.ToString("02");
            RESTRICTION_GROUP_NAME9 = Convert.ToString("03");
            RESTRICTION_GROUP_NAME10 = Convert.ToString("04");
            DEFAULT_SIGNIFICANT_BENEFIT_PERCENT = Convert.ToString("04");
            GROUP_LIMIT_COVERAGE = Convert.ToString("22");
            GROUP_LIMIT_COVERAGE2 = Convert.ToString("34");
            BASE_MINIMUM_DEATH_BENEFIT = Convert.ToString("75");
            BASE_LIMPAY10 = Convert.ToString("76");
            BASE_MINIMUM_DEATH_BENEFIT_DUP1 = Convert.ToString("77");
            BASE_LIMPAY15 = Convert.ToString("78");
            BASE_MINIMUM_DEATH_BENEFIT_DUP2 = Convert.ToString("08");
            BASE_LIMPAY20 = Convert.ToString("80");
            BASE_MINIMUM_DEATH_BENEFIT_DUP3 = Convert.ToString("71");
            MAX_NET_AMOUNT_AT_RISK_PERCENT = AsHelper.ToDouble(100.0);
            PRODUCT_BASE_LIMPAY10 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
            PRODUCT_BASE_LIMPAY15 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
            PRODUCT_BASE_LIMPAY20 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
            PRODUCT_BASE_YRT100 = Convert.ToString("SLF_SSPPL_BASE_YRT100");
            PRODUCT_ANCHOR = Convert.ToString("ANCHOR");
            MAX_NET_AMOUNT_AT_RISK_PERCENT = AsHelper.ToDouble(100.0);
            ISSUE_STATE1 = Convert.ToString("01");
            ISSUE_STATE2 = Convert.ToString("02");
            ISSUE_STATE3 = Convert.ToString("03");
            OPTION_ID1 = Convert.ToString("01");
            OPTION_ID2 = Convert.ToString("02");
            UNSURE_RATE1 = Convert.ToString("1618");
            // Lives type "01" skips all mortality work. The result is the first life's rating less
            // one, so a rating of 1.75 returns 0.75, and every Life2 input is ignored.
            if (( SegmentLivesType == SEGMENTTYPEID14 )) 
            {
                unsure_null = (System.Double) ((System.Double) ( Life1_MortalityRating - OneOne ));
            }
            // Every other lives type starts from a zero result. That zero is returned unchanged
            // when neither rating exceeds 1.0; for example, ratings of 1.0 and 0.8 give 0.
            if (( SegmentLivesType != SEGMENTTYPEID14 )) 
            {
                unsure_null = (System.Double) Zero;
                // Only a rating above one on either life starts the premium comparison. A life
                // whose rating is exactly one still adds its standard mortality to both the
                // standard and the rated basis.
                if (( ( ( Life1_MortalityRating > OneOne ) ) || ( ( Life2_MortalityRating > OneOne ) ) )) 
                {
                    // The segment rules for SegmentShortName supply both the paid-up maximum age
                    // read next and the COI duration read before the yearly loop.
                    segmentData = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
                    paidUpMaximumAge = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentData, "PaidUpMaximumAgeFromMap"));
                    // Number of projected policy years: a paid-up age of 100 and an effective
                    // issue age of 45 give 55. Every per-year list below is sized with it, the
                    // loop runs that many passes, and its value minus one indexes the final
                    // totals.
                    mortalityUpdateYears = paidUpMaximumAge - SegmentEffIssueAge;
                    mortalityTableID = Convert.ToString("SLF_PAR_MORT");
                    // Parameterised query for life one: the shared table description plus this
                    // life's gender and tobacco basis select its rows.
                    SqlParameter[] parameters1 = new SqlParameter[]{
													new SqlParameter("MortalityTableDescription", mortalityTableID),
													new SqlParameter("Life1_Gender", Life1_Gender),
													new SqlParameter("Life1_TobaccoPremiumBasis", Life1_TobaccoPremiumBasis)
												};

                    // The map's key joins RateDescription, Criteria3 and IntegerCriteria with
                    // underscores, and its value is Rate. The same statement line also builds life
                    // two's parameters, which differ only in gender and tobacco basis.
                    tableMap1 = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Life1_Gender AND Criteria2 = @Life1_TobaccoPremiumBasis", parameters1);SqlParameter[] parameters2 = new SqlParameter[]{
													new SqlParameter("MortalityTableDescription", mortalityTableID),
													new SqlParameter("Life2_Gender", Life2_Gender),
													new SqlParameter("Life2_TobaccoPremiumBasis", Life2_TobaccoPremiumBasis)
												};

                    // Second map, built the same way for life two's gender and tobacco basis.
                    tableMap2 = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Life2_Gender AND Criteria2 = @Life2_TobaccoPremiumBasis", parameters2);
                    // The list is pre-filled with zeros to the projection length and passed by
                    // ref. Whatever the rate-array function writes into it, or assigns to it, is
                    // what the rest of the method reads as life one's mortality.
                    lifeOneMorts = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    lifeOneMorts.AddRange(Enumerable.Repeat<double?>(Convert.ToDouble(Zero), AsHelper.ToInt(mortalityUpdateYears)));
                    // The returned string goes to mortalityTable and is replaced by the second
                    // call's result; the mortality values come back through the ref list.
                    mortalityTable = (System.String) Function_WLIllustrationCalcMortalityRateArray.Execute(
                        illusCtx, 
						mortalityTableID,  
						mortalityUpdateYears,  
						Life1_Age,  
						tableMap1,
						ref lifeOneMorts
					);
                    // Life two gets its own zero-filled list and the same call, made with
                    // Life2_Age and tableMap2.
                    lifeTwoMorts = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    lifeTwoMorts.AddRange(Enumerable.Repeat<double?>(Convert.ToDouble(Zero), AsHelper.ToInt(mortalityUpdateYears)));
                    mortalityTable = (System.String) Function_WLIllustrationCalcMortalityRateArray.Execute(
                        illusCtx, 
						mortalityTableID,  
						mortalityUpdateYears,  
						Life2_Age,  
						tableMap2,
						ref lifeTwoMorts
					);
                    // Both factor lookups use this rate name with product SPAR and duration 0;
                    // only the gender and tobacco basis change from one life to the other.
                    jMortFactor = Convert.ToString("SLF_WL_MORT_FACTOR");
                    String product = Convert.ToString("SPAR");

                    // The effective date is passed as both dates of the request.
                    // IllustrationEffectiveDate.Value throws InvalidOperationException when the
                    // date is null. The using block disposes each request once its rate has been
                    // read.
                    using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(jMortFactor, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        request.RateCriteria.SetCriteriaFromMapping("Gender", Life1_Gender);
                        request.RateCriteria.SetCriteriaFromMapping("Tobacco", Life1_TobaccoPremiumBasis);
                        request.RateCriteria.SetCriteriaFromMapping("Product", product);
                        request.RateCriteria.SetCriteriaFromMapping("Duration", Zero2);
                        // lifeOneSmokerMort becomes the multiplier applied to every year of life
                        // one's mortality.
                        lifeOneSmokerMort = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
                    }
                    // Same request shape for life two, giving lifeTwoSmokerMort.
                    using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(jMortFactor, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        request.RateCriteria.SetCriteriaFromMapping("Gender", Life2_Gender);
                        request.RateCriteria.SetCriteriaFromMapping("Tobacco", Life2_TobaccoPremiumBasis);
                        request.RateCriteria.SetCriteriaFromMapping("Product", product);
                        request.RateCriteria.SetCriteriaFromMapping("Duration", Zero2);
                        lifeTwoSmokerMort = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
                    }
                    // The factor is applied before the rated lists are built, so both the standard
                    // and the rated basis include it. A table rate of 4.0 with a factor of 1.2
                    // becomes 4.8.
                    AsHelper.Resize(ref lifeOneMorts, AsHelper.GetMinLength(lifeOneMorts));
                    for (int _lifeOneMorts = 0; _lifeOneMorts < (int) lifeOneMorts.Count(); _lifeOneMorts++) { lifeOneMorts[_lifeOneMorts] = (System.Double) ((System.Double) ( ((System.Double) lifeOneMorts[_lifeOneMorts]) * ((System.Double) lifeOneSmokerMort))); }
                    // Life two's rates are scaled by its own factor in the same way.
                    AsHelper.Resize(ref lifeTwoMorts, AsHelper.GetMinLength(lifeTwoMorts));
                    for (int _lifeTwoMorts = 0; _lifeTwoMorts < (int) lifeTwoMorts.Count(); _lifeTwoMorts++) { lifeTwoMorts[_lifeTwoMorts] = (System.Double) ((System.Double) ( ((System.Double) lifeTwoMorts[_lifeTwoMorts]) * ((System.Double) lifeTwoSmokerMort))); }
                    // lifeOneRatedMorts is still empty here, so it is sized from lifeOneMorts
                    // first, because the loop runs to its own Count. Each rated rate is the scaled
                    // rate times Life1_MortalityRating, capped at 1000 per thousand. For example,
                    // 400 with a rating of 3 gives 1200, which is capped to 1000 and makes that
                    // year's survival factor zero.
                    AsHelper.Resize(ref lifeOneRatedMorts, AsHelper.GetMinLength(lifeOneMorts));
                    for (int _lifeOneRatedMorts = 0; _lifeOneRatedMorts < (int) lifeOneRatedMorts.Count(); _lifeOneRatedMorts++) { lifeOneRatedMorts[_lifeOneRatedMorts] = (System.Double) AsHelper.MinOf(1000d, ((System.Double) lifeOneMorts[_lifeOneRatedMorts]) * Life1_MortalityRating); }
                    // Life two's rated rates use Life2_MortalityRating and the same 1000 cap.
                    AsHelper.Resize(ref lifeTwoRatedMorts, AsHelper.GetMinLength(lifeTwoMorts));
                    for (int _lifeTwoRatedMorts = 0; _lifeTwoRatedMorts < (int) lifeTwoRatedMorts.Count(); _lifeTwoRatedMorts++) { lifeTwoRatedMorts[_lifeTwoRatedMorts] = (System.Double) AsHelper.MinOf(1000d, ((System.Double) lifeTwoMorts[_lifeTwoRatedMorts]) * Life2_MortalityRating); }
                    // Zero-filled per-year storage of the projection length, so the loop can
                    // assign by index without growing the lists.
                    lifeOneSurvivalProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    lifeOneSurvivalProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    lifeTwoSurvivalProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    lifeTwoSurvivalProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    lifeOneRatedSurvivalProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    lifeOneRatedSurvivalProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    lifeTwoRatedSurvivalProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    lifeTwoRatedSurvivalProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    jointDeathProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    jointDeathProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    jointRatedDeathProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    jointRatedDeathProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    jointSurvivalProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    jointSurvivalProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    lastSurvivalProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    lastSurvivalProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    jointRatedSurvivalProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    jointRatedSurvivalProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    annuityTotals = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    annuityTotals.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    ratedAnnuityTotals = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    ratedAnnuityTotals.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    insuranceTotals = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    insuranceTotals.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    ratedInsuranceTotals = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    ratedInsuranceTotals.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    lastRatedSurvivalProbs = new List<double?>(AsHelper.ToInt(mortalityUpdateYears));
                    lastRatedSurvivalProbs.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(mortalityUpdateYears)));
                    // Running values are reset before the loop. Values that a lives type's
                    // branches never set stay at these zeros, such as the individual survivals
                    // under type "03", or the death probability for types other than "02", "03"
                    // and "04".
                    lifeOneSurvivalProb = Zero;
                    lifeTwoSurvivalProb = Zero;
                    lifeOneRatedSurvivalProb = Zero;
                    lifeTwoRatedSurvivalProb = Zero;
                    jointDeathProb = Zero;
                    jointRatedDeathProb = Zero;
                    jointSurvivalProb = Zero;
                    lastSurvivalProb = Zero;
                    jointRatedSurvivalProb = Zero;
                    lastRatedSurvivalProb = Zero;
                    annuityTotal = Zero;
                    ratedAnnuityTotal = Zero;
                    insuranceTotal = Zero;
                    ratedInsuranceTotal = Zero;
                    // Per-year discount multiplier. The value for policy year t is discounted by
                    // its (t+1)th power, for example about 0.9518 in the second year.
                    discountFactor = 0.9756097560975611;
                    // COIDuration limits which years feed the annuity. A year counts only while
                    // policy year plus one is below it, so a COIDuration of 10 adds years 1 to 9
                    // on top of the leading 1.
                    COIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentData, "COIDurationFromMap"));
                    spareTotal = Zero;
                    // Each pass handles one policy year in a fixed order: individual survivals,
                    // then the death probability for the lives type, then the survival used by the
                    // annuity, then the discounted sums. The order matters because the death
                    // formulas read the current individual survivals but the previous pass's joint
                    // or last-survivor values, before those are overwritten further down.
                    for (int counter = 0; counter < mortalityUpdateYears; counter++)
                    {
                        policyDuration = counter;
                        policyDurationMnYears = policyDuration + One;
                        // This policy year's per-thousand rates, read from the scaled lists and
                        // from the rated lists built above.
                        lifeOneMort = AsHelper.ToDouble(AsHelper.ItemAtIndex(lifeOneMorts, policyDuration));
                        lifeTwoMort = AsHelper.ToDouble(AsHelper.ItemAtIndex(lifeTwoMorts, policyDuration));
                        lifeOneRatedMort = AsHelper.ToDouble(AsHelper.ItemAtIndex(lifeOneRatedMorts, policyDuration));
                        lifeTwoRatedMort = AsHelper.ToDouble(AsHelper.ItemAtIndex(lifeTwoRatedMorts, policyDuration));
                        // Attained age at the end of the policy year: issue age 60 in policy year
                        // 0 gives 61.
                        lifeOneAttainedAge = policyDurationMnYears + Life1_Age;
                        lifeTwoAttainedAge = policyDurationMnYears + Life2_Age;
                        // Individual survival is tracked for every lives type except "03"; under
                        // "03" these values stay zero and only the joint product is used.
                        if (SegmentLivesType != SEGMENTTYPEID15)
                        {
                            if (policyDuration == Zero2)
                            {
                                // Rates are per thousand, so a rate of 5.0 gives a one-year
                                // survival of 0.995. Year 0 starts the products, and later years
                                // multiply into them.
                                lifeOneSurvivalProb = 1d - lifeOneMort / 1000d;
                                lifeOneRatedSurvivalProb = 1d - lifeOneRatedMort / 1000d;
                                lifeTwoSurvivalProb = 1d - lifeTwoMort / 1000d;
                                lifeTwoRatedSurvivalProb = 1d - lifeTwoRatedMort / 1000d;
                            }
                            if (policyDuration > Zero2)
                            {
                                lifeOneSurvivalProb *= 1d - lifeOneMort / 1000d;
                                lifeTwoSurvivalProb *= 1d - lifeTwoMort / 1000d;
                                lifeOneRatedSurvivalProb *= 1d - lifeOneRatedMort / 1000d;
                                lifeTwoRatedSurvivalProb *= 1d - lifeTwoRatedMort / 1000d;
                            }
                            // Past attained age 100 a life's survival is forced to zero. Because
                            // later years multiply into it, it stays zero; issue age 95 reaches
                            // 101 in policy year 5.
                            if (lifeOneAttainedAge > MAXAGE_100)
                            {
                                lifeOneSurvivalProb = Zero;
                                lifeOneRatedSurvivalProb = Zero;
                            }
                            if (lifeTwoAttainedAge > MAXAGE_100)
                            {
                                lifeTwoSurvivalProb = Zero;
                                lifeTwoRatedSurvivalProb = Zero;
                            }
                        }
                        // Type "03" measures the first death. The death probability is the chance
                        // that at least one life dies in the year. In year 0, rates of 5 and 10
                        // give 1 - 0.995 * 0.99 = 0.01495.
                        if (SegmentLivesType == SEGMENTTYPEID15)
                        {
                            if (policyDuration == Zero2)
                            {
                                jointDeathProb = 1d - (1d - lifeOneMort / 1000d) * (1d - lifeTwoMort / 1000d);
                                jointRatedDeathProb = 1d - (1d - lifeOneRatedMort / 1000d) * (1d - lifeTwoRatedMort / 1000d);
                            }
                            if (policyDuration > Zero2)
                            {
                                // In later years jointSurvivalProb still holds the previous year's
                                // both-alive probability, because it is updated further down, so
                                // the one-year first-death chance is weighted by the chance both
                                // reached this year.
                                jointDeathProb = jointSurvivalProb * (1d - (1d - lifeOneMort / 1000d) * (1d - lifeTwoMort / 1000d));
                                jointRatedDeathProb = jointRatedSurvivalProb * (1d - (1d - lifeOneRatedMort / 1000d) * (1d - lifeTwoRatedMort / 1000d));
                            }
                        }
                        // Type "02" measures the last death. In year 0 the expression reduces to
                        // (1 - S1) * (1 - S2), the chance that both lives die in the first year.
                        if (SegmentLivesType == SEGMENTTYPEID16)
                        {
                            if (policyDuration == Zero2)
                            {
                                jointDeathProb = 1d - (1d - (1d - lifeOneSurvivalProb) * (1d - lifeTwoSurvivalProb));
                                jointRatedDeathProb = 1d - (1d - (1d - lifeOneRatedSurvivalProb) * (1d - lifeTwoRatedSurvivalProb));
                            }
                            if (policyDuration > Zero2)
                            {
                                // Here jointSurvivalProb still holds last year's 1 - (1 - S1)(1 -
                                // S2), which is set below for type "02". Since (1 - X / p) * p
                                // equals p - X, the result is the fall in that last-survivor
                                // probability over the year. The zero checks stop a division by
                                // zero once both survivals have reached zero.
                                if (jointSurvivalProb > Zero)
                                    jointDeathProb = (1d - (1d - (1d - lifeOneSurvivalProb) * (1d - lifeTwoSurvivalProb)) / jointSurvivalProb) * jointSurvivalProb;
                                if (jointSurvivalProb == Zero)
                                    jointDeathProb = Zero;
                                if (jointRatedSurvivalProb > Zero)
                                    jointRatedDeathProb = (1d - (1d - (1d - lifeOneRatedSurvivalProb) * (1d - lifeTwoRatedSurvivalProb)) / jointRatedSurvivalProb) * jointRatedSurvivalProb;
                                if (jointRatedSurvivalProb == Zero)
                                    jointRatedDeathProb = Zero;
                            }
                        }
                        // Type "04" uses the same last-survivor death formula as type "02". It
                        // weighs the formula by lastSurvivalProb, the previous year's 1 - (1 -
                        // S1)(1 - S2), because for this type jointSurvivalProb holds the
                        // both-alive product instead.
                        if (SegmentLivesType == SEGMENTTYPEID17)
                        {
                            if (policyDuration == Zero2)
                            {
                                jointDeathProb = 1d - (1d - (1d - lifeOneSurvivalProb) * (1d - lifeTwoSurvivalProb));
                                jointRatedDeathProb = 1d - (1d - (1d - lifeOneRatedSurvivalProb) * (1d - lifeTwoRatedSurvivalProb));
                            }
                            if (policyDuration > Zero2)
                            {
                                // These unguarded assignments are superseded by the guarded ones
                                // that follow. When lastSurvivalProb is zero, the double division
                                // gives NaN or infinity without throwing, and the next lines then
                                // set the result to Zero.
                                jointDeathProb = (1d - (1d - (1d - lifeOneSurvivalProb) * (1d - lifeTwoSurvivalProb)) / lastSurvivalProb) * lastSurvivalProb;
                                jointRatedDeathProb = (1d - (1d - (1d - lifeOneRatedSurvivalProb) * (1d - lifeTwoRatedSurvivalProb)) / lastRatedSurvivalProb) * lastRatedSurvivalProb;
                                if (lastSurvivalProb > Zero)
                                    jointDeathProb = (1d - (1d - (1d - lifeOneSurvivalProb) * (1d - lifeTwoSurvivalProb)) / lastSurvivalProb) * lastSurvivalProb;
                                if (lastSurvivalProb == Zero)
                                    jointDeathProb = Zero;
                                if (lastRatedSurvivalProb > Zero)
                                    jointRatedDeathProb = (1d - (1d - (1d - lifeOneRatedSurvivalProb) * (1d - lifeTwoRatedSurvivalProb)) / lastRatedSurvivalProb) * lastRatedSurvivalProb;
                                if (lastRatedSurvivalProb == Zero)
                                    jointRatedDeathProb = Zero;
                            }
                        }
                        // For type "02" the survival used by the annuity is the last-survivor
                        // probability, the chance that at least one life is alive at year end.
                        if (SegmentLivesType == SEGMENTTYPEID16)
                        {
                            jointSurvivalProb = 1d - (1d - lifeOneSurvivalProb) * (1d - lifeTwoSurvivalProb);
                            jointRatedSurvivalProb = 1d - (1d - lifeOneRatedSurvivalProb) * (1d - lifeTwoRatedSurvivalProb);
                        }
                        // For every other lives type it is the both-alive product of one-year
                        // survivals, compounded from year 0; for example 0.995 * 0.99 = 0.98505
                        // after the first year.
                        if (SegmentLivesType != SEGMENTTYPEID16)
                        {
                            if (policyDuration == Zero2)
                            {
                                jointSurvivalProb = (1d - lifeOneMort / 1000d) * (1d - lifeTwoMort / 1000d);
                                jointRatedSurvivalProb = (1d - lifeOneRatedMort / 1000d) * (1d - lifeTwoRatedMort / 1000d);
                            }
                            if (policyDuration > Zero2)
                            {
                                jointSurvivalProb = jointSurvivalProb * (1d - lifeOneMort / 1000d) * (1d - lifeTwoMort / 1000d);
                                jointRatedSurvivalProb = jointRatedSurvivalProb * (1d - lifeOneRatedMort / 1000d) * (1d - lifeTwoRatedMort / 1000d);
                            }
                        }
                        // Type "04" also keeps the last-survivor probability apart from the
                        // both-alive product; the next pass reads it as the weight in the death
                        // formula.
                        if (SegmentLivesType == SEGMENTTYPEID17)
                        {
                            lastSurvivalProb = 1d - (1d - lifeOneSurvivalProb) * (1d - lifeTwoSurvivalProb);
                            lastRatedSurvivalProb = 1d - (1d - lifeOneRatedSurvivalProb) * (1d - lifeTwoRatedSurvivalProb);
                        }
                        policyDurationMnYears = policyDuration + One;
                        // Year 0 adds a leading 1 to the first discounted survival, so a survival
                        // of 0.99 gives 1 + 0.99 * 0.9756, about 1.9659. If COIDuration is 1 or
                        // less this block never runs and both annuity totals keep their reset
                        // zero.
                        if (policyDurationMnYears < COIDuration)
                        {
                            if (policyDuration == Zero2)
                            {
                                annuityTotal = 1d + jointSurvivalProb * AsHelper.Pow(discountFactor, (double) policyDurationMnYears);
                                ratedAnnuityTotal = 1d + jointRatedSurvivalProb * AsHelper.Pow(discountFactor, (double) policyDurationMnYears);
                            }
                            if (policyDuration > Zero2)
                            {
                                annuityTotal += jointSurvivalProb * AsHelper.Pow(discountFactor, (double) policyDurationMnYears);
                                ratedAnnuityTotal += jointRatedSurvivalProb * AsHelper.Pow(discountFactor, (double) policyDurationMnYears);
                            }
                        }
                        // Insurance discounts each year's death probability to the end of that
                        // year. It is summed over all projected years, regardless of COIDuration.
                        if (policyDuration == Zero2)
                        {
                            insuranceTotal = jointDeathProb * AsHelper.Pow(discountFactor, (double) policyDurationMnYears);
                            ratedInsuranceTotal = jointRatedDeathProb * AsHelper.Pow(discountFactor, (double) policyDurationMnYears);
                        }
                        if (policyDuration > Zero2)
                        {
                            insuranceTotal += jointDeathProb * AsHelper.Pow(discountFactor, (double) policyDurationMnYears);
                            ratedInsuranceTotal += jointRatedDeathProb * AsHelper.Pow(discountFactor, (double) policyDurationMnYears);
                        }
                        // Each running value is stored under its policy year, so index
                        // mortalityUpdateYears - 1 holds the totals after the last pass.
                        lifeOneSurvivalProbs[policyDuration] = lifeOneSurvivalProb;
                        lifeTwoSurvivalProbs[policyDuration] = lifeTwoSurvivalProb;
                        jointSurvivalProbs[policyDuration] = jointSurvivalProb;
                        lastSurvivalProbs[policyDuration] = lastSurvivalProb;
                        jointDeathProbs[policyDuration] = jointDeathProb;
                        jointRatedDeathProbs[policyDuration] = jointRatedDeathProb;
                        lifeOneRatedSurvivalProbs[policyDuration] = lifeOneRatedSurvivalProb;
                        lifeTwoRatedSurvivalProbs[policyDuration] = lifeTwoRatedSurvivalProb;
                        jointRatedSurvivalProbs[policyDuration] = jointRatedSurvivalProb;
                        lastRatedSurvivalProbs[policyDuration] = lastRatedSurvivalProb;
                        annuityTotals[policyDuration] = annuityTotal;
                        ratedAnnuityTotals[policyDuration] = ratedAnnuityTotal;
                        insuranceTotals[policyDuration] = insuranceTotal;
                        ratedInsuranceTotals[policyDuration] = ratedInsuranceTotal;
                    }
                    // The last entries hold the insurance and annuity totals over all projected
                    // years.
                    standardInsurance = AsHelper.ToDouble(AsHelper.ItemAtIndex(insuranceTotals, mortalityUpdateYears - 1));
                    ratedInsurance = AsHelper.ToDouble(AsHelper.ItemAtIndex(ratedInsuranceTotals, mortalityUpdateYears - 1));
                    standardAnnuity = AsHelper.ToDouble(AsHelper.ItemAtIndex(annuityTotals, mortalityUpdateYears - 1));
                    ratedAnnuity = AsHelper.ToDouble(AsHelper.ItemAtIndex(ratedAnnuityTotals, mortalityUpdateYears - 1));
                    // Premium per thousand on each basis: insurance of 0.30 and an annuity of 25
                    // give 12.0.
                    standardPremium = standardInsurance * 1000d / standardAnnuity;
                    ratedPremium = ratedInsurance * 1000d / ratedAnnuity;
                    // The result is the rated premium's relative excess, rounded to three
                    // decimals: a rated premium of 18.0 over a standard premium of 12.0 gives 1.5
                    // - 1 = 0.5.
                    unsure_null = AsHelper.ToDouble(AsHelper.Round(ratedPremium / standardPremium - OneOne, 3));
                }
            }
            // Returns the extra from whichever branch set it: the type "01" rating excess, zero,
            // or the premium comparison.
            return unsure_null;
        } 

    } 

    

}
