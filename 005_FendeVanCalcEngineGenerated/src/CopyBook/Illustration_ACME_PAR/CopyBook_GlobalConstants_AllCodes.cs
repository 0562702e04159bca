/*
 * Fills the shared GeneratedContext with fixed code strings and numeric limits for ages,
 * durations, segments, roles, dividend options and solve methods. Process writes only to genCtx
 * and reads nothing from either context, so it does not depend on earlier state, and running it
 * again writes the same values. Code fields get string literals directly. Numeric fields go
 * through the IAsHelper that Process fetches from the container.
 */
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_PAR
{
    public class CopyBook_GlobalConstants_AllCodes : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // The helper is looked up on every call to Process and is used only for the numeric
            // constants below.
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // alphanumeric constants
            genCtx.TERM_INIT_CODE = "01";
            genCtx.TERM_RENEW_CODE = "02";
            genCtx.NUMBER_YEARS_STOP_OPTION_CODE = "01";
            genCtx.MATURITY_STOP_OPTION_CODE = "03";
            genCtx.ANNUAL_MODE_CODE = "01";
            genCtx.MONTHLY_MODE_CODE = "12";
            genCtx.LIFE = "99";
            // Mode codes mix two-digit numeric strings with letter codes such as "T10RPB", so code
            // fields cannot be assumed numeric or fixed-width.
            genCtx.T10_MODE_CODE = "T10";
            genCtx.T10RPB_MODE_CODE = "T10RPB";
            genCtx.T15_MODE_CODE = "T15";
            genCtx.T20_MODE_CODE = "T20";
            genCtx.T30_MODE_CODE = "T30";
            genCtx.SINGLE_PARTICIPANT_CODE = "01";
            genCtx.SPOUSE_PARTICIPANT_CODE = "02";
            genCtx.JOINT_PARTICIPANT_CODE = "03";
            genCtx.SINGLE_LIVES_TYPE = "01";
            genCtx.JFTD_LIVES_TYPE = "03";
            genCtx.JLTD_LIVES_TYPE = "02";
            genCtx.JPFD_LIVES_TYPE = "04";
            genCtx.JOINT_LIVES_TYPE = "00";
            // numeric constants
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
            genCtx.RPU_START_YEAR = ai.ToInt(0);
            genCtx.DISCOUNT_DIVIDER = ai.ToDouble(1.035);
            genCtx.INTERPOLATION_PERIOD = ai.ToInt(8);

            genCtx.MODAL_FACTOR = ai.ToDouble(0.09);

            #region LIFE CODES

            genCtx.INSURED_ROLE_CODE = "37";
            genCtx.OWNER_ROLE_CODE = "01";

            genCtx.ANNUITANT_ROLE_CODE = "35";
            genCtx.ANNUITANTS_SPOUSE_ROLE_CODE = "20";
            genCtx.JOINT_ANNUITANT_ROLE_CODE = "07";

            genCtx.JOINT_GENDER_CODE = "00";
            genCtx.MALE_GENDER_CODE = "01";
            genCtx.FEMALE_GENDER_CODE = "02";

            genCtx.BLENDED_CODE = "00";
            genCtx.SMOKER_CODE = "01";
            genCtx.NON_SMOKER_CODE = "02";

            #endregion LIFE CODES

            #region PRODUCT_CODES

            genCtx.ADVERSE_ECONOMIC_SCENARIO_CODE = "00";

            // Several constants share a string: SEGMENT_BASE, SEGMENT_PAIDUP and
            // BASE_SEGMENT_PRODUCT_CODE are all "04", and SEGMENT_ROP and
            // ROPD_SEGMENT_PRODUCT_CODE are both "71". A value read back alone cannot show which
            // of these constants it was compared against.
            genCtx.SEGMENT_BASE = "04";
            genCtx.SEGMENT_ROP = "71";
            genCtx.SEGMENT_ADB = "34";
            genCtx.SEGMENT_ACTIVE = "01";
            genCtx.SEGMENT_PENDING = "02";
            genCtx.SEGMENT_INACTIVE = "03";
            genCtx.SEGMENT_PAIDUP = "04";
            genCtx.BASE_SEGMENT_PRODUCT_CODE = "04";
            genCtx.CTB_SEGMENT_PRODUCT_CODE = "22";
            genCtx.ADB_SEGMENT_PRODUCT_CODE = "34";
            genCtx.GIB_SEGMENT_PRODUCT_CODE = "75";
            genCtx.TDWB_SEGMENT_PRODUCT_CODE = "76";
            genCtx.OWB_SEGMENT_PRODUCT_CODE = "77";
            genCtx.BVPB_SEGMENT_PRODUCT_CODE = "78";
            genCtx.TB_SEGMENT_PRODUCT_CODE = "08";
            genCtx.TAIB_SEGMENT_PRODUCT_CODE = "80";
            genCtx.ROPD_SEGMENT_PRODUCT_CODE = "71";
            // The value is written as 100, not 1.0, matching the trailing percent note.
            genCtx.DECLINED = ai.ToDouble(100d);          //100 PercentData

            #endregion PRODUCT_CODES

            #region OVERRIDE CONSTANTS

            genCtx.DISABILITY_OW_TYPE_CODE = "01";
            genCtx.DEATH_OW_TYPE_CODE = "02";
            genCtx.DISCDEATH_OW_TYPE_CODE = "03";

            // CopyBook_GlobalConstants_IllusTxnCodes writes the same "01" and "02" into these two
            // fields, so the result does not depend on which copybook runs first.
            genCtx.SOLVE_FOR_DEATH_BENEFIT = "01";
            genCtx.SOLVE_FOR_PREMIUM = "02";
            genCtx.SOLVE_FOR_OFFSET_YEAR = "03";
            genCtx.SOLVE_FOR_DISTRIBUTION = "04";
            genCtx.SOLVE_FOR_EARLIEST_SWITCH_TO_CASH = "05";

            //specified withdrawal, loan, and the level methods
            genCtx.SPECIFIED_WITHDRAWAL_DISTRIBUTION_CODE = "52";

            genCtx.SPECIFIED_LOAN_DISTRIBUTION_CODE = "53";

            genCtx.LEVEL_MAXIMUM_WITHDRAWAL_DISTRIBUTION_CODE = "520";

            genCtx.LEVEL_MAXIMUM_LOAN_DISTRIBUTION_CODE = "530";

            // All five dividend option codes begin with "16", the string used as
            // ILLUS_TXN_PRIMARY_TYPE_DIVIDEND_OPTION in the transaction-code copybook. They also
            // equal its ILLUS_TXN_SECONDARY_TYPE_DIVIDEND_OPTION_* values.
            genCtx.CASH_DIVIDEND_OPTION_CODE = "161";
            genCtx.PUA_DIVIDEND_OPTION_CODE = "162";
            genCtx.PREMIUM_DIVIDEND_OPTION_CODE = "163";
            genCtx.DEPOSIT_DIVIDEND_OPTION_CODE = "164";
            genCtx.ENHANCE_DIVIDEND_OPTION_CODE = "1618";

            // These strings match PREMIUM_OFFSET_DIVIDENDS and PREMIUM_OFFSET_AUTOMATIC, which are
            // set in the transaction-code copybook.
            genCtx.DIVIDENDS_OFFSET_METHOD_CODE = "06";
            genCtx.AUTOMATIC_OFFSET_METHOD_CODE = "07";

            genCtx.SPECIFIED_SWITCHTOCASH_YEAR_METHOD_CODE = "08";
            genCtx.SOLVE_FOR_SWITCHTOCASH_YEAR_METHOD_CODE = "09";

            #endregion OVERRIDE CONSTANTS
        }
    }
}
