/*
 * Recomputes each year's NAAR from the ROPD death benefit and an NSP rate quoted per 1000, as
 * benefit times (1 minus rate/1000). Execute resizes the caller's NAARArray from the lengths of
 * the two input lists and then fills it index by index. The values reach the caller through the
 * ref parameter, and the method returns the text constant ZERO_AS_TEXT.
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
	/// Function_WLIllustrationCalcROPDNAAR implementation for ROPD
	/// </summary>
	public static class Function_WLIllustrationCalcROPDNAAR
	{
		/// <summary>
		/// Resolved from the Ninject kernel once, when the class is first used, and shared by every
		/// call to Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
     	/// Recalculates the NAAR values from the ROPD death benefit and the NSP rates.
     	/// </summary>
     	/// <param name="illusCtx">illustration context</param>
     	/// <param name="ROPDDeathBenefitArray">ROPD death benefit</param>
     	/// <param name="YearsToIllustrate">years to illustrate</param>
     	/// <param name="NSPRateArray">NSP rate</param>
     	/// <param name="NAARArray">NAAR (net amount at risk)</param>
     	/// <returns>Function result</returns>
		public static string Execute(IllustrationContext illusCtx, List<double?> ROPDDeathBenefitArray, int YearsToIllustrate, List<double?> NSPRateArray, ref List<double?> NAARArray)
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
			
			DoubleLimit = AsHelper.ToDouble(999999999999);
			One = AsHelper.ToInt(1);
			ZERO_AS_DOUBLE = AsHelper.ToDouble(0);
			ZERO_AS_NUMBER = AsHelper.ToDouble(0);
			ZERO = AsHelper.ToInt(0);
			// negativeOne is multiplied into the NSP rate below to form 1 minus rate/1000.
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
						
			//Refreshing the NAAR values
			AsHelper.Resize(ref NAARArray, AsHelper.GetMinLength(ROPDDeathBenefitArray, NSPRateArray));
			
			// Resize is given the minimum length AsHelper reports for the benefit and NSP lists,
			// and the loop runs over the resized NAARArray.Count. Because NAARArray is passed by
			// ref, a list that Resize substitutes also reaches the caller.
			for(int i = 0; i < NAARArray.Count; ++i)
			{ 	
				// For example, a benefit of 5000 with an NSP rate of 200 gives 5000 × (1 − 0.2) =
				// 4000, and a rate of 1000 gives 0. The operands are double? and 1000 is promoted
				// to double, so no integer division occurs. A null benefit or rate makes that
				// year's NAAR null.
				NAARArray [ i ] = ROPDDeathBenefitArray [ i ] * (negativeOne * NSPRateArray [ i ] / 1000 + 1);
			}
						
			// Every call that completes returns ZERO_AS_TEXT; the computed values reach the caller
			// only through NAARArray.
			return ZERO_AS_TEXT;
		}
	}
}
