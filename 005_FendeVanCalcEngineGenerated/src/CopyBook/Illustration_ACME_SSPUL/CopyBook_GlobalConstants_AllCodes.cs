/*
 * Loads the generated context with the string codes used across the illustration for policy
 * attributes, segments, solves, trials and options, plus three integer ETP settings.
 * Convert.ToString hands a string back unchanged, so each code field holds exact text and matches
 * only identical text. Codes from different families often share a value such as "01", and two
 * fields are also written by the COI codes copybook, so a value means something only together with
 * the field it is compared against.
 */
using System;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPUL
{
    public class CopyBook_GlobalConstants_AllCodes : global::FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(global::FendeVan.Engine.Library.IllustrationContext illusCtx, global::FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPUL.GeneratedContext genCtx)
        {
            global::FendeVan.Engine.Library.Helpers.Interface.IAsHelper ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
            // The layer types reuse "01" and "02", the same text as many other code pairs in this
            // method, so an incoming value can only be read against the field of its own family.
            genCtx.INDEXED_LAYER_TYPE = Convert.ToString("01");
            genCtx.EXEMPT_LAYER_TYPE = Convert.ToString("02");
            genCtx.TERM_INIT_CODE = Convert.ToString("01");
            genCtx.TERM_RENEW_CODE = Convert.ToString("02");
            genCtx.NUMBER_YEARS_STOP_OPTION_CODE = Convert.ToString("01");
            genCtx.MATURITY_STOP_OPTION_CODE = Convert.ToString("03");
            // ANNUAL_MODE_CODE "01" matches ILLUS_TXN_MODE_ANNUAL in the transaction-codes
            // copybook, but monthly is "12" here and "04" there, so a mode from one set must not
            // be tested against the other.
            genCtx.ANNUAL_MODE_CODE = Convert.ToString("01");
            genCtx.MONTHLY_MODE_CODE = Convert.ToString("12");
            // The T-prefixed mode codes are letters and digits, so they can never equal the purely
            // numeric mode codes.
            genCtx.T10_MODE_CODE = Convert.ToString("T10");
            genCtx.T10RPB_MODE_CODE = Convert.ToString("T10RPB");
            genCtx.T15_MODE_CODE = Convert.ToString("T15");
            genCtx.T20_MODE_CODE = Convert.ToString("T20");
            genCtx.T30_MODE_CODE = Convert.ToString("T30");
            genCtx.SINGLE_PARTICIPANT_CODE = Convert.ToString("01");
            genCtx.SPOUSE_PARTICIPANT_CODE = Convert.ToString("02");
            genCtx.JOINT_PARTICIPANT_CODE = Convert.ToString("03");
            // JLTD is "02" and JFTD is "03", out of the order the fields appear in; compare by
            // field, not by an assumed sequence.
            genCtx.SINGLE_LIVES_TYPE = Convert.ToString("01");
            genCtx.JFTD_LIVES_TYPE = Convert.ToString("03");
            genCtx.JLTD_LIVES_TYPE = Convert.ToString("02");
            genCtx.JPFD_LIVES_TYPE = Convert.ToString("04");
            genCtx.INSURED_ROLE_CODE = Convert.ToString("37");
            genCtx.OWNER_ROLE_CODE = Convert.ToString("01");
            genCtx.ANNUITANT_ROLE_CODE = Convert.ToString("35");
            genCtx.ANNUITANTS_SPOUSE_ROLE_CODE = Convert.ToString("20");
            genCtx.JOINT_ANNUITANT_ROLE_CODE = Convert.ToString("07");
            genCtx.JOINT_GENDER_CODE = Convert.ToString("00");
            genCtx.MALE_GENDER_CODE = Convert.ToString("01");
            genCtx.FEMALE_GENDER_CODE = Convert.ToString("02");
            genCtx.SMOKER_CODE = Convert.ToString("01");
            genCtx.NON_SMOKER_CODE = Convert.ToString("02");
            genCtx.ADVERSE_ECONOMIC_SCENARIO_CODE = Convert.ToString("00");
            genCtx.RRIF_PLAN = Convert.ToString("11");
            genCtx.RRSP_PLAN = Convert.ToString("10");
            genCtx.TFSA_PLAN = Convert.ToString("79");
            genCtx.NRSA_PLAN = Convert.ToString("01");
            // SEGMENT_BASE and SEGMENT_PAIDUP both hold "04", as does BASE_SEGMENT_PRODUCT_CODE,
            // and SEGMENT_ADB "34" equals ADB_SEGMENT_PRODUCT_CODE and
            // YEARLY_MINIMUM_DEPOSIT_SOLVE_TYPE, so such a value alone does not say which of these
            // it is.
            genCtx.SEGMENT_BASE = Convert.ToString("04");
            genCtx.SEGMENT_ROP = Convert.ToString("71");
            genCtx.SEGMENT_ADB = Convert.ToString("34");
            genCtx.SEGMENT_ACTIVE = Convert.ToString("01");
            genCtx.SEGMENT_PENDING = Convert.ToString("02");
            genCtx.SEGMENT_INACTIVE = Convert.ToString("03");
            genCtx.SEGMENT_PAIDUP = Convert.ToString("04");
            // The COICalcCodes copybook writes these same two fields with the same values;
            // whichever runs later decides what the context holds, so both must change together.
            genCtx.COI_CALCULATION_TYPE_LEVEL = Convert.ToString("01");
            genCtx.COI_CALCULATION_TYPE_YRT = Convert.ToString("02");
            // These five deposit solve types equal the ILLUS_TXN_SECONDARY_TYPE deposit codes 34,
            // 300, 341, 301 and 340, which lets a transaction's secondary type be compared with
            // them directly; changing one set means changing the other.
            genCtx.YEARLY_MINIMUM_DEPOSIT_SOLVE_TYPE = Convert.ToString("34");
            genCtx.YEARLY_MAXIMUM_DEPOSIT_SOLVE_TYPE = Convert.ToString("300");
            genCtx.LEVEL_MINIMUM_DEPOSIT_SOLVE_TYPE = Convert.ToString("341");
            genCtx.LEVEL_MAXIMUM_DEPOSIT_SOLVE_TYPE = Convert.ToString("301");
            genCtx.MINIMUM_DEPOSIT_PERIOD_SOLVE_TYPE = Convert.ToString("340");
            // MINIMUM_COVERAGE_AMOUNT and COVERAGE_MINIMUM_SOLVE below both hold "701", and the
            // two maximum fields both hold "700", so either name matches the same input.
            genCtx.MINIMUM_COVERAGE_AMOUNT = Convert.ToString("701");
            genCtx.MAXIMUM_COVERAGE_AMOUNT = Convert.ToString("700");
            // These four-digit codes equal the tertiary transaction deposit codes 3401 to 3403.
            genCtx.MINIMUM_DEPOSIT_PERIOD_WITH_SPECIFIED_AMOUNT = Convert.ToString("3401");
            genCtx.MINIMUM_DEPOSIT_PERIOD_WITH_YEARLY_MAX_AMT = Convert.ToString("3402");
            genCtx.MINIMUM_DEPOSIT_PERIOD_WITH_LEVEL_MAX_AMT = Convert.ToString("3403");
            genCtx.TARGET_CASH_VALUE = Convert.ToString("131");
            genCtx.TARGET_DEATH_BENEFIT = Convert.ToString("137");
            // 520 and 530 equal the level maximum withdrawal and loan secondary transaction codes;
            // 530 is also the loan interest rate secondary code there.
            genCtx.LEVEL_MAXIMUM_WITHDRAWAL_SOLVE = Convert.ToString("520");
            genCtx.LEVEL_MAXIMUM_LOAN_SOLVE = Convert.ToString("530");
            genCtx.COVERAGE_MAXIMUM_SOLVE = Convert.ToString("700");
            genCtx.COVERAGE_MINIMUM_SOLVE = Convert.ToString("701");
            genCtx.NO_LAPSE_CONSTRAINT = Convert.ToString("01");
            genCtx.NO_SERVICE_ACCOUNT_CONSTRAINT = Convert.ToString("02");
            genCtx.MINIMUM_AMOUNT_TRIAL = Convert.ToString("01");
            genCtx.MAXIMUM_AMOUNT_TRIAL = Convert.ToString("02");
            genCtx.ALGORITHM_DRIVEN_TRIAL = Convert.ToString("03");
            genCtx.BISECTION_ALGORITHM_TYPE = Convert.ToString("01");
            genCtx.LINEAR_ALGORITHM_TYPE = Convert.ToString("02");
            genCtx.DEATH_BENEFIT_OPTION_LEVEL = Convert.ToString("01");
            genCtx.DEATH_BENEFIT_OPTION_INDEXED = Convert.ToString("02");
            genCtx.DEATH_BENEFIT_OPTION_RETURN_OF_PAYMENT = Convert.ToString("03");
            genCtx.DEATH_BENEFIT_OPTION_RETURN_OF_ACB = Convert.ToString("04");
            genCtx.DEATH_BENEFIT_OPTION_FACE_PLUS_FUND = Convert.ToString("05");
            genCtx.TAX_EXEMPT_STRATEGY_RETAINED = Convert.ToString("01");
            genCtx.TAX_EXEMPT_STRATEGY_INCREASE = Convert.ToString("02");
            genCtx.TAX_EXEMPT_STRATEGY_INCREASE_AND_REVERSE = Convert.ToString("03");
            genCtx.BASE_SEGMENT_PRODUCT_CODE = Convert.ToString("04");
            genCtx.CTB_SEGMENT_PRODUCT_CODE = Convert.ToString("22");
            genCtx.ADB_SEGMENT_PRODUCT_CODE = Convert.ToString("34");
            genCtx.GIB_SEGMENT_PRODUCT_CODE = Convert.ToString("75");
            genCtx.TDWB_SEGMENT_PRODUCT_CODE = Convert.ToString("76");
            genCtx.OWB_SEGMENT_PRODUCT_CODE = Convert.ToString("77");
            genCtx.BVPB_SEGMENT_PRODUCT_CODE = Convert.ToString("78");
            genCtx.TB_SEGMENT_PRODUCT_CODE = Convert.ToString("08");
            genCtx.TAIB_SEGMENT_PRODUCT_CODE = Convert.ToString("80");
            genCtx.DISTRIBUTION_BEFORE_TAX = Convert.ToString("01");
            genCtx.DISTRIBUTION_AFTER_TAX = Convert.ToString("02");
            // These three go through the helper as integers rather than strings, so they are
            // compared as numbers.
            genCtx.ETP_RESTART_DURATION = ai.ToInt(3);
            genCtx.ETP_CONTEXT_REGULAR = ai.ToInt(1);
            genCtx.ETP_CONTEXT_250PERCENT_TEST = ai.ToInt(2);
        }
    }
}
