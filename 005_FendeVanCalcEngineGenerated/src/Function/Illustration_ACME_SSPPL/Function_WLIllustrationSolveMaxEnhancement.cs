/*
 * Works out how much of a total coverage amount can be split off as an enhancement on top of a
 * base face amount, and returns that enhancement. A segment rules map picks the path: either a
 * ratio taken straight from the map, or a per-thousand rate from the SLF_PAR_MEA rate table. On
 * the rate path, if either life's mortality rating equals 100, the rate is retried band by band.
 * The search starts at the band of the total amount and moves down until the remaining base face
 * falls in the band being tested; if none fits, zero is returned. Each path splits the total as
 * base = Round(Total / (1 + factor)) and enhancement = Round(base * factor), capped at Total -
 * base.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
using System;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	public static class Function_WLIllustrationSolveMaxEnhancement
	{
		/// <summary>
		/// IllustrationEffectiveDate must hold a value on the rate-table paths, because .Value on
		/// an empty nullable throws InvalidOperationException; the map-ratio path never reads it.
		/// SegmentAddMortality_Text feeds the Mortality criterion as given in the single-lookup
		/// path, while the band loop overwrites this parameter, which leaves the caller's string
		/// unchanged.
		/// </summary>
		public static double Execute( IllustrationContext illusCtx, System.Nullable<System.DateTime> IllustrationEffectiveDate, int Life1_Age, int Life2_Age, string Life1_Gender, string Life2_Gender, string Life1_TobaccoPremiumBasis, string Life2_TobaccoPremiumBasis, string SegmentLivesType, string SegmentShortName, double Life1_MortalityRating, double Life2_MortalityRating, double TotalCoverageAmount, int SegmentEffIssueAge, string SegmentAddMortality_Text, double JointMortFactor, System.Collections.Generic.List<System.Nullable<double>> JointRatingFactorArray )
		{
			// The names in this constant table do not describe how the values are used below.
			// GUARANTEED_PRODUCT and ILLUSTRATED_PRODUCT act as true and false, and
			// ROUND_NUMBER_ZERO is the 1 in 1 + factor. MATURITY_BENEFIT_CV and
			// DISTRIBUTION_CHANNEL_GA supply the fixed gender and tobacco codes "01" and "02", and
			// GUAR_LOAD_TYPE_MODAL_DRIVEN_PREM is the load type "04" used for every band lookup.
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

			double solveMaxEnhancementValue = AsHelper.ToDouble(0);
			// The flag starts false and turns true when either life's rating is exactly 100.
			// Ratings such as 99 and 100.5 keep it false, which sends the rate path to a single
			// lookup instead of the band search.
			bool HasStandardMortalityRating = ILLUSTRATED_PRODUCT;
			if (Life1_MortalityRating == PERCENT_100 || Life2_MortalityRating == PERCENT_100)
			{
				HasStandardMortalityRating = GUARANTEED_PRODUCT;
			}
			// The rules map is fetched once by short name and supplies the branch flag, the ratio
			// for the map path and the COI type criterion for the rate paths.
			Dictionary<string, object> mapForAllSegments = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
			bool ApplyMaximumEnhancementRatioFromMap = AsHelper.ToBool(AsHelper.ItemAtIndex(mapForAllSegments, "ApplyMaximumEnhancementRatioFromMap"));

			// Map path example: Total 100000 and ratio 0.3 give base = Round(100000 / 1.3) =
			// Round(76923.08) = 76923, then enhancement = Round(76923 * 0.3) = Round(23076.9) =
			// 23077.
			if (ApplyMaximumEnhancementRatioFromMap == GUARANTEED_PRODUCT)
			{
				double MaximumEnhancementRatioFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(mapForAllSegments, "MaximumEnhancementRatioFromMap"));
				double MaxInitialBaseFaceAmt = AsHelper.ToDouble(AsHelper.Round((TotalCoverageAmount / (ROUND_NUMBER_ZERO + MaximumEnhancementRatioFromMap)), 0));
				solveMaxEnhancementValue = AsHelper.ToDouble(AsHelper.Round(MaxInitialBaseFaceAmt * MaximumEnhancementRatioFromMap, 0));
				// The cap keeps base + enhancement from exceeding Total when the two separate
				// roundings would push the sum past it. In the example above, Total - base is also
				// 23077, so the cap leaves the value as it is.
				solveMaxEnhancementValue = AsHelper.MinOf(solveMaxEnhancementValue, (TotalCoverageAmount - MaxInitialBaseFaceAmt));
			}
			// Both ifs test the same bool, against true and then false, so exactly one of the map
			// path or the rate path runs.
			if (ApplyMaximumEnhancementRatioFromMap == ILLUSTRATED_PRODUCT)
			{
				string SegmentCOIType = System.Convert.ToString(AsHelper.ItemAtIndex(mapForAllSegments, "COITypeFromMap"));
				// The starting band comes from the band lookup under load type "04" for the full
				// Total. It is parsed to an integer and becomes the first band the band search
				// tries.
				string Policy_SP_Band = Function_WLIllustrationGetBand.Execute(illusCtx, GUAR_LOAD_TYPE_MODAL_DRIVEN_PREM, TotalCoverageAmount);
                
                string tempGender;
                string tempTabacco;

                // The gender and tobacco criteria use Life 1's values only when SegmentLivesType
                // equals "01". Any other lives type sends the fixed codes "01" and "02" instead of
                // either life's data.
                if (SegmentLivesType == COMPONENT_TYPE_SSPPL)
                {
                    tempGender = Life1_Gender;
                    tempTabacco = Life1_TobaccoPremiumBasis;
                }
				else
                {
                    tempGender = MATURITY_BENEFIT_CV;
                    tempTabacco = DISTRIBUTION_CHANNEL_GA;
                }
                // Single lookup: the rate is read per thousand, so factor = 0.001 * rate. For
                // example, rate 250 and Total 500000 give base = Round(500000 / 1.25) = 400000 and
                // enhancement = Round(400000 * 0.25) = 100000, which the cap leaves at 100000.
                if (HasStandardMortalityRating == ILLUSTRATED_PRODUCT)
				{
					string rateKey = System.Convert.ToString("SLF_PAR_MEA");
					double rate1;
					// The request uses the effective date as both of its dates and is disposed by
					// the using block once GetRate has returned. The rate cache is resolved from
					// the Ninject kernel for both the create and the get call.
					using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
					{
						rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", tempGender);
						rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", tempTabacco);
						rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
						rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", SegmentCOIType);
						rateRequest.RateCriteria.SetCriteriaFromMapping("Mortality", SegmentAddMortality_Text);
						rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", SegmentEffIssueAge);
						rate1 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
					}
					double MaxInitialBaseFaceAmt_WA_1 = AsHelper.ToDouble(AsHelper.Round((TotalCoverageAmount / (ROUND_NUMBER_ZERO + ((0.001 * rate1)))), 0));
					solveMaxEnhancementValue = AsHelper.ToDouble(AsHelper.Round(MaxInitialBaseFaceAmt_WA_1 * 0.001 * rate1, 0));
					solveMaxEnhancementValue = AsHelper.MinOf(solveMaxEnhancementValue, (TotalCoverageAmount - MaxInitialBaseFaceAmt_WA_1));
				}
				// Band search: each pass recomputes the mortality rating for band n and looks up a
				// fresh rate. It then checks which band the resulting base face falls into, and
				// the first pass that settles the value breaks out.
				if (HasStandardMortalityRating == GUARANTEED_PRODUCT)
				{
					bool Exit_While_1 = ILLUSTRATED_PRODUCT;
					int SP_Policy_0thBand = AsHelper.ToInteger(Policy_SP_Band);
					int SP_First_Band = SP_Policy_0thBand;
					// Band_Index runs from 0 up to the starting band minus one, so n tries start,
					// start - 1, and so on down to 1. A starting band of 0 or below runs no pass
					// and ends with a result of 0 through the check after the loop.
					for (int Band_Index = 0; Band_Index < SP_First_Band; Band_Index++)
					{
						int Policy_SP_Band_Index = Band_Index;
						int Policy_SP_nthBand = SP_Policy_0thBand - Policy_SP_Band_Index;
						// The band code is "0" followed by n, for example "03" for band 3 and
						// "012" for band 12. It is passed to the effective mortality rating
						// calculation with the same life and segment inputs as the caller gave.
						string BandResult = "0" + AsHelper.ToText(Policy_SP_nthBand);
						double TestBandAmount = Function_WLIllustrationMinicalcEffMortalityRating.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, BandResult, SegmentEffIssueAge, JointMortFactor, JointRatingFactorArray);
						// The rating is scaled by 100 and written as integer text, so 1.5 becomes
						// "150". That text replaces the Mortality criterion for this pass's rate
						// lookup.
						SegmentAddMortality_Text = AsHelper.ToText(AsHelper.ToInteger(TestBandAmount * 100.0));
						string rateKey = System.Convert.ToString("SLF_PAR_MEA");
						double rate2;
						using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
						{
							rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", tempGender);
							rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", tempTabacco);
							rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
							rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", SegmentCOIType);
							rateRequest.RateCriteria.SetCriteriaFromMapping("Mortality", SegmentAddMortality_Text);
							rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", SegmentEffIssueAge);
							rate2 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
						}
						// The split uses the same per-thousand formula as the single lookup, with
						// this pass's rate.
						double Max_Initial_BaseFaceAmt_AP = AsHelper.ToDouble(AsHelper.Round((TotalCoverageAmount / (ROUND_NUMBER_ZERO + ((0.001 * rate2)))), 0));
						solveMaxEnhancementValue = AsHelper.ToDouble(AsHelper.Round(Max_Initial_BaseFaceAmt_AP * 0.001 * rate2, 0));
						solveMaxEnhancementValue = AsHelper.MinOf(solveMaxEnhancementValue, (TotalCoverageAmount - Max_Initial_BaseFaceAmt_AP));
						// The base left after the enhancement is banded again; n is accepted only
						// if that base lands back in band n.
						double Resultant_BaseFaceAmt_AP = TotalCoverageAmount - solveMaxEnhancementValue;
						string Resultant_BaseFaceAmt_AP_Band = Function_WLIllustrationGetBand.Execute(illusCtx, GUAR_LOAD_TYPE_MODAL_DRIVEN_PREM, Resultant_BaseFaceAmt_AP);
						int Resultant_BaseFaceAmt_AP_Band_Index = AsHelper.ToInteger(Resultant_BaseFaceAmt_AP_Band);
						if (Resultant_BaseFaceAmt_AP_Band_Index == Policy_SP_nthBand)
						{
							Exit_While_1 = GUARANTEED_PRODUCT;
							break;
						}
						// If the base lands above band n, the enhancement is recomputed so that
						// the base equals that higher band's minimum. The minimum is read from the
						// band rules map under "BandMinimumAmount_<band>_FromMap", using the band
						// text exactly as the lookup returned it. A base below band n falls
						// through to the next lower n.
						if (Resultant_BaseFaceAmt_AP_Band_Index > Policy_SP_nthBand)
						{
							Dictionary<string, object> bandAFaceRules_AP = Function_WLIllustrationGetBandsRules.Execute(illusCtx, GUAR_LOAD_TYPE_MODAL_DRIVEN_PREM);
							string BandAmount_AP_Variable = "BandMinimumAmount_" + Resultant_BaseFaceAmt_AP_Band + "_FromMap";
							Resultant_BaseFaceAmt_AP = AsHelper.ToDouble(AsHelper.ItemAtIndex(bandAFaceRules_AP, BandAmount_AP_Variable));
							solveMaxEnhancementValue = TotalCoverageAmount - Resultant_BaseFaceAmt_AP;
							Exit_While_1 = GUARANTEED_PRODUCT;
							break;
						}
					}
					// Reaching this point without a break means every pass left the base below its
					// tested band. The last computed enhancement is then discarded and 0 is
					// returned.
					if (Exit_While_1 == ILLUSTRATED_PRODUCT)
					{
						solveMaxEnhancementValue = AsHelper.ToDouble(0);
					}
				}
			}
			return solveMaxEnhancementValue;
		}
		/// <summary>
		/// AsHelper is resolved from the Ninject kernel when the class is first initialized. It
		/// serves every conversion, rounding, minimum and map read above, including the constant
		/// table.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	}
}
