/*
 * Builds the yearly base cost-of-insurance rate array for a segment and hands it back through the
 * ref parameter, returning the fixed string "NA". The rate table, COI type, juvenile attained-age
 * limit and juvenile tobacco code all come from the segment rules map the caller passes in. One
 * rate is fetched with the segment's gender, tobacco basis, band, COI type, lives type, issue age
 * and a duration of issue age plus one. A second, juvenile rate is fetched only for issue ages
 * under 17 whose tobacco basis differs from the juvenile one. Each year then takes the juvenile
 * rate while its attained age is below the limit, and the standard rate afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Calculates the COI Rates for the base segment as calculated at illustration time.
	/// </summary>	
	public static class Function_WLIllustrationCalcBaseCOIRateArray
	{
		/// <summary>
		/// Resolved once from the Ninject kernel on first use of the class and shared by all calls.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// IllustrationEffectiveDate must hold a value, because the rate requests read .Value.
		/// Whatever list BaseCOIRateArray referred to on entry is replaced by a new one, so the
		/// caller reads the result from its ref variable; the returned string carries no result.
		/// </summary>
		public static string Execute(IllustrationContext illusCtx, int YearsToIllustrate, int SegmentEffIssueAge, DateTime? IllustrationEffectiveDate, string SegmentEffGender, string SegmentEffTobaccoPremiumBasis, string Band, string SegmentLivesType, Dictionary<string, object> SegmentRulesMap, ref List<double?> BaseCOIRateArray)
		{
			#region Basic Type Declaration
		// Fixed values shared in form with the other illustration functions; this method reads
		// Zero, Zero_I, One_I, MATURITY_AGE_LIMIT_TERM_BUYBACK (17) and ZeroString ("NA").
		double LargeNumber = AsHelper.ToDouble(999999999999);
		int One = AsHelper.ToInt(1);
		double OneD = AsHelper.ToDouble(1);
		double Zero = AsHelper.ToDouble(0);
		int ZeroI = AsHelper.ToInt(0);
		int NegativeOneI = AsHelper.ToInt(-1);
		double NegativeOneD = AsHelper.ToDouble(-1);
		string Checked = Convert.ToString("CHECKED");
		string UnChecked = Convert.ToString("UNCHECKED");
		bool True = AsHelper.ToBool(true);
		bool False = AsHelper.ToBool(false);
		string TwoDigitOne = Convert.ToString("01");
		string TwoDigitZero = Convert.ToString("00");
		int One_I = AsHelper.ToInt(1);
		int Zero_I = AsHelper.ToInt(0);
		string ZeroString = Convert.ToString("NA");
		double SomeDouble = AsHelper.ToDouble(3.141592);
		int Two_I = AsHelper.ToInt(2);
		string ACME_Insurance_Company_Group_DAC = Convert.ToString("01");
		string Other_Insurance_Company = Convert.ToString("02");
		string Product_Line_Whole_Life = Convert.ToString("01");
		string ACCIDENT_DEATH_RIDER = Convert.ToString("03");
		string TempSeg_StatusActive = Convert.ToString("01");
		string TempSeg_StatusSurrendered = Convert.ToString("12");
		string StatusNA_Now = Convert.ToString("99");
		string TEMPTABLENAME_T10 = Convert.ToString("T10");
		string TEMPTABLENAME_T10RPB = Convert.ToString("T10RPB");
		string TEMPTABLENAME_T15 = Convert.ToString("T15");
		string TEMPTABLENAME_T20 = Convert.ToString("T20");
		string TEMPTABLENAME_T30 = Convert.ToString("T30");
		string YesString = Convert.ToString("01");
		string NoString = Convert.ToString("02");
		string Month_Timing_Type_Contractual = Convert.ToString("03");
		string Month_Timing_Type_RPB = Convert.ToString("01");
		string Day_Timing_Type_Contractual = Convert.ToString("03");
		string Day_Timing_Type_AppDate = Convert.ToString("02");
		string MonthlyMode = Convert.ToString("04");
		string NASpecialFrequencyString = Convert.ToString("00");
		int ISSUE_AGE_LIMIT_U_25 = AsHelper.ToInt(100);
		int ISSUE_AGE_LIMIT_25_44 = AsHelper.ToInt(85);
		int ISSUE_AGE_LIMIT_45_54 = AsHelper.ToInt(70);
		int ISSUE_AGE_LIMIT_55_64 = AsHelper.ToInt(70);
		int ISSUE_AGE_LIMIT_GE_65 = AsHelper.ToInt(20);
		int MATURITY_AGE_LIMIT_U_25 = AsHelper.ToInt(55);
		int MATURITY_AGE_LIMIT_25_44 = AsHelper.ToInt(10);
		int MATURITY_AGE_LIMIT_45_54 = AsHelper.ToInt(60);
		int MATURITY_AGE_LIMIT_55_64 = AsHelper.ToInt(60);
		int MATURITY_AGE_LIMIT_GE_65 = AsHelper.ToInt(70);
		int MATURITY_AGE_LIMIT_ACCEL_RIDER = AsHelper.ToInt(70);
		int MATURITY_AGE_LIMIT_ADB_RIDER = AsHelper.ToInt(25);
		int MATURITY_AGE_LIMIT_TERM_BUYBACK = AsHelper.ToInt(17);
		int MATURITY_AGE_LIMIT_TERM_ADD = AsHelper.ToInt(18);
		int ATTAINED_JUVENILE_AGE_LIMIT_TERM = AsHelper.ToInt(16);
		int MATURITY_AGE_LIMIT_TERM_TOTAL_BUYBACK = AsHelper.ToInt(0);
		double PROGRAMMING_ACTUAL_TO_MAX_RATIO = AsHelper.ToDouble(1.035);
		int DECIMALS_PLACES = AsHelper.ToInt(8);
		double FLAT_RATE_MIN_RATE_ADJUST = AsHelper.ToDouble(0.09);
		string FLAT_Fixed_Age_table = Convert.ToString("37");
		string FLAT_Attained_Age_table = Convert.ToString("01");
		string FLAT_Fixed_Age_table_HH = Convert.ToString("35");
		string FLAT_Attained_Age_table_HH = Convert.ToString("20");
		string FMV_ATTAINED_AGE_LIMIT = Convert.ToString("07");
		string FMV_Fixed_Age_table = Convert.ToString("00");
		string FMV_Attained_Age_table = Convert.ToString("01");
		string FMV_Fixed_Age_table_HH = Convert.ToString("02");
		string FMV_Attained_Age_table_HH = Convert.ToString("00");
		string CONTX_Fixed_Age_table = Convert.ToString("01");
		string CONTX_Attained_Age_table = Convert.ToString("02");
		string CONTX_Attained_Age_table_HH = Convert.ToString("00");
		string BASIC_RATE_GUARANTEED = Convert.ToString("04");
		string Ultimate_GAR = Convert.ToString("71");
		string FIXED_Age_table = Convert.ToString("34");
		string INSURED_1_FULL_INCOME_MALE_NON_SMOKER = Convert.ToString("01");
		string INSURED_1_FULL_INCOME_MALE_SMOKER = Convert.ToString("02");
		string INSURED_1_FULL_INCOME_FEMALE_NON_SMOKER = Convert.ToString("03");
		string INSURED_1_FULL_INCOME_FEMALE_SMOKER = Convert.ToString("04");
		string INSURED_1_FULL_INCOME_UNISEX = Convert.ToString("04");
		string IUL_TABLE_MALE = Convert.ToString("22");
		string IUL_TABLE_FEMALE = Convert.ToString("34");
		string GAR_TABLE_MALE_NON_SMOKER_U_18 = Convert.ToString("75");
		string GAR_TABLE_MALE_NON_SMOKER_O_18 = Convert.ToString("76");
		string GAR_TABLE_FEMALE_NON_SMOKER_U_18 = Convert.ToString("77");
		string GAR_TABLE_FEMALE_NON_SMOKER_O_18 = Convert.ToString("78");
		string GAR_TABLE_JUVENILE = Convert.ToString("08");
		string GAR_TABLE_JUVENILE_BASIC = Convert.ToString("80");
		string GAR_Ultimate_Juvenile_factor_table = Convert.ToString("71");
		double COI_Multiplier_Amount = AsHelper.ToDouble(100);
		string BandA = Convert.ToString("01");
		string BandB = Convert.ToString("02");
		string BandC = Convert.ToString("03");
		string LivesTypeSingle = Convert.ToString("01");
		string LivesTypeSpslOut = Convert.ToString("02");
		string LivesTypeSpslIn = Convert.ToString("03");
		string LivesTypeChild = Convert.ToString("04");
		string LivesTypeEmployee = Convert.ToString("05");
		string Rider_ADB_Table_Male = Convert.ToString("52");
		string Rider_ADB_Table_Female = Convert.ToString("53");
		string Rider_ACC_ADD_Table_Male = Convert.ToString("520");
		string Rider_ACC_ADD_Table_Female = Convert.ToString("530");
		string Rider_Child_Table_M_NON_SMOKER_SINGLE = Convert.ToString("161");
		string Rider_Child_Table_M_NON_SMOKER_MAIN_AND_SPOUSE = Convert.ToString("162");
		string Rider_Child_Table_M_SMOKER_SINGLE = Convert.ToString("163");
		string Rider_Child_Table_M_SMOKER_MAIN_AND_SPOUSE = Convert.ToString("164");
		string Rider_Child_Table_M_UNISEX_18_PLUS = Convert.ToString("1618");
		string COIType_STD = Convert.ToString("06");
		string COIType_GAR = Convert.ToString("07");
		string COIType_ACCEL = Convert.ToString("08");
		string COIType_IUL = Convert.ToString("09");
		#endregion

			string COIType = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "COITypeFromMap"));
			string BaseRateDescriptionMapping = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "RateDescriptionFromMap"));
			// JuvenileAttainedAgeLimit bounds the years that use the juvenile rate, and
			// JuvenileTobacco is the tobacco value sent in the second lookup.
			int JuvenileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, "JuvenileAttainedAgeLimitFromMap"));
			string JuvenileTobacco = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "JuvenileTobaccoFromMap"));
			double COIRate = Zero;
			// Duration is issue age plus one, and both lookups send this same value.
			int Duration = SegmentEffIssueAge + 1;
			// Each request is built against the rate description from the rules map at the
			// illustration effective date, and its using block disposes it once GetRate has
			// returned.
			using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(BaseRateDescriptionMapping, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
			{
				request.RateCriteria.SetCriteriaFromMapping("Gender", SegmentEffGender);
				request.RateCriteria.SetCriteriaFromMapping("Tobacco", SegmentEffTobaccoPremiumBasis);
				request.RateCriteria.SetCriteriaFromMapping("Band", Band);
				request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
				request.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
				request.RateCriteria.SetCriteriaFromMapping("IssueAge", SegmentEffIssueAge);
				request.RateCriteria.SetCriteriaFromMapping("Duration", Duration);
				COIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
			}
			// JuvCOIRate starts equal to the standard rate, so when the second lookup is skipped
			// the loop below stores the same value in every year.
			double JuvCOIRate = COIRate;
			// The juvenile lookup runs only when issue age is below
			// MATURITY_AGE_LIMIT_TERM_BUYBACK (17) and the tobacco basis differs from
			// JuvenileTobacco; it differs from the first request only in its Tobacco criterion.
			// Example: issue age 20 skips it whatever the tobacco basis.
			if (SegmentEffIssueAge < MATURITY_AGE_LIMIT_TERM_BUYBACK && SegmentEffTobaccoPremiumBasis != JuvenileTobacco)
			{
				using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(BaseRateDescriptionMapping, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
				{
					request.RateCriteria.SetCriteriaFromMapping("Gender", SegmentEffGender);
					request.RateCriteria.SetCriteriaFromMapping("Tobacco", JuvenileTobacco);
					request.RateCriteria.SetCriteriaFromMapping("Band", Band);
					request.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
					request.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
					request.RateCriteria.SetCriteriaFromMapping("IssueAge", SegmentEffIssueAge);
					request.RateCriteria.SetCriteriaFromMapping("Duration", Duration);
					JuvCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
				}
			}
			// A new list of YearsToIllustrate zeros replaces the ref argument; with zero years it
			// stays empty.
			BaseCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			BaseCOIRateArray.AddRange(Enumerable.Repeat((double?)Zero, AsHelper.ToInt(YearsToIllustrate)));
			int Index_I = Zero_I;
			for (; Index_I < YearsToIllustrate; Index_I++)
			{
				int TableIndex_I = Index_I;
				// Target_I is issue age plus one plus the year index. Example: issue age 10 with a
				// juvenile limit of 18 gives indexes 0 to 6 (targets 11 to 17) JuvCOIRate, and
				// index 7 onward (target 18 and up) COIRate.
				int Target_I = SegmentEffIssueAge + One_I + TableIndex_I;
				double Temp_COIRate = COIRate;
				if (Target_I < JuvenileAttainedAgeLimit)
				{
					Temp_COIRate = JuvCOIRate;
				}
				BaseCOIRateArray[TableIndex_I] = Temp_COIRate;
			}
			// Always returns ZeroString ("NA"); the rates reach the caller only through
			// BaseCOIRateArray.
			return ZeroString;
		}
	}
}
