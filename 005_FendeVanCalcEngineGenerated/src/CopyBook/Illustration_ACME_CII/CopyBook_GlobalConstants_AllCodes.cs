/*
 * Writes the illustration's shared code table into the generated context. It sets string codes for
 * stop options, premium modes, participants, lives types, roles, genders, smoker class, segment
 * status, segment products, benefit types and solve targets. It also sets int ages, durations and
 * band counts, double factors and band limits, and plan-name strings. Process reads nothing from
 * illusCtx and only assigns fields on genCtx, so running it again resets any of these fields
 * changed since the last run.
 */
using System;
using System.Runtime.CompilerServices;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_CII;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_CII {
#pragma warning disable 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 

public class CopyBook_GlobalConstants_AllCodes : ICopybook {
    public void Process(IllustrationContext illusCtx, GeneratedContext genCtx) {
      IAsHelper ai;

      ai = NinjectKernelHelper.GetAsHelper();

      // Only two stop-option codes are set, "01" and "03"; no field here gets "02".
      genCtx.NUMBER_YEARS_STOP_OPTION_CODE = Convert.ToString("01");

      genCtx.MATURITY_STOP_OPTION_CODE = Convert.ToString("03");

      genCtx.ANNUAL_MODE_CODE = Convert.ToString("01");

      genCtx.MONTHLY_MODE_CODE = Convert.ToString("12");

      genCtx.LIFE = Convert.ToString("99");

      genCtx.SINGLE_PARTICIPANT_CODE = Convert.ToString("01");

      genCtx.SPOUSE_PARTICIPANT_CODE = Convert.ToString("02");

      genCtx.JOINT_PARTICIPANT_CODE = Convert.ToString("03");

      // Lives-type codes do not follow the order of the lines: JLTD is "02", JFTD is "03", JPFD is
      // "04" and the joint type is "00".
      genCtx.SINGLE_LIVES_TYPE = Convert.ToString("01");

      genCtx.JFTD_LIVES_TYPE = Convert.ToString("03");

      genCtx.JLTD_LIVES_TYPE = Convert.ToString("02");

      genCtx.JPFD_LIVES_TYPE = Convert.ToString("04");

      genCtx.JOINT_LIVES_TYPE = Convert.ToString("00");

      // Maturity ages are whole ages: 100 for the base coverage and between 60 and 70 for the
      // others. OWB_MATURITY_YEAR, at 25, is the only value in this group named as a year.
      genCtx.BASE_MATURITY_AGE = ai.ToInt(100);

      genCtx.LTCCO_MATURITY_AGE = ai.ToInt(65);

      genCtx.TDB_MATURITY_AGE = ai.ToInt(60);

      genCtx.OWB_DI_MATURITY_AGE = ai.ToInt(60);

      genCtx.OWB_D_MATURITY_AGE = ai.ToInt(70);

      genCtx.OWB_DD_MATURITY_AGE = ai.ToInt(70);

      genCtx.OWB_MATURITY_YEAR = ai.ToInt(25);

      // JUVY_AGE and ADULT_AGE are adjacent, 17 and 18, so a whole age is either at most 17 or at
      // least 18 with no gap between them.
      genCtx.JUVY_AGE = ai.ToInt(17);

      genCtx.ADULT_AGE = ai.ToInt(18);

      genCtx.ULTIMATE_DURATION = ai.ToInt(16);

      // Both factors are doubles, but MODAL_FACTOR is a fraction (0.09) while ANNUAL_FACTOR is the
      // whole number 12.
      genCtx.MODAL_FACTOR = ai.ToDouble(0.09);

      genCtx.ANNUAL_FACTOR = ai.ToDouble(12d);

      genCtx.INSURED_ROLE_CODE = Convert.ToString("37");

      genCtx.OWNER_ROLE_CODE = Convert.ToString("01");

      genCtx.ANNUITANT_ROLE_CODE = Convert.ToString("35");

      genCtx.ANNUITANTS_SPOUSE_ROLE_CODE = Convert.ToString("20");

      genCtx.JOINT_ANNUITANT_ROLE_CODE = Convert.ToString("07");

      // The gender and smoker groups both use "00" for the joint or blended case, next to "01" and
      // "02" for the two single values.
      genCtx.JOINT_GENDER_CODE = Convert.ToString("00");

      genCtx.MALE_GENDER_CODE = Convert.ToString("01");

      genCtx.FEMALE_GENDER_CODE = Convert.ToString("02");

      genCtx.BLENDED_CODE = Convert.ToString("00");

      genCtx.SMOKER_CODE = Convert.ToString("01");

      genCtx.NON_SMOKER_CODE = Convert.ToString("02");

      genCtx.SEGMENT_ACTIVE = Convert.ToString("01");

      genCtx.SEGMENT_PENDING = Convert.ToString("02");

      genCtx.SEGMENT_INACTIVE = Convert.ToString("03");

      genCtx.SEGMENT_PAIDUP = Convert.ToString("04");

      // The string "04" is both SEGMENT_PAIDUP and BASE_SEGMENT_PRODUCT_CODE, so a code only has
      // meaning together with the field it is compared against.
      genCtx.BASE_SEGMENT_PRODUCT_CODE = Convert.ToString("04");

      genCtx.TDWB_SEGMENT_PRODUCT_CODE = Convert.ToString("76");

      genCtx.OWB_SEGMENT_PRODUCT_CODE = Convert.ToString("77");

      genCtx.ROPD_SEGMENT_PRODUCT_CODE = Convert.ToString("71");

      genCtx.ROPC_SEGMENT_PRODUCT_CODE = Convert.ToString("69");

      genCtx.LTCCO_SEGMENT_PRODUCT_CODE = Convert.ToString("72");

      genCtx.DISABILITY_OW_TYPE_CODE = Convert.ToString("01");

      genCtx.DEATH_OW_TYPE_CODE = Convert.ToString("02");

      genCtx.DISCDEATH_OW_TYPE_CODE = Convert.ToString("03");

      // CopyBook_GlobalConstants_IllusTxnCodes sets these two solve codes again, to the same
      // values, after it calls this copybook.
      genCtx.SOLVE_FOR_DEATH_BENEFIT = Convert.ToString("01");

      genCtx.SOLVE_FOR_PREMIUM = Convert.ToString("02");

      // Both solve limits equal BAND_ONE_ADULT_LIMIT, 50000.
      genCtx.TDBSolveLimit = ai.ToDouble(50000);

      genCtx.OWBSolveLimit = ai.ToDouble(50000);

      // Adult band limits rise 50000, 100000, 250000, 500000, with four limits set here against a
      // MAX_BAND_ADULT_NUMBER of 6; juvenile bands get two limits against a maximum of 4.
      genCtx.BAND_ONE_ADULT_LIMIT = ai.ToDouble(50000);

      genCtx.BAND_TWO_ADULT_LIMIT = ai.ToDouble(100000);

      genCtx.BAND_THREE_ADULT_LIMIT = ai.ToDouble(250000);

      genCtx.BAND_FOUR_ADULT_LIMIT = ai.ToDouble(500000);

      genCtx.BAND_ONE_JUVY_LIMIT = ai.ToDouble(50000);

      genCtx.BAND_TWO_JUVY_LIMIT = ai.ToDouble(100000);

      genCtx.MAX_BAND_ADULT_NUMBER = ai.ToInt(6);

      genCtx.MAX_BAND_JUVY_NUMBER = ai.ToInt(4);

      // Each plan-name constant holds its own field name as its value.
      genCtx.SELDEVEX_CII_T10_LIFEPAY = Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");

      genCtx.SELDEVEX_CII_T75_LIFEPAY = Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");

      genCtx.SELDEVEX_CII_T100_LIFEPAY = Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");

      genCtx.SELDEVEX_CII_T75_LIMPAY15 = Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");

      genCtx.SELDEVEX_CII_T100_LIMPAY10 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");

      genCtx.SELDEVEX_CII_T100_LIMPAY15 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");

      // Both values are negative, -3 and -2, distinct from the -1 that the numeric copybook stores
      // in NEG_ONE_DECIMAL.
      genCtx.QC_EXPIRED = ai.ToDouble(-3);

      genCtx.QC_PAIDUP = ai.ToDouble(-2);
    }
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
