/*
 * Checks a solved illustration against its solve-for limits and raises validation codes into the
 * premiums collection. It reads the minimum and maximum amounts from the solve-for data, and the
 * solved amount, specified premium and frequency code from the premiums data. It takes the first
 * premium from the total or monthly premium list for frequency "01" or "12", and triggers N08 when
 * the solved amount is at or beyond a limit while the first premium lies on the wrong side of the
 * specified premium. When the ADB or GIB flag is set, it walks the adjustable segments and
 * triggers N32 and N33 by product code. Each trigger call returns the collection that replaces
 * PremiumsDataCollection, which is finally returned.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationValidateSolve
    {
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, and shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
    /// <summary>
    /// SolveForDataCollection and SegmentsDataCollection are only read; the premiums collection
    /// passed in is what comes back when no code is triggered.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> PremiumsDataCollection)
    {
    	//Function Variables
    	double CONST_999999999999;
    	int CONST_1;
    	double CONST_ONE;
    	double CONST_ZERO;
    	int CONST_ZERO_INT;
    	int CONST_NEG_ONE;
    	double CONST_NEG_ONE_DBL;
    	string CONST_CHECKED;
    	string CONST_UNCHECKED;
    	bool CONST_TRUE;
    	bool CONST_FALSE;
    	string CONST_YES;
    	string CONST_NO;
    	int CONST_ONE_INT;
    	int CONST_ZERO_INT_REP;
    	string CONST_TEXT_NA;
    	double CONST_PI_DOUBLE;
    	int CONST_TWO;
    	string CONST_SELDEVEX_BASE_PRODUCT_CODE_PT_COLA;
    	string CONST_SELDEVEX_BASE_PRODUCT_CODE_PT_OLD_AGE;
    	string CONST_SELDEVEX_BASE_PRODUCT_CODE_TL_IF_S;
    	string CONST_SELDEVEX_BASE_PRODUCT_CODE_S3_M;
    	string CONST_MEC_OPTION_NO;
    	string CONST_MEC_OPTION_7_PAY_TEST;
    	string CONST_MEC_OPTION_GUIDELINE_SINGLE_PREMIUM;
    	string CONST_ULTIMATE_MAT_DATE_T10;
    	string CONST_ULTIMATE_MAT_DATE_T10_RPB;
    	string CONST_ULTIMATE_MAT_DATE_T15;
    	string CONST_ULTIMATE_MAT_DATE_T20;
    	string CONST_ULTIMATE_MAT_DATE_T30;
    	string CONST_CODE_01;
    	string CONST_CODE_02;
    	string CONST_CODE_03;
    	string CONST_TEST_LOW_SIDE_TOTAL_12;
    	string CONST_TEST_LOW_SIDE_TOTAL_11;
    	string CONST_TEST_HIGH_SIDE_TOTAL_12;
    	string CONST_TEST_HIGH_SIDE_TOTAL_11;
    	string CONST_SIGN_FLIP_24;
    	int CONST_100;
    	int CONST_85;
    	int CONST_70;
    	int CONST_70_DURATION_MATURITY;
    	int CONST_20;
    	int CONST_55;
    	int CONST_10;
    	int CONST_60;
    	int CONST_60_DURATION_MATURITY;
    	int CONST_70_AGE_MATURITY_1;
    	int CONST_70_AGE_MATURITY_2;
    	int CONST_25;
    	int CONST_17;
    	int CONST_18;
    	int CONST_16;
    	int CONST_9;
    	double CONST_YRT_INIT_PERIOD_INFLATN_RATE;
    	int CONST_8;
    	double CONST_YRT_EXT_PERIOD_INFLATN_RATE;
    	string CONST_SP_ADV_DISB_AGE_CONDITION_37;
    	string CONST_SP_ADV_DISB_AGE_CONDITION_01;
    	string CONST_SP_ADV_DISB_LIFEASSURED_35;
    	string CONST_SP_ADV_DISB_DISABILITY_20;
    	string CONST_SP_ADV_DISB_LTC_LTC_07;
    	string CONST_SP_ADV_DISB_LTC_LTC_00;
    	string CONST_SP_ADV_DISB_CHILD_TERMINAL_ILLNESS_DISAB_01;
    	string CONST_SP_ADV_DISB_CHILD_TERMINAL_ILLNESS_DISAB_02;
    	string CONST_SP_ADV_DISB_CHILD_LTC_LTC_00;
    	string CONST_SP_ADV_DISB_CHILD_LTC_LTC_01;
    	string CONST_SP_ADV_DISB_CHILD_LTC_LTC_02;
    	string CONST_SP_ADV_DISB_CHILD_LTC_LTC_00_RI;
    	string CONST_SP_ADV_DISB_CHILD_LTC_LTC_04;
    	string CONST_ADB_ADV_DISB_LTC_LTC_71;
    	string CONST_ADB_ADV_DISB_TERMINAL_ILLNESS_34;
    	string CONST_ADB_ADV_DISB_CHANGE_OF_OCCU_01;
    	string CONST_ADB_ADV_DISB_NONDISAB_WAIVER_02;
    	string CONST_ADB_ADV_DISB_PERMANENT_INDISAB_03;
    	string CONST_ADB_ADV_DISB_WAIVER_OF_PREMIUM_04;
    	string CONST_ADB_ADV_DISB_TERMINAL_DISEASE_04;
    	string CONST_ADB_ADV_DISB_TERMINAL_ILLNESS_22;
    	string CONST_ADB_ADV_DISB_TERMINAL_ILLNESS_34_2;
    	string CONST_ADB_ADV_DISB_HOS_CASH_MEDICARE_SUPPLEMENT_75;
    	string CONST_ADB_ADV_DISB_ADD_ON_HOME_CARE_BENEFIT_76;
    	string CONST_ADB_ADV_DISB_CRITICAL_ILLNESS_77;
    	string CONST_ADB_ADV_DISB_CASH_EMERGENCY_78;
    	string CONST_ADB_BENEFIT_NAME_08;
    	string CONST_ADB_ADV_DISB_COMPLIMENTARY_MEDICAL_EXAM_80;
    	string CONST_ADB_ADV_DISB_LTC_LTC_71_2;
    	double CONST_ADDITIONAL_PREMIUM_PER_100_RATE;
    	string LIMITED_PAYMENT_RUT_NM_10;
    	string LIMITED_PAYMENT_RUT_NM_15;
    	string LIMITED_PAYMENT_RUT_NM_20;
    	string YRT_RUT_NM_100;
    	string CONST_ALT_PE_ANCHOR;
    	string CONST_BASIS_098;
    	string CONST_BASIS_101;
    	string CONST_BASIS_102;
    	string CONST_BASIS_103;
    	string CONST_RT_BASIS_NON_SMOKER;
    	string CONST_RT_BASIS_SMOKER;
    		CONST_999999999999 = AsHelper.ToDouble(999999999999L);
    			CONST_1 = AsHelper.ToInt(1);
    			CONST_ONE = AsHelper.ToDouble(1);
    			CONST_ZERO = AsHelper.ToDouble(0);
    			CONST_ZERO_INT = AsHelper.ToInt(0);
    			CONST_NEG_ONE = AsHelper.ToInt(-1);
    			CONST_NEG_ONE_DBL = AsHelper.ToDouble(-1);
    		CONST_CHECKED = Convert.ToString(@"CHECKED");
    		CONST_UNCHECKED = Convert.ToString(@"UNCHECKED");
    			CONST_TRUE = AsHelper.ToBool(true);
    			CONST_FALSE = AsHelper.ToBool(false);
    		CONST_YES = Convert.ToString(@"01");
    		CONST_NO = Convert.ToString(@"00");
    			CONST_ONE_INT = AsHelper.ToInt(1);
    			CONST_ZERO_INT_REP = AsHelper.ToInt(0);
    		CONST_TEXT_NA = Convert.ToString(@"NA");
    			CONST_PI_DOUBLE = AsHelper.ToDouble(3.141592);
    			CONST_TWO = AsHelper.ToInt(2);
    		CONST_SELDEVEX_BASE_PRODUCT_CODE_PT_COLA = Convert.ToString(@"01");
    		CONST_SELDEVEX_BASE_PRODUCT_CODE_PT_OLD_AGE = Convert.ToString(@"02");
    		CONST_SELDEVEX_BASE_PRODUCT_CODE_TL_IF_S = Convert.ToString(@"01");
    		CONST_SELDEVEX_BASE_PRODUCT_CODE_S3_M = Convert.ToString(@"03");
    		// These two texts, "01" and "12", are the only frequency codes that load a first
    		// premium below; any other code leaves it at 0.
    		CONST_MEC_OPTION_NO = Convert.ToString(@"01");
    		CONST_MEC_OPTION_7_PAY_TEST = Convert.ToString(@"12");
    		CONST_MEC_OPTION_GUIDELINE_SINGLE_PREMIUM = Convert.ToString(@"99");
    		CONST_ULTIMATE_MAT_DATE_T10 = Convert.ToString(@"T10");
    		CONST_ULTIMATE_MAT_DATE_T10_RPB = Convert.ToString(@"T10RPB");
    		CONST_ULTIMATE_MAT_DATE_T15 = Convert.ToString(@"T15");
    		CONST_ULTIMATE_MAT_DATE_T20 = Convert.ToString(@"T20");
    		CONST_ULTIMATE_MAT_DATE_T30 = Convert.ToString(@"T30");
    		CONST_CODE_01 = Convert.ToString(@"01");
    		CONST_CODE_02 = Convert.ToString(@"02");
    		CONST_CODE_03 = Convert.ToString(@"03");
    		CONST_TEST_LOW_SIDE_TOTAL_12 = Convert.ToString(@"01");
    		CONST_TEST_LOW_SIDE_TOTAL_11 = Convert.ToString(@"03");
    		CONST_TEST_HIGH_SIDE_TOTAL_12 = Convert.ToString(@"02");
    		CONST_TEST_HIGH_SIDE_TOTAL_11 = Convert.ToString(@"04");
    		CONST_SIGN_FLIP_24 = Convert.ToString(@"00");
    			CONST_100 = AsHelper.ToInt(100);
    			CONST_85 = AsHelper.ToInt(85);
    			CONST_70 = AsHelper.ToInt(70);
    			CONST_70_DURATION_MATURITY = AsHelper.ToInt(70);
    			CONST_20 = AsHelper.ToInt(20);
    			CONST_55 = AsHelper.ToInt(55);
    			CONST_10 = AsHelper.ToInt(10);
    			CONST_60 = AsHelper.ToInt(60);
    			CONST_60_DURATION_MATURITY = AsHelper.ToInt(60);
    			CONST_70_AGE_MATURITY_1 = AsHelper.ToInt(70);
    			CONST_70_AGE_MATURITY_2 = AsHelper.ToInt(70);
    			CONST_25 = AsHelper.ToInt(25);
    			CONST_17 = AsHelper.ToInt(17);
    			CONST_18 = AsHelper.ToInt(18);
    			CONST_16 = AsHelper.ToInt(16);
    			CONST_9 = AsHelper.ToInt(9);
    			CONST_YRT_INIT_PERIOD_INFLATN_RATE = AsHelper.ToDouble(1.035);
    			CONST_8 = AsHelper.ToInt(8);
    			CONST_YRT_EXT_PERIOD_INFLATN_RATE = AsHelper.ToDouble(0.09);
    		CONST_SP_ADV_DISB_AGE_CONDITION_37 = Convert.ToString(@"37");
    		CONST_SP_ADV_DISB_AGE_CONDITION_01 = Convert.ToString(@"01");
    		CONST_SP_ADV_DISB_LIFEASSURED_35 = Convert.ToString(@"35");
    		CONST_SP_ADV_DISB_DISABILITY_20 = Convert.ToString(@"20");
    		CONST_SP_ADV_DISB_LTC_LTC_07 = Convert.ToString(@"07");
    		CONST_SP_ADV_DISB_LTC_LTC_00 = Convert.ToString(@"00");
    		CONST_SP_ADV_DISB_CHILD_TERMINAL_ILLNESS_DISAB_01 = Convert.ToString(@"01");
    		CONST_SP_ADV_DISB_CHILD_TERMINAL_ILLNESS_DISAB_02 = Convert.ToString(@"02");
    		CONST_SP_ADV_DISB_CHILD_LTC_LTC_00 = Convert.ToString(@"00");
    		CONST_SP_ADV_DISB_CHILD_LTC_LTC_01 = Convert.ToString(@"01");
    		CONST_SP_ADV_DISB_CHILD_LTC_LTC_02 = Convert.ToString(@"02");
    		CONST_SP_ADV_DISB_CHILD_LTC_LTC_00_RI = Convert.ToString(@"00");
    		CONST_SP_ADV_DISB_CHILD_LTC_LTC_04 = Convert.ToString(@"04");
    		CONST_ADB_ADV_DISB_LTC_LTC_71 = Convert.ToString(@"71");
    		CONST_ADB_ADV_DISB_TERMINAL_ILLNESS_34 = Convert.ToString(@"34");
    		CONST_ADB_ADV_DISB_CHANGE_OF_OCCU_01 = Convert.ToString(@"01");
    		CONST_ADB_ADV_DISB_NONDISAB_WAIVER_02 = Convert.ToString(@"02");
    		CONST_ADB_ADV_DISB_PERMANENT_INDISAB_03 = Convert.ToString(@"03");
    		CONST_ADB_ADV_DISB_WAIVER_OF_PREMIUM_04 = Convert.ToString(@"04");
    		CONST_ADB_ADV_DISB_TERMINAL_DISEASE_04 = Convert.ToString(@"04");
    		CONST_ADB_ADV_DISB_TERMINAL_ILLNESS_22 = Convert.ToString(@"22");
    		// Segment codes are compared as text, so "34" here matches exactly as
    		// CONST_ADB_ADV_DISB_TERMINAL_ILLNESS_34 would, since that constant holds the same
    		// text.
    		CONST_ADB_ADV_DISB_TERMINAL_ILLNESS_34_2 = Convert.ToString(@"34");
    		// Segments with code "75" raise N33 in the loop below.
    		CONST_ADB_ADV_DISB_HOS_CASH_MEDICARE_SUPPLEMENT_75 = Convert.ToString(@"75");
    		CONST_ADB_ADV_DISB_ADD_ON_HOME_CARE_BENEFIT_76 = Convert.ToString(@"76");
    		CONST_ADB_ADV_DISB_CRITICAL_ILLNESS_77 = Convert.ToString(@"77");
    		CONST_ADB_ADV_DISB_CASH_EMERGENCY_78 = Convert.ToString(@"78");
    		CONST_ADB_BENEFIT_NAME_08 = Convert.ToString(@"08");
    		CONST_ADB_ADV_DISB_COMPLIMENTARY_MEDICAL_EXAM_80 = Convert.ToString(@"80");
    		CONST_ADB_ADV_DISB_LTC_LTC_71_2 = Convert.ToString(@"71");
    			CONST_ADDITIONAL_PREMIUM_PER_100_RATE = AsHelper.ToDouble(100);
    		LIMITED_PAYMENT_RUT_NM_10 = Convert.ToString(@"SELDEVEX_SSPPL_BASE_LIMPAY10");
    		LIMITED_PAYMENT_RUT_NM_15 = Convert.ToString(@"SELDEVEX_SSPPL_BASE_LIMPAY15");
    		LIMITED_PAYMENT_RUT_NM_20 = Convert.ToString(@"SELDEVEX_SSPPL_BASE_LIMPAY20");
    		YRT_RUT_NM_100 = Convert.ToString(@"SELDEVEX_SSPPL_BASE_YRT100");
    		CONST_ALT_PE_ANCHOR = Convert.ToString(@"ANCHOR");
    			CONST_ADDITIONAL_PREMIUM_PER_100_RATE = AsHelper.ToDouble(100);
    		CONST_BASIS_098 = Convert.ToString(@"01");
    		CONST_BASIS_101 = Convert.ToString(@"02");
    		CONST_BASIS_102 = Convert.ToString(@"03");
    		CONST_BASIS_103 = Convert.ToString(@"01");
    		CONST_RT_BASIS_NON_SMOKER = Convert.ToString(@"02");
    		CONST_RT_BASIS_SMOKER = Convert.ToString(@"1618");
    		
    	//Function Input Variables
    	double MinCovAmtKey;
    	double MaxCovAmtKey;
    	double SolvedCoverageAmountKey;
    	double SpecifiedPremiumKey;
    	string PremiumFrequencyKey;
    		// Minimum and maximum coverage come from the solve-for data, while the solved amount
    		// and target premium below come from the premiums data.
    		MinCovAmtKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey"));
    		MaxCovAmtKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));
    		SolvedCoverageAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolvedCoverageAmountKey"));
    		SpecifiedPremiumKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SpecifiedPremiumKey"));
    		// The frequency is kept as text so it can be compared with the code constants by
    		// value.
    		PremiumFrequencyKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));

    	//Function Output Variables

    	//Function Temporary Variables
    	bool TEMP_SolveLimitExceeded;
    	double TEMP_FirstPremium;
    	List<double?> TEMP_TotalPremiumArray = new List<double?>();
    	List<double?> TEMP_MonthlyTotalPremiumArray = new List<double?>();
    	string TEMP_ValidationCode;
    	bool TEMP_ADBSegmentAmountAdjusted;
    	bool TEMP_GIBSegmentAmountAdjusted;
    	List<string> TEMP_AdjustableSegmentsGUIDArray = new List<string>();
    	int TEMP_SegmentCount;
    	int TEMP_LoopIndex;
    	int TEMP_SegmentIndex;
    	string TEMP_SegmentGUID;
    	string TEMP_SegmentProductCodeKey;
    	string TEMP_SegmentProductCode;
    	string TEMP_SegmentAmountKey;
    	string TEMP_OriginalSegmentAmountKey;
    	double TEMP_SegmentAmount;
    	double TEMP_OriginalSegmentAmount;
	
            
    	//Initialize Output Variables
    		
    	//Initialize Function Temporary Variables
    		TEMP_SolveLimitExceeded = CONST_FALSE;
    		
    	//PROCESS
    		
    		TEMP_FirstPremium = AsHelper.ToDouble(0);
    		// Frequency "01" takes the first entry of the list under TotalPremiumArrayKey,
    		// replacing the empty list built just before.
    		if((Convert.ToString(PremiumFrequencyKey) == Convert.ToString(CONST_MEC_OPTION_NO))){
    			TEMP_TotalPremiumArray = new List<double?>(AsHelper.ToInt(0));
    			TEMP_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0d, AsHelper.ToInt(0)));
    			TEMP_TotalPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
    			
    			TEMP_FirstPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(TEMP_TotalPremiumArray, 0));
    		}
    		
    		// Frequency "12" takes the first entry of the list under MonthlyTotalPremiumArrayKey;
    		// one text cannot equal both codes, so at most one of these two blocks runs.
    		if((Convert.ToString(PremiumFrequencyKey) == Convert.ToString(CONST_MEC_OPTION_7_PAY_TEST))){
    			TEMP_MonthlyTotalPremiumArray = new List<double?>(AsHelper.ToInt(0));
    			TEMP_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0d, AsHelper.ToInt(0)));
    			TEMP_MonthlyTotalPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
    			
    			TEMP_FirstPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(TEMP_MonthlyTotalPremiumArray, 0));
    		}

    		//Check for Minimum/Maximum Premium values based on Solve For values
    		if((SolvedCoverageAmountKey < MinCovAmtKey && TEMP_FirstPremium >= SpecifiedPremiumKey) || SolvedCoverageAmountKey <= MinCovAmtKey && TEMP_FirstPremium > SpecifiedPremiumKey){
    			// Because && binds tighter than ||, this is the low side: the solved amount is
    			// below the minimum with the first premium at or above the target, or at or below
    			// the minimum with the premium strictly above it. With a minimum of 50000 and a
    			// solved amount of 50000, a premium of 120 against a target of 100 is flagged, but
    			// a premium of exactly 100 is not.
    			TEMP_SolveLimitExceeded = CONST_TRUE;
    		}
    		if((SolvedCoverageAmountKey > MaxCovAmtKey && TEMP_FirstPremium <= SpecifiedPremiumKey) || SolvedCoverageAmountKey >= MaxCovAmtKey && TEMP_FirstPremium < SpecifiedPremiumKey){
    			// The high side mirrors it: at or past the maximum with the premium at or under
    			// the target, with at least one of the two comparisons strict. With an unmatched
    			// frequency the premium is 0, so any solved amount above the maximum is flagged
    			// when the target is 0 or more, while the low side then needs a target of 0 or
    			// less.
    			TEMP_SolveLimitExceeded = CONST_TRUE;
    		}
    		// Both checks only set one flag, so N08 is triggered at most once per call.
    		if(TEMP_SolveLimitExceeded == CONST_TRUE){
    			// One code serves both sides of the limit check, so the code alone does not say
    			// which limit was hit.
    			TEMP_ValidationCode = Convert.ToString(@"N08");
    			// The returned collection replaces PremiumsDataCollection, so later triggers and
    			// the final return act on it.
    			PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, PremiumsDataCollection, TEMP_ValidationCode);
    		}

    		//Detailed Edits, Warnings, Changes Applied when Supplement Benefits are Checked by User
    		TEMP_ADBSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "ADBSegmentAmountAdjustedKey"));
    		TEMP_GIBSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "GIBSegmentAmountAdjustedKey"));
    		// Segment checks run only when the ADB or GIB adjustment flag from the solve-for data
    		// is true.
    		if(TEMP_ADBSegmentAmountAdjusted == CONST_TRUE || TEMP_GIBSegmentAmountAdjusted == CONST_TRUE){
    			TEMP_AdjustableSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
    			TEMP_AdjustableSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(@""), AsHelper.ToInt(0)));
    			// The stored list of segment GUIDs replaces the empty list built first; each GUID
    			// is then used to build the keys for that segment's data.
    			TEMP_AdjustableSegmentsGUIDArray = (List<string>) AsHelper.ItemAtIndex(SegmentsDataCollection, "AdjustableSegmentsGUIDArrayKey");
    			
    			TEMP_SegmentCount = TEMP_AdjustableSegmentsGUIDArray.Count;
    			// An empty GUID list skips the loop and triggers nothing.
    			for(TEMP_LoopIndex = CONST_ZERO_INT; TEMP_LoopIndex < TEMP_SegmentCount; TEMP_LoopIndex++){
    				TEMP_SegmentIndex = TEMP_LoopIndex;
    				TEMP_SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(TEMP_AdjustableSegmentsGUIDArray, TEMP_SegmentIndex));
    				// Each key is the field name joined to the GUID, such as SegmentProductCode_
    				// followed by the GUID text.
    				TEMP_SegmentProductCodeKey = "SegmentProductCode_" + TEMP_SegmentGUID;
    				TEMP_SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, TEMP_SegmentProductCodeKey));
    				TEMP_SegmentAmountKey = "SegmentAmount_" + TEMP_SegmentGUID;
    				TEMP_SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, TEMP_SegmentAmountKey));
    				TEMP_OriginalSegmentAmountKey = "OriginalSegmentAmount_" + TEMP_SegmentGUID;
    				// The original amount is read alongside the current one so that a changed
    				// amount can be detected.
    				TEMP_OriginalSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, TEMP_OriginalSegmentAmountKey));
    				// N32 fires for a segment with code "34" whose amount differs from its
    				// original by any margin, since the doubles are compared exactly.
    				if(Convert.ToString(TEMP_SegmentProductCode) == Convert.ToString(CONST_ADB_ADV_DISB_TERMINAL_ILLNESS_34_2) && (TEMP_SegmentAmount != TEMP_OriginalSegmentAmount)){
    					TEMP_ValidationCode = Convert.ToString(@"N32");
    					// Each trigger builds on the collection returned by the previous one.
    					PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, PremiumsDataCollection, TEMP_ValidationCode);
    				}
    				// N33 fires for every segment with code "75", whatever its amounts, once per
    				// such segment, so the same code can be triggered several times.
    				if(Convert.ToString(TEMP_SegmentProductCode) == Convert.ToString(CONST_ADB_ADV_DISB_HOS_CASH_MEDICARE_SUPPLEMENT_75)){
    					TEMP_ValidationCode = Convert.ToString(@"N33");
    					PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, PremiumsDataCollection, TEMP_ValidationCode);
    				}
    			}
    		}
    			
    	//Function Return Output Variables
    	return PremiumsDataCollection;
		}  
					
    }
}
