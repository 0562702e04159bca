/*
 * Returns a joint equivalent age for two insured lives by reading an integer from the
 * SELDEVEX_WL_JOINT_AGE rate table. Execute first checks six fixed pairings of the two lives'
 * gender and tobacco codes. When any pairing matches, it swaps all of Life1's inputs with Life2's,
 * so those pairings always reach the table with the lives in one order. It then builds a rate
 * request at the illustration effective date, sets seven criteria from the possibly swapped values
 * and the lives type, and returns the integer the rate cache yields. The interface method forwards
 * to the static Execute with no illustration context.
 */
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Constants;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Interface.Functions;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Looks up a joint equivalent age for two insured lives from the SELDEVEX_WL_JOINT_AGE rate
	/// table, keyed on each life's gender, tobacco basis and age plus the segment lives type.
	/// </summary>
	public class Function_WLIllustrationGetJointAge : IWLIllustrationGetJointAge
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the type is first used, then shared by every
		/// call; it turns the literal constants below into typed values.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Takes both lives' ages, gender codes and tobacco codes plus the segment lives type.
		/// illusCtx is never read here, so a null context works. IllustrationEffectiveDate must
		/// have a value, because the request below reads .Value on it and a null throws
		/// InvalidOperationException.
		/// </summary>
		public static int Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, int Life1_Age, string Life1_Gender, string Life1_TobaccoPremiumBasis, int Life2_Age, string Life2_Gender, string Life2_TobaccoPremiumBasis, string SegmentLivesType)
		{
			// Constant block built through AsHelper and Convert. The swap test below compares
			// against OTHER ("02"), AGE_ALLOCATION_CELEBRATION ("01"), REDUCTION_SECOND ("01") and
			// REDUCTION_THIRD ("02"). Several names carry the same code, so each comparison
			// depends on the string value, not on the name.
			double MAXDEC = AsHelper.ToDouble(999999999999);
			int INTZERO = AsHelper.ToInt(0);
			int INTONE = AsHelper.ToInt(1);
			double DECZERO = AsHelper.ToDouble(0);
			double DECONE = AsHelper.ToDouble(1);
			int ZERO = AsHelper.ToInt(0);
			int ONE = AsHelper.ToInt(1);
			int NEGATIVEONE = AsHelper.ToInt(-1);
			double DECNEGONE = AsHelper.ToDouble(-1);
			string UNCHECKED = Convert.ToString(@"UNCHECKED");
			string CHECKED = Convert.ToString(@"CHECKED");
			bool True = AsHelper.ToBool(true);
			bool False = AsHelper.ToBool(false);
			string NA = Convert.ToString(@"NA");
			string Output_Full_None = Convert.ToString(@"00");
			string Output_Full_SLICE_Dividend_20_Years = Convert.ToString(@"01");
			double PI = AsHelper.ToDouble(3.141592);
			int INTRATE_TABLE_LIMIT = AsHelper.ToInt(2);
			string ILLSTRATE_ALL_SEGMENT = Convert.ToString(@"01");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL = Convert.ToString(@"02");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL_HMP = Convert.ToString(@"01");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL_HMP_LIMIT = Convert.ToString(@"03");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL_HMP_ILLUSTRATE_ASSUMPTIONS = Convert.ToString(@"01");
			string ILLUSTRATE_ADDED_SEGMENT_HEALTHEVAL_HMP_DIVIDEND_LIMITS = Convert.ToString(@"12");
			string NOT_IN_FORCE_OUTPUT = Convert.ToString(@"99");
			string ACME_WLKIS02ENDORSEMENT_TOBACCO = Convert.ToString(@"T10");
			string ACME_WLKIS02TOBACCOTEN_RPB = Convert.ToString(@"T10RPB");
			string ACME_WLKIS02TOBACCOFIFTEEN = Convert.ToString(@"T15");
			string ACME_WLKIS02TOBACCOTWENTY = Convert.ToString(@"T20");
			string ACME_WLKIS02TOBACCOTHIRTY = Convert.ToString(@"T30");
			string Plan_WHOLE_LIFE_3 = Convert.ToString(@"01");
			string Plan_WHOLE_LIFE_3_WITH_CHILD_PAID_UP_ADDITION = Convert.ToString(@"02");
			string Plan_WHOLE_LIFE_4 = Convert.ToString(@"03");
			string REDUCED_PAID_UP = Convert.ToString(@"01");
			string CONVERT_TO_TERM = Convert.ToString(@"03");
			string OTHER = Convert.ToString(@"02");
			string NON_FORFEITURE_FULLY_EXTENDED_TERM = Convert.ToString(@"04");
			string NON_FORFEITURE_NET_CSV = Convert.ToString(@"00");
			int Limit_24 = AsHelper.ToInt(100);
			int Limit_15 = AsHelper.ToInt(85);
			int Limit_14 = AsHelper.ToInt(70);
			int Limit_13 = AsHelper.ToInt(70);
			int Limit_11B = AsHelper.ToInt(20);
			int Limit_11A = AsHelper.ToInt(55);
			int Limit_04 = AsHelper.ToInt(10);
			int Limit_02 = AsHelper.ToInt(60);
			int Limit_02A = AsHelper.ToInt(60);
			int Limit_01 = AsHelper.ToInt(70);
			int Limit_01A = AsHelper.ToInt(70);
			int Limit_03 = AsHelper.ToInt(25);
			int Limit_05 = AsHelper.ToInt(17);
			int Limit_06 = AsHelper.ToInt(18);
			int Limit_07 = AsHelper.ToInt(16);
			int Limit_07A = AsHelper.ToInt(0);
			double Rate_15_multiplier = AsHelper.ToDouble(1.035);
			int Rate_15_multiplier_age = AsHelper.ToInt(8);
			double Dividend_Cash_Factor = AsHelper.ToDouble(0.09);
			string SHOW_SCALAR_CUSTOM = Convert.ToString(@"37");
			string USE_GENDER_LESS_RATES_AGENEUTRAL_ALL_TERMS_AGEALL = Convert.ToString(@"01");
			string SHOW_SCALAR_ORIG = Convert.ToString(@"35");
			string AGE_ALLOCATION_ANB = Convert.ToString(@"20");
			string SETBACK_2 = Convert.ToString(@"07");
			string REDUCTION_AT_DURATION0 = Convert.ToString(@"00");
			string AGE_ALLOCATION_CELEBRATION = Convert.ToString(@"01");
			string AGE_ALLOCATION_RENEW = Convert.ToString(@"02");
			string REDUCTION_FIRST = Convert.ToString(@"00");
			string REDUCTION_SECOND = Convert.ToString(@"01");
			string REDUCTION_THIRD = Convert.ToString(@"02");
			string WLLITE_SENIOR_POST_FROM_SCALAR_TO_TABLE = Convert.ToString(@"00");
			string WLLITE_SENIOR_POST_POINT_TO_POINT = Convert.ToString(@"04");
			string AGE_BASIS_60ATTAINED_POST = Convert.ToString(@"71");
			string DUMMY_RIDER_RATE_BASED_ON_ULTIMATE_AGE = Convert.ToString(@"34");
			string MALE_RISK_CLASS_NONSMOKER = Convert.ToString(@"01");
			string MALE_RISK_CLASS_SMOKER = Convert.ToString(@"02");
			string FEMALE_RISK_CLASS_NONSMOKER = Convert.ToString(@"03");
			string FEMALE_RISK_CLASS_SMOKER = Convert.ToString(@"04");
			string UNDERWRITING_CLASS_PREFERRED_NICOTINE = Convert.ToString(@"04");
			string TERM_RIDER = Convert.ToString(@"22");
			string SETBACK_0 = Convert.ToString(@"34");
			string SETBACK_10 = Convert.ToString(@"75");
			string SETBACK_11 = Convert.ToString(@"76");
			string SETBACK_12 = Convert.ToString(@"77");
			string SETBACK_13 = Convert.ToString(@"78");
			string SETBACK_03 = Convert.ToString(@"08");
			string EXTENDED_TERM_RIDER_DUR_2_20 = Convert.ToString(@"80");
			string AGE_BASIS_60ATTAINED_CURRENT = Convert.ToString(@"71");
			double VALUE_100 = AsHelper.ToDouble(100);
			string BASEAGELOGICPOINT = Convert.ToString(@"01");
			string BASEAGELOGICOTHERS = Convert.ToString(@"02");
			string BASEAGELOGICRENEWONLY = Convert.ToString(@"03");
			string SWITCHPOINTONE = Convert.ToString(@"01");
			string SWITCHPOINTTWO = Convert.ToString(@"02");
			string SWITCHPOINTTHREE = Convert.ToString(@"03");
			string SWITCHPOINTFOUR = Convert.ToString(@"04");
			string SWITCHPOINTFIVE = Convert.ToString(@"05");
			string ADD = Convert.ToString(@"52");
			string FIVEPAY = Convert.ToString(@"53");
			string ADD_PARTID = Convert.ToString(@"520");
			string FIVEPAY_PARTID = Convert.ToString(@"530");
			string OVERRIDE_ID_PUA_PARTA = Convert.ToString(@"161");
			string OVERRIDE_ID_PUA_WITHID_PARTB = Convert.ToString(@"162");
			string OVERRIDE_ID_PUA_WITHOUTID_PARTB = Convert.ToString(@"163");
			string OVERRIDE_ID_PUA_WITHOUTID_PARTC = Convert.ToString(@"164");
			string OVERRIDE_ID_PUA_WITH_WO_ID = Convert.ToString(@"1618");
			string PASS_BASIC_WOP = Convert.ToString(@"06");
			string PASS_OVERRIDE_BASIC_WOP = Convert.ToString(@"07");
			string REMOVE_PREVENTIVE_BASIC_WOP = Convert.ToString(@"08");
			string REMOVE_PREVENTIVE_EXT = Convert.ToString(@"09");
			// Starts at -1, but the lookup result replaces it before the return whenever the using
			// block completes, so the outcome rests on GetRateIntValue.
			var ReturnOutput = AsHelper.ToInt(-1);
			// Swap flag. Each of the six tests below can only set it to 1 and never clears it. The
			// order of the tests therefore does not matter, and any number of matches leads to
			// exactly one swap.
			int SecondOutput = INTZERO;
			// Life1 gender "01" with tobacco "01" and Life2 gender "01" with tobacco "02": the
			// lives are swapped, so the "02"-tobacco life becomes Life1.
			if ((Life1_Gender == AGE_ALLOCATION_CELEBRATION) && (Life1_TobaccoPremiumBasis == REDUCTION_SECOND) && (Life2_Gender == AGE_ALLOCATION_CELEBRATION) && (Life2_TobaccoPremiumBasis == REDUCTION_THIRD))
			{
				SecondOutput = INTONE;
			}
			// Life1 ("02" gender, "02" tobacco) with Life2 ("01", "02"): after the swap, the
			// "01"-gender life is Life1.
			if ((Life1_Gender == OTHER) && (Life1_TobaccoPremiumBasis == REDUCTION_THIRD) && (Life2_Gender == AGE_ALLOCATION_CELEBRATION) && (Life2_TobaccoPremiumBasis == REDUCTION_THIRD))
			{
				SecondOutput = INTONE;
			}
			// Life1 ("02", "01") with Life2 ("01", "02"). Example: Life1 aged 50 and Life2 aged 45
			// match here, so the table is queried with Life1 = ("01", "02", 45) and Life2 = ("02",
			// "01", 50).
			if ((Life1_Gender == OTHER) && (Life1_TobaccoPremiumBasis == REDUCTION_SECOND) && (Life2_Gender == AGE_ALLOCATION_CELEBRATION) && (Life2_TobaccoPremiumBasis == REDUCTION_THIRD))
			{
				SecondOutput = INTONE;
			}
			// Life1 ("02", "02") with Life2 ("01", "01"): the "01"-gender, "01"-tobacco life moves
			// to Life1.
			if ((Life1_Gender == OTHER) && (Life1_TobaccoPremiumBasis == REDUCTION_THIRD) && (Life2_Gender == AGE_ALLOCATION_CELEBRATION) && (Life2_TobaccoPremiumBasis == REDUCTION_SECOND))
			{
				SecondOutput = INTONE;
			}
			// Life1 ("02", "01") with Life2 ("02", "02"): both genders are "02", so only tobacco
			// and age change position.
			if ((Life1_Gender == OTHER) && (Life1_TobaccoPremiumBasis == REDUCTION_SECOND) && (Life2_Gender == OTHER) && (Life2_TobaccoPremiumBasis == REDUCTION_THIRD))
			{
				SecondOutput = INTONE;
			}
			// Life1 ("02", "01") with Life2 ("01", "01"): both tobacco codes are "01", so the swap
			// reorders by gender alone.
			if ((Life1_Gender == OTHER) && (Life1_TobaccoPremiumBasis == REDUCTION_SECOND) && (Life2_Gender == AGE_ALLOCATION_CELEBRATION) && (Life2_TobaccoPremiumBasis == REDUCTION_SECOND))
			{
				SecondOutput = INTONE;
			}
			// Gender, tobacco and age are swapped together so each life's attributes stay paired.
			// Swapping only some of them would send a mixed-up life to the table. The pairings are
			// not checked again after the swap.
			if (SecondOutput == INTONE)
			{
				// Both old values are saved before either parameter is overwritten. The
				// temporaries are dynamic, so assigning them back to the string and int parameters
				// converts at run time.
				dynamic Life2_Gender0 = Life2_Gender;
				dynamic Life1_Gender0 = Life1_Gender;
				Life1_Gender = Life2_Gender0;
				Life2_Gender = Life1_Gender0;
				dynamic Life2_TobaccoPremiumBasis0 = Life2_TobaccoPremiumBasis;
				dynamic Life1_TobaccoPremiumBasis0 = Life1_TobaccoPremiumBasis;
				Life1_TobaccoPremiumBasis = Life2_TobaccoPremiumBasis0;
				Life2_TobaccoPremiumBasis = Life1_TobaccoPremiumBasis0;
				dynamic Life2_Age0 = Life2_Age;
				dynamic Life1_Age0 = Life1_Age;
				Life1_Age = Life2_Age0;
				Life2_Age = Life1_Age0;
			}
			// Name of the rate table, used as the cache key for the request.
			string sKey = Convert.ToString(@"SELDEVEX_WL_JOINT_AGE");
			string RateKey = sKey;
			// The effective date is passed as both date arguments of CreateRequest. The using
			// block disposes the request after the value is read, even if the lookup throws.
			using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateKey, ((DateTime?) IllustrationEffectiveDate).Value, ((DateTime?) IllustrationEffectiveDate).Value))
			{
				// Criteria are set from the post-swap values, so the table sees the reordered
				// lives whenever a pairing matched.
				request.RateCriteria.SetCriteriaFromMapping(@"Life1_Gender", Life1_Gender);
				request.RateCriteria.SetCriteriaFromMapping(@"Life2_Gender", Life2_Gender);
				request.RateCriteria.SetCriteriaFromMapping(@"Life1_Tobacco", Life1_TobaccoPremiumBasis);
				request.RateCriteria.SetCriteriaFromMapping(@"Life2_Tobacco", Life2_TobaccoPremiumBasis);
				request.RateCriteria.SetCriteriaFromMapping(@"LivesType", SegmentLivesType);
				request.RateCriteria.SetCriteriaFromMapping(@"Life2_Age", Life2_Age);
				request.RateCriteria.SetCriteriaFromMapping(@"Life1_Age", Life1_Age);
				// A fresh IRateCache is resolved from the kernel for the read, and its integer
				// rate becomes the joint age returned.
				var TempRateIntOutput = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateIntValue(request);
				ReturnOutput = TempRateIntOutput;
			}
			return ReturnOutput;
		}

		/// <summary>
		/// Interface entry point: forwards every argument unchanged and passes null for the
		/// context, which the static Execute does not read.
		/// </summary>
		int IWLIllustrationGetJointAge.Execute(DateTime? IllustrationEffectiveDate, int Life1_Age, string Life1_Gender, string Life1_TobaccoPremiumBasis, int Life2_Age, string Life2_Gender, string Life2_TobaccoPremiumBasis, string SegmentLivesType) { return Execute(null, IllustrationEffectiveDate, Life1_Age, Life1_Gender, Life1_TobaccoPremiumBasis, Life2_Age, Life2_Gender, Life2_TobaccoPremiumBasis, SegmentLivesType); }
	}
}
