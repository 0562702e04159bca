/*
 * Builds the ROPD death benefit as the running total of premiums paid and adds it to the total
 * death benefit. Execute reads the years to illustrate, the annual total premium array and the
 * premium frequency from PremiumsDataCollection. When the frequency equals MTHFIN, the annual
 * figures are rebuilt as twelve times the monthly total premiums. The cumulative premiums are
 * stored under ROPDDeathBenefitArrayKey and then added element by element to the list under
 * TotalDeathBenefitArrayKey, which is written back under that same key. Running Execute twice on
 * one collection therefore counts the ROPD benefit in the total twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Helper = FendeVan.Engine.Library.Rate.Helper;
using FendeVan.Engine.Library.Exceptions.Rate;
using FendeVan.Engine.Library.Exceptions;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Function_WLIllustrationCalcROPDDeathBenefit implementation for ROPD
	/// </summary>
	public static class Function_WLIllustrationCalcROPDDeathBenefit
	{
		/// <summary>
		/// Resolved from the Ninject kernel once, when the class is first used, and shared by every
		/// call to Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
     	/// Entry point for individual product calculation function
     	/// </summary>
     	/// <param name="illusCtx">Contains user information about the quote request</param>
     	/// <param name="PremiumsDataCollection">Collection of calculated data</param>
     	/// <returns>Collection of calculated data</returns>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection)
		{			

			//-Input Variables	
			double DoubleLimit;
			int One;
			double ZERO_AS_DOUBLE;
			double ZERO_AS_NUMBER;
			int ZERO;
			int negativeOne;
			double negativeOneAsNumber;
			string CHECKED;
			string UNCHECKED;
			bool TRUE;
			bool FALSE;
			string TWO;
			string ZERO_AS_TEXT;	
			int ONE;
			int NO_FLAG;
			string NA;	
			double CIRCUMFERENCE_RATIO;
			int TWO_AS_NUMBER;
			string INSURED;
			string COMPANY;
			string CLIENT;
			string POLICY;
			string INDEPENDENT;
			string POSITION;
			string MANUALLY;
			string OUTPUT_INITIATED;
			string T10;
			string T10RPB;
			string T15;
			string T20;
			string T30;
			string MALE;
			string FEMALE;
			string NONTOBACCO;
			string TOBACCO;
			string CLASS_STANDARD;
			string CLASS_SUBSTANDARD;
			string CLASS_FLAT;
			string CLASS_RATED;
			string COMBINED;
			string SEPARATELY;
			string INDIVIDUAL;
			string JOINT;
			int RATE_AGE_CAP;
			int MAX_CONTRACT_AGE;
			int ISSUE_AGE_MIN;
			int ISSUE_AGE_MAX;
			int ISSUE_AGE_ADULT_MIN;
			int ISSUE_AGE_ADULT_MAX;
			int ISSUE_AGE_CHILD_MIN;
			int ISSUE_AGE_CHILD_MAX;
			int ISSUE_AGE_SUB_STD_MIN;
			int ISSUE_AGE_SUB_STD_MAX;
			int ISSUE_AGE_INFANT_MIN;
			int ISSUE_AGE_PEDIATRIC_MIN;
			int ISSUE_AGE_FLAT_EXT_MIN;
			int ISSUE_AGE_FLAT_EXT_MAX;
			int BAND_MIN;
			int BAND_MAX;
			int FLAT_EXT_MIN;
			int FLAT_EXT_MAX;
			double FACE_AMT_MIN;
			int NUM_LIVES_MIN;
			int NUM_LIVES_MAX;
			double SCALE_BEFORE_HYSTERICAL_MORTALITY;
			int MAX_ANNUAL_ADJUSTMENT;
			double ANNUAL_ADJUSTMENT_LIMIT;
			string T100;
			string MONTHLY;
			string MTHFIN;
			string T_COMM;
			string ANNUAL;
			string ISSUE_INSPECT;
			string FIRST_DUE_NOT_PAID;
			string UW_INSPECT;
			string NRART;
			string ART;		
			string POLICY_ONLY_BASIS;
			string CREATE_ALT_POPD_ILLUSTRATIONS;
			string MORTALITY_START_AGE;
			string MORTALITY_END_AGE;
			string ANTS_ILLUSTRATION_TYPE_QUOTE;
			string ANTS_ILLUSTRATION_TYPE_ALT_POPD;
			string ANTS_ILLUSTRATION_TYPE_POPD;
			
			string ILLUSTRATION_TYPE_NPR;
			 
			double FACE_AMT_100000;
			string SLF_RIDER_BASE_LIMITED_PAY10;
			string SLF_RIDER_BASE_LIMITED_PAY15;
			string SLF_RIDER_BASE_LIMITED_PAY20;
			string SLF_RIDER_BASE_YRT100;
			string PDR;
			double BASE_POLICY_COI_DIVISOR;
			string ALL_FOR_ONE_LIVES;
			string ALL_FOR_ONE_LIVES_INDEX_ONE;
			string ALL_FOR_ONE_LIVES_INDEX_TWO;
			string ALL_FOR_ONE_GENDER;
			string ALL_FOR_ONE_TOBACCO;
			string ALL_FOR_ONE_BAND;	
			string ISSUE_KEY_ALL;
			int YearsToIllustrate;
			List<double?> TOTAL_PREMIUM_ARRAY = new List<double?>();
			List<double?> MONTHLY_TOTAL_PREMIUM_ARRAY = new List<double?>();
			string PremiumFrequency;
			List<double?> ROPD_DEATH_BENEFIT_ARRAY = new List<double?>();
			List<double?> TOTAL_DEATH_BENEFIT_ARRAY = new List<double?>();		
			
			DoubleLimit = AsHelper.ToDouble(999999999999);
			One = AsHelper.ToInt(1);
			ZERO_AS_DOUBLE = AsHelper.ToDouble(0);
			ZERO_AS_NUMBER = AsHelper.ToDouble(0);
			ZERO = AsHelper.ToInt(0);
			negativeOne = AsHelper.ToInt(- 1);
			negativeOneAsNumber = AsHelper.ToDouble(- 1);
			CHECKED = System.Convert.ToString("CHECKED");
			UNCHECKED = System.Convert.ToString("UNCHECKED");
			TRUE = AsHelper.ToBool(true);
			FALSE = AsHelper.ToBool(false);
			TWO = System.Convert.ToString("01");
			ZERO_AS_TEXT = System.Convert.ToString("00");
			ONE = AsHelper.ToInt(1);
			NO_FLAG = AsHelper.ToInt(0);
			NA = System.Convert.ToString("NA");
			CIRCUMFERENCE_RATIO = AsHelper.ToDouble(3.141592);
			TWO_AS_NUMBER = AsHelper.ToInt(2);
			INSURED = System.Convert.ToString("01");
			COMPANY = System.Convert.ToString("02");
			CLIENT = System.Convert.ToString("01");
			POLICY = System.Convert.ToString("03");
			INDEPENDENT = System.Convert.ToString("01");
			POSITION = System.Convert.ToString("12");
			MANUALLY = System.Convert.ToString("99");
			OUTPUT_INITIATED = System.Convert.ToString("T10");
			T10 = System.Convert.ToString("T10");
			T10RPB = System.Convert.ToString("T10RPB");
			T15 = System.Convert.ToString("T15");
			T20 = System.Convert.ToString("T20");
			T30 = System.Convert.ToString("T30");
			MALE = System.Convert.ToString("01");
			FEMALE = System.Convert.ToString("02");
			NONTOBACCO = System.Convert.ToString("01");
			TOBACCO = System.Convert.ToString("03");
			CLASS_STANDARD = System.Convert.ToString("01");
			CLASS_SUBSTANDARD = System.Convert.ToString("02");
			CLASS_FLAT = System.Convert.ToString("03");
			CLASS_RATED = System.Convert.ToString("04");
			COMBINED = System.Convert.ToString("01");
			SEPARATELY = System.Convert.ToString("02");
			INDIVIDUAL = System.Convert.ToString("00");
			JOINT = System.Convert.ToString("04");
			RATE_AGE_CAP = AsHelper.ToInt(100);
			MAX_CONTRACT_AGE = AsHelper.ToInt(85);
			ISSUE_AGE_MIN = AsHelper.ToInt(70);
			ISSUE_AGE_MAX = AsHelper.ToInt(70);
			ISSUE_AGE_ADULT_MIN = AsHelper.ToInt(20);
			ISSUE_AGE_ADULT_MAX = AsHelper.ToInt(55);
			ISSUE_AGE_CHILD_MIN = AsHelper.ToInt(10);
			ISSUE_AGE_CHILD_MAX = AsHelper.ToInt(60);
			ISSUE_AGE_SUB_STD_MIN = AsHelper.ToInt(60);
			ISSUE_AGE_SUB_STD_MAX = AsHelper.ToInt(70);
			ISSUE_AGE_INFANT_MIN = AsHelper.ToInt(70);
			ISSUE_AGE_PEDIATRIC_MIN = AsHelper.ToInt(25);
			ISSUE_AGE_FLAT_EXT_MIN = AsHelper.ToInt(17);
			ISSUE_AGE_FLAT_EXT_MAX = AsHelper.ToInt(18);
			BAND_MIN = AsHelper.ToInt(16);
			BAND_MAX = AsHelper.ToInt(9);
			FLAT_EXT_MIN = AsHelper.ToInt(1);
			FLAT_EXT_MAX = AsHelper.ToInt(50);
			FACE_AMT_MIN = AsHelper.ToDouble(0);
			NUM_LIVES_MIN = AsHelper.ToInt(1);
			NUM_LIVES_MAX = AsHelper.ToInt(2);
			SCALE_BEFORE_HYSTERICAL_MORTALITY = AsHelper.ToDouble(1.035);
			MAX_ANNUAL_ADJUSTMENT = AsHelper.ToInt(8);
			ANNUAL_ADJUSTMENT_LIMIT = AsHelper.ToDouble(0.09);
			T100 = System.Convert.ToString("37");
			MONTHLY = System.Convert.ToString("01");
			MTHFIN = System.Convert.ToString("35");
			T_COMM = System.Convert.ToString("20");
			ANNUAL = System.Convert.ToString("07");
			ISSUE_INSPECT = System.Convert.ToString("00");
			FIRST_DUE_NOT_PAID = System.Convert.ToString("01");
			UW_INSPECT = System.Convert.ToString("02");
			NRART = System.Convert.ToString("00");
			ART = System.Convert.ToString("01");
			POLICY_ONLY_BASIS = System.Convert.ToString("02");
			CREATE_ALT_POPD_ILLUSTRATIONS = System.Convert.ToString("00");
			MORTALITY_START_AGE = System.Convert.ToString("01");
			MORTALITY_END_AGE = System.Convert.ToString("02");
			ANTS_ILLUSTRATION_TYPE_QUOTE = System.Convert.ToString("04");
			ANTS_ILLUSTRATION_TYPE_ALT_POPD = System.Convert.ToString("71");
			ANTS_ILLUSTRATION_TYPE_POPD = System.Convert.ToString("34");
			
			ILLUSTRATION_TYPE_NPR = System.Convert.ToString("9");
			
			FACE_AMT_100000 = AsHelper.ToDouble(100.0000);
			SLF_RIDER_BASE_LIMITED_PAY10 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
			SLF_RIDER_BASE_LIMITED_PAY15 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
			SLF_RIDER_BASE_LIMITED_PAY20 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
			SLF_RIDER_BASE_YRT100 = System.Convert.ToString("SLF_SSPPL_BASE_YRT100");
			PDR = System.Convert.ToString("ANCHOR");
			BASE_POLICY_COI_DIVISOR = AsHelper.ToDouble(100.0000);
			ALL_FOR_ONE_LIVES = System.Convert.ToString("01");
			ALL_FOR_ONE_LIVES_INDEX_ONE = System.Convert.ToString("01");
			ALL_FOR_ONE_LIVES_INDEX_TWO = System.Convert.ToString("02");
			ALL_FOR_ONE_GENDER = System.Convert.ToString("01");
			ALL_FOR_ONE_TOBACCO = System.Convert.ToString("01");
			ALL_FOR_ONE_BAND = System.Convert.ToString("02");
			ISSUE_KEY_ALL = System.Convert.ToString("1618");
			// YearsToIllustrate sizes the ROPD array and bounds the cumulative loop below,
			// separately from the lengths of the stored premium arrays.
			YearsToIllustrate = AsHelper.ToInt(((AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"))));
			TOTAL_PREMIUM_ARRAY = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			TOTAL_PREMIUM_ARRAY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
			// TOTAL_PREMIUM_ARRAY becomes the list stored under TotalPremiumArrayKey. A stored
			// value of another type makes the cast throw InvalidCastException, while a null value
			// casts to null.
			TOTAL_PREMIUM_ARRAY = ((List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey")));
			PremiumFrequency = System.Convert.ToString(((AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"))));
			// String equality is ordinal, so only the exact code held in MTHFIN selects the
			// monthly branch. Any other frequency uses the stored annual totals as they are.
			if(PremiumFrequency == MTHFIN)
			{
				MONTHLY_TOTAL_PREMIUM_ARRAY = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
				MONTHLY_TOTAL_PREMIUM_ARRAY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
				// This array is read only in the monthly case and supplies the per-month totals
				// that replace the annual ones, under the same cast rule.
				MONTHLY_TOTAL_PREMIUM_ARRAY = ((List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey")));
				// The annual list is resized to the length AsHelper reports for the monthly list
				// before both are indexed with the same i.
				AsHelper.Resize(ref TOTAL_PREMIUM_ARRAY, AsHelper.GetMinLength(MONTHLY_TOTAL_PREMIUM_ARRAY));
				for(int i = 0; i < TOTAL_PREMIUM_ARRAY.Count; ++i)
				{ 	
					// Each annual figure is twelve monthly payments; for example, a monthly total
					// of 85.50 gives 1026.00 for that year, and a null monthly entry gives a null
					// annual one.
					TOTAL_PREMIUM_ARRAY [ i ] = MONTHLY_TOTAL_PREMIUM_ARRAY [ i ] * 12;
				}

			}		
			// Sized to YearsToIllustrate so that every Year index written in the loop below falls
			// inside the list.
			ROPD_DEATH_BENEFIT_ARRAY = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			ROPD_DEATH_BENEFIT_ARRAY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
			double SumPremiumPaid;
			double TotalPremium;				
			// The running sum starts at zero, so year 0 of the ROPD benefit equals the first
			// year's premium.
			SumPremiumPaid = ZERO_AS_NUMBER;
			TotalPremium = ZERO_AS_NUMBER;	
			for(int Year = 0; Year < YearsToIllustrate; ++Year)
			{
				var YearIndex = Year;
				TotalPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(TOTAL_PREMIUM_ARRAY, YearIndex));
				SumPremiumPaid = SumPremiumPaid + TotalPremium;
				// Stores the cumulative premium paid through this year; for example, premiums
				// [1000, 1000, 1200] give [1000, 2000, 3200].
				ROPD_DEATH_BENEFIT_ARRAY [ YearIndex ] = SumPremiumPaid;
			}
			//Assigning the ROPD Death Array to the PremiumsDataCollection
			AsHelper.CollectionSetValue(PremiumsDataCollection, @"ROPDDeathBenefitArrayKey", ROPD_DEATH_BENEFIT_ARRAY);
			TOTAL_DEATH_BENEFIT_ARRAY = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			TOTAL_DEATH_BENEFIT_ARRAY.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
			// The list just built is replaced by the total death benefit currently stored under
			// TotalDeathBenefitArrayKey, under the same cast rule as the premium array.
			TOTAL_DEATH_BENEFIT_ARRAY = ((List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalDeathBenefitArrayKey")));
			
			// Resize is given the minimum length AsHelper reports across both lists before the two
			// are indexed with the same i.
			AsHelper.Resize(ref TOTAL_DEATH_BENEFIT_ARRAY, AsHelper.GetMinLength(TOTAL_DEATH_BENEFIT_ARRAY, ROPD_DEATH_BENEFIT_ARRAY));
			
			for(int i = 0; i < TOTAL_DEATH_BENEFIT_ARRAY.Count; ++i)
			{ 	
				// Adds the ROPD benefit to the existing total; for example, a total of 250000 and
				// an ROPD value of 3200 give 253200 for that year.
				TOTAL_DEATH_BENEFIT_ARRAY [ i ] = TOTAL_DEATH_BENEFIT_ARRAY [ i ] + ROPD_DEATH_BENEFIT_ARRAY [ i ];
			}
			
			//Setting the Total Death Array value in the PremiumsDataCollection
			AsHelper.CollectionSetValue(PremiumsDataCollection, @"TotalDeathBenefitArrayKey", TOTAL_DEATH_BENEFIT_ARRAY);
			// The returned dictionary is the one passed in, with ROPDDeathBenefitArrayKey added
			// and TotalDeathBenefitArrayKey updated.
			return PremiumsDataCollection;
		}
	}
}
