/*
 * Builds a per-policy-year rate array for a CII illustration from rate tables, writes it into the
 * caller's ref list, and returns the string "NA". Execute reads the illustration length and
 * effective date, then resolves the base segment's rule map through
 * Function_CIIIllustrationGetSegmentsRules. It pulls select rate arrays from IRateCache using
 * gender, tobacco, band and type criteria, and ultimate arrays as well for T10 plans. For clients
 * with an issue age under 18 whose tobacco code is the nonsmoker code "01", it fetches the same
 * arrays a second time under the smoker code. A loop then maps each illustration year to an
 * attained age and picks, holds or zeroes a rate according to base type, renewal period, switch
 * year and maturity age.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
	public static class Function_CIIIllustrationCalcROPDCOIRateArray
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is initialised and shared by every
		/// call; the conversions and dictionary lookups below go through it.
		/// </summary>
		static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Reads keys from the input, segment and premium dictionaries. ROPDCOIRateArray is
		/// replaced with a new list, so the contents the caller passed in are discarded, and the
		/// method always returns "NA".
		/// </summary>
		public static String Execute(
			IllustrationContext illusCtx,
			Dictionary<String, object> IllustrationInputDataCollection,
			Dictionary<String, object> SegmentsDataCollection,
			Dictionary<String, object> RolesDataCollection,
			Dictionary<String, object> PremiumsDataCollection,
			ref List<double?> ROPDCOIRateArray
		)
		{
			Double HUGE_NUMBER;
			Int32 INCREMENT;
			Double ONE;
			Double ZERO;
			Int32 ZERO_INTEGER;
			Int32 MINUS_ONE;
			Double MINUS_ONE_DOUBLE;
			String CHECKED;
			String UNCHECKED;
			bool TRUE_BOOL;
			bool FALSE_BOOL;
			String ISSUEAGE;
			String CSMREMIDX;
			Int32 REMIDX;
			Int32 ZERO_REMIDX;
			String NA;
			Double PI;
			Int32 POLICY_YEAR_INCREMENT;
			String NONTOBACCO;
			String TOBACCO;
			String TOBACCO_BASIS;
			String SELECT;
			String SELECT_BASIS;
			String ULTIMATE;
			String ULTIMATE_BASIS;
			String NA_BASIS;
			String CODE_01;
			String CODE_03;
			String CODE_02;
			String CODE_04;
			String CODE_00;
			Int32 MATURITIES;
			Int32 RATE_RENEWALS;
			Int32 COI_RENEWALS;
			Int32 RATE_DURATIONS;
			Int32 COI_DURATIONS;
			Int32 OLD_RATE_DURATIONS;
			Int32 OLD_COI_DURATIONS;
			Int32 RATE_TERMS;
			Int32 COI_TERMS;
			Int32 MIN_ISSUEAGE;
			Double RATE_INTERPOLATION;
			Double COI_INTERPOLATION;
			String NY;
			String NY_STATE;
			String WY;
			String WY_STATE;
			String CT;
			String CT_STATE;
			String MA;
			String MA_STATE;
			String MS;
			String NONSMOKER;
			String SMOKER;
			String MALE;
			String FEMALE;
			String NIS;
			String IS;
			String CII_PRODUCT_CATEGORY;
			String CII_PRODUCT_TYPE;
			String CII_PRODUCT_STRUCTURE_STANDARD;
			String T10_LIFE_PAY;
			String LIFE_PAY;
			String LIMITED_PAY;
			String LIMITED_PAY_BASIS;
			String WRITTEN_VALUE_BAND;
			String VALUE_BAND;
			String BAND_1_NY;
			String BAND_1_STATE;
			double BASE_SUM_INSURED;
			double TARGET_SUM_INSURED;
			double MAX_TARGET_SUM_INSURED;
			double LEVEL_TARGET_SUM_INSURED;
			double INCREASING_TARGET_SUM_INSURED;
			double DECREASING_TARGET_SUM_INSURED;
			double MAX_BASE_SUM_INSURED;
			double LEVEL_BASE_SUM_INSURED;
			Int32 NY_MIN_ISSUEAGE;
			Int32 NY_ADJ_MIN_ISSUEAGE;
			String T10_LIFEPAY;
			String T75_LIFEPAY;
			String T100_LIFEPAY;
			String T75_LIMPAY15;
			String T100_LIMPAY10;
			String T100_LIMPAY15;
			Double LOADING_PERCENT;
			Double ANNUAL_INTEREST_RATE;
			Int32 ILLUS_YEARS_TO_PROCESS;
			DateTime? ILLUS_EFFECTIVE_DATE;
			Dictionary<String, object> R3_segmentMapDataCollection = new Dictionary<String, object>();
			String TempSegmentShortName = "";
			String STBaseType;
			String STCOIType;
			Int32 iSTCOIDuration;
			String STRateDescription;
			String STSelectRate;
			String STUltimateRate;
			Int32 iSTAdultSwitchToUltimateYear;
			Int32 iSTMATURITY_AGE;
			Int32 iSTBASE_CII_MATURITY_AGE;
			Int32 iSTCOIRenewal;
			String STGender;
			String STSmoker;
			Int32 iClientAge;
			String STBand;
			String STRateDesc;
			List<double?> R3_ar_dbRateCalculated = new List<double?>();
			List<double?> R3_ar_UltimateRateCalculated = new List<double?>();
			List<double?> R3_ar_AspirantSelectRateCalculated = new List<double?>();
			List<double?> R3_ar_AspirantUltimateRateCalculated = new List<double?>();
			List<double?> R4_ar_PolicyYears = new List<double?>();
			//R0 Section
			HUGE_NUMBER = AsHelper.ToDouble(999999999999L);
			INCREMENT = AsHelper.ToInt(1);
			ONE = AsHelper.ToDouble(1);
			ZERO = AsHelper.ToDouble(0);
			ZERO_INTEGER = AsHelper.ToInt(0);
			MINUS_ONE = AsHelper.ToInt(-1);
			MINUS_ONE_DOUBLE = AsHelper.ToDouble(-1);
			CHECKED = Convert.ToString("CHECKED");
			UNCHECKED = Convert.ToString("UNCHECKED");
			TRUE_BOOL = AsHelper.ToBool(true);
			FALSE_BOOL = AsHelper.ToBool(false);
			ISSUEAGE = Convert.ToString("01");
			CSMREMIDX = Convert.ToString("00");
			REMIDX = AsHelper.ToInt(1);
			ZERO_REMIDX = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			PI = AsHelper.ToDouble(3.141592);
			POLICY_YEAR_INCREMENT = AsHelper.ToInt(2);
			NONTOBACCO = Convert.ToString("01");
			TOBACCO = Convert.ToString("03");
			TOBACCO_BASIS = Convert.ToString("01");
			SELECT = Convert.ToString("12");
			SELECT_BASIS = Convert.ToString("99");
			ULTIMATE = Convert.ToString("01");
			ULTIMATE_BASIS = Convert.ToString("02");
			NA_BASIS = Convert.ToString("03");
			CODE_01 = Convert.ToString("01");
			CODE_03 = Convert.ToString("03");
			CODE_02 = Convert.ToString("02");
			CODE_04 = Convert.ToString("04");
			CODE_00 = Convert.ToString("00");
			MATURITIES = AsHelper.ToInt(100);
			RATE_RENEWALS = AsHelper.ToInt(65);
			COI_RENEWALS = AsHelper.ToInt(60);
			RATE_DURATIONS = AsHelper.ToInt(60);
			COI_DURATIONS = AsHelper.ToInt(70);
			OLD_RATE_DURATIONS = AsHelper.ToInt(70);
			OLD_COI_DURATIONS = AsHelper.ToInt(25);
			RATE_TERMS = AsHelper.ToInt(17);
			COI_TERMS = AsHelper.ToInt(18);
			MIN_ISSUEAGE = AsHelper.ToInt(16);
			RATE_INTERPOLATION = AsHelper.ToDouble(0.09);
			COI_INTERPOLATION = AsHelper.ToDouble(12);
			NY = Convert.ToString("37");
			NY_STATE = Convert.ToString("01");
			WY = Convert.ToString("35");
			WY_STATE = Convert.ToString("20");
			CT = Convert.ToString("07");
			CT_STATE = Convert.ToString("00");
			MA = Convert.ToString("01");
			MA_STATE = Convert.ToString("02");
			MS = Convert.ToString("00");
			NONSMOKER = Convert.ToString("01");
			SMOKER = Convert.ToString("02");
			MALE = Convert.ToString("01");
			FEMALE = Convert.ToString("02");
			NIS = Convert.ToString("03");
			IS = Convert.ToString("04");
			CII_PRODUCT_CATEGORY = Convert.ToString("04");
			CII_PRODUCT_TYPE = Convert.ToString("76");
			CII_PRODUCT_STRUCTURE_STANDARD = Convert.ToString("77");
			T10_LIFE_PAY = Convert.ToString("71");
			LIFE_PAY = Convert.ToString("69");
			LIMITED_PAY = Convert.ToString("72");
			LIMITED_PAY_BASIS = Convert.ToString("01");
			WRITTEN_VALUE_BAND = Convert.ToString("02");
			VALUE_BAND = Convert.ToString("03");
			BAND_1_NY = Convert.ToString("01");
			BAND_1_STATE = Convert.ToString("02");
			BASE_SUM_INSURED = AsHelper.ToDouble(50000);
			TARGET_SUM_INSURED = AsHelper.ToDouble(50000);
			MAX_TARGET_SUM_INSURED = AsHelper.ToDouble(50000);
			LEVEL_TARGET_SUM_INSURED = AsHelper.ToDouble(100000);
			INCREASING_TARGET_SUM_INSURED = AsHelper.ToDouble(250000);
			DECREASING_TARGET_SUM_INSURED = AsHelper.ToDouble(500000);
			MAX_BASE_SUM_INSURED = AsHelper.ToDouble(50000);
			LEVEL_BASE_SUM_INSURED = AsHelper.ToDouble(100000);
			NY_MIN_ISSUEAGE = AsHelper.ToInt(6);
			NY_ADJ_MIN_ISSUEAGE = AsHelper.ToInt(4);
			T10_LIFEPAY = Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
			T75_LIFEPAY = Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
			T100_LIFEPAY = Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
			T75_LIMPAY15 = Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
			T100_LIMPAY10 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
			T100_LIMPAY15 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
			LOADING_PERCENT = AsHelper.ToDouble(-3);
			ANNUAL_INTEREST_RATE = AsHelper.ToDouble(-2);

			//R1 Section
			ILLUS_YEARS_TO_PROCESS = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
			// ConvertToDateTime yields a nullable date; the rate requests call .Value on it, which
			// throws InvalidOperationException if the key gives no date.
			ILLUS_EFFECTIVE_DATE = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
			//R2 Section
			R4_ar_PolicyYears = new List<double?>();
			// Each list is pre-sized to one zero per illustration year so the loop can assign by
			// year index. A negative year count makes Enumerable.Repeat throw
			// ArgumentOutOfRangeException, and a count of zero leaves every list empty and the
			// loop without passes.
			R4_ar_PolicyYears.AddRange(Enumerable.Repeat((Double?)ZERO, AsHelper.ToInt(ILLUS_YEARS_TO_PROCESS)));
			ROPDCOIRateArray = new List<double?>();
			ROPDCOIRateArray.AddRange(Enumerable.Repeat((Double?)ZERO, AsHelper.ToInt(ILLUS_YEARS_TO_PROCESS)));
			//R3 Section
			R3_ar_dbRateCalculated = new List<double?>();
			// The R3 lists are replaced by GetRateArray results when fetched; those not fetched
			// for this base type or age stay zero-filled.
			R3_ar_dbRateCalculated.AddRange(Enumerable.Repeat((Double?)ZERO, AsHelper.ToInt(ILLUS_YEARS_TO_PROCESS)));
			R3_ar_UltimateRateCalculated = new List<double?>();
			R3_ar_UltimateRateCalculated.AddRange(Enumerable.Repeat((Double?)ZERO, AsHelper.ToInt(ILLUS_YEARS_TO_PROCESS)));
			R3_ar_AspirantSelectRateCalculated = new List<double?>();
			R3_ar_AspirantSelectRateCalculated.AddRange(Enumerable.Repeat((Double?)ZERO, AsHelper.ToInt(ILLUS_YEARS_TO_PROCESS)));
			R3_ar_AspirantUltimateRateCalculated = new List<double?>();
			R3_ar_AspirantUltimateRateCalculated.AddRange(Enumerable.Repeat((Double?)ZERO, AsHelper.ToInt(ILLUS_YEARS_TO_PROCESS)));
			TempSegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentShortNameKey"));
			// The segment short name selects a rule map whose entries drive both the rate criteria
			// and the year loop: base type, COI type and duration, select and ultimate rate codes,
			// switch year, maturity ages and renewal period.
			R3_segmentMapDataCollection = Function_CIIIllustrationGetSegmentsRules.Execute(illusCtx, TempSegmentShortName);
			STBaseType = Convert.ToString(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "BaseTypeFromMap"));
			STCOIType = Convert.ToString(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "COITypeFromMap"));
			iSTCOIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "COIDurationFromMap"));
			STRateDescription = Convert.ToString(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "RateDescriptionFromMap"));
			STSelectRate = Convert.ToString(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "SelectRateFromMap"));
			STUltimateRate = Convert.ToString(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "UltimateRateFromMap"));
			iSTAdultSwitchToUltimateYear = AsHelper.ToInt(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "AdultSwitchToUltimateYearFromMap"));
			iSTMATURITY_AGE = AsHelper.ToInt(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "MATURITY_AGEFromMap"));
			iSTBASE_CII_MATURITY_AGE = AsHelper.ToInt(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "BASE_CII_MATURITY_AGEFromMap"));
			iSTCOIRenewal = AsHelper.ToInt(AsHelper.ItemAtIndex(R3_segmentMapDataCollection, "COIRenewalFromMap"));
			STGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffGenderKey"));
			STSmoker = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffTobaccoPremiumBasisKey"));
			iClientAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey"));
			STBand = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BandKey"));
			STRateDesc = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPDRateDescriptionKey"));
			// The select-rate request uses the client's gender, tobacco basis and premium band
			// plus the map's base and COI types, with RateType set to the select code. The array
			// is requested from age 0 through the map's maturity age, and the loop indexes it by
			// attained age; the request is disposed when the using block ends.
			using (var rc = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(STRateDesc, ILLUS_EFFECTIVE_DATE.Value, ILLUS_EFFECTIVE_DATE.Value))
			{
				rc.RateCriteria.SetCriteriaFromMapping("Gender", STGender);
				rc.RateCriteria.SetCriteriaFromMapping("Tobacco", STSmoker);
				rc.RateCriteria.SetCriteriaFromMapping("Band", STBand);
				rc.RateCriteria.SetCriteriaFromMapping("BaseType", STBaseType);
				rc.RateCriteria.SetCriteriaFromMapping("COIType", STCOIType);
				rc.RateCriteria.SetCriteriaFromMapping("RateType", STSelectRate);
				R3_ar_dbRateCalculated = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rc, ZERO_INTEGER, iSTMATURITY_AGE);
			}
			// T10 plans also need the ultimate array, which is read after the adult switch year
			// and at renewals past the first period; other base types leave it as zeros.
			if (STBaseType == "T10")
			{
				using (var rc = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(STRateDesc, ILLUS_EFFECTIVE_DATE.Value, ILLUS_EFFECTIVE_DATE.Value))
				{
					rc.RateCriteria.SetCriteriaFromMapping("Gender", STGender);
					rc.RateCriteria.SetCriteriaFromMapping("Tobacco", STSmoker);
					rc.RateCriteria.SetCriteriaFromMapping("Band", STBand);
					rc.RateCriteria.SetCriteriaFromMapping("BaseType", STBaseType);
					rc.RateCriteria.SetCriteriaFromMapping("COIType", STCOIType);
					rc.RateCriteria.SetCriteriaFromMapping("RateType", STUltimateRate);
					R3_ar_UltimateRateCalculated = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rc, ZERO_INTEGER, iSTMATURITY_AGE);
				}
			}
			// For under-18 nonsmokers the select array, and the ultimate array for T10, are
			// fetched again with the tobacco criterion forced to SMOKER ("02"). The loop reads
			// these aspirant arrays while the client's attained age is 17 or less.
			if (iClientAge < COI_TERMS && STSmoker == NONSMOKER)
			{
				using (var rc = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(STRateDesc, ILLUS_EFFECTIVE_DATE.Value, ILLUS_EFFECTIVE_DATE.Value))
				{
					rc.RateCriteria.SetCriteriaFromMapping("Gender", STGender);
					rc.RateCriteria.SetCriteriaFromMapping("Tobacco", SMOKER);
					rc.RateCriteria.SetCriteriaFromMapping("Band", STBand);
					rc.RateCriteria.SetCriteriaFromMapping("BaseType", STBaseType);
					rc.RateCriteria.SetCriteriaFromMapping("COIType", STCOIType);
					rc.RateCriteria.SetCriteriaFromMapping("RateType", STSelectRate);
					R3_ar_AspirantSelectRateCalculated = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rc, ZERO_INTEGER, iSTMATURITY_AGE);
				}
				if (STBaseType == "T10") {
					using (var rc = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(STRateDesc, ILLUS_EFFECTIVE_DATE.Value, ILLUS_EFFECTIVE_DATE.Value))
					{
						rc.RateCriteria.SetCriteriaFromMapping("Gender", STGender);
						rc.RateCriteria.SetCriteriaFromMapping("Tobacco", SMOKER);
						rc.RateCriteria.SetCriteriaFromMapping("Band", STBand);
						rc.RateCriteria.SetCriteriaFromMapping("BaseType", STBaseType);
						rc.RateCriteria.SetCriteriaFromMapping("COIType", STCOIType);
						rc.RateCriteria.SetCriteriaFromMapping("RateType", STUltimateRate);
						R3_ar_AspirantUltimateRateCalculated = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rc, ZERO_INTEGER, iSTMATURITY_AGE);
					}
				}
			}
			//R4 Section
			double ldbCOIRateCalculated = ZERO;
			double ldbCOIRateCalculated2 = ZERO;
			double ldbROPRateCalculated2 = ZERO;
			int YEAR_TAKEN;
			int i;
			int iPolicyYears;
			int iRenewalRemainder;
			int iRateStartAge = ZERO_INTEGER;
			int iRateRefresh;
			// Each pass handles one illustration year: YEAR_TAKEN is the zero-based index,
			// iPolicyYears is the attained age (issue age plus years elapsed), and
			// iPolicyOuputPeriod is the one-based year number compared against switch year,
			// duration and renewal period.
			for (i = ZERO_INTEGER; i < ILLUS_YEARS_TO_PROCESS; i++)
			{
				YEAR_TAKEN = i;
				iPolicyYears = YEAR_TAKEN + iClientAge;
				int iPolicyOuputPeriod = YEAR_TAKEN + INCREMENT;
				R4_ar_PolicyYears[YEAR_TAKEN] = (Double?)iPolicyYears;
				// iSTCOIRenewal must be non-zero, since integer modulo by zero throws
				// DivideByZeroException; a remainder of 0 marks the first year of a renewal
				// period.
				iRenewalRemainder = YEAR_TAKEN % iSTCOIRenewal;
				//if term plan
				if (STBaseType == "T10")
				{

					// T10 rates are re-read only at renewal years and held in between. For
					// example, a 40-year-old with a 10-year renewal uses the age-40 rates for
					// years 0 to 9 and the age-50 rates for years 10 to 19. These held values also
					// feed the juvenile smoker branch, which runs later in the same pass.
					if (iRenewalRemainder == ZERO_INTEGER || YEAR_TAKEN == ZERO_INTEGER)
					{
						ldbCOIRateCalculated = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_dbRateCalculated, iPolicyYears));
						ldbCOIRateCalculated2 = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_UltimateRateCalculated, iPolicyYears));
					}
					// On the adult path (issue age 18 or more) each check overrides the one before
					// it: the select rate applies until the year number passes the switch year,
					// then the ultimate rate, and zero from the base CII maturity age onward.
					if (!(iClientAge < COI_TERMS))
					{
						ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ldbCOIRateCalculated; //first rate is same in both.
						if (iPolicyOuputPeriod > iSTAdultSwitchToUltimateYear)
						{
							ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ldbCOIRateCalculated2;
						}
						if (!(iPolicyYears < iSTBASE_CII_MATURITY_AGE))
						{
							ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ZERO;
						}
					}
				}

				if (STBaseType == "T75" || STBaseType == "T100")
				{
					// T75 and T100 use a level rate: the select rate at issue age, re-read every
					// year, so the value never changes across years.
					ldbCOIRateCalculated = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_dbRateCalculated, iClientAge));
					if (!(iClientAge < COI_TERMS))
					{
						ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ldbCOIRateCalculated;
						// Example with issue age 40 and a COI duration of 35: years 0 to 34 carry
						// the age-40 rate, and year 35 (period 36) drops to zero; reaching the
						// base maturity age also zeroes the rate.
						if (iPolicyYears >= iSTBASE_CII_MATURITY_AGE || iPolicyOuputPeriod > iSTCOIDuration)
						{
							ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ZERO;
						}

					}
				}

				// The juvenile path (issue age under 18) never overlaps the adult branches above
				// but reuses the ldbCOIRateCalculated values they set; for base types other than
				// T10, T75 and T100 those stay at ZERO. Tobacco codes other than "01" and "02"
				// leave the year at its prefilled zero.
				if (iClientAge < COI_TERMS)
				{
					if (STSmoker == SMOKER)
					{
						ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ldbCOIRateCalculated;
						// The ultimate switch applies only to T10. For T75 and T100, the level
						// issue-age rate runs until the base maturity age, with no COI duration
						// cut-off in this branch.
						if (iPolicyOuputPeriod > iSTAdultSwitchToUltimateYear && STBaseType == "T10")
						{
							ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ldbCOIRateCalculated2;
						}

						if (!(iPolicyYears < iSTBASE_CII_MATURITY_AGE))
						{
							ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ZERO;
						}
					}

					if (STSmoker == NONSMOKER)//nonsmoker
					{
						// iRateStartAge holds the attained age at the start of the current renewal
						// period; year 0 always gives remainder 0, so it is set on the first pass
						// before any read.
						if (iRenewalRemainder == ZERO_INTEGER)
						{
							iRateStartAge = iPolicyYears;
						}
						iRateRefresh = ZERO_INTEGER;
						// iRateRefresh flags the year the juvenile reaches 18 and forces a re-read
						// in the middle of a period; iClientAge is already under 18 here, so only
						// the attained-age test decides.
						if (iClientAge <= RATE_TERMS && iPolicyYears == COI_TERMS)
						{
							iRateRefresh = INCREMENT;
						}
						// Rates are re-read only at renewal years or at the age-18 refresh, and
						// only before the base maturity age; otherwise ldbROPRateCalculated2 keeps
						// the previous year's value. Ages 17 and under read the aspirant arrays
						// and older ages read the client's own arrays, always at iRateStartAge
						// rather than the current age.
						if ((iRenewalRemainder == ZERO_INTEGER || iRateRefresh == INCREMENT) && iPolicyYears < iSTBASE_CII_MATURITY_AGE)
						{
							if (!(iPolicyOuputPeriod > iSTCOIRenewal))
							{
								if (!(iPolicyYears > RATE_TERMS))
								{
									ldbROPRateCalculated2 = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_AspirantSelectRateCalculated, iRateStartAge));
								}
								if (iPolicyYears > RATE_TERMS)
								{
									ldbROPRateCalculated2 = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_dbRateCalculated, iRateStartAge));
								}
							}
							// After the first renewal period, T10 plans take the ultimate version
							// of whichever array applies, while T75 and T100 keep the select
							// array.
							if (iPolicyOuputPeriod > iSTCOIRenewal)
							{
								if (!(iPolicyYears > RATE_TERMS))
								{
									ldbROPRateCalculated2 = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_AspirantSelectRateCalculated, iRateStartAge));
									if (STBaseType == "T10")
									{
										ldbROPRateCalculated2 = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_AspirantUltimateRateCalculated, iRateStartAge));
									}
								}
								if (iPolicyYears > RATE_TERMS)
								{
									ldbROPRateCalculated2 = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_dbRateCalculated, iRateStartAge));
									if (STBaseType == "T10")
									{
										ldbROPRateCalculated2 = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)R3_ar_UltimateRateCalculated, iRateStartAge));
									}
								}

							}

						}
						// Example for T10 with issue age 10 and renewal 10: year 0 reads the
						// aspirant select rate at age 10. Year 8 (age 18) refreshes to the
						// client's own select rate, still at age 10. Year 10 (age 20, period 11)
						// reads the client's ultimate rate at age 20.
						ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ldbROPRateCalculated2;
						// The held rate is zeroed from the base maturity age on, or once the
						// one-based year number exceeds the COI duration from the map.
						if (iPolicyYears >= iSTBASE_CII_MATURITY_AGE || iPolicyOuputPeriod > iSTCOIDuration)
						{
							ROPDCOIRateArray[YEAR_TAKEN] = (Double?)ZERO;
						}
					}
				}
			}
			//R5 Section
			return NA;
		}
	}

}
