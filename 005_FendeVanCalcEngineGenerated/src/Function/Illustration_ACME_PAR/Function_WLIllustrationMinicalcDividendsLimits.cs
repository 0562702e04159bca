/*
 * Computes the largest enhancement amount and the largest annual and monthly plus-premium payments
 * for an illustration segment, and returns them with the age used for rating in a string-keyed
 * dictionary. Execute first settles the rating inputs: age, gender key, tobacco key and a
 * mortality text. For single-life segments these come straight from life 1; otherwise they come
 * from the joint-age and joint-mortality helper functions. The maximum enhancement is found next,
 * either from a ratio in the segment rules or from a solver function. Only then is the plus
 * premium rated, because the base amount may be reset to total coverage minus that enhancement.
 * Rate tables are read through an IRateCache resolved from the shared Ninject kernel.
 */
#pragma warning disable 414, 1591

using rta = FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no per-call state apart from the two static services; the static Execute holds all the
    /// logic and the explicit interface method forwards to it.
    /// </summary>
    public class Function_WLIllustrationMinicalcDividendsLimits : FendeVan.Engine.Library.Helpers.Interface.Functions.IWLIllustrationMinicalcDividendsLimits
    {
        /// <summary>
        /// Kernel and AsHelper are resolved once, when the type is initialized, and are shared by
        /// every call; the kernel is also used inside Execute to fetch IRateCache for each rate
        /// request.
        /// </summary>
        static readonly Ninject.IKernel N = NinjectKernelHelper.GetKernel();
        static readonly rta.IAsHelper AsHelper = N.Get<rta.IAsHelper>();
        /// <summary>
        /// Results leave only through the returned dictionary keys JointAge,
        /// OUTPUT_MaximumEnhancementAmount, OUTPUT_MaximumAnnualPlusPremiumPayment and
        /// OUTPUT_MaximumMonthlyPlusPremiumPayment. IllustrationEffectiveDate must have a value
        /// whenever a rate table is read (the joint rating branch or the plus premium), since
        /// .Value is taken there and a null date throws InvalidOperationException.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, int Life1_Age, int Life2_Age, string Life1_Gender, string Life2_Gender, string Life1_TobaccoPremiumBasis, string Life2_TobaccoPremiumBasis, string SegmentLivesType, string SegmentShortName, bool FlagEnhancementSelected, bool FlagPlusPremiumSelected, bool FlagUpdateBaseAmount, double Life1_MortalityRating, double Life2_MortalityRating, double BaseInsuranceAmount, double TotalCoverageAmount, double MinCovAmt, double MaxCovAmt, double MinEnhAmt)    // Local Constant declarations
        {
            double LGC_112PLUS = AsHelper.ToDouble(999999999999);
            int LGC_ATTAINED_AGE_AGGREGATOR = AsHelper.ToInt(1);
            // LGC_CAP_100 holds 1, so below it is the baseline for ratings: they are compared with
            // 1, reduced by 1 for single life, and a map ratio is added to 1.
            double LGC_CAP_100 = AsHelper.ToDouble(1);
            double LGC_CAP_0 = AsHelper.ToDouble(0);
            int LGC_MINUS_1 = AsHelper.ToInt(0);
            int LGC_COUNT_MINUS_1 = AsHelper.ToInt(-1);
            double LGC_DOUBLE_MINUS_1 = AsHelper.ToDouble(-1);
            string LGC_CHECKED = Convert.ToString("CHECKED");
            string LGC_UNCHECKED = Convert.ToString("UNCHECKED");
            bool LGC_TRUE = AsHelper.ToBool(true);
            bool LGC_FALSE = AsHelper.ToBool(false);
            string LGC_ANNUAL = Convert.ToString("01");
            string LGC_NONE = Convert.ToString("00");
            int LGC_COUNT_1 = AsHelper.ToInt(1);
            int LGC_ZERO = AsHelper.ToInt(0);
            string LGC_NA = Convert.ToString("NA");
            double LGC_PI = AsHelper.ToDouble(3.141592);
            int LGC_COUNT_2 = AsHelper.ToInt(2);
            string LGC_GENDER_MALE = Convert.ToString("01");
            string LGC_GENDER_FEMALE = Convert.ToString("02");
            string LGC_LIVESTYPE_JOINT1ST = Convert.ToString("01");
            string LGC_LIVESTYPE_SINGLE = Convert.ToString("03");
            string LGC_SMOKERBASIS_UNKNOWN = Convert.ToString("01");
            string LGC_SMOKERBASIS_UNDERWRITTEN = Convert.ToString("12");
            string LGC_SMOKERBASIS_OTHER = Convert.ToString("99");
            string LGC_ENH_MATRPEC = Convert.ToString("T10");
            string LGC_ENH_MATRPEC_RPB = Convert.ToString("T10RPB");
            string LGC_ENH_MATRPEC_L20 = Convert.ToString("T15");
            string LGC_ENH_MATRPEC_L30 = Convert.ToString("T20");
            string LGC_ENH_MATRPEC_T10 = Convert.ToString("T30");
            string LGC_LIVES_SINGLE = Convert.ToString("01");
            string LGC_LIVES_JOINT_FIRST = Convert.ToString("02");
            string LGC_LIVES_JOINT_LAST = Convert.ToString("03");
            string LGC_PRODUCT_LINE_DBF = Convert.ToString("01");
            string LGC_PRODUCT_LINE_UNIVERSAL_LIFE = Convert.ToString("03");
            string LGC_PRODUCT_LINE_VARIABLE_UNIVERSAL_LIFE = Convert.ToString("02");
            string LGC_PRODUCT_LINE_WHOLELIFE = Convert.ToString("04");
            string LGC_PRODUCT_LINE_NONE = Convert.ToString("00");
            int LGC_PERCENT_100 = AsHelper.ToInt(100);
            int LGC_PERCENT_85 = AsHelper.ToInt(85);
            int LGC_PERCENT_70 = AsHelper.ToInt(70);
            int LGC_PERCENT_70_ULM = AsHelper.ToInt(70);
            int LGC_PERCENT_20 = AsHelper.ToInt(20);
            int LGC_PERCENT_55 = AsHelper.ToInt(55);
            int LGC_PERCENT_10 = AsHelper.ToInt(10);
            int LGC_PERCENT_60 = AsHelper.ToInt(60);
            int LGC_PERCENT_60_C = AsHelper.ToInt(60);
            int LGC_PERCENT_70_C = AsHelper.ToInt(70);
            int LGC_PERCENT_70_A = AsHelper.ToInt(70);
            int LGC_PERCENT_25_ULM = AsHelper.ToInt(25);
            int LGC_PERCENT_17_ULM = AsHelper.ToInt(17);
            int LGC_PERCENT_18_ULM = AsHelper.ToInt(18);
            int LGC_PERCENT_16_ULM = AsHelper.ToInt(16);
            int LGC_PERCENT_0 = AsHelper.ToInt(0);
            double LGC_PRESENT_VALUE_RATE_35 = AsHelper.ToDouble(1.035);
            int LGC_TERM_PERIOD_8 = AsHelper.ToInt(8);
            // Holds 0.09; the monthly plus-premium payment is this fraction of the annual payment.
            double LGC_ACCOUNT_VALUE_CHARGE_RATE_09 = AsHelper.ToDouble(.09);
            string BTC_TEMPLATE_KEY_SPECIAL_ISSUE = Convert.ToString("37");
            string BTC_TEMPLATE_KEY_STANDARD_ISSUE = Convert.ToString("01");
            string BTC_TEMPLATE_KEY_BASIC_AGGREGATOR = Convert.ToString("35");
            string BTC_TEMPLATE_KEY_SUPPLEMENTAL_AGGREGATOR = Convert.ToString("20");
            string BTC_SEG_BASIC_GEN_LIFE_BNWL = Convert.ToString("07");
            string BTC_INSTANCE_KEY_PAR_FLT_MAPDIVRESERVEDVDAGDI = Convert.ToString("00");
            string BTC_INSTANCE_KEY_PAR_SLF_MAPDIVRESERVEDVDAGFI = Convert.ToString("01");
            string BTC_INSTANCE_KEY_PAR_SLM_MAPDIVRESERVEDVDAGMI = Convert.ToString("02");
            string BTC_INSTANCE_KEY_PAR_SMF_MAPDIVRESERVEDVDAGBI = Convert.ToString("00");
            string BTC_INSTANCE_KEY_PAR_FMF_MAPDIVRESERVEDVDAGPI = Convert.ToString("01");
            string BTC_INSTANCE_KEY_PAR_SMF_MAPDIVRESERVEDVDAGDI = Convert.ToString("02");
            string BTC_INSTANCE_KEY_PAR_FMF_MAPDIVRESERVEDVDAGMI = Convert.ToString("00");
            string BTC_INSTANCE_KEY_PAR_FMF_MAPDIVRESERVEDVDAGFI = Convert.ToString("04");
            string BTC_INSTANCE_KEY_PAR_ENHACEMENT_TISSUEPREMIUMFLAG = Convert.ToString("71");
            string BTC_INSTANCE_KEY_PAR_ENHACEMENT_TENUREOPTIONFLAG = Convert.ToString("34");
            string BTC_SEG_PAR_1 = Convert.ToString("01");
            string BTC_SEG_PAR_2 = Convert.ToString("02");
            string BTC_SEG_PAR_3 = Convert.ToString("03");
            string BTC_SEG_PAR_4 = Convert.ToString("04");
            string BTC_SEG_COI_04 = Convert.ToString("04");
            string BTC_COIMINMAXSUM_BTCSEG_L = Convert.ToString("22");
            string BTC_COIMINMAXSUM_BTCSEG_M = Convert.ToString("34");
            string BTC_COIMINMAXSUM_BTCSEG_B = Convert.ToString("75");
            string BTC_INSTANCE_KEY_COI_20 = Convert.ToString("76");
            string BTC_INSTANCE_KEY_COI_21 = Convert.ToString("77");
            string BTC_INSTANCE_KEY_COI_24 = Convert.ToString("78");
            string BTC_COI_CODE_08 = Convert.ToString("08");
            string BTC_TEMPLATE_KEY_SPECIAL_ISSUE_GROUP = Convert.ToString("80");
            string BTC_TEMPLATE_KEY_STANDARD_ISSUE_GROUP = Convert.ToString("71");
            double BTC_PERCENTAGE_100 = AsHelper.ToDouble(100.0);
            string BTC_INSTANCE_KEY_AGE_RULE_FLAG_01 = Convert.ToString("01");
            string BTC_INSTANCE_KEY_AGE_RULE_FLAG_02 = Convert.ToString("02");
            string BTC_INSTANCE_KEY_AGE_RULE_FLAG_03 = Convert.ToString("03");
            string BTC_COIAGERULE_BTCAGERULE_A1 = Convert.ToString("01");
            string BTC_COIAGERULE_BTCAGERULE_AA = Convert.ToString("02");
            string BTC_COIAGERULE_BTCAGERULE_AJ = Convert.ToString("03");
            string BTC_COIAGERULE_BTCAGERULE_A4 = Convert.ToString("04");
            string BTC_INSTANCE_KEY_AGE_RULE_01 = Convert.ToString("05");
            string BTC_RATE_OTHPCTNG_YEARS = Convert.ToString("52");
            string BTC_RATE_OTHTABLENG_RATEAGE = Convert.ToString("53");
            string BTC_CVATERMVAL_YEARS = Convert.ToString("520");
            string BTC_CVATERMVAL_RATEAGE = Convert.ToString("530");
            string BTC_RATE_GNDTOBINTYPECOI_Z = Convert.ToString("161");
            string BTC_RATE_GNDTOBINTYPECOI_Y = Convert.ToString("162");
            string BTC_RATE_GNDTOBINTYPECOI_A = Convert.ToString("163");
            string BTC_RATE_GNDTOBINTYPECOI = Convert.ToString("164");
            string BTC_RATE_GNDTOBINTYPECOI_19 = Convert.ToString("1618");
            string BTC_INSTANCE_KEY_BANDPURSUITPRM_8C = Convert.ToString("06");
            string BTC_INSTANCE_KEY_BANDPURSUITPRM_C = Convert.ToString("07");
            string BTC_INSTANCE_KEY_BANDPURSUITPRM_CCB = Convert.ToString("08");
            string BTC_INSTANCE_KEY_BANDPURSUITPRM_CCA = Convert.ToString("09");

            // Initialize Local DataSets, DataTables, DataRows and Objects
            string LegacyCVATInMinicalcLGC = String.Empty;    // Local Variable
            // Set when a joint segment has a rating above 1 and the other life's rating is exactly
            // 1; it postpones the effective mortality calculation to the plus-premium section, so
            // that the band comes from the possibly updated base amount.
            bool lgc_IsRPBCalc_Entered = LGC_FALSE;    // Local Variable
            bool ApplyMaxEnhRatioFromMap = LGC_FALSE;    // Local Variable
            double LGC_mapMaxEnhRatio = LGC_CAP_0;    // Local Variable
            // Starts empty (capacity 0, zero repeated items); only the joint rating lookup fills
            // it, and otherwise the downstream functions receive the empty list.
            List<double?> EnhHUVRatesV = new List<double?>(AsHelper.ToInt(0));    // Local Tabular Variable for Storage of c1 time data read
            EnhHUVRatesV.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));    // Local Tabular Variable Declaration as DOUBLE
            double MaximumEnhancementAmount = LGC_CAP_0;    // Local Variable
            int JointAge = LGC_ZERO;    // Local Variable
            string GenderForRate = String.Empty;    // Local Variable
            string MortalityForRate = String.Empty;    // Local Variable
            double paidups_1 = LGC_CAP_0;    // Local Variable
            // Scratch value: first the single-life rating minus 1, later the effective joint
            // mortality rating returned by the helper.
            double ss_0 = LGC_CAP_0;    // Local Variable
            double TempJointMortalityFactor = LGC_CAP_0;    // Local Variable
            string ImpairmentClassKey = String.Empty;    // Local Variable
            string RateTableKey = String.Empty;    // Local Variable
            double MaximumAnnualPlusPremiumPayment = LGC_CAP_0;    // Local Variable
            double MaximumMonthlyPlusPremiumPayment = LGC_CAP_0;    // Local Variable
            Dictionary<string, object> psbSegmentSpecificRulesDCT;

            // Segment rules are looked up by short name; COITypeFromMap becomes the COIType
            // criterion of both rate lookups below.
            psbSegmentSpecificRulesDCT = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
            LegacyCVATInMinicalcLGC = Convert.ToString(AsHelper.ItemAtIndex(psbSegmentSpecificRulesDCT, "COITypeFromMap"));
            lgc_IsRPBCalc_Entered = LGC_FALSE;
            MaximumEnhancementAmount = LGC_CAP_0;
            JointAge = LGC_ZERO;
            // For a single-life segment every rating input comes from life 1. Example:
            // Life1_MortalityRating 1.5 gives ss_0 = 0.5 and MortalityForRate "50"; a rating of 1
            // gives "0".
            if (SegmentLivesType == LGC_LIVES_SINGLE)
            {
                JointAge = Life1_Age;
                GenderForRate = Life1_Gender;
                ImpairmentClassKey = Life1_TobaccoPremiumBasis;
                ss_0 = Life1_MortalityRating - LGC_CAP_100;
                MortalityForRate = AsHelper.ToText(AsHelper.ToInteger(ss_0 * LGC_PERCENT_100));
            }
            // Written as the negated single-life test, so exactly one of the two blocks runs; for
            // joint segments the age comes from the joint-age function.
            if (SegmentLivesType != LGC_LIVES_SINGLE)
            {
                // Joint segments rate with fixed keys taken from the constants, "01" for gender
                // and "02" for tobacco, instead of either life's own values.
                GenderForRate = BTC_INSTANCE_KEY_PAR_SLF_MAPDIVRESERVEDVDAGFI;
                ImpairmentClassKey = BTC_INSTANCE_KEY_PAR_SMF_MAPDIVRESERVEDVDAGDI;
                JointAge = Function_WLIllustrationGetJointAge.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life1_Gender, Life1_TobaccoPremiumBasis, Life2_Age, Life2_Gender, Life2_TobaccoPremiumBasis, SegmentLivesType);
                // Default mortality text for joint segments; it is replaced only when a rating
                // above 1 is present, either just below or later in the plus-premium section.
                MortalityForRate = Convert.ToString("0");
                if (FlagEnhancementSelected == LGC_TRUE || FlagPlusPremiumSelected == LGC_TRUE)
                {
                    // Joint rating work happens only if an enhancement or a plus premium is
                    // requested and at least one life has a rating above 1; otherwise
                    // TempJointMortalityFactor stays 0 and EnhHUVRatesV stays empty.
                    if (Life1_MortalityRating > LGC_CAP_100 || Life2_MortalityRating > LGC_CAP_100)
                    {
                        // The joint mortality factor is computed once here and reused by the
                        // effective-rating and enhancement-solver calls.
                        TempJointMortalityFactor = Function_WLIllustrationMinicalcJointMortFactor.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, JointAge);
                        RateTableKey = Convert.ToString("SLF_PAR_JOINT_RATING");
                        // The array lookup reads 16 columns, using the attained-age aggregator
                        // value 1, from the row picked by these criteria; the request is disposed
                        // when the using block ends.
                        int Dimension5ColumnCount_3 = AsHelper.ToInt(16);
                        using (FendeVan.Engine.Library.Rate.RateRequest rr_1 = N.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest(RateTableKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                        {
                            rr_1.RateCriteria.SetCriteriaFromMapping("Gender", GenderForRate);
                            rr_1.RateCriteria.SetCriteriaFromMapping("Tobacco", ImpairmentClassKey);
                            rr_1.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
                            rr_1.RateCriteria.SetCriteriaFromMapping("COIType", LegacyCVATInMinicalcLGC);
                            rr_1.RateCriteria.SetCriteriaFromMapping("Age", JointAge);
                            // Replaces the empty list with the array returned by the cache; later
                            // helpers receive this array as EnhHUVRatesV.
                            EnhHUVRatesV = N.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRateArray(rr_1, LGC_ATTAINED_AGE_AGGREGATOR, Dimension5ColumnCount_3);
                        }
                        // Reached only when one rating exceeds 1, so this is true when the other
                        // life's rating is exactly 1, e.g. ratings 1.5 and 1.
                        if (Life1_MortalityRating == LGC_CAP_100 || Life2_MortalityRating == LGC_CAP_100)
                        {
                            lgc_IsRPBCalc_Entered = LGC_TRUE;
                        }
                        // Otherwise the effective rating is computed now, using the band that
                        // BaseInsuranceAmount falls in for segment key "04", and the result feeds
                        // the enhancement solver. The returned value is multiplied by 100 and
                        // turned into text, e.g. 0.4 gives "40".
                        if (lgc_IsRPBCalc_Entered == LGC_FALSE)
                        {
                            string LookUpValue_1 = Function_WLIllustrationGetBand.Execute(illusCtx, BTC_SEG_COI_04, BaseInsuranceAmount);
                            ss_0 = Function_WLIllustrationMinicalcEffMortalityRating.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, LookUpValue_1, JointAge, TempJointMortalityFactor, EnhHUVRatesV);
                            MortalityForRate = AsHelper.ToText(AsHelper.ToInteger(ss_0 * LGC_PERCENT_100));
                        }
                    }
                }
            }
            // Maximum Enhancement Amount Calculation
            if (FlagEnhancementSelected == LGC_TRUE)
            {
                // Rules are read again for the same SegmentShortName and replace the dictionary
                // loaded above.
                psbSegmentSpecificRulesDCT = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
                ApplyMaxEnhRatioFromMap = AsHelper.ToBool(AsHelper.ItemAtIndex(psbSegmentSpecificRulesDCT, "ApplyMaximumEnhancementRatioFromMap"));
                // Ratio path: coverage is split so that the paid-up part times the ratio gives the
                // enhancement. Example: total 100000 and ratio 0.25 give paidups_1 = 80000 and an
                // enhancement of 20000. The MinOf cap keeps the two parts, each rounded to whole
                // units, from exceeding the total.
                if (ApplyMaxEnhRatioFromMap == LGC_TRUE)
                {
                    LGC_mapMaxEnhRatio = AsHelper.ToDouble(AsHelper.ItemAtIndex(psbSegmentSpecificRulesDCT, "MaximumEnhancementRatioFromMap"));
                    paidups_1 = AsHelper.ToDouble(AsHelper.Round(TotalCoverageAmount / (LGC_CAP_100 + LGC_mapMaxEnhRatio), 0));
                    MaximumEnhancementAmount = AsHelper.ToDouble(AsHelper.Round(paidups_1 * LGC_mapMaxEnhRatio, 0));
                    MaximumEnhancementAmount = AsHelper.MinOf(MaximumEnhancementAmount, TotalCoverageAmount - paidups_1);
                }
                // Solver path applies only when total coverage exceeds MinCovAmt; otherwise the
                // enhancement stays 0.
                if (ApplyMaxEnhRatioFromMap == LGC_FALSE)
                {
                    if (TotalCoverageAmount > MinCovAmt)
                    {
                        // The solver receives the rating inputs settled above, including
                        // MortalityForRate, the joint factor and the rate array.
                        MaximumEnhancementAmount = Function_WLIllustrationSolveMaxEnhancement.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, TotalCoverageAmount, JointAge, MortalityForRate, TempJointMortalityFactor, EnhHUVRatesV);
                        // The cap leaves at least MinCovAmt as base coverage, and a result under
                        // MinEnhAmt drops to 0. Example: total 250000, MinCovAmt 100000 and a
                        // solver result of 180000 give 150000; that is kept if MinEnhAmt is 25000
                        // and zeroed if it is 160000.
                        MaximumEnhancementAmount = AsHelper.MinOf(MaximumEnhancementAmount, TotalCoverageAmount - MinCovAmt);
                        if (MaximumEnhancementAmount < MinEnhAmt)
                        {
                            MaximumEnhancementAmount = LGC_CAP_0;
                        }
                    }
                }
            }
            // Plus Premium Calculations
            MaximumAnnualPlusPremiumPayment = LGC_CAP_0;
            // Both payments default to 0 and stay 0 unless a plus premium is selected.
            MaximumMonthlyPlusPremiumPayment = LGC_CAP_0;
            if (FlagPlusPremiumSelected == LGC_TRUE)
            {
                // With the flag set, the base becomes the coverage left after the enhancement,
                // e.g. 250000 - 50000 = 200000, and it drives both the band lookup and the premium
                // below; reassigning the double parameter does not affect the caller.
                if (FlagUpdateBaseAmount == LGC_TRUE)
                {
                    BaseInsuranceAmount = TotalCoverageAmount - MaximumEnhancementAmount;
                }
                // Deferred effective rating for the case where one joint rating is exactly 1; it
                // uses the band of the possibly updated base amount, so it must follow the update
                // above.
                if (lgc_IsRPBCalc_Entered == LGC_TRUE)
                {
                    string LookUpValue_2 = Function_WLIllustrationGetBand.Execute(illusCtx, BTC_SEG_COI_04, BaseInsuranceAmount);
                    ss_0 = Function_WLIllustrationMinicalcEffMortalityRating.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, LookUpValue_2, JointAge, TempJointMortalityFactor, EnhHUVRatesV);
                    MortalityForRate = AsHelper.ToText(AsHelper.ToInteger(ss_0 * LGC_PERCENT_100));
                }    // End RPB
                // Single-value lookup in the plus table; the mortality text is part of the key,
                // and the age criterion here is named IssueAge rather than Age.
                RateTableKey = Convert.ToString("SLF_PAR_PLUS");
                double plusRate_1;
                using (FendeVan.Engine.Library.Rate.RateRequest rr_2 = N.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest(RateTableKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                {
                    rr_2.RateCriteria.SetCriteriaFromMapping("Gender", GenderForRate);
                    rr_2.RateCriteria.SetCriteriaFromMapping("Tobacco", ImpairmentClassKey);
                    rr_2.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
                    rr_2.RateCriteria.SetCriteriaFromMapping("COIType", LegacyCVATInMinicalcLGC);
                    rr_2.RateCriteria.SetCriteriaFromMapping("Mortality", MortalityForRate);
                    rr_2.RateCriteria.SetCriteriaFromMapping("IssueAge", JointAge);
                    plusRate_1 = N.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRate(rr_2);
                }
                // The rate is applied per 1000 of base amount and rounded to whole units; the
                // monthly figure is 9% of the annual, rounded to 2 decimals. Example: base 200000
                // and rate 12.5 give 200 * 12.5 = 2500 annual and 225 monthly.
                MaximumAnnualPlusPremiumPayment = AsHelper.ToDouble(AsHelper.Round(BaseInsuranceAmount * 0.001 * plusRate_1, 0));
                MaximumMonthlyPlusPremiumPayment = AsHelper.ToDouble(AsHelper.Round(MaximumAnnualPlusPremiumPayment * LGC_ACCOUNT_VALUE_CHARGE_RATE_09, 2));
            }
            // Assignment of Local Internal Value to Output Value
            Dictionary<string, object> returnValue = new Dictionary<string, object>();
            // JointAge holds life 1's age for single-life segments and the joint-age function
            // result otherwise.
            AsHelper.CollectionSetValue(returnValue, "JointAge", JointAge);
            AsHelper.CollectionSetValue(returnValue, "OUTPUT_MaximumEnhancementAmount", MaximumEnhancementAmount);
            AsHelper.CollectionSetValue(returnValue, "OUTPUT_MaximumAnnualPlusPremiumPayment", MaximumAnnualPlusPremiumPayment);
            AsHelper.CollectionSetValue(returnValue, "OUTPUT_MaximumMonthlyPlusPremiumPayment", MaximumMonthlyPlusPremiumPayment);
            return returnValue;
        }
        /// <summary>
        /// Interface entry point; it forwards every argument and passes null for the illustration
        /// context, which the static Execute hands on to each helper it calls.
        /// </summary>
        Dictionary<string, object> FendeVan.Engine.Library.Helpers.Interface.Functions.IWLIllustrationMinicalcDividendsLimits.Execute(DateTime? IllustrationEffectiveDate, int Life1_Age, int Life2_Age, string Life1_Gender, string Life2_Gender, string Life1_TobaccoPremiumBasis, string Life2_TobaccoPremiumBasis, string SegmentLivesType, string SegmentShortName, bool FlagEnhancementSelected, bool FlagPlusPremiumSelected, bool FlagUpdateBaseAmount, double Life1_MortalityRating, double Life2_MortalityRating, double BaseInsuranceAmount, double TotalCoverageAmount, double MinCovAmt, double MaxCovAmt, double MinEnhAmt)
        {
            return Execute(null, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, FlagEnhancementSelected, FlagPlusPremiumSelected, FlagUpdateBaseAmount, Life1_MortalityRating, Life2_MortalityRating, BaseInsuranceAmount, TotalCoverageAmount, MinCovAmt, MaxCovAmt, MinEnhAmt);
        }
    }
}
#pragma warning restore 414, 1591
