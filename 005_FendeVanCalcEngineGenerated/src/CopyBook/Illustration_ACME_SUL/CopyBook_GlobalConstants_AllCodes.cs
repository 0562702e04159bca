using System;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SUL;

// Copybook CopyBook_GlobalConstants_AllCodes
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SUL
{
	/// <summary>
	/// Copybook CopyBook_GlobalConstants_AllCodes contains constants for all codes.
	/// 
	/// </summary>
	public class CopyBook_GlobalConstants_AllCodes : ICopybook
	{
		/// <summary>
		/// Every code is stored as a string, so leading zeros matter: "01" and "1" are different
		/// codes. Many values repeat across groups, for example "01" is the level death benefit,
		/// the smoker and the owner role, so a code only means something together with the field it
		/// is compared against.
		/// </summary>
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// Invoke an instance of the IASHelper interface and load it with NinjectKernelHelper.GetASHelper()
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();

			#region All Layer Types

			// Types of indexed layers
			genCtx.INDEXED_LAYER_TYPE=Convert.ToString("01");

			// Types of exempt layers
			genCtx.EXEMPT_LAYER_TYPE=Convert.ToString("02");

			#endregion All Layer Types

			#region All Term Products

			// Initial Term Code
			genCtx.TERM_INIT_CODE=Convert.ToString("01");

			// Renewable Term Code
			genCtx.TERM_RENEW_CODE=Convert.ToString("02");

			// Number Of Year Stop Option Code
			genCtx.NUMBER_YEARS_STOP_OPTION_CODE=Convert.ToString("01");

			// Maturity Stop Option Code
			genCtx.MATURITY_STOP_OPTION_CODE=Convert.ToString("03");

			// Annual Mode Code
			genCtx.ANNUAL_MODE_CODE=Convert.ToString("01");

			// Monthly Mode Code
			genCtx.MONTHLY_MODE_CODE=Convert.ToString("12");

			// T10 Mode Code
			genCtx.T10_MODE_CODE=Convert.ToString("T10");

			// T10RPB Mode Code
			genCtx.T10RPB_MODE_CODE=Convert.ToString("T10RPB");

			// T15 Mode Code
			genCtx.T15_MODE_CODE=Convert.ToString("T15");

			// T20 Mode Code
			genCtx.T20_MODE_CODE=Convert.ToString("T20");

			// T30 Mode Code
			genCtx.T30_MODE_CODE=Convert.ToString("T30");

			// Single Participant Code
			genCtx.SINGLE_PARTICIPANT_CODE=Convert.ToString("01");

			// Spouse Participant Code
			genCtx.SPOUSE_PARTICIPANT_CODE=Convert.ToString("02");

			// Joint Participant Code
			genCtx.JOINT_PARTICIPANT_CODE=Convert.ToString("03");

			// Single Lives Type Code
			genCtx.SINGLE_LIVES_TYPE=Convert.ToString("01");

			// Joint First To Die Lives Type Code
			genCtx.JFTD_LIVES_TYPE=Convert.ToString("03");

			// Joint Last To Die Lives Type Code
			genCtx.JLTD_LIVES_TYPE=Convert.ToString("02");

			// Joint Pension For Death Lives Type Code
			genCtx.JPFD_LIVES_TYPE=Convert.ToString("04");

			// Insured Role Code
			genCtx.INSURED_ROLE_CODE=Convert.ToString("37");

			// Owner Role Code
			genCtx.OWNER_ROLE_CODE=Convert.ToString("01");

			// Annuitant Role Code
			genCtx.ANNUITANT_ROLE_CODE=Convert.ToString("35");

			// Annuitants Spouse Role Code
			genCtx.ANNUITANTS_SPOUSE_ROLE_CODE=Convert.ToString("20");

			// Joint Annuitant Role Code
			genCtx.JOINT_ANNUITANT_ROLE_CODE=Convert.ToString("07");

			// Joint Gender Code
			genCtx.JOINT_GENDER_CODE=Convert.ToString("00");

			// Male Code
			genCtx.MALE_GENDER_CODE=Convert.ToString("01");

			// Female Code
			genCtx.FEMALE_GENDER_CODE=Convert.ToString("02");

			// Smoker Code
			genCtx.SMOKER_CODE=Convert.ToString("01");

			// Nonsmoker Code
			genCtx.NON_SMOKER_CODE=Convert.ToString("02");

			// Adverse economic scenario code
			genCtx.ADVERSE_ECONOMIC_SCENARIO_CODE=Convert.ToString("00");

			#endregion All Term Products

			#region Tax Plans

			// RRIF Plan code
			genCtx.RRIF_PLAN=Convert.ToString("11");

			// RRSP Plan code
			genCtx.RRSP_PLAN=Convert.ToString("10");

			// TFSA Plan code
			genCtx.TFSA_PLAN=Convert.ToString("79");

			// NRSA Plan code
			genCtx.NRSA_PLAN=Convert.ToString("01");

			#endregion Tax Plans

			#region Segment

			// Segment Base Code
			genCtx.SEGMENT_BASE=Convert.ToString("04");

			// Segment ROP Code
			genCtx.SEGMENT_ROP=Convert.ToString("71");

			// Segment ADB Code
			genCtx.SEGMENT_ADB=Convert.ToString("34");

			// Active Segment Code
			genCtx.SEGMENT_ACTIVE=Convert.ToString("01");

			// Pending Segment Code
			genCtx.SEGMENT_PENDING=Convert.ToString("02");

			// Inactive Segment Code
			genCtx.SEGMENT_INACTIVE=Convert.ToString("03");

			// Paidup Segment Code
			genCtx.SEGMENT_PAIDUP=Convert.ToString("04");

			#endregion Segment

			#region COI Types

			// Level COI type code
			genCtx.COI_CALCULATION_TYPE_LEVEL=Convert.ToString("01");

			// YRT COI type code
			genCtx.COI_CALCULATION_TYPE_YRT=Convert.ToString("02");

			#endregion COI Types

			#region Miscellaneous Solves

			// Yearly Minimum Deposit Solve Type
			genCtx.YEARLY_MINIMUM_DEPOSIT_SOLVE_TYPE=Convert.ToString("34");

			// Yearly Maximum Deposit Solve Type
			genCtx.YEARLY_MAXIMUM_DEPOSIT_SOLVE_TYPE=Convert.ToString("300");

			// Level Minimum Deposit Solve Type
			genCtx.LEVEL_MINIMUM_DEPOSIT_SOLVE_TYPE=Convert.ToString("341");

			// Level Maximum Deposit Solve Type
			genCtx.LEVEL_MAXIMUM_DEPOSIT_SOLVE_TYPE=Convert.ToString("301");

			// MinimumDepositPeriodSolveType
			genCtx.MINIMUM_DEPOSIT_PERIOD_SOLVE_TYPE=Convert.ToString("340");

			// MinimumCoverageAmount
			genCtx.MINIMUM_COVERAGE_AMOUNT=Convert.ToString("701");

			// MaximumCoverageAmount
			genCtx.MAXIMUM_COVERAGE_AMOUNT=Convert.ToString("700");

			// MinimumDepositPeriodWithSpecifiedAmount
			genCtx.MINIMUM_DEPOSIT_PERIOD_WITH_SPECIFIED_AMOUNT=Convert.ToString("3401");

			// MinimumDepositPeriodWithYearlyMaxAmount
			genCtx.MINIMUM_DEPOSIT_PERIOD_WITH_YEARLY_MAX_AMT=Convert.ToString("3402");

			// MinimumDepositPeriodWithLevelMaxAmount
			genCtx.MINIMUM_DEPOSIT_PERIOD_WITH_LEVEL_MAX_AMT=Convert.ToString("3403");

			// TargetCashValue
			genCtx.TARGET_CASH_VALUE=Convert.ToString("131");

			// TargetDeathBenefit
			genCtx.TARGET_DEATH_BENEFIT=Convert.ToString("137");

			// LevelMaximumWithdrawalSolve
			genCtx.LEVEL_MAXIMUM_WITHDRAWAL_SOLVE=Convert.ToString("520");

			// LevelMaximumLoanSolve
			genCtx.LEVEL_MAXIMUM_LOAN_SOLVE=Convert.ToString("530");

			// CoverageMaximumSolve
			genCtx.COVERAGE_MAXIMUM_SOLVE=Convert.ToString("700");

			// CoverageMinimumSolve
			genCtx.COVERAGE_MINIMUM_SOLVE=Convert.ToString("701");

			// NoLapseConstraint
			genCtx.NO_LAPSE_CONSTRAINT=Convert.ToString("01");

			// NoServiceAccountConstraint
			genCtx.NO_SERVICE_ACCOUNT_CONSTRAINT=Convert.ToString("02");

			// MinimumAmountTrial
			genCtx.MINIMUM_AMOUNT_TRIAL=Convert.ToString("01");

			// MaximumAmountTrial
			genCtx.MAXIMUM_AMOUNT_TRIAL=Convert.ToString("02");

			// AlgorithmDrivenTrial
			genCtx.ALGORITHM_DRIVEN_TRIAL=Convert.ToString("03");

			// BisectionAlgorithmType
			genCtx.BISECTION_ALGORITHM_TYPE=Convert.ToString("01");

			// LinearAlgorithmType
			genCtx.LINEAR_ALGORITHM_TYPE=Convert.ToString("02");

			#endregion Miscellaneous Solves

			#region Death Benefit Options

			// Level Death Benefit Option
			genCtx.DEATH_BENEFIT_OPTION_LEVEL=Convert.ToString("01");

			// Indexed Death Benefit Option
			genCtx.DEATH_BENEFIT_OPTION_INDEXED=Convert.ToString("02");

			// ReturnOfPaymentDeathBenefitOption
			genCtx.DEATH_BENEFIT_OPTION_RETURN_OF_PAYMENT=Convert.ToString("03");

			// ReturnOfAccountBalanceDeathBenefitOption
			genCtx.DEATH_BENEFIT_OPTION_RETURN_OF_ACB=Convert.ToString("04");

			// Face Plus Fund Death Benefit Option
			genCtx.DEATH_BENEFIT_OPTION_FACE_PLUS_FUND=Convert.ToString("05");

			#endregion Death Benefit Options

			#region Tax Exempt Strategies

			// Retained Tax Exempt Strategy
			genCtx.TAX_EXEMPT_STRATEGY_RETAINED=Convert.ToString("01");

			// Increase Tax Exempt Strategy
			genCtx.TAX_EXEMPT_STRATEGY_INCREASE=Convert.ToString("02");

			// Increase And Reverse Tax Exempt Strategy
			genCtx.TAX_EXEMPT_STRATEGY_INCREASE_AND_REVERSE=Convert.ToString("03");

			#endregion Tax Exempt Strategies

			#region Rider

			// Base Segment Product Code
			genCtx.BASE_SEGMENT_PRODUCT_CODE=Convert.ToString("04");

			// Child Term Rider Segment Product Code
			genCtx.CTB_SEGMENT_PRODUCT_CODE=Convert.ToString("22");

			// Accidental Death Benefit Rider Segment Product Code
			genCtx.ADB_SEGMENT_PRODUCT_CODE=Convert.ToString("34");

			// Guaranteed Insurability Benefit Rider Segment Product Code
			genCtx.GIB_SEGMENT_PRODUCT_CODE=Convert.ToString("75");

			// Total Disability Waiver Of Benefit Rider Segment Product Code
			genCtx.TDWB_SEGMENT_PRODUCT_CODE=Convert.ToString("76");

			// Own Occupation Waiver Benefit Segment Product Code
			genCtx.OWB_SEGMENT_PRODUCT_CODE=Convert.ToString("77");

			// Benefit Payor Disability Waiver Benefit Segment Product Code
			genCtx.BVPB_SEGMENT_PRODUCT_CODE=Convert.ToString("78");

			// Term Rider Benefit Segment Product Code
			genCtx.TB_SEGMENT_PRODUCT_CODE=Convert.ToString("08");

			// Total Accidental Death And Dismemberment Rider Segment Product Code
			genCtx.TAIB_SEGMENT_PRODUCT_CODE=Convert.ToString("80");

			#endregion Rider
			
			#region Distribution

			// Before tax and after tax distributions are told apart only by these two codes.
			genCtx.DISTRIBUTION_BEFORE_TAX=Convert.ToString("01");
			genCtx.DISTRIBUTION_AFTER_TAX=Convert.ToString("02");

			#endregion Distribution

			#region ETP

			// ETP values are integers, unlike the string codes above.
			genCtx.ETP_RESTART_DURATION=ai.ToInt(3);
			genCtx.ETP_CONTEXT_REGULAR=ai.ToInt(1);
			// The two ETP context values must stay distinct so that a regular run can be told
			// apart from the 250 percent test run.
			genCtx.ETP_CONTEXT_250PERCENT_TEST=ai.ToInt(2);

			#endregion ETP
		}
	}
}
