/*
 * Builds a per-year maximum loan balance list: for each year it adds the guar CSV value and the
 * PUA CSV value and scales the sum by one minus that year's loan interest rate. The year count and
 * the guar CSV list come from the premiums collection. The PUA CSV list comes from the dividends
 * collection, and the rate list comes from the dividends input collection. The finished list is
 * stored in the dividends collection under MaxLoanBalanceArrayKey, and that same dictionary is
 * returned. Callers therefore see the new entry through either reference, and the three input
 * lists must already be in their collections before this runs.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate;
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
	/// Holds no state of its own besides the helper field; every call rebuilds its constants and
	/// its output list, so calls only affect one another through the dictionaries passed in.
	/// </summary>
	public static class Function_WLIllustrationCalcMaxLoanBalance
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by all
		/// calls; it does every conversion, dictionary read, list read, rounding and write in this
		/// class.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection)
		{
			string BYTE_ONE;
			string BYTE_TWO;
			string DIVIDEND_STARTS_PREMIUMS_ENDED;
			string DIVIDEND_STARTS_PREMIUMS_ENDS;
			string DIVIDEND_STARTS_PREMIUMS_ONGOING;
			string DIVIDEND_STARTS_PREMIUMS_START;
			string DIVIDEND_STARTS_YEAR;
			string LINE_OF_BUSINESS_FLAG;	
			string NOT_AVAILABLE;
			string REINSURANCE_FLAG;
			string RIDER_PREMIUM_FREQUENCY_ILLUS;
			string RIDER_PREMIUM_FREQUENCY_JAN;
			string RIDER_PREMIUM_FREQUENCY_MONTHLY;
			string RIDER_PREMIUM_MODE;
			string RIDER_RENEWAL_PERIOD_MONTHS;
			string RIDER_STATUS_GUARANTEE;
			string RIDER_STATUS_GUARANTEE_ONE_YEAR;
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
			string DIVIDEND_OPTION_SELECTION_LEVEL;
			string DIVIDEND_OPTION_SELECTION_REDUCE;
			string DIVIDEND_OPTION_SELECTION_INCYRS;
			string DIVIDEND_OPTION_SELECTION_EDPUAYRS;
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
			string BYTE_ONE_LIFE;
			string BYTE_ZERO_LIFE;
			int DURATION_IN_YEARS_ONE_DIVIDEND;
			int DURATION_IN_YEARS_ZERO_DIVIDEND;
			double ARITHMETIC_EVALUATOR_PI_VALUE;
			int TO_AGE;
			List<double?> guarCSVArray;
			List<double?> puaCsvArray;
			List<double?> tciLoanBalanceCreditionArray; 
			int yearsToIllustrate;
			List<double?> loanRateArray;
			int iPosition;
			int remainingPeriod;
			double guarCsvArrayItem;
			double puaCsvArrayItem;
			double loanRateArrayItem;
			double maxLoanBalance;
			int iPosition1;
			// Fixed codes and factors are assigned on every call; AMOUNT_ZERO is the value that
			// pre-fills the output list further down.
			BYTE_ONE = Convert.ToString("01");
			BYTE_TWO = Convert.ToString("02");
			DIVIDEND_STARTS_PREMIUMS_ENDED = Convert.ToString("01");
			DIVIDEND_STARTS_PREMIUMS_ENDS = Convert.ToString("03");
			DIVIDEND_STARTS_PREMIUMS_ONGOING = Convert.ToString("01");
			DIVIDEND_STARTS_PREMIUMS_START = Convert.ToString("12");
			DIVIDEND_STARTS_YEAR = Convert.ToString("99");
			LINE_OF_BUSINESS_FLAG = Convert.ToString("T10");
			REINSURANCE_FLAG = Convert.ToString("T10RPB");
			RIDER_PREMIUM_FREQUENCY_ILLUS = Convert.ToString("T15");
			RIDER_PREMIUM_FREQUENCY_JAN = Convert.ToString("T20");
			RIDER_PREMIUM_FREQUENCY_MONTHLY = Convert.ToString("T30");
			RIDER_PREMIUM_MODE = Convert.ToString("01");
			RIDER_RENEWAL_PERIOD_MONTHS = Convert.ToString("02");
			RIDER_STATUS_GUARANTEE = Convert.ToString("03");
			RIDER_STATUS_GUARANTEE_ONE_YEAR = Convert.ToString("01");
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
			DIVIDEND_OPTION_SELECTION_LEVEL = Convert.ToString("01");
			DIVIDEND_OPTION_SELECTION_REDUCE = Convert.ToString("02");
			DIVIDEND_OPTION_SELECTION_INCYRS = Convert.ToString("03");
			DIVIDEND_OPTION_SELECTION_EDPUAYRS = Convert.ToString("04");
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
			BYTE_ONE_LIFE = Convert.ToString("01");
			BYTE_ZERO_LIFE = Convert.ToString("00");
			DURATION_IN_YEARS_ONE_DIVIDEND = AsHelper.ToInt(value: 1);
			DURATION_IN_YEARS_ZERO_DIVIDEND = AsHelper.ToInt(value: 0);
			NOT_AVAILABLE = Convert.ToString("NA");
			ARITHMETIC_EVALUATOR_PI_VALUE = AsHelper.ToDouble(value: 3.141592);
			TO_AGE = AsHelper.ToInt(value: 2);
			// The year count sets both the output length and the number of loop passes; at zero
			// the loop is skipped and an empty list is stored.
			yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			guarCSVArray = new List<double?>(AsHelper.ToInt(0));
			guarCSVArray.AddRange(Enumerable.Repeat<double?>(AMOUNT_ZERO, AsHelper.ToInt(0)));
			// The list used from here on is the one held under GUARCSVArrayKey; it is read at year
			// indices 0 to yearsToIllustrate - 1.
			guarCSVArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "GUARCSVArrayKey");
			puaCsvArray = new List<double?>(AsHelper.ToInt(0));
			puaCsvArray.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
			// PUA cash values come from the dividends collection and are read at the same year
			// indices as the guar list.
			puaCsvArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "PUA_CSVArrayKey");
			// The output gets exactly yearsToIllustrate zero entries up front because the loop
			// writes by index rather than appending, and List indexing throws for any index at or
			// past Count.
			tciLoanBalanceCreditionArray = new List<double?>(AsHelper.ToInt(yearsToIllustrate));
			tciLoanBalanceCreditionArray.AddRange(Enumerable.Repeat<double?>(AMOUNT_ZERO, AsHelper.ToInt(yearsToIllustrate)));
			loanRateArray = new List<double?>(AsHelper.ToInt(0));
			loanRateArray.AddRange(Enumerable.Repeat<double?>(AMOUNT_ZERO, AsHelper.ToInt(0)));
			// Loan rates are read as per-year fractions from the dividends input collection; the
			// formula uses 1 - rate, so a rate of 0.08 keeps 92% of the cash value.
			loanRateArray = (List<double?>) AsHelper.ItemAtIndex(DividendsInputDataCollection, "LoanInterestRateArrayKey");
			iPosition = 0;
			// Walks the years from last to first: iPosition counts up from 0 while iPosition1
			// counts down from yearsToIllustrate - 1. Each year uses only its own inputs, so the
			// order does not change the result.
			while (iPosition < yearsToIllustrate)
			{
				remainingPeriod = iPosition;
				// With yearsToIllustrate = 10, iPosition 0 maps to year index 9 and iPosition 9
				// maps to index 0, so every index from 0 to 9 is written exactly once.
				iPosition1 = yearsToIllustrate - remainingPeriod - 1;
				// Each of the three inputs is taken at the same year index and turned into a plain
				// double through AsHelper before the arithmetic.
				guarCsvArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) guarCSVArray, iPosition1));
				puaCsvArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) puaCsvArray, iPosition1));
				loanRateArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList) loanRateArray, iPosition1));
				// Example: guar CSV 1000, PUA CSV 200 and rate 0.08 give (1000 + 200) * (1 - 0.08)
				// = 1104. A rate of 0 leaves the full 1200, and a rate above 1 makes the result
				// negative.
				maxLoanBalance = (guarCsvArrayItem + puaCsvArrayItem) * (1 - loanRateArrayItem);
				// Each year's value is rounded through AsHelper.Round with 5 as the precision
				// argument before it is stored, so later readers of the list see the rounded
				// figures.
				maxLoanBalance = AsHelper.ToDouble(AsHelper.Round(maxLoanBalance, 5));
				// Index assignment into the pre-filled list; once the loop ends, no entry is still
				// at its zero fill.
				tciLoanBalanceCreditionArray[iPosition1] = maxLoanBalance;
				iPosition++;
			}
			// The key is set once, after the loop, with the complete list.
			AsHelper.CollectionSetValue(DividendsDataCollection, "MaxLoanBalanceArrayKey", tciLoanBalanceCreditionArray);
			// The returned dictionary is the same object the caller passed in as
			// DividendsDataCollection.
			return DividendsDataCollection;
		}
	}
}
