/*
 * Maps a segment short name to a fixed bundle of rating and product attributes for an
 * illustration. Execute starts every attribute at a default value. At most one name-matched block
 * then overwrites some of those attributes, and all fourteen are packed into a new string-keyed
 * dictionary. An unrecognised name, or null, fails every test and yields the defaults unchanged.
 * Numeric values such as durations, ages and the dividend guaranteed interest rate are kept as
 * strings. Only the enhancement ratio (a double) and its apply flag (a bool) are not.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no per-call state apart from the shared helper. Each call builds and returns its own
    /// dictionary, so a caller can change the result without affecting later calls.
    /// </summary>
    public static class Function_WLIllustrationGetSegmentsRules
    {
        /// <summary>
        /// Resolved once, when the class is first used. If the kernel lookup throws, the type
        /// initializer fails, and every later use of this class throws TypeInitializationException.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// SegmentShortName is matched with C# string ==, which is ordinal and case-sensitive. A
        /// name that differs only in letter case or has extra whitespace therefore gets the
        /// defaults.
        /// </summary>
        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, string SegmentShortName)
        {
            // Convert.ToString on a string literal returns that same text, so the declarations
            // down to the defaults are fixed values. Several share the same text: "01" appears
            // under manufacturer, terms, dividend-option and manual codes. Anything comparing
            // these sees only the text, not the name it was stored under.
            String SEG_MANUFACTURER_CODE_01 = Convert.ToString("01");

            String SEG_PRODUCT_NUMBER_02 = Convert.ToString("02");

            String SEG_TNC_CODE_01 = Convert.ToString("01");

            String SEG_DB_OPTION_03 = Convert.ToString("03");

            String SEG_DIVIDEND_OPTION_01 = Convert.ToString("01");

            String SEG_UNIFORM_BENEFIT_12 = Convert.ToString("12");

            String SEG_GENERAL = Convert.ToString("99");

            String SEG_T10 = Convert.ToString("T10");

            String SEG_T10RPB = Convert.ToString("T10RPB");

            String SEG_T15 = Convert.ToString("T15");

            String SEG_T20 = Convert.ToString("T20");

            String SEG_T30 = Convert.ToString("T30");

            String SEG_MANUAL_01 = Convert.ToString("01");

            String SEG_COLA_02 = Convert.ToString("02");

            String SEG_AltPayment_03 = Convert.ToString("03");

            String SEG_AgentProduction_01 = Convert.ToString("01");

            String SEG_InterestAccrual_03 = Convert.ToString("03");

            String SEG_ExperienceLevel_02 = Convert.ToString("02");

            String SEG_Sp_04 = Convert.ToString("04");

            String SEG_Specialist_00 = Convert.ToString("00");

            // Each int holds the literal passed to ToInt, which is not always the number in its
            // name. For example, Gender_100_M_70 holds 85 and Rate_At_Max_5 holds 10.
            int Gender_100_F_85 = AsHelper.ToInt(100);

            int Gender_100_M_70 = AsHelper.ToInt(85);

            int Gender_60_F_70 = AsHelper.ToInt(70);

            int Gender_60_M_70 = AsHelper.ToInt(70);

            int AnnualPremiumProvision_15_20 = AsHelper.ToInt(20);

            int Rate_At_Max_55 = AsHelper.ToInt(55);

            int Rate_At_Max_5 = AsHelper.ToInt(10);

            int Rate_At_Max_60 = AsHelper.ToInt(60);

            int Rate_At_Max_80 = AsHelper.ToInt(60);

            int VariableMilitaryPercentage_75 = AsHelper.ToInt(70);

            int VariableMilitaryPercentage_70 = AsHelper.ToInt(70);

            int FirstDivDiscountMinimumAmountNumberDiscount_15_20 = AsHelper.ToInt(25);

            int FirstDivDiscountMinimumAmountNumberDiscount_15_21 = AsHelper.ToInt(17);

            int FirstDivDiscountMinimumAmountNumberDiscount_50 = AsHelper.ToInt(18);

            int FirstDivDiscountMinimumAmountNumberDiscount_5 = AsHelper.ToInt(16);

            int FirstDivDiscountMinimumAmountNumberDiscount_0 = AsHelper.ToInt(0);

            // Held as the factor 1.035, not as 0.035.
            Double DividendGuaranteeInterestRate_35 = AsHelper.ToDouble(1.035);

            // Holds 8, despite the 6 in its name. The transfer value just below holds 0.09.
            int TransferRuleonDividendPaymentYears_6 = AsHelper.ToInt(8);

            Double TransferRuleonBasePolicyAV_35 = AsHelper.ToDouble(0.09);

            // SegmentShortName_05 ("01") and SegmentShortName_06 ("02") supply the juvenile
            // tobacco code in the segment blocks further down.
            String SegmentShortName_01 = Convert.ToString("37");

            String SegmentShortName_02 = Convert.ToString("01");

            String SegmentShortName_03 = Convert.ToString("35");

            String SegmentShortName_1002 = Convert.ToString("20");

            String SegmentShortName_36 = Convert.ToString("07");

            String SegmentShortName_17 = Convert.ToString("00");

            String SegmentShortName_1003 = Convert.ToString("01");

            String SegmentShortName_1004 = Convert.ToString("02");

            String SegmentShortName_20 = Convert.ToString("00");

            String SegmentShortName_05 = Convert.ToString("01");

            String SegmentShortName_06 = Convert.ToString("02");

            String SegmentShortName_21 = Convert.ToString("00");

            String Tag_10_01 = Convert.ToString("04");

            String Tag_10_02 = Convert.ToString("71");

            String Tag_10_03 = Convert.ToString("34");

            String SegmentShortName_07 = Convert.ToString("01");

            String SegmentShortName_08 = Convert.ToString("02");

            String Order_3 = Convert.ToString("03");

            String SegmentShortName_09 = Convert.ToString("04");

            String SegmentShortName_10 = Convert.ToString("04");

            String SegmentShortName_22 = Convert.ToString("22");

            String Tag_Value_34 = Convert.ToString("34");

            String Tag_Value_75 = Convert.ToString("75");

            String Tag_Value_76 = Convert.ToString("76");

            String Tag_Value_77 = Convert.ToString("77");

            String Tag_Value_78 = Convert.ToString("78");

            String Tag_Value_08 = Convert.ToString("08");

            String Tag_1001 = Convert.ToString("80");

            String Tag_1006 = Convert.ToString("71");

            // Stored as a double, 100.0, unlike the age strings in the segment blocks, which are
            // text such as "100" or "85".
            Double Term_Max_Age_100 = AsHelper.ToDouble(100);

            String LapseAging_01 = Convert.ToString("01");

            String LapseAging_02 = Convert.ToString("02");

            String LapseAging_03 = Convert.ToString("03");

            String WithdrawalMethod_01 = Convert.ToString("01");

            String WithdrawalMethod_02 = Convert.ToString("02");

            String WithdrawalMethod_03 = Convert.ToString("03");

            String WithdrawalMethod_04 = Convert.ToString("04");

            String WithdrawalMethod_05 = Convert.ToString("05");

            String WithdrawalMethod_52 = Convert.ToString("52");

            String WithdrawalMethod_53 = Convert.ToString("53");

            String WithdrawalMethod_520 = Convert.ToString("520");

            String WithdrawalMethod_530 = Convert.ToString("530");

            String WithdrawalMethod_161 = Convert.ToString("161");

            String WithdrawalMethod_162 = Convert.ToString("162");

            String WithdrawalMethod_163 = Convert.ToString("163");

            String WithdrawalMethod_164 = Convert.ToString("164");

            String WithdrawalMethod_1618 = Convert.ToString("1618");

            String LoanBehavior_06 = Convert.ToString("06");

            String LoanBehavior_07 = Convert.ToString("07");

            String LoanBehavior_08 = Convert.ToString("08");

            String LoanBehavior_09 = Convert.ToString("09");

            // 999999999999 is below 2^53, so the conversion to double is exact.
            Double BigNum_999999999_999 = AsHelper.ToDouble(999999999999L);

            int INIT_VAL = AsHelper.ToInt(1);

            Double POS_One = AsHelper.ToDouble(1);

            Double ZERO = AsHelper.ToDouble(0);

            int PostDef_Zero = AsHelper.ToInt(0);

            int NEG_One = AsHelper.ToInt(-1);

            Double NEG_One_Dbl = AsHelper.ToDouble(-1);

            // The text forms "CHECKED" and "UNCHECKED" sit beside bool forms. Only the bool pair
            // feeds the apply-enhancement flag returned below.
            String CUST_SELECT_CHECKED = Convert.ToString("CHECKED");

            String CUST_SELECT_UNCHECKED = Convert.ToString("UNCHECKED");

            bool CUST_SELECT_CHECKED_Bool = AsHelper.ToBool(true);

            bool CUST_SELECT_UNCHECKED_Bool = AsHelper.ToBool(false);

            String SelectRuleCode_01 = Convert.ToString("01");

            String SelectRuleCode_00 = Convert.ToString("00");

            int YES_One = AsHelper.ToInt(1);

            int NO_Zero = AsHelper.ToInt(0);

            // "NA" is the default for every code-type attribute below, so callers must treat "NA"
            // as "not set for this segment."
            String NA_String = Convert.ToString("NA");

            Double Pi = AsHelper.ToDouble(3.141592);

            int Int_2 = AsHelper.ToInt(2);

            // Defaults returned when no block matches: "00" for durations and ages, "NA" for type
            // and description codes, "0" for the rate, and 0 and false for the ratio pair. A block
            // changes only the attributes it assigns. For example, SLF_SSPPL_ADB still returns
            // COIDurationFromMap "00" and CommissionsTypeFromMap "NA".
            String COIDurationFromMap = Convert.ToString("00");

            String COITypeFromMap = NA_String;

            String COIPeriodTypeFromMap = NA_String;

            String COISecondaryTypeFromMap = NA_String;

            String CommissionsTypeFromMap = NA_String;

            // Text "0", not a number. Only the SLF_PAR_BASE_* blocks and SLF_PAR_BASE_LIMPAY8
            // replace it, so every other segment returns "0".
            String DivBaseGIntRateFromMap = Convert.ToString("0");

            String JuvenileAttainedAgeLimitFromMap = Convert.ToString("00");

            String JuvenileTobaccoFromMap = NA_String;

            String PaidUpJuvenileAgeFromMap = Convert.ToString("00");

            String PaidUpMaximumAgeFromMap = Convert.ToString("00");

            String ProductTypeFromMap = NA_String;

            String RateDescriptionFromMap = NA_String;

            // Both stay at 0 and false unless the segment is SLF_PAR_BASE_LIMPAY8, the one block
            // that sets them.
            Double MaximumEnhancementRatioFromMap = 0d;

            bool ApplyMaximumEnhancementRatioFromMap = CUST_SELECT_UNCHECKED_Bool;

            // These are separate if statements, not else-if, so every test runs on each call.
            // Because all the names tested are distinct, at most one body executes. If two blocks
            // ever shared a name, the later one would win for each attribute both assign.
            if (SegmentShortName == "SLF_SSPPL_BASE_LIFEPAY")
            {
                // Life-pay bases use "100" as the duration. This is the same text they put in
                // PaidUpMaximumAgeFromMap.
                COIDurationFromMap = Convert.ToString("100");

                COITypeFromMap = Convert.ToString("LIFE");

                // "19" here, while the limited-pay SSPPL bases below use "100". Term segments also
                // use "19".
                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                // Tobacco code "01" (SegmentShortName_05). The limited-pay SSPPL bases and all
                // term segments use "02" (SegmentShortName_06).
                JuvenileTobaccoFromMap = SegmentShortName_05;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_BASE");

                CommissionsTypeFromMap = Convert.ToString("BASE_LIFE");
            }

            // The three SSPPL limited-pay bases differ only in duration ("10", "15", "20"), COI
            // type and commission suffix. Age, tobacco, paid-up age and rate description are
            // identical.
            if (SegmentShortName == "SLF_SSPPL_BASE_LIMPAY10")
            {
                COIDurationFromMap = Convert.ToString("10");

                COITypeFromMap = Convert.ToString("LP10");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("100");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_BASE");

                CommissionsTypeFromMap = Convert.ToString("BASE_10");
            }

            if (SegmentShortName == "SLF_SSPPL_BASE_LIMPAY15")
            {
                COIDurationFromMap = Convert.ToString("15");

                COITypeFromMap = Convert.ToString("LP15");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("100");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_BASE");

                CommissionsTypeFromMap = Convert.ToString("BASE_15");
            }

            if (SegmentShortName == "SLF_SSPPL_BASE_LIMPAY20")
            {
                COIDurationFromMap = Convert.ToString("20");

                COITypeFromMap = Convert.ToString("LP20");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("100");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_BASE");

                CommissionsTypeFromMap = Convert.ToString("BASE_20");
            }

            // The PAR base blocks set every string attribute except PaidUpJuvenileAgeFromMap. That
            // includes period type, secondary type, product type and dividend rate, which the
            // SSPPL bases leave at "NA" and "0".
            if (SegmentShortName == "SLF_PAR_BASE_PROT_LIFEPAY")
            {
                COIDurationFromMap = Convert.ToString("100");

                COITypeFromMap = Convert.ToString("ProtLife");

                COIPeriodTypeFromMap = Convert.ToString("LifePay");

                COISecondaryTypeFromMap = Convert.ToString("ProtLife");

                CommissionsTypeFromMap = Convert.ToString("BASE_LIFE");

                // The rate is kept as the text "0.025" and is shared by all three Prot variants. A
                // caller needing a number must parse it.
                DivBaseGIntRateFromMap = Convert.ToString("0.025");

                // "19" for life pay. The two Prot limited-pay variants below use "100".
                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_05;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                ProductTypeFromMap = Convert.ToString("Prot");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_BASE");
            }

            if (SegmentShortName == "SLF_PAR_BASE_PROT_LIMPAY20")
            {
                COIDurationFromMap = Convert.ToString("20");

                COITypeFromMap = Convert.ToString("ProtT20");

                COIPeriodTypeFromMap = Convert.ToString("LimPay");

                // "ProtLP" is shared by both Prot limited-pay variants. Only COITypeFromMap
                // ("ProtT20" or "ProtT10"), duration and commission type tell them apart.
                COISecondaryTypeFromMap = Convert.ToString("ProtLP");

                CommissionsTypeFromMap = Convert.ToString("BASE_20");

                DivBaseGIntRateFromMap = Convert.ToString("0.025");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("100");

                JuvenileTobaccoFromMap = SegmentShortName_05;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                ProductTypeFromMap = Convert.ToString("Prot");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_BASE");
            }

            if (SegmentShortName == "SLF_PAR_BASE_PROT_LIMPAY10")
            {
                COIDurationFromMap = Convert.ToString("10");

                COITypeFromMap = Convert.ToString("ProtT10");

                COIPeriodTypeFromMap = Convert.ToString("LimPay");

                COISecondaryTypeFromMap = Convert.ToString("ProtLP");

                CommissionsTypeFromMap = Convert.ToString("BASE_10");

                DivBaseGIntRateFromMap = Convert.ToString("0.025");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("100");

                JuvenileTobaccoFromMap = SegmentShortName_05;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                ProductTypeFromMap = Convert.ToString("Prot");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_BASE");
            }

            // The Accu variants mirror the Prot ones. They replace "Prot" with "Accu" in the type
            // codes and use a lower dividend rate.
            if (SegmentShortName == "SLF_PAR_BASE_ACCU_LIFEPAY")
            {
                COIDurationFromMap = Convert.ToString("100");

                COITypeFromMap = Convert.ToString("AccuLife");

                COIPeriodTypeFromMap = Convert.ToString("LifePay");

                COISecondaryTypeFromMap = Convert.ToString("AccuLife");

                CommissionsTypeFromMap = Convert.ToString("BASE_LIFE");

                DivBaseGIntRateFromMap = Convert.ToString("0.02");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_05;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                ProductTypeFromMap = Convert.ToString("Accu");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_BASE");
            }

            if (SegmentShortName == "SLF_PAR_BASE_ACCU_LIMPAY20")
            {
                COIDurationFromMap = Convert.ToString("20");

                COITypeFromMap = Convert.ToString("AccuT20");

                COIPeriodTypeFromMap = Convert.ToString("LimPay");

                COISecondaryTypeFromMap = Convert.ToString("AccuLP");

                CommissionsTypeFromMap = Convert.ToString("BASE_20");

                DivBaseGIntRateFromMap = Convert.ToString("0.02");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("100");

                JuvenileTobaccoFromMap = SegmentShortName_05;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                ProductTypeFromMap = Convert.ToString("Accu");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_BASE");
            }

            if (SegmentShortName == "SLF_PAR_BASE_ACCU_LIMPAY10")
            {
                COIDurationFromMap = Convert.ToString("10");

                COITypeFromMap = Convert.ToString("AccuT10");

                COIPeriodTypeFromMap = Convert.ToString("LimPay");

                COISecondaryTypeFromMap = Convert.ToString("AccuLP");

                CommissionsTypeFromMap = Convert.ToString("BASE_10");

                // "0.023" for Accu 10-pay. Accu life-pay and 20-pay both use "0.02".
                DivBaseGIntRateFromMap = Convert.ToString("0.023");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("100");

                JuvenileTobaccoFromMap = SegmentShortName_05;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                ProductTypeFromMap = Convert.ToString("Accu");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_BASE");
            }

            // The only segment that turns on the enhancement-ratio pair. Its product, COI and
            // secondary types all share the code "PayT8".
            if (SegmentShortName == "SLF_PAR_BASE_LIMPAY8")
            {
                // Written as "08", with a leading zero. A string comparison against "8" would not
                // match, while the other durations have no padding ("10", "20").
                COIDurationFromMap = Convert.ToString("08");

                COITypeFromMap = Convert.ToString("PayT8");

                // The period type is "LimPay", as for the other limited-pay PAR bases, even though
                // the COI type "PayT8" has no Prot or Accu prefix.
                COIPeriodTypeFromMap = Convert.ToString("LimPay");

                COISecondaryTypeFromMap = Convert.ToString("PayT8");

                CommissionsTypeFromMap = Convert.ToString("BASE_8");

                DivBaseGIntRateFromMap = Convert.ToString("0.02");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("100");

                JuvenileTobaccoFromMap = SegmentShortName_05;

                PaidUpMaximumAgeFromMap = Convert.ToString("100");

                ProductTypeFromMap = Convert.ToString("PayT8");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_BASE");

                // Sets the flag to true. The ratio of 0.1 follows. Both are written to the result
                // on every call, so callers see the 0.1 ratio together with a true flag only for
                // this segment.
                ApplyMaximumEnhancementRatioFromMap = CUST_SELECT_CHECKED_Bool;

                MaximumEnhancementRatioFromMap = 0.1;
            }

            // Term segments come in SSPPL/SPAR pairs that return the same values. The only
            // difference is the rate description, "SLF_SSPPL_TERM" versus "SLF_PAR_TERM". The
            // different order of assignments inside a pair has no effect on the result.
            if (SegmentShortName == "SLF_SSPPL_TERM_T10")
            {
                COIDurationFromMap = Convert.ToString("10");

                COITypeFromMap = Convert.ToString("T10");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                // Every term segment uses "85", while every base uses "100".
                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_TERM");

                CommissionsTypeFromMap = Convert.ToString("TERM_10");
            }

            if (SegmentShortName == "SLF_SPAR_TERM_T10")
            {
                COIDurationFromMap = Convert.ToString("10");

                COITypeFromMap = Convert.ToString("T10");

                CommissionsTypeFromMap = Convert.ToString("TERM_10");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_TERM");
            }

            // T10RPB has the same duration "10" as T10. It is distinguished only by COI type
            // "T10RPB" and commission type "TERM_10RPB".
            if (SegmentShortName == "SLF_SSPPL_TERM_T10RPB")
            {
                COIDurationFromMap = Convert.ToString("10");

                COITypeFromMap = Convert.ToString("T10RPB");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_TERM");

                CommissionsTypeFromMap = Convert.ToString("TERM_10RPB");
            }

            if (SegmentShortName == "SLF_SPAR_TERM_T10RPB")
            {
                COIDurationFromMap = Convert.ToString("10");

                COITypeFromMap = Convert.ToString("T10RPB");

                CommissionsTypeFromMap = Convert.ToString("TERM_10RPB");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_TERM");
            }

            // The 15-year pair follows the same pattern as the 10-year pairs, with "15" in
            // duration, COI type and commission type.
            if (SegmentShortName == "SLF_SSPPL_TERM_T15")
            {
                COIDurationFromMap = Convert.ToString("15");

                COITypeFromMap = Convert.ToString("T15");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_TERM");

                CommissionsTypeFromMap = Convert.ToString("TERM_15");
            }

            if (SegmentShortName == "SLF_SPAR_TERM_T15")
            {
                COIDurationFromMap = Convert.ToString("15");

                COITypeFromMap = Convert.ToString("T15");

                CommissionsTypeFromMap = Convert.ToString("TERM_15");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_TERM");
            }

            // The 20-year pair follows the same pattern, with "20" in place of "15".
            if (SegmentShortName == "SLF_SSPPL_TERM_T20")
            {
                COIDurationFromMap = Convert.ToString("20");

                COITypeFromMap = Convert.ToString("T20");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_TERM");

                CommissionsTypeFromMap = Convert.ToString("TERM_20");
            }

            if (SegmentShortName == "SLF_SPAR_TERM_T20")
            {
                COIDurationFromMap = Convert.ToString("20");

                COITypeFromMap = Convert.ToString("T20");

                CommissionsTypeFromMap = Convert.ToString("TERM_20");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_TERM");
            }

            // The 30-year pair is the longest term duration mapped here, at "30".
            if (SegmentShortName == "SLF_SSPPL_TERM_T30")
            {
                COIDurationFromMap = Convert.ToString("30");

                COITypeFromMap = Convert.ToString("T30");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_TERM");

                CommissionsTypeFromMap = Convert.ToString("TERM_30");
            }

            if (SegmentShortName == "SLF_SPAR_TERM_T30")
            {
                COIDurationFromMap = Convert.ToString("30");

                COITypeFromMap = Convert.ToString("T30");

                CommissionsTypeFromMap = Convert.ToString("TERM_30");

                JuvenileAttainedAgeLimitFromMap = Convert.ToString("19");

                JuvenileTobaccoFromMap = SegmentShortName_06;

                PaidUpMaximumAgeFromMap = Convert.ToString("85");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_TERM");
            }

            // The rider blocks set only the paid-up age and rate description, plus a duration for
            // CTB. SSPPL riders leave CommissionsTypeFromMap at "NA", while each SPAR rider sets
            // it to "BENEFIT". For example, SLF_SSPPL_ADB yields "NA" and SLF_SPAR_ADB yields
            // "BENEFIT".
            if (SegmentShortName == "SLF_SSPPL_ADB")
            {
                PaidUpMaximumAgeFromMap = Convert.ToString("70");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_ADB");
            }

            if (SegmentShortName == "SLF_SPAR_ADB")
            {
                CommissionsTypeFromMap = Convert.ToString("BENEFIT");

                PaidUpMaximumAgeFromMap = Convert.ToString("70");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_ADB");
            }

            // "10" is the lowest paid-up maximum age set anywhere in this method. The rate
            // descriptions end in "BVPB", not "BVP".
            if (SegmentShortName == "SLF_SSPPL_BVP")
            {
                PaidUpMaximumAgeFromMap = Convert.ToString("10");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_BVPB");
            }

            if (SegmentShortName == "SLF_SPAR_BVP")
            {
                CommissionsTypeFromMap = Convert.ToString("BENEFIT");

                PaidUpMaximumAgeFromMap = Convert.ToString("10");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_BVPB");
            }

            // CTB is the only rider block that sets COIDurationFromMap, to "20". The other riders
            // return the default "00".
            if (SegmentShortName == "SLF_SSPPL_CTB")
            {
                COIDurationFromMap = Convert.ToString("20");

                PaidUpMaximumAgeFromMap = Convert.ToString("70");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_CTB");
            }

            if (SegmentShortName == "SLF_SPAR_CTB")
            {
                CommissionsTypeFromMap = Convert.ToString("BENEFIT");

                COIDurationFromMap = Convert.ToString("20");

                PaidUpMaximumAgeFromMap = Convert.ToString("70");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_CTB");
            }

            // GIB uses paid-up maximum age "55".
            if (SegmentShortName == "SLF_SSPPL_GIB")
            {
                PaidUpMaximumAgeFromMap = Convert.ToString("55");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_GIB");
            }

            if (SegmentShortName == "SLF_SPAR_GIB")
            {
                CommissionsTypeFromMap = Convert.ToString("BENEFIT");

                PaidUpMaximumAgeFromMap = Convert.ToString("55");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_GIB");
            }

            // TDB uses "60". The SPAR version's rate description is "SLF_PAR_TDWB", not the "_TDB"
            // form, so lookups on this text must use it exactly.
            if (SegmentShortName == "SLF_SSPPL_TDB")
            {
                PaidUpMaximumAgeFromMap = Convert.ToString("60");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_TDB");
            }

            if (SegmentShortName == "SLF_SPAR_TDB")
            {
                CommissionsTypeFromMap = Convert.ToString("BENEFIT");

                PaidUpMaximumAgeFromMap = Convert.ToString("60");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_TDWB");
            }

            // The OWB variants put a two-digit code in COITypeFromMap instead of a descriptive
            // name: "02" for _D, "01" for _DI and "03" for _DD. They are also the only blocks that
            // set PaidUpJuvenileAgeFromMap, to "25".
            if (SegmentShortName == "SLF_SSPPL_OWB_D")
            {
                COITypeFromMap = Convert.ToString("02");

                PaidUpJuvenileAgeFromMap = Convert.ToString("25");

                PaidUpMaximumAgeFromMap = Convert.ToString("70");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_OWB");
            }

            if (SegmentShortName == "SLF_SPAR_OWB_D")
            {
                COITypeFromMap = Convert.ToString("02");

                CommissionsTypeFromMap = Convert.ToString("BENEFIT");

                PaidUpJuvenileAgeFromMap = Convert.ToString("25");

                PaidUpMaximumAgeFromMap = Convert.ToString("70");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_OWB");
            }

            // The _DI variants use paid-up maximum age "60", while _D and _DD use "70".
            if (SegmentShortName == "SLF_SSPPL_OWB_DI")
            {
                COITypeFromMap = Convert.ToString("01");

                PaidUpJuvenileAgeFromMap = Convert.ToString("25");

                PaidUpMaximumAgeFromMap = Convert.ToString("60");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_OWB");
            }

            if (SegmentShortName == "SLF_SPAR_OWB_DI")
            {
                COITypeFromMap = Convert.ToString("01");

                CommissionsTypeFromMap = Convert.ToString("BENEFIT");

                PaidUpJuvenileAgeFromMap = Convert.ToString("25");

                PaidUpMaximumAgeFromMap = Convert.ToString("60");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_OWB");
            }

            // _DD is the only OWB variant with a secondary COI type, "01". The other two leave it
            // at "NA".
            if (SegmentShortName == "SLF_SSPPL_OWB_DD")
            {
                COITypeFromMap = Convert.ToString("03");

                COISecondaryTypeFromMap = Convert.ToString("01");

                PaidUpJuvenileAgeFromMap = Convert.ToString("25");

                PaidUpMaximumAgeFromMap = Convert.ToString("70");

                RateDescriptionFromMap = Convert.ToString("SLF_SSPPL_OWB");
            }

            if (SegmentShortName == "SLF_SPAR_OWB_DD")
            {
                COITypeFromMap = Convert.ToString("03");

                COISecondaryTypeFromMap = Convert.ToString("01");

                CommissionsTypeFromMap = Convert.ToString("BENEFIT");

                PaidUpJuvenileAgeFromMap = Convert.ToString("25");

                PaidUpMaximumAgeFromMap = Convert.ToString("70");

                RateDescriptionFromMap = Convert.ToString("SLF_PAR_OWB");
            }

            // A new dictionary is built on every call. Each of the fourteen keys below is written
            // exactly once, whether or not a block matched, so callers can read any key without
            // checking that it exists.
            Dictionary<string, object> retMap = new Dictionary<string, object>();

            // Each key is the same text as the local variable it carries. Renaming a key changes
            // what callers must look up.
            AsHelper.CollectionSetValue(retMap, "COIDurationFromMap", COIDurationFromMap);

            AsHelper.CollectionSetValue(retMap, "COITypeFromMap", COITypeFromMap);

            AsHelper.CollectionSetValue(retMap, "COIPeriodTypeFromMap", COIPeriodTypeFromMap);

            AsHelper.CollectionSetValue(retMap, "COISecondaryTypeFromMap", COISecondaryTypeFromMap);

            AsHelper.CollectionSetValue(retMap, "CommissionsTypeFromMap", CommissionsTypeFromMap);

            // The rate goes in as a string, for example "0.025" or "0". It is not converted to a
            // number here.
            AsHelper.CollectionSetValue(retMap, "DivBaseGIntRateFromMap", DivBaseGIntRateFromMap);

            AsHelper.CollectionSetValue(retMap, "JuvenileAttainedAgeLimitFromMap", JuvenileAttainedAgeLimitFromMap);

            AsHelper.CollectionSetValue(retMap, "JuvenileTobaccoFromMap", JuvenileTobaccoFromMap);

            AsHelper.CollectionSetValue(retMap, "PaidUpJuvenileAgeFromMap", PaidUpJuvenileAgeFromMap);

            AsHelper.CollectionSetValue(retMap, "PaidUpMaximumAgeFromMap", PaidUpMaximumAgeFromMap);

            AsHelper.CollectionSetValue(retMap, "ProductTypeFromMap", ProductTypeFromMap);

            AsHelper.CollectionSetValue(retMap, "RateDescriptionFromMap", RateDescriptionFromMap);

            // The only non-string values: the ratio is boxed as a double and the flag as a bool.
            // Any other attribute read back should be cast to string.
            AsHelper.CollectionSetValue(retMap, "MaximumEnhancementRatioFromMap", MaximumEnhancementRatioFromMap);

            AsHelper.CollectionSetValue(retMap, "ApplyMaximumEnhancementRatioFromMap", ApplyMaximumEnhancementRatioFromMap);

            // Returns the populated map. An unrecognised name returns the same fourteen keys with
            // default values, not an empty map.
            return retMap;
        }
    }
}
