/*
 * Writes the policy-level lookup codes and numeric limits into the shared generated context, so
 * later copybooks and functions compare against named fields instead of literals. Process only
 * writes: it reads no input from either context, so running it again gives the same values. Codes
 * are strings compared as exact text, and the same text recurs across groups. In
 * CopyBook_WLIllustration it runs first among the constant copybooks, once for every request that
 * matches the policy.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    public class CopyBook_GlobalConstants_AllCodes: ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // Leading zeros are part of each code: "01" and "1" are different strings, so input
            // codes must use the same two-digit form to match.
            genCtx.TERM_INIT_CODE = Convert.ToString("01");
            genCtx.TERM_RENEW_CODE = Convert.ToString("02");
            genCtx.NUMBER_YEARS_STOP_OPTION_CODE = Convert.ToString("01");
            // CopyBook_WLIllustration runs its premium and value calculations only when a
            // request's StopOption equals this "03". A request carrying "01" skips them.
            genCtx.MATURITY_STOP_OPTION_CODE = Convert.ToString("03");
            // These mode codes ("01", "12") differ from the transaction mode codes in
            // CopyBook_GlobalConstants_IllusTxnCodes, where monthly is "04". Each comparison must
            // use the set its data came from.
            genCtx.ANNUAL_MODE_CODE = Convert.ToString("01");
            genCtx.MONTHLY_MODE_CODE = Convert.ToString("12");
            genCtx.LIFE = Convert.ToString("99");
            genCtx.T10_MODE_CODE = Convert.ToString("T10");
            genCtx.T10RPB_MODE_CODE = Convert.ToString("T10RPB");
            genCtx.T15_MODE_CODE = Convert.ToString("T15");
            genCtx.T20_MODE_CODE = Convert.ToString("T20");
            genCtx.T30_MODE_CODE = Convert.ToString("T30");
            genCtx.SINGLE_PARTICIPANT_CODE = Convert.ToString("01");
            genCtx.SPOUSE_PARTICIPANT_CODE = Convert.ToString("02");
            genCtx.JOINT_PARTICIPANT_CODE = Convert.ToString("03");
            // Lives-type values are not in name order: JLTD is "02" and JFTD is "03".
            genCtx.SINGLE_LIVES_TYPE = Convert.ToString("01");
            genCtx.JFTD_LIVES_TYPE = Convert.ToString("03");
            genCtx.JLTD_LIVES_TYPE = Convert.ToString("02");
            genCtx.JPFD_LIVES_TYPE = Convert.ToString("04");
            genCtx.JOINT_LIVES_TYPE = Convert.ToString("00");
            // Maturity limits are integer ages (names ending _AGE) or integer year counts (names
            // ending _YEAR). CTB has both, age 70 and 20 years.
            genCtx.BASE_MATURITY_AGE = ai.ToInt(100);
            genCtx.TERM_MATURITY_AGE = ai.ToInt(85);
            genCtx.ADB_MATURITY_AGE = ai.ToInt(70);
            genCtx.CTB_MATURITY_AGE = ai.ToInt(70);
            genCtx.CTB_MATURITY_YEAR = ai.ToInt(20);
            genCtx.GIB_MATURITY_AGE = ai.ToInt(55);
            genCtx.BVPB_MATURITY_YEAR = ai.ToInt(10);
            genCtx.TDB_MATURITY_AGE = ai.ToInt(60);
            genCtx.OWB_DI_MATURITY_AGE = ai.ToInt(60);
            genCtx.OWB_D_MATURITY_AGE = ai.ToInt(70);
            genCtx.OWB_DD_MATURITY_AGE = ai.ToInt(70);
            genCtx.OWB_MATURITY_YEAR = ai.ToInt(25);
            genCtx.JUVY_AGE = ai.ToInt(17);
            genCtx.ADULT_AGE = ai.ToInt(18);
            genCtx.ULTIMATE_DURATION = ai.ToInt(16);
            genCtx.RPU_START_YEAR = ai.ToInt(9);
            // DISCOUNT_DIVIDER and MODAL_FACTOR are doubles, so arithmetic with them is binary
            // floating point, not exact decimal.
            genCtx.DISCOUNT_DIVIDER = ai.ToDouble(1.035);
            genCtx.INTERPOLATION_PERIOD = ai.ToInt(8);
            genCtx.MODAL_FACTOR = ai.ToDouble(0.09);
            genCtx.INSURED_ROLE_CODE = Convert.ToString("37");
            genCtx.OWNER_ROLE_CODE = Convert.ToString("01");
            genCtx.ANNUITANT_ROLE_CODE = Convert.ToString("35");
            genCtx.ANNUITANTS_SPOUSE_ROLE_CODE = Convert.ToString("20");
            genCtx.JOINT_ANNUITANT_ROLE_CODE = Convert.ToString("07");
            genCtx.JOINT_GENDER_CODE = Convert.ToString("00");
            genCtx.MALE_GENDER_CODE = Convert.ToString("01");
            genCtx.FEMALE_GENDER_CODE = Convert.ToString("02");
            genCtx.BLENDED_CODE = Convert.ToString("00");
            genCtx.SMOKER_CODE = Convert.ToString("01");
            genCtx.NON_SMOKER_CODE = Convert.ToString("02");
            genCtx.ADVERSE_ECONOMIC_SCENARIO_CODE = Convert.ToString("00");
            // "04" serves SEGMENT_BASE, SEGMENT_PAIDUP and BASE_SEGMENT_PRODUCT_CODE, and "71"
            // serves both SEGMENT_ROP and ROPD_SEGMENT_PRODUCT_CODE. A matching string alone does
            // not show which group a value belongs to, so compare against the field of the
            // intended group.
            genCtx.SEGMENT_BASE = Convert.ToString("04");
            genCtx.SEGMENT_ROP = Convert.ToString("71");
            genCtx.SEGMENT_ADB = Convert.ToString("34");
            genCtx.SEGMENT_ACTIVE = Convert.ToString("01");
            genCtx.SEGMENT_PENDING = Convert.ToString("02");
            genCtx.SEGMENT_INACTIVE = Convert.ToString("03");
            genCtx.SEGMENT_PAIDUP = Convert.ToString("04");
            genCtx.BASE_SEGMENT_PRODUCT_CODE = Convert.ToString("04");
            genCtx.CTB_SEGMENT_PRODUCT_CODE = Convert.ToString("22");
            genCtx.ADB_SEGMENT_PRODUCT_CODE = Convert.ToString("34");
            genCtx.GIB_SEGMENT_PRODUCT_CODE = Convert.ToString("75");
            genCtx.TDWB_SEGMENT_PRODUCT_CODE = Convert.ToString("76");
            genCtx.OWB_SEGMENT_PRODUCT_CODE = Convert.ToString("77");
            genCtx.BVPB_SEGMENT_PRODUCT_CODE = Convert.ToString("78");
            genCtx.TB_SEGMENT_PRODUCT_CODE = Convert.ToString("08");
            genCtx.TAIB_SEGMENT_PRODUCT_CODE = Convert.ToString("80");
            genCtx.ROPD_SEGMENT_PRODUCT_CODE = Convert.ToString("71");
            genCtx.DECLINED = ai.ToDouble(100d);
            // These strings equal their own field names, so a comparison against them matches that
            // exact text.
            genCtx.SELDEVEX_SSPPL_BASE_LIMPAY10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
            genCtx.SELDEVEX_SSPPL_BASE_LIMPAY15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
            genCtx.SELDEVEX_SSPPL_BASE_LIMPAY20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
            genCtx.SELDEVEX_SSPPL_BASE_YRT100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
            genCtx.ANCHOR = Convert.ToString("ANCHOR");
            genCtx.DECLINED = ai.ToDouble(100d);
            genCtx.DISABILITY_OW_TYPE_CODE = Convert.ToString("01");
            genCtx.DEATH_OW_TYPE_CODE = Convert.ToString("02");
            genCtx.DISCDEATH_OW_TYPE_CODE = Convert.ToString("03");
            // CopyBook_GlobalConstants_IllusTxnCodes writes these same two fields with the same
            // values, so the order the two copybooks run in leaves them unchanged.
            genCtx.SOLVE_FOR_DEATH_BENEFIT = Convert.ToString("01");
            genCtx.SOLVE_FOR_PREMIUM = Convert.ToString("02");
            // This is the same text as ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_ENHANCE, so either
            // field matches a "1618" value.
            genCtx.ENHANCE_DIVIDEND_OPTION_CODE = Convert.ToString("1618");
        }
    }
}
