/*
 * Works out the annual and monthly maximum plus payment for the base coverage and, when plus
 * payments apply, caps or rebuilds the per-year plus payment list to fit them. It looks up a
 * per-thousand rate in the SELDEVEX_PAR_PLUS table and multiplies it by the base amount. The
 * lookup uses the base gender, tobacco, lives type and issue age, a mortality code built from the
 * table rating, and a COI type taken from the segment rules. The annual figure and its monthly
 * figure, 9% of it, are always stored. The trigger flags and the plus payment list are written
 * only when the first trigger entry is 1 or the first plus payment is above zero, and everything
 * goes into PremiumsDataCollection, which is returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using System.Data.SqlTypes;

using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Has no state beyond the helper field; each call reads the rate cache and works on the
	/// dictionary passed to it.
	/// </summary>
	public static class Function_WLIllustrationCalcMaxPlusPayment
	{
		/// <summary>
		/// Resolved once from the Ninject kernel and shared by all calls; it does the conversions,
		/// dictionary and list reads, rounding, min/max and resizing used below.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// IllustrationEffectiveDate must have a value, because its .Value is read for the rate
		/// lookup and throws InvalidOperationException when null. Returns the same
		/// PremiumsDataCollection it receives, with new keys set.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, Dictionary<string, object> PremiumsDataCollection)
		{
			double HUNDRED;
			int DURATION_IN_YEARS_ONE;
			double AMOUNT_ONE;
			double AMOUNT_ZERO;
			int DURATION_IN_YEARS_ZERO;
			int DURATION_IN_YEARS_NEGATIVE_ONE;
			double AMOUNT_NEGATIVE_ONE;
			string REDUCTION_FLAG_LONG_HAND;
			string REDUCTION_FLAG_SHORT_HAND;
			bool BOOLEAN_TRUE;
			bool BOOLEAN_FALSE;
			string BYTE_ONE;
			string BYTE_ZERO;
			int DURATION_IN_YEARS_ONE_DIVIDEND;
			int DURATION_IN_YEARS_ZERO_DIVIDEND;
			string NOT_AVAILABLE;
			double ARITHMETIC_EVALUATOR_PI_VALUE;
			int TO_AGE;
			string BYTE_ONE_DIVIDEND;
			string BYTE_TWO_DIVIDEND;
			string DIVIDEND_STARTS_PREMIUMS_ENDED_DIVIDEND;
			string DIVIDEND_STARTS_PREMIUMS_ENDS_DIVIDEND;
			string PREMIUM_FREQUENCY_ANNUAL;
			string PREMIUM_FREQUENCY_MONTHLY;
			string DIVIDEND_STARTS_YEAR_DIVIDEND;
			string LINE_OF_BUSINESS_FLAG;
			string REINSURANCE_FLAG;
			string RIDER_PREMIUM_FREQUENCY_ILLUS;
			string RIDER_PREMIUM_FREQUENCY_JAN;
			string RIDER_PREMIUM_FREQUENCY_MONTHLY;
			string RIDER_PREMIUM_MODE;
			string RIDER_RENEWAL_PERIOD_MONTHS;
			string RIDER_STATUS_GUARANTEE;
			string LIVES_TYPE_SINGLE;
			string RIDER_STATUS_GUARANTEE_TERM;
			string RIDER_STATUS_GUARANTEE_TO_AGE;
			string RIDER_TYPE_OF_COVERAGE;
			string ROLE_TYPE_BASE;
			int RATE_BASIS_100;
			int RATE_BASIS_85;
			int RATE_BASIS_70;
			int RATE_BASIS_70_2;
			int RATE_BASIS_20;
			int RATE_BASIS_55;
			int RATE_BASIS_10;
			int RATE_BASIS_55_RRC;
			int RATE_BASIS_60;
			int RATE_BASIS_70_3;
			int RATE_BASIS_70_4;
			int RATE_BASIS_25;
			int RATE_BASIS_17;
			int RATE_BASIS_18;
			int RATE_BASIS_16;
			int RATE_BASIS_0;
			double PREF_FACTOR;
			int PREF_YEARS;
			double WITHDRAWAL_INTEREST_RATE;
			string RIDER_COVERAGES_SHORT_NAME_ART;
			string RIDER_COVERAGES_SHORT_NAME_ACC_BEN_UMBRELLA;
			string RIDER_COVERAGES_SHORT_NAME_ACC_BEN_BASE_RIDER;
			string RIDER_COVERAGES_SHORT_NAME_ADB;
			string RIDER_COVERAGES_SHORT_NAME_CHILD_RIDER;
			string RIDER_COVERAGES_SHORT_NAME_RIDER_ONE;
			string RIDER_COVERAGES_SHORT_NAME_RIDER_TWO;
			string RIDER_COVERAGES_SHORT_NAME_BMWP;
			string RIDER_COVERAGES_SHORT_NAME_CASH_INDEMNITY;
			string RIDER_COVERAGES_SHORT_NAME_OVERLOAN_PROTECTION;
			string RIDER_COVERAGES_SHORT_NAME_DEATH_BENEFIT_DIVIDEND;
			string RIDER_COVERAGES_SHORT_NAME_GUAR_INSURABILITY;
			string RIDER_COVERAGES_SHORT_NAME_INSPRTN;
			string RIDER_COVERAGES_SHORT_NAME_HALF_SUM_INSURED;
			string RIDER_COVERAGES_SHORT_NAME_LTCPP;
			string RIDER_COVERAGES_SHORT_NAME_LTCPP_OLD;
			string RIDER_COVERAGES_SHORT_NAME_LOAN_REPAY_PROTECTION;
			string RIDER_COVERAGES_SHORT_NAME_SPOUSE_RIDER;
			string RIDER_COVERAGES_SHORT_NAME_PAYOR_RIDER;
			string RIDER_COVERAGES_SHORT_NAME_WVR;
			string RIDER_COVERAGES_SHORT_NAME_TERM_RIDER_SPOUSE;
			string RIDER_COVERAGES_SHORT_NAME_TERM_RIDER_CHILD;
			string RIDER_COVERAGES_SHORT_NAME_TERM_RIDER_TRANSFER;
			string RIDER_COVERAGES_SHORT_NAME_ACC_CHILD_RIDER;
			string RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_125;
			string RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_150;
			string RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_200;
			string RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_500;
			string RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_1000;
			double PERCENTAGE_MULTIPLIER;
			string RIDER_COI_TYPE_BY_COVERAGES_SHORT_NAME_NON_SMOKER_UNISEX;
			string RIDER_COI_TYPE_BY_COVERAGES_SHORT_NAME_NON_SMOKER;
			string RIDER_COI_TYPE_BY_COVERAGES_SHORT_NAME_SMOKER;
			string SOLVE_TYPE_PREMIUM;
			string DIVIDEND_OPTION_SELECTION_REDUCE;
			string DIVIDEND_OPTION_SELECTION_INCA;
			string DIVIDEND_OPTION_SELECTION_EDPUA;
			string DIVIDEND_OPTION_SELECTION_DCASH;
			string DIVIDEND_OPTION_SELECTION_CASH;
			string INTERNAL_CODE_ONE;
			string INTERNAL_CODE_TWO;
			string INTERNAL_CODE_THREE;
			string INTERNAL_CODE_FOUR;
			string INTERNAL_CODE_FIVE;
			string INTERNAL_CODE_SIX;
			string INTERNAL_CODE_SEVEN;
			string INTERNAL_CODE_EIGHT;
			string DIVIDEND_OPTION_SELECTION_SIX;
			string DIVIDEND_OPTION_SELECTION_SEVEN;
			string DIVIDEND_OPTION_SELECTION_EIGHT;
			string DIVIDEND_OPTION_SELECTION_NINE;
			double guarPremAmt;
			string guarGender;
			string guarTobacco;
			string guarLivesType;
			int guarStartingAge;
			List<double?> equivalentTableRating_ArrayItem;
			// Given a starting value because it is assigned only inside the two if blocks below,
			// which between them cover every lives type.
			double rolePermTableRatingArrayItem = 0;
			string percentGuarSplitTypeFlag;
			string segShortName;
			Dictionary<string, object> retrieveSegmentsRulesDictionary;
			string coiType;
			string rateName;
			
			double guarRoundedPremAmt;
			double guarPeriodMaxSupplAmt;
			bool trigger2AddAllowed;
			bool trigger1AddAllowed;
			string premFreqModePlusPrem;
			double maxPlusBasis;
			int trigMaxPlus;
			double maxPlus;
			List<int?> maxPlusPaymentTrigger;
			double plusPaymentTrigger;
			string solveType;
			double specifiedPremium;
			double totalPremium;
			List<double?> monthlyTotalPremiumItem;
			// Fixed codes and factors are assigned on every call. The ones used below are
			// LIVES_TYPE_SINGLE, the two premium frequency codes, SOLVE_TYPE_PREMIUM,
			// WITHDRAWAL_INTEREST_RATE, AMOUNT_ZERO, AMOUNT_ONE, the boolean pair, and the 0/1
			// dividend duration values compared with the trigger.
			HUNDRED = AsHelper.ToDouble(value: 999999999999);
			DURATION_IN_YEARS_ONE = AsHelper.ToInt(value: 1);
			AMOUNT_ONE = AsHelper.ToDouble(value: 1);
			AMOUNT_ZERO = AsHelper.ToDouble(value: 0);
			DURATION_IN_YEARS_ZERO = AsHelper.ToInt(value: 0);
			DURATION_IN_YEARS_NEGATIVE_ONE = AsHelper.ToInt(value: -1);
			AMOUNT_NEGATIVE_ONE = AsHelper.ToDouble(value: -1.0);
			REDUCTION_FLAG_LONG_HAND = Convert.ToString("CHECKED");
			REDUCTION_FLAG_SHORT_HAND = Convert.ToString("UNCHECKED");
			BOOLEAN_TRUE = AsHelper.ToBool(value: true);
			BOOLEAN_FALSE = AsHelper.ToBool(value: false);
			BYTE_ONE = Convert.ToString("01");
			BYTE_ZERO = Convert.ToString("00");
			DURATION_IN_YEARS_ONE_DIVIDEND = AsHelper.ToInt(value: 1);
			DURATION_IN_YEARS_ZERO_DIVIDEND = AsHelper.ToInt(value: 0);
			NOT_AVAILABLE = Convert.ToString("NA");
			ARITHMETIC_EVALUATOR_PI_VALUE = AsHelper.ToDouble(value: 3.141592);
			TO_AGE = AsHelper.ToInt(value: 2);
			BYTE_ONE_DIVIDEND = Convert.ToString("01");
			BYTE_TWO_DIVIDEND = Convert.ToString("02");
			DIVIDEND_STARTS_PREMIUMS_ENDED_DIVIDEND = Convert.ToString("01");
			DIVIDEND_STARTS_PREMIUMS_ENDS_DIVIDEND = Convert.ToString("03");
			PREMIUM_FREQUENCY_ANNUAL = Convert.ToString("01");
			PREMIUM_FREQUENCY_MONTHLY = Convert.ToString("12");
			DIVIDEND_STARTS_YEAR_DIVIDEND = Convert.ToString("99");
			LINE_OF_BUSINESS_FLAG = Convert.ToString("T10");
			REINSURANCE_FLAG = Convert.ToString("T10RPB");
			RIDER_PREMIUM_FREQUENCY_ILLUS = Convert.ToString("T15");
			RIDER_PREMIUM_FREQUENCY_JAN = Convert.ToString("T20");
			RIDER_PREMIUM_FREQUENCY_MONTHLY = Convert.ToString("T30");
			RIDER_PREMIUM_MODE = Convert.ToString("01");
			RIDER_RENEWAL_PERIOD_MONTHS = Convert.ToString("02");
			RIDER_STATUS_GUARANTEE = Convert.ToString("03");
			LIVES_TYPE_SINGLE = Convert.ToString("01");
			RIDER_STATUS_GUARANTEE_TERM = Convert.ToString("03");
			RIDER_STATUS_GUARANTEE_TO_AGE = Convert.ToString("02");
			RIDER_TYPE_OF_COVERAGE = Convert.ToString("04");
			ROLE_TYPE_BASE = Convert.ToString("00");
			RATE_BASIS_100 = AsHelper.ToInt(value: 100);
			RATE_BASIS_85 = AsHelper.ToInt(value: 85);
			RATE_BASIS_70 = AsHelper.ToInt(value: 70);
			RATE_BASIS_70_2 = AsHelper.ToInt(value: 70);
			RATE_BASIS_20 = AsHelper.ToInt(value: 20);
			RATE_BASIS_55 = AsHelper.ToInt(value: 55);
			RATE_BASIS_10 = AsHelper.ToInt(value: 10);
			RATE_BASIS_55_RRC = AsHelper.ToInt(value: 60);
			RATE_BASIS_60 = AsHelper.ToInt(value: 60);
			RATE_BASIS_70_3 = AsHelper.ToInt(value: 70);
			RATE_BASIS_70_4 = AsHelper.ToInt(value: 70);
			RATE_BASIS_25 = AsHelper.ToInt(value: 25);
			RATE_BASIS_17 = AsHelper.ToInt(value: 17);
			RATE_BASIS_18 = AsHelper.ToInt(value: 18);
			RATE_BASIS_16 = AsHelper.ToInt(value: 16);
			RATE_BASIS_0 = AsHelper.ToInt(value: 0);
			PREF_FACTOR = AsHelper.ToDouble(value: 1.035);
			PREF_YEARS = AsHelper.ToInt(value: 8);
			WITHDRAWAL_INTEREST_RATE = AsHelper.ToDouble(value: 0.09);
			RIDER_COVERAGES_SHORT_NAME_ART = Convert.ToString("37");
			RIDER_COVERAGES_SHORT_NAME_ACC_BEN_UMBRELLA = Convert.ToString("01");
			RIDER_COVERAGES_SHORT_NAME_ACC_BEN_BASE_RIDER = Convert.ToString("35");
			RIDER_COVERAGES_SHORT_NAME_ADB = Convert.ToString("20");
			RIDER_COVERAGES_SHORT_NAME_CHILD_RIDER = Convert.ToString("07");
			RIDER_COVERAGES_SHORT_NAME_RIDER_ONE = Convert.ToString("00");
			RIDER_COVERAGES_SHORT_NAME_RIDER_TWO = Convert.ToString("01");
			RIDER_COVERAGES_SHORT_NAME_BMWP = Convert.ToString("02");
			RIDER_COVERAGES_SHORT_NAME_CASH_INDEMNITY = Convert.ToString("00");
			RIDER_COVERAGES_SHORT_NAME_OVERLOAN_PROTECTION = Convert.ToString("01");
			RIDER_COVERAGES_SHORT_NAME_DEATH_BENEFIT_DIVIDEND = Convert.ToString("02");
			RIDER_COVERAGES_SHORT_NAME_GUAR_INSURABILITY = Convert.ToString("00");
			RIDER_COVERAGES_SHORT_NAME_INSPRTN = Convert.ToString("04");
			RIDER_COVERAGES_SHORT_NAME_HALF_SUM_INSURED = Convert.ToString("71");
			RIDER_COVERAGES_SHORT_NAME_LTCPP = Convert.ToString("34");
			RIDER_COVERAGES_SHORT_NAME_LTCPP_OLD = Convert.ToString("01");
			RIDER_COVERAGES_SHORT_NAME_LOAN_REPAY_PROTECTION = Convert.ToString("02");
			RIDER_COVERAGES_SHORT_NAME_SPOUSE_RIDER = Convert.ToString("03");
			RIDER_COVERAGES_SHORT_NAME_PAYOR_RIDER = Convert.ToString("04");
			RIDER_COVERAGES_SHORT_NAME_WVR = Convert.ToString("04");
			RIDER_COVERAGES_SHORT_NAME_TERM_RIDER_SPOUSE = Convert.ToString("22");
			RIDER_COVERAGES_SHORT_NAME_TERM_RIDER_CHILD = Convert.ToString("34");
			RIDER_COVERAGES_SHORT_NAME_TERM_RIDER_TRANSFER = Convert.ToString("75");
			RIDER_COVERAGES_SHORT_NAME_ACC_CHILD_RIDER = Convert.ToString("76");
			RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_125 = Convert.ToString("77");
			RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_150 = Convert.ToString("78");
			RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_200 = Convert.ToString("08");
			RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_500 = Convert.ToString("80");
			RIDER_COVERAGES_SHORT_NAME_SIP_CERTAIN_1000 = Convert.ToString("71");
			PERCENTAGE_MULTIPLIER = AsHelper.ToDouble(value: 100);
			RIDER_COI_TYPE_BY_COVERAGES_SHORT_NAME_NON_SMOKER_UNISEX = Convert.ToString("01");
			RIDER_COI_TYPE_BY_COVERAGES_SHORT_NAME_NON_SMOKER = Convert.ToString("02");
			RIDER_COI_TYPE_BY_COVERAGES_SHORT_NAME_SMOKER = Convert.ToString("03");
			SOLVE_TYPE_PREMIUM = Convert.ToString("01");
			DIVIDEND_OPTION_SELECTION_REDUCE = Convert.ToString("02");
			DIVIDEND_OPTION_SELECTION_INCA = Convert.ToString("03");
			DIVIDEND_OPTION_SELECTION_EDPUA = Convert.ToString("04");
			DIVIDEND_OPTION_SELECTION_DCASH = Convert.ToString("05");
			DIVIDEND_OPTION_SELECTION_CASH = Convert.ToString("52");
			INTERNAL_CODE_ONE = Convert.ToString("53");
			INTERNAL_CODE_TWO = Convert.ToString("520");
			INTERNAL_CODE_THREE = Convert.ToString("530");
			INTERNAL_CODE_FOUR = Convert.ToString("161");
			INTERNAL_CODE_FIVE = Convert.ToString("162");
			INTERNAL_CODE_SIX = Convert.ToString("163");
			INTERNAL_CODE_SEVEN = Convert.ToString("164");
			INTERNAL_CODE_EIGHT = Convert.ToString("1618");
			DIVIDEND_OPTION_SELECTION_SIX = Convert.ToString("06");
			DIVIDEND_OPTION_SELECTION_SEVEN = Convert.ToString("07");
			DIVIDEND_OPTION_SELECTION_EIGHT = Convert.ToString("08");
			DIVIDEND_OPTION_SELECTION_NINE = Convert.ToString("09");
			// Base amount, gender, tobacco, lives type and issue age feed the rate lookup, and the
			// base amount is also the multiplier applied to the rate it returns.
			guarPremAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAmountKey"));
			guarGender = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
			guarTobacco = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
			guarLivesType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
			guarStartingAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
			// Single-life case: the rating is the first entry of the role table rating list less
			// 1, so a rating of 1.5 becomes 0.5.
			if (guarLivesType == LIVES_TYPE_SINGLE)
			{
				equivalentTableRating_ArrayItem = new List<double?>(AsHelper.ToInt(0));
				equivalentTableRating_ArrayItem.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
				equivalentTableRating_ArrayItem = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");
				rolePermTableRatingArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) equivalentTableRating_ArrayItem, 0));
				rolePermTableRatingArrayItem -= AMOUNT_ONE;
			}
			// Any other lives type uses the joint rating percent as it stands, with no 1
			// subtracted.
			if (guarLivesType != LIVES_TYPE_SINGLE)
			{
				rolePermTableRatingArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
			}
			// The rating is scaled by 100 and turned into an integer and then text to form the
			// Mortality criterion: 0.5 becomes "50", and a single-life rating of exactly 1 becomes
			// "0".
			percentGuarSplitTypeFlag = AsHelper.ToText(AsHelper.ToInteger(rolePermTableRatingArrayItem * 100));
			segShortName = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));
			// The segment rules for the base short name supply the COI type criterion.
			retrieveSegmentsRulesDictionary = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, segShortName);
			coiType = Convert.ToString(AsHelper.ItemAtIndex(retrieveSegmentsRulesDictionary, "COITypeFromMap"));
			// Rate table name for the lookup; the request uses the illustration effective date as
			// both its start and end date.
			rateName = Convert.ToString("SELDEVEX_PAR_PLUS");
			// The request is disposed when the using block ends, after the rate has been read.
			using (RateRequest premiumMortalityRtReq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
			{
				premiumMortalityRtReq.RateCriteria.SetCriteriaFromMapping("Gender", guarGender);
				premiumMortalityRtReq.RateCriteria.SetCriteriaFromMapping("Tobacco", guarTobacco);
				premiumMortalityRtReq.RateCriteria.SetCriteriaFromMapping("LivesType", guarLivesType);
				premiumMortalityRtReq.RateCriteria.SetCriteriaFromMapping("COIType", coiType);
				premiumMortalityRtReq.RateCriteria.SetCriteriaFromMapping("Mortality", percentGuarSplitTypeFlag);
				premiumMortalityRtReq.RateCriteria.SetCriteriaFromMapping("IssueAge", guarStartingAge);
				// GetRate is called inside the using block, so the request is still open and
				// carries all six criteria when the rate is selected.
				guarRoundedPremAmt = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(premiumMortalityRtReq);
			}
			// The rate is per 1000 of base amount, and the product is rounded with 0 digits: a
			// base amount of 250000 at a rate of 4.2 gives 250 * 4.2 = 1050. From here guarPremAmt
			// holds this annual maximum, not the base amount.
			guarPremAmt = AsHelper.ToDouble(AsHelper.Round(guarPremAmt * 0.001 * guarRoundedPremAmt, 0));
			// The monthly figure is 9% of the annual one, rounded to 2 places: 1050 * 0.09 = 94.5.
			guarPeriodMaxSupplAmt = AsHelper.ToDouble(AsHelper.Round(guarPremAmt * WITHDRAWAL_INTEREST_RATE, 2));
			// Both maximums are stored before the trigger check, so they are set on every call,
			// even when the block below is skipped.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "AnnualMaxPlusPaymentKey", guarPremAmt);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyMaxPlusPaymentKey", guarPeriodMaxSupplAmt);
			maxPlusPaymentTrigger = new List<int?>(AsHelper.ToInt(0));
			maxPlusPaymentTrigger.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
			maxPlusPaymentTrigger = (List<int?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MaxPlusPaymentTriggerArrayKey");
			// The first trigger entry chooses the mode later on: 1 rebuilds the plus payment list
			// from the trigger list, and 0 caps the existing list.
			trigMaxPlus = AsHelper.ToInt(AsHelper.ItemAtIndex((IList) maxPlusPaymentTrigger, 0));
			List<double?> maxPlusPaymentArray = new List<double?>(AsHelper.ToInt(0));
			maxPlusPaymentArray.AddRange(Enumerable.Repeat<double?>(0.00, AsHelper.ToInt(0)));
			maxPlusPaymentArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PlusPaymentArrayKey");
			// The first plus payment is part of the entry test below and is also the value
			// compared against the caps.
			plusPaymentTrigger = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) maxPlusPaymentArray, 0));
			// With trigger 0 and a first plus payment of 0 or less, nothing more is written and
			// the dictionary returns with only the two maximums added.
			if ((trigMaxPlus == DURATION_IN_YEARS_ONE_DIVIDEND) || (plusPaymentTrigger > AMOUNT_ZERO))
			{
				premFreqModePlusPrem = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
				// maxPlus (annual) and maxPlusBasis (monthly) start at the uncapped maximums and
				// are lowered only by the specified-premium checks below.
				maxPlus = guarPremAmt;
				maxPlusBasis = guarPeriodMaxSupplAmt;
				solveType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolveTypeKey"));
				// Only solve type "01" applies the specified-premium cap; any other solve type
				// keeps the uncapped maximums.
				if (solveType == SOLVE_TYPE_PREMIUM)
				{
					specifiedPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SpecifiedPremiumKey"));
					if (premFreqModePlusPrem == PREMIUM_FREQUENCY_ANNUAL)
					{
						List<double?> totalPremiumItem = new List<double?>(AsHelper.ToInt(0));
						totalPremiumItem.AddRange(Enumerable.Repeat<double?>(0.00, AsHelper.ToInt(0)));
						totalPremiumItem = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
						// The annual check compares the first year's total premium plus the annual
						// maximum with the specified premium.
						totalPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) totalPremiumItem, 0));
						if (totalPremium + guarPremAmt > specifiedPremium)
						{
							// Example: specified premium 5000, total 4500 and annual maximum 1050
							// give 5550 > 5000, so maxPlus = 500 and maxPlusBasis = 500 * 0.09 =
							// 45. MaxOf holds maxPlus at 0 when the total already exceeds the
							// specified premium.
							maxPlus = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(AMOUNT_ZERO, specifiedPremium - totalPremium), 2));
							maxPlusBasis = AsHelper.ToDouble(AsHelper.Round(maxPlus * WITHDRAWAL_INTEREST_RATE, 2));
						}
					}
					if (premFreqModePlusPrem == PREMIUM_FREQUENCY_MONTHLY)
					{
						monthlyTotalPremiumItem = new List<double?>(AsHelper.ToInt(0));
						monthlyTotalPremiumItem.AddRange(Enumerable.Repeat<double?>(0.00, AsHelper.ToInt(0)));
						monthlyTotalPremiumItem = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
						totalPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) monthlyTotalPremiumItem, 0));
						// The monthly check runs the other way: it caps the monthly figure first
						// and derives the annual one by dividing by 0.09.
						if (totalPremium + guarPeriodMaxSupplAmt > specifiedPremium)
						{
							maxPlusBasis = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(AMOUNT_ZERO, specifiedPremium - totalPremium), 2));
							// Example: specified premium 400, monthly total 350 and monthly
							// maximum 94.5 give 444.5 > 400, so maxPlusBasis = 50 and maxPlus = 50
							// / 0.09 = 555.56 after rounding.
							maxPlus = AsHelper.ToDouble(AsHelper.Round(maxPlusBasis / WITHDRAWAL_INTEREST_RATE, 2));
						}
					}
				}
				// Both flags start false on every pass through this block.
				trigger1AddAllowed = BOOLEAN_FALSE;
				trigger2AddAllowed = BOOLEAN_FALSE;
				// The first flag is raised when the cap has brought maxPlus down to exactly 0, or
				// when the annual maximum was 0 to begin with.
				if (maxPlus == AMOUNT_ZERO)
				{
					trigger1AddAllowed = BOOLEAN_TRUE;
				}
				// The second flag compares the first plus payment with the uncapped maximums, not
				// with maxPlus or maxPlusBasis. With an annual maximum of 1050, a first plus
				// payment of 1200 raises it even if the cap lowered maxPlus to 500.
				if ((premFreqModePlusPrem == PREMIUM_FREQUENCY_ANNUAL) && (plusPaymentTrigger > guarPremAmt))
				{
					trigger2AddAllowed = BOOLEAN_TRUE;
				}
				if ((premFreqModePlusPrem == PREMIUM_FREQUENCY_MONTHLY) && (plusPaymentTrigger > guarPeriodMaxSupplAmt))
				{
					trigger2AddAllowed = BOOLEAN_TRUE;
				}
				// Trigger 1: the plus payment list is sized from the trigger list through
				// GetMinLength and rebuilt as each trigger entry times the cap. Triggers [1, 1, 0]
				// with maxPlus 500 give [500, 500, 0].
				if (trigMaxPlus == DURATION_IN_YEARS_ONE_DIVIDEND)
				{
					if (premFreqModePlusPrem == PREMIUM_FREQUENCY_ANNUAL)
					{
						AsHelper.Resize<double?>(ref maxPlusPaymentArray, AsHelper.GetMinLength(new IList[] { maxPlusPaymentTrigger }));
						for (int i = 0; i < maxPlusPaymentArray.Count; i++)
						{
							// A null trigger entry makes .Value throw InvalidOperationException.
							maxPlusPaymentArray[i] = maxPlusPaymentTrigger[i].Value * maxPlus;
						}
					}
					// Monthly frequency uses maxPlusBasis instead, so the same triggers with a
					// basis of 45 give [45, 45, 0]. A frequency other than "01" or "12" leaves the
					// list as it was read.
					if (premFreqModePlusPrem == PREMIUM_FREQUENCY_MONTHLY)
					{
						AsHelper.Resize<double?>(ref maxPlusPaymentArray, AsHelper.GetMinLength(new IList[] { maxPlusPaymentTrigger }));
						for (int i = 0; i < maxPlusPaymentArray.Count; i++)
						{
							maxPlusPaymentArray[i] = maxPlusPaymentTrigger[i].Value * maxPlusBasis;
						}
					}
				}
				// Trigger 0: the existing list is capped entry by entry only when its first entry
				// exceeds the cap; if the first entry is at or under the cap, later entries are
				// left as they are.
				if (trigMaxPlus == DURATION_IN_YEARS_ZERO_DIVIDEND)
				{
					if ((premFreqModePlusPrem == PREMIUM_FREQUENCY_ANNUAL) && (plusPaymentTrigger > maxPlus))
					{
						AsHelper.Resize<double?>(ref maxPlusPaymentArray, AsHelper.GetMinLength(new IList[] { maxPlusPaymentArray }));
						for (int i = 0; i < maxPlusPaymentArray.Count; i++)
						{
							// Example: maxPlus 500 turns [800, 300, 600] into [500, 300, 500]; a
							// null entry makes the (double) cast throw.
							maxPlusPaymentArray[i] = AsHelper.MinOf(maxPlus, (double) maxPlusPaymentArray[i]);
						}
					}
					if ((premFreqModePlusPrem == PREMIUM_FREQUENCY_MONTHLY) && (plusPaymentTrigger > maxPlusBasis))
					{
						AsHelper.Resize<double?>(ref maxPlusPaymentArray, AsHelper.GetMinLength(new IList[] { maxPlusPaymentArray }));
						for (int i = 0; i < maxPlusPaymentArray.Count; i++)
						{
							// Same capping, checked against the monthly maxPlusBasis.
							maxPlusPaymentArray[i] = AsHelper.MinOf(maxPlusBasis, (double) maxPlusPaymentArray[i]);
						}
					}
				}
				// The flags and the list are stored only inside this block. A first trigger entry
				// other than 0 or 1 still stores the flags, and the list is stored back unchanged.
				AsHelper.CollectionSetValue(PremiumsDataCollection, "N136FlagKey", trigger1AddAllowed);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "N137FlagKey", trigger2AddAllowed);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "PlusPaymentArrayKey", maxPlusPaymentArray);
			}
			// The same dictionary that came in is returned.
			return PremiumsDataCollection;
		}
	}
}
