/*
 * Raises premium validations for a scenario when the first entry of the total premium array
 * exceeds 50000. In that case it reads each segment's product code, looked up by GUID in the
 * segments collection, and notes whether any segment carries code "76" or "77". Each raised flag
 * triggers one validation call, "W101" first and then "W103", and the premiums collection returned
 * by the first call is the one passed to the second. The method returns the collection from the
 * last call made, or the input collection if no call ran.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	public static class Function_WLIllustrationValidateScenario
	{
		/// <summary>
		/// Both collections are string-keyed maps. The segments map must hold a List&lt;string&gt;
		/// under SegmentsGUIDArrayKey plus a SegmentProductCode_&lt;GUID&gt; entry for each listed
		/// GUID. The premiums map must hold a List&lt;double?&gt; under TotalPremiumArrayKey.
		/// </summary>
		public static Dictionary<string, Object> Execute( IllustrationContext illusCtx, Dictionary<string, Object> SegmentsDataCollection, Dictionary<string, Object> PremiumsDataCollection )
		{
			// The names in this constant table do not describe how the values are used below.
			// GUARANTEED_PRODUCT and ILLUSTRATED_PRODUCT act as true and false, ROUND_NUMBER_ZERO
			// is 1 (so ROUND_NUMBER_ZERO - 1 is index 0), and MORTALITY_TYPE_MP_INTERNAL and
			// MORTALITY_TYPE_SS_INTERNAL are the product codes "76" and "77".
			double MAX_ALLOWABLE_INVEST_SPLIT = AsHelper.ToDouble( 999999999999L );
			int ATTAINED_AGE_START_EXCLUDE = AsHelper.ToInt( 1 );
			double WITHDRAWAL_FACTOR_INITIAL = AsHelper.ToDouble( 1 );
			double GUAR_MAXIMUM_LOAN_AMOUNT = AsHelper.ToDouble( 0 );
			int INVALID_DATA_EXIST_CODE = AsHelper.ToInt( 0 );
			int END_BRACKET = AsHelper.ToInt( -1 );
			double ILLEGITIMATE_FLIPOVER_AGE = AsHelper.ToDouble( -1 );
			String CHECKED_CHECKBOX = System.Convert.ToString( "CHECKED" );
			String UNCHECKED_CHECKBOX = System.Convert.ToString( "UNCHECKED" );
			bool GUARANTEED_PRODUCT = AsHelper.ToBool( true );
			bool ILLUSTRATED_PRODUCT = AsHelper.ToBool( false );
			String DEATH_BENEFIT_OPTION_1 = System.Convert.ToString( "01" );
			String DEATH_BENEFIT_OPTION_2 = System.Convert.ToString( "00" );
			int ROUND_NUMBER_ZERO = AsHelper.ToInt( 1 );
			int SINGLE_LIFE_IND = AsHelper.ToInt( 0 );
			string ILLUSTRATION_TYPE = System.Convert.ToString( "NA" );
			double PAR_FACTOR_MIN = AsHelper.ToDouble( 3.141592 );
			int JOINT_PRODUCT_CASE_4_0_PREMIUMS = AsHelper.ToInt( 2 );
			String DISABILITY_IND_YES = System.Convert.ToString( "01" );
			String DISABILITY_IND_NO = System.Convert.ToString( "02" );
			String COVERAGE_IND_YES = System.Convert.ToString( "01" );
			String COVERAGE_IND_TYPE_2 = System.Convert.ToString( "03" );
			String SUB_STD_TYPE_01 = System.Convert.ToString( "01" );
			String SUB_STD_TYPE_12 = System.Convert.ToString( "12" );
			String SUB_STD_TYPE_99 = System.Convert.ToString( "99" );
			String SUB_STD_VALUE_T10 = System.Convert.ToString( "T10" );
			String SUB_STD_VALUE_T10_TERM_TO_PERM = System.Convert.ToString( "T10RPB" );
			String SUB_STD_VALUE_T15 = System.Convert.ToString( "T15" );
			String SUB_STD_VALUE_T20 = System.Convert.ToString( "T20" );
			String SUB_STD_VALUE_T30 = System.Convert.ToString( "T30" );
			String SEGMENT_TYPE_BASE = System.Convert.ToString( "01" );
			String SEGMENT_TYPE_RIDER = System.Convert.ToString( "02" );
			String SEGMENT_TYPE_BENEFIT = System.Convert.ToString( "03" );
			String COMPONENT_TYPE_SSPPL = System.Convert.ToString( "01" );
			String COMPONENT_TYPE_RTRMWOP = System.Convert.ToString( "03" );
			String COMPONENT_TYPE_TERM = System.Convert.ToString( "02" );
			String COMPONENT_TYPE_RETIREMENT = System.Convert.ToString( "04" );
			String RIDER_TYPE_WP = System.Convert.ToString( "00" );
			int TEN = AsHelper.ToInt( 100 );
			int TEN_RENEW = AsHelper.ToInt( 85 );
			int TWENTY = AsHelper.ToInt( 70 );
			int TWENTY_RENEW = AsHelper.ToInt( 70 );
			int THIRTY = AsHelper.ToInt( 20 );
			int THIRTY_RENEW = AsHelper.ToInt( 55 );
			int TABL10 = AsHelper.ToInt( 10 );
			int LIFE_TABL_80_POLICY_MATURITY_AGE = AsHelper.ToInt( 60 );
			int LIFE_TABL_80_MATURITY_AGE = AsHelper.ToInt( 60 );
			int LIFE_TABL_95_POLICY_MATURITY_AGE = AsHelper.ToInt( 70 );
			int LIFE_TABL_95_MATURITY_AGE = AsHelper.ToInt( 70 );
			int MONTHLY_PERIOD = AsHelper.ToInt( 25 );
			int UL17_MIN_FACE = AsHelper.ToInt( 17 );
			int UL18_MIN_FACE = AsHelper.ToInt( 18 );
			int WL16_MIN_FACE = AsHelper.ToInt( 16 );
			int WL9_MIN_FACE = AsHelper.ToInt( 9 );
			double GUAR_INT_RATE_70 = AsHelper.ToDouble( 1.035 );
			int TABLE_90_5_PERCENT_YEARS = AsHelper.ToInt( 8 );
			double PREMIUM_LOAD_RATIO_PER_CASH = AsHelper.ToDouble( 0.09 );
			String MORTALITY_TYPE_LX75 = System.Convert.ToString( "37" );
			String MORTALITY_LX75_COI_BASIS = System.Convert.ToString( "01" );
			String MORTALITY_TYPE_TC95 = System.Convert.ToString( "35" );
			String MORTALITY_TYPE_UPC = System.Convert.ToString( "20" );
			String GUAR_LOAD_TYPE_VBT = System.Convert.ToString( "07" );
			String MATURITY_BENEFIT_NONE = System.Convert.ToString( "00" );
			String MATURITY_BENEFIT_CV = System.Convert.ToString( "01" );
			String MATURITY_BENEFIT_FULL_PUA = System.Convert.ToString( "02" );
			String DISTRIBUTION_CHANNEL_MCP = System.Convert.ToString( "00" );
			String DISTRIBUTION_CHANNEL_BC = System.Convert.ToString( "01" );
			String DISTRIBUTION_CHANNEL_GA = System.Convert.ToString( "02" );
			String UW_REQUIREMENTS_ATTG = System.Convert.ToString( "00" );
			String RISK_CLASSIFICATION_CODE = System.Convert.ToString( "04" );
			String MORTALITY_TYPE_TC80_NOTTERM = System.Convert.ToString( "71" );
			String TABLE_80_FIXED_TERM_PERIODS = System.Convert.ToString( "34" );
			String COI_TYPE_ATTAINED_AGE_YRT = System.Convert.ToString( "01" );
			String COI_TYPE_SELECT_GROSS_PREM = System.Convert.ToString( "02" );
			String COI_TYPE_MODALIZED_INSURANCE = System.Convert.ToString( "03" );
			String COI_TYPE_NSP_INSURANCE = System.Convert.ToString( "04" );
			String GUAR_LOAD_TYPE_MODAL_DRIVEN_PREM = System.Convert.ToString( "04" );
			String RATE_2017CET_NON_SMOKERS_75_PERCENT = System.Convert.ToString( "22" );
			String MORTALITY_TYPE_TABLE80 = System.Convert.ToString( "34" );
			String MORTALITY_TYPE_SP_INTERNAL = System.Convert.ToString( "75" );
			String MORTALITY_TYPE_MP_INTERNAL = System.Convert.ToString( "76" );
			String MORTALITY_TYPE_SS_INTERNAL = System.Convert.ToString( "77" );
			String MORTALITY_TYPE_MS_INTERNAL = System.Convert.ToString( "78" );
			String GUAR_INT_TYPE_FIXED_RATE = System.Convert.ToString( "08" );
			String MORTALITY_TYPE_101_TABLE = System.Convert.ToString( "80" );
			String MORTALITY_TYPE_TC80 = System.Convert.ToString( "71" );
			double PERCENT_100 = AsHelper.ToDouble( 100.0 );
			String COSTBASIS_PREP_ENV = System.Convert.ToString( "SLF_SSPPL_BASE_LIMPAY10" );
			String COSTBASIS_PREP_ENV_25 = System.Convert.ToString( "SLF_SSPPL_BASE_LIMPAY15" );
			String COSTBASIS_PREP_ENV_TTB_COMBINED = System.Convert.ToString( "SLF_SSPPL_BASE_LIMPAY20" );
			String COSTBASIS_PREP_RT_DISCOUNTED_ENV = System.Convert.ToString( "SLF_SSPPL_BASE_YRT100" );
			String ANCHOR_COST_BASIS_3268 = System.Convert.ToString( "ANCHOR" );
			PERCENT_100 = AsHelper.ToDouble( 100.0 );
			String CHANGE_CODE_NONE = System.Convert.ToString( "01" );
			String CHANGE_CODE_RPU = System.Convert.ToString( "02" );
			String CHANGE_CODE_REPL = System.Convert.ToString( "03" );
			String CHANGED_PRODUCT_STATUS_ORIGINAL = System.Convert.ToString( "01" );
			String CHANGED_PRODUCT_STATUS_CHANGED = System.Convert.ToString( "02" );
			String REGULATORY_REPORT_MORTALITY_TABLE = System.Convert.ToString( "1618" );

			// The empty list built here is replaced by the stored one. The explicit cast throws
			// InvalidCastException if the entry under TotalPremiumArrayKey is a non-null value of
			// any other type.
			List<double?> sumPremiumDueArray = new List<double?>(AsHelper.ToInt(0));
			sumPremiumDueArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
			sumPremiumDueArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection,"TotalPremiumArrayKey");
			// Only index 0 of the premium array is tested, and the comparison is strictly greater.
			// A value of exactly 50000 therefore leaves the collection untouched, while 50000.01
			// starts the segment scan.
			double Max_Premium_USD_50K = AsHelper.ToDouble(AsHelper.ItemAtIndex(sumPremiumDueArray, ROUND_NUMBER_ZERO - 1));
			double Premium_Amount_500K = AsHelper.ToDouble(50000);
			if (Max_Premium_USD_50K > Premium_Amount_500K)
			{
				// Both flags start false and can only be switched on by the scan, never back off.
				bool isPreferredHealthSSPPR1 = ILLUSTRATED_PRODUCT;
				bool isPreferredHealthSSRMWOP1 = ILLUSTRATED_PRODUCT;
				List<string> SegmentGUIDArray = new List<string>(AsHelper.ToInt(0));
				SegmentGUIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
				// The GUID list is cast the same way as the premium array, so a stored value of
				// another type throws InvalidCastException here.
				SegmentGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection,"SegmentsGUIDArrayKey");
				int SegmentSize = SegmentGUIDArray.Count;
				// Because the flags are booleans, two segments with code "76" still trigger W101
				// only once. An empty GUID list leaves both flags false and returns the premiums
				// unchanged.
				for (int SegmentsIndexVar = 0; SegmentsIndexVar < SegmentSize; SegmentsIndexVar++)
				{
					int SegmentsIndex = SegmentsIndexVar;
					// The GUID text forms the key suffix, so a GUID with no matching
					// SegmentProductCode_ entry gives whatever ItemAtIndex yields for a missing
					// key.
					string tempSegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentGUIDArray, SegmentsIndex));
					string key_segmentProductCode = "SegmentProductCode_" + tempSegmentGUID;
					string value_segmentProductCode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, key_segmentProductCode));
					// The == comparison on strings is an exact, case-sensitive, ordinal match, so
					// "76" matches but " 76" does not.
					if (value_segmentProductCode == MORTALITY_TYPE_MP_INTERNAL)
					{
						isPreferredHealthSSPPR1 = GUARANTEED_PRODUCT;
					}
					if (value_segmentProductCode == MORTALITY_TYPE_SS_INTERNAL)
					{
						isPreferredHealthSSRMWOP1 = GUARANTEED_PRODUCT;
					}
				}
				// W101 runs before W103, and each call's returned collection replaces
				// PremiumsDataCollection. W103 therefore works on whatever W101 produced.
				if (isPreferredHealthSSPPR1 == GUARANTEED_PRODUCT)
				{
					string valTypeSSPPR = System.Convert.ToString("W101");
					PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, PremiumsDataCollection, valTypeSSPPR);
				}
				if (isPreferredHealthSSRMWOP1 == GUARANTEED_PRODUCT)
				{
					string valTypeSSRMWOP = System.Convert.ToString("W103");
					PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, PremiumsDataCollection, valTypeSSRMWOP);
				}
			}
			// The returned collection is whatever the last validation call returned, or the
			// caller's own object when no validation ran.
			return PremiumsDataCollection;
		}
		/// <summary>
		/// AsHelper is resolved from the Ninject kernel when the class is first initialized and is
		/// used for every conversion and map or list read above.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	}
}
