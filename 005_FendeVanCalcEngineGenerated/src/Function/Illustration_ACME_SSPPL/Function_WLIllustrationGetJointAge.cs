/*
 * Returns the joint age for two lives by reading the SLF_WL_JOINT_AGE rate table at the
 * illustration effective date. Before the lookup it may swap Life1 and Life2 as whole units,
 * moving age, gender and tobacco basis together, so the table is queried with the two lives in one
 * fixed order. The interface method forwards to the static Execute with a null context. The static
 * method fills the rate criteria from both lives and SegmentLivesType and returns the integer
 * value that IRateCache yields.
 */
using System;
using System.Data.SqlClient;
using System.Xml.XPath;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Interface.Functions;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// The instance type exists so the static Execute can be reached through an
	/// IWLIllustrationGetJointAge reference.
	/// </summary>
	public class Function_WLIllustrationGetJointAge : IWLIllustrationGetJointAge
	{
		/// <summary>
		/// Explicit interface implementation, so it is callable only through an
		/// IWLIllustrationGetJointAge reference. It passes null for illusCtx, which the static
		/// method does not dereference.
		/// </summary>
		int IWLIllustrationGetJointAge.Execute(DateTime? IllustrationEffectiveDate, int Life1_Age, String Life1_Gender, String Life1_TobaccoPremiumBasis, int Life2_Age, String Life2_Gender, String Life2_TobaccoPremiumBasis, String SegmentLivesType)
		{
			return Execute(null, IllustrationEffectiveDate, Life1_Age, Life1_Gender, Life1_TobaccoPremiumBasis, Life2_Age, Life2_Gender, Life2_TobaccoPremiumBasis, SegmentLivesType);
		}

		/// <summary>
		/// Resolved once from the Ninject kernel when the type is first used and shared by all
		/// calls; a missing IAsHelper binding makes the static initializer throw.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// illusCtx may be null. IllustrationEffectiveDate must have a value, because .Value is
		/// read for the rate request and throws InvalidOperationException when it is null.
		/// </summary>
		public static  int Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, int Life1_Age, String Life1_Gender, String Life1_TobaccoPremiumBasis, int Life2_Age, String Life2_Gender, String Life2_TobaccoPremiumBasis, String SegmentLivesType)
		{
			Double INFINITE_AMOUNT = AsHelper.ToDouble(999999999999L);
			int PLURAL_VALUE = AsHelper.ToInt(1);
			Double RATE_NOT_FOUND = AsHelper.ToDouble(1);
			Double ZERO_AMT = AsHelper.ToDouble(0);
			int ZERO_INT = AsHelper.ToInt(0);
			int FALSE_INT = AsHelper.ToInt(-1);
			Double FALSE_AMT = AsHelper.ToDouble(-1);
			String CHECKED = Convert.ToString("CHECKED");
			String UNCHECKED = Convert.ToString("UNCHECKED");
			Boolean TRUE_BOOL = AsHelper.ToBool(true);
			Boolean FALSE_BOOL = AsHelper.ToBool(false);
			String ILLUSTRATION_REQUEST_TYPE_ILLUSTRATE = Convert.ToString("01");
			String ILLUSTRATION_REQUEST_TYPE_SOLVE = Convert.ToString("00");
			int FIRST_ITEM = AsHelper.ToInt(1);
			int FIRST_INDEX = AsHelper.ToInt(0);
			String DEFAULT_COMMAND_KEY = Convert.ToString("NA");
			Double PI = AsHelper.ToDouble(3.141592);
			int LENGTH_OF_CHAR_ARRAY_1 = AsHelper.ToInt(2);
			String ACCOUNT_OWNER_TAX_EXEMPT_YES = Convert.ToString("01");
			String ACCOUNT_OWNER_TAX_EXEMPT_NO = Convert.ToString("02");
			String CALCULATE_WITH_TAMRA_YES = Convert.ToString("01");
			String CALCULATE_WITH_DA_TAX_NO = Convert.ToString("03");
			String RATIO_SCALE = Convert.ToString("01");
			String AGE_BASIS = Convert.ToString("12");
			String MODE_90 = Convert.ToString("99");
			String BENEFIT_TYPE_T10 = Convert.ToString("T10");
			String BENEFIT_TYPE_T10RPB = Convert.ToString("T10RPB");
			String BENEFIT_TYPE_T15 = Convert.ToString("T15");
			String BENEFIT_TYPE_T20 = Convert.ToString("T20");
			String BENEFIT_TYPE_T30 = Convert.ToString("T30");
			String TRADITIONAL_PUA_PREMIUM_MODE_ANNUAL = Convert.ToString("01");
			String TRADITIONAL_PUA_PREMIUM_MODE_SEMI_ANNUAL = Convert.ToString("02");
			String TRADITIONAL_PUA_PREMIUM_MODE_QUARTERLY = Convert.ToString("03");
			String TRADITIONAL_PUA_PREMIUM_BASIS_NON_TOBACCO = Convert.ToString("01");
			String TRADITIONAL_PUA_PREMIUM_BASIS_PREFERRED = Convert.ToString("03");
			String TRADITIONAL_PUA_PREMIUM_BASIS_STANDARD_TOBACCO = Convert.ToString("02");
			String TRADITIONAL_PUA_PREMIUM_BASIS_PREFERRED_TOBACCO = Convert.ToString("04");
			String TRADITIONAL_PUA_GENDER_IS_NON_APPLICABLE = Convert.ToString("00");
			int TRADITIONAL_PUA_SCALE_100 = AsHelper.ToInt(100);
			int TRADITIONAL_PUA_SCALE_100_MIN_AGE = AsHelper.ToInt(85);
			int TRADITIONAL_PUA_SCALE_70 = AsHelper.ToInt(70);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_9_MAX_AGE = AsHelper.ToInt(70);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_9_MIN_AGE = AsHelper.ToInt(20);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_8_MAX_AGE = AsHelper.ToInt(55);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_8_MIN_AGE = AsHelper.ToInt(10);
			int TRADITIONAL_PUA_SCALE_60_WITH_AGE_9_AND_8_MAX_AGE = AsHelper.ToInt(60);
			int TRADITIONAL_PUA_SCALE_60_MAX_AGE = AsHelper.ToInt(60);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_7 = AsHelper.ToInt(70);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_7_MAX_AGE = AsHelper.ToInt(70);
			int TRADITIONAL_PUA_SCALE_70_WITH_AGE_7_MIN_AGE = AsHelper.ToInt(25);
			int TRADITIONAL_PUA_SCALE_17_MED = AsHelper.ToInt(17);
			int TRADITIONAL_PUA_SCALE_18_MED = AsHelper.ToInt(18);
			int TRADITIONAL_PUA_SCALE_20 = AsHelper.ToInt(16);
			int TRADITIONAL_PUA_FLAT_MODE = AsHelper.ToInt(9);
			Double TRADITIONAL_PUA_INTEREST_RATE = AsHelper.ToDouble(1.035);
			int TRADITIONAL_PUA_PERIOD = AsHelper.ToInt(8);
			Double TRADITIONAL_PUA_ANNUAL_TO_MODAL_PREM_PERCENTAGE = AsHelper.ToDouble(.09);
			String BENEFIT_TYPE_T10_T20_T30_TRAD_PUA_FRACTION = Convert.ToString("37");
			String BENEFIT_TYPE_T15_TRAD_PUA_FRACTION = Convert.ToString("01");
			String BENEFIT_TYPE_T10_T20_T30_TRAD_PUA_TARGET_CODE = Convert.ToString("35");
			String BENEFIT_TYPE_T15_TRAD_PUA_TARGET_CODE = Convert.ToString("20");
			String BENEFIT_TYPE_T10_TRAD_PUA_FRACTION = Convert.ToString("07");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("00");
			// The swap tests below compare genders by value against ..._NON_PREMIUM_RATE_CLASS_MEN
			// ("01") and ..._UNISEX ("02"), and tobacco bases against
			// ..._NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN ("01") and ..._MEN ("02").
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN = Convert.ToString("01");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX = Convert.ToString("02");
			String BENEFIT_TYPE_T20_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("00");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("01");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_MEN = Convert.ToString("02");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_UNISEX = Convert.ToString("00");
			String BENEFIT_TYPE_T20_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("04");
			String TRADITIONAL_PUA_CODE_1 = Convert.ToString("71");
			String TRADITIONAL_PUA_CODE_2 = Convert.ToString("34");
			String TRADITIONAL_PUA_CODE_3 = Convert.ToString("01");
			String TRADITIONAL_PUA_CODE_4 = Convert.ToString("02");
			String TRADITIONAL_PUA_CODE_5 = Convert.ToString("03");
			String TRADITIONAL_PUA_CODE_6 = Convert.ToString("04");
			String TRADITIONAL_PUA_CODE_7 = Convert.ToString("04");
			String TRADITIONAL_PUA_CODE_8 = Convert.ToString("22");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_NON_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("34");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN = Convert.ToString("75");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX = Convert.ToString("76");
			String BENEFIT_TYPE_T20_TRAD_PUA_TOBACCO_NON_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("77");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("78");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_PREMIUM_RATE_CLASS_MEN = Convert.ToString("08");
			String BENEFIT_TYPE_T10_T30_TRAD_PUA_TOBACCO_PREMIUM_RATE_CLASS_UNISEX = Convert.ToString("80");
			String BENEFIT_TYPE_T20_TRAD_PUA_TOBACCO_PREMIUM_RATE_CLASS_WOMEN = Convert.ToString("71");
			Double RATE_AMOUNT_FACTOR_1K = AsHelper.ToDouble(100);
			String SLF_SSPPL_BASE_LIMPAY10_RATE_TABLE = Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
			String SLF_SSPPL_BASE_LIMPAY15_RATE_TABLE = Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
			String SLF_SSPPL_BASE_LIMPAY20_RATE_TABLE = Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
			String SLF_SSPPL_BASE_YRT100_RATE_TABLE = Convert.ToString("SLF_SSPPL_BASE_YRT100");
			String IS_ANCHOR_PLAN = Convert.ToString("ANCHOR");
			RATE_AMOUNT_FACTOR_1K = AsHelper.ToDouble(100);
			String EFFECTIVE_AT_ISSUE_FALSE = Convert.ToString("01");
			String EFFECTIVE_AT_ISSUE_TRUE = Convert.ToString("02");
			String UPDATE_CURRENT_MATURITY_AGE_FALSE = Convert.ToString("03");
			String BENEFIT_TYPE_T10_TRAD_PUA_TARGET_CODE = Convert.ToString("01");
			String BENEFIT_TYPE_T10RPB_TRAD_PUA_TARGET_CODE = Convert.ToString("02");
			String BASE_FORMERLY_WRITTEN_AMOUNT_TYPE = Convert.ToString("1618");
			// jointAge receives the lookup result; reverseGenderAges is a flag set to PLURAL_VALUE
			// (1) when any swap pattern matches.
			int jointAge = 0;
			int reverseGenderAges = 0;
			// The six patterns are distinct tuples, so at most one matches. With gender and
			// tobacco codes drawn from "01" and "02", they cover exactly the pairs that get
			// reordered: when genders differ, Life1 ends with gender "01", and when genders match,
			// Life1 ends with tobacco "02". Any other code, such as "03", never triggers a swap.
			if(Life1_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN && Life1_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN &&
			Life2_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN && Life2_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_MEN)
			{
				reverseGenderAges = PLURAL_VALUE;
			}
			// This pattern and three of the next four cover every tobacco combination with Life1
			// gender "02" and Life2 gender "01"; the remaining one requires both genders "02".
			if(Life1_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX && Life1_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_MEN &&
			Life2_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN && Life2_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_MEN)
			{
				reverseGenderAges = PLURAL_VALUE;
			}
			if(Life1_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX && Life1_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN &&
			Life2_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN && Life2_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_MEN)
			{
				reverseGenderAges = PLURAL_VALUE;
			}
			if(Life1_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX && Life1_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_MEN &&
			Life2_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN && Life2_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN)
			{
				reverseGenderAges = PLURAL_VALUE;
			}
			// Same-gender counterpart of the first pattern for gender "02": Life1 tobacco "01"
			// against Life2 tobacco "02".
			if(Life1_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX && Life1_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN &&
			Life2_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX && Life2_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_MEN)
			{
				reverseGenderAges = PLURAL_VALUE;
			}
			if(Life1_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_UNISEX && Life1_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN &&
			Life2_Gender == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_NON_PREMIUM_RATE_CLASS_MEN && Life2_TobaccoPremiumBasis == BENEFIT_TYPE_T10_T30_TRAD_PUA_NON_TOBACCO_PREMIUM_RATE_CLASS_WOMEN)
			{
				reverseGenderAges = PLURAL_VALUE;
			}
			// The swap moves age, gender and tobacco basis together, so each age stays with its
			// own life. Example: Life1 ("02", "01", 45) and Life2 ("01", "01", 50) match the last
			// pattern and become Life1 ("01", "01", 50) and Life2 ("02", "01", 45).
			if(reverseGenderAges == PLURAL_VALUE)
			{
				var life1_gender_temp = Life2_Gender;
				var life2_gender_temp = Life1_Gender;
				// Parameters are passed by value, so the swap is visible only inside this method
				// and in the rate criteria set below.
				Life1_Gender = life1_gender_temp;
				Life2_Gender = life2_gender_temp;
				var life1_tobacco_temp = Life2_TobaccoPremiumBasis;
				var life2_tobacco_temp = Life1_TobaccoPremiumBasis;
				Life1_TobaccoPremiumBasis = life1_tobacco_temp;
				Life2_TobaccoPremiumBasis = life2_tobacco_temp;
				var life1_age_temp = Life2_Age;
				var life2_age_temp = Life1_Age;
				Life1_Age = life1_age_temp;
				Life2_Age = life2_age_temp;
			}
			// Whatever its name suggests, this variable holds the rate table name used by the
			// lookup.
			String TRANSACTION_TYPE_TRADITIONAL_PUA_YEAR_PREMIUM = Convert.ToString("SLF_WL_JOINT_AGE");
			String LOOKUP_TABLE_NAME = TRANSACTION_TYPE_TRADITIONAL_PUA_YEAR_PREMIUM;
			// The same effective date is given as both dates of the request. The using block
			// disposes the request after the lookup, including when GetRateIntValue throws.
			using(RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(LOOKUP_TABLE_NAME, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
			{
				// Criteria are set from the possibly swapped parameters, so the lookup sees the
				// lives in their reordered form; SegmentLivesType passes through unchanged.
				rateRequest.RateCriteria.SetCriteriaFromMapping("Life1_Gender", Life1_Gender);
				rateRequest.RateCriteria.SetCriteriaFromMapping("Life2_Gender", Life2_Gender);
				rateRequest.RateCriteria.SetCriteriaFromMapping("Life1_Tobacco", Life1_TobaccoPremiumBasis);
				rateRequest.RateCriteria.SetCriteriaFromMapping("Life2_Tobacco", Life2_TobaccoPremiumBasis);
				rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
				rateRequest.RateCriteria.SetCriteriaFromMapping("Life2_Age", Life2_Age);
				rateRequest.RateCriteria.SetCriteriaFromMapping("Life1_Age", Life1_Age);
				// IRateCache is resolved from the kernel again here, and the integer it returns
				// for the request becomes the method's result.
				jointAge = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateIntValue(rateRequest);
			}
			return jointAge;
		}
	}
}
