/*
 * Computes a yearly base dividend amount array for an illustration and stores it in the dividends
 * dictionary passed in. Rate arrays are read from the dividends input dictionary and combined
 * element by element in stages: dividend interest rates plus a per-basis adjustment, then a
 * dividend-fund rate term, then a floored total rate, then a per-1000 amount less a policy
 * dividend fee. Each stage is sized with AsHelper.GetMinLength over its inputs and then indexed up
 * to that size. Helpers and the policy tool are resolved from the Ninject kernel.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System.Collections;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Stateless apart from the AsHelper field, so Execute can be called repeatedly; each call
	/// overwrites the same output key.
	/// </summary>
	public static class Function_WLIllustrationCalcBaseDividends
	{
		/// <summary>
		/// DividendsDataCollection is changed in place and also returned, so callers holding the
		/// same dictionary see the new entry.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection, string IllustrationBasisGUID)
		{
			string CURRENT = string.Empty;
			string ANNIVERSARY = string.Empty;
			string CUR = string.Empty;
			string ANN = string.Empty;
			string MALE = string.Empty;
			string FEMALE = string.Empty;
			string ONE = string.Empty;
			string T10 = string.Empty;
			string T10RPB = string.Empty;
			string T15 = string.Empty;
			string T20 = string.Empty;
			string T30 = string.Empty;
			string MID = string.Empty;
			string MAN_START = string.Empty;
			string MONTH_END = string.Empty;
			string TEEN = string.Empty;
			string ONLY_DIV_FUND = string.Empty;
			string ONLY_CASH_DIV = string.Empty;
			string BOTH_DIV = string.Empty;
			string NONE_DIV = string.Empty;
			int CNN = 0;
			int ONEONE = 0;
			int LOW_RATE = 0;
			int HIGH = 0;
			int TEENAGE = 0;
			int MIDDLE = 0;
			int TENNIS = 0;
			int PLAYER_LONG = 0;
			int TENNIS30 = 0;
			int UNITED_AGE = 0;
			int UNITED31_59 = 0;
			int AGE_65 = 0;
			int AGE_66 = 0;
			int AGE_67 = 0;
			int AGE_68 = 0;
			int REDLAND_100 = 0;
			double TOPS_INT_FACTOR = 0;
			int USA_INT_FACTOR = 0;
			double UGLY_CHANCE = 0;
			string LAST_T10 = string.Empty;
			string NEXT_T10 = string.Empty;
			string BEF_T10 = string.Empty;
			string LAST_TERM = string.Empty;
			string NEXT_TERM = string.Empty;
			string BEF_TERM = string.Empty;
			string LAST_WL = string.Empty;
			string NEXT_WL = string.Empty;
			string BEF_WL = string.Empty;
			string LAST_EXT = string.Empty;
			string NEXT_EXT = string.Empty;
			string BEF_EXT = string.Empty;
			string T10_PAID = string.Empty;
			string T15_PAID = string.Empty;
			string T20_PAID = string.Empty;
			string PAID_30_PAY = string.Empty;
			string PLUS_PAID_UP_WL = string.Empty;
			string PLUS_EXTENDED_TERM = string.Empty;
			string PLUS_DEPOSIT_INS = string.Empty;
			string DEF_IN_FORCE = string.Empty;
			string INT_TO_T10_PAID = string.Empty;
			string BENEVOLENCE_50 = string.Empty;
			string BENEVOLENCE_51 = string.Empty;
			string BENEVOLENCE_52 = string.Empty;
			string BENEVOLENCE_53 = string.Empty;
			string RETURN_PREMIUM_BEN = string.Empty;
			string T10P_CASH_DIV_BEN = string.Empty;
			string T10P_DIV_FUND_BEN = string.Empty;
			string POLICY_RIDER = string.Empty;
			double NIL_DIV = 0;
			string T10_DEFICIENT = string.Empty;
			string NON_PAR_ACME = string.Empty;
			string CA_NONPAR_FEE = string.Empty;
			string QC_NONPAR_FEE = string.Empty;
			string DIF_BASIS_SUM = string.Empty;
			string DIF_BASIS_INT_DIV = string.Empty;
			string BASE_SUM_DIV_FUND = string.Empty;
			string BASE_INT_DIV_FUND = string.Empty;
			string NO_T20_DEP_INS_DIV = string.Empty;
			string CODE_53 = string.Empty;
			string CODE_520 = string.Empty;
			string CODE_530 = string.Empty;
			string CODE_161 = string.Empty;
			string CODE_162 = string.Empty;
			string CODE_163 = string.Empty;
			string CODE_164 = string.Empty;
			string CODE_1618 = string.Empty;
			string CODE_06 = string.Empty;
			string CODE_07 = string.Empty;
			string CODE_08 = string.Empty;
			string CODE_09 = string.Empty;
			double ONE_CENT = 0;
			int INT_ONE = 0;
			double NUMBER_ONE = 0;
			double NUMBER_ZERO = 0;
			int INT_NUMBER_ZERO = 0;
			int INT_NUMBER_NEG = 0;
			double NUMBER_NEG_ONE = 0;
			string CHECKED = string.Empty;
			string UNCHECKED = string.Empty;
			bool TRUE = false;
			bool FALSE = false;
			string TRUE_FALSE_IN_FORCE = string.Empty;
			string TRUE_FALSE_NOT_LAPSE = string.Empty;
			int INT_NUMBER_ONE = 0;
			int INT_NUMBER_ZERO_2 = 0;
			string LEVELDAY = string.Empty;
			double PI = 0;
			int INT_NUMBER_TWO = 0;
			int AA_PREMIUM_NND_YEAR = 0;
			List<double?> divInterestRateArray;
			string DividendInterestRateArray_strIllustrationBasisGUID;
			List<double?> divInterestRateArrayInput;
			List<double?> _333_divInt;
			List<double?> divRateArray;
			List<double?> _440_divRate;
			List<double?> DivIntRate;
			List<double?> _555_divIntRate;
			List<double?> divRateArrayCopy;
			List<double?> _772_divRate;
			List<double?> _772_divRateCopy;
			double baseAmount;
			double dividendFee;
			List<double?> baseDividendAmtArray;
			CURRENT = System.Convert.ToString("01");
			ANNIVERSARY = System.Convert.ToString("02");
			CUR = System.Convert.ToString("01");
			ANN = System.Convert.ToString("03");
			MALE = System.Convert.ToString("01");
			FEMALE = System.Convert.ToString("12");
			ONE = System.Convert.ToString("99");
			T10 = System.Convert.ToString("T10");
			T10RPB = System.Convert.ToString("T10RPB");
			T15 = System.Convert.ToString("T15");
			T20 = System.Convert.ToString("T20");
			T30 = System.Convert.ToString("T30");
			MID = System.Convert.ToString("01");
			MAN_START = System.Convert.ToString("02");
			MONTH_END = System.Convert.ToString("03");
			TEEN = System.Convert.ToString("01");
			ONLY_DIV_FUND = System.Convert.ToString("03");
			ONLY_CASH_DIV = System.Convert.ToString("02");
			BOTH_DIV = System.Convert.ToString("04");
			NONE_DIV = System.Convert.ToString("00");
			CNN = AsHelper.ToInt(100);
			ONEONE = AsHelper.ToInt(85);
			LOW_RATE = AsHelper.ToInt(70);
			HIGH = AsHelper.ToInt(70);
			TEENAGE = AsHelper.ToInt(20);
			MIDDLE = AsHelper.ToInt(55);
			TENNIS = AsHelper.ToInt(10);
			PLAYER_LONG = AsHelper.ToInt(60);
			TENNIS30 = AsHelper.ToInt(60);
			UNITED_AGE = AsHelper.ToInt(70);
			UNITED31_59 = AsHelper.ToInt(70);
			AGE_65 = AsHelper.ToInt(25);
			AGE_66 = AsHelper.ToInt(17);
			AGE_67 = AsHelper.ToInt(18);
			AGE_68 = AsHelper.ToInt(16);
			REDLAND_100 = AsHelper.ToInt(0);
			TOPS_INT_FACTOR = AsHelper.ToDouble(1.035);
			USA_INT_FACTOR = AsHelper.ToInt(8);
			UGLY_CHANCE = AsHelper.ToDouble(.09);
			LAST_T10 = System.Convert.ToString("37");
			NEXT_T10 = System.Convert.ToString("01");
			BEF_T10 = System.Convert.ToString("35");
			LAST_TERM = System.Convert.ToString("20");
			NEXT_TERM = System.Convert.ToString("07");
			BEF_TERM = System.Convert.ToString("00");
			LAST_WL = System.Convert.ToString("01");
			NEXT_WL = System.Convert.ToString("02");
			BEF_WL = System.Convert.ToString("00");
			LAST_EXT = System.Convert.ToString("01");
			NEXT_EXT = System.Convert.ToString("02");
			BEF_EXT = System.Convert.ToString("00");
			T10_PAID = System.Convert.ToString("04");
			T15_PAID = System.Convert.ToString("71");
			T20_PAID = System.Convert.ToString("34");
			PAID_30_PAY = System.Convert.ToString("01");
			PLUS_PAID_UP_WL = System.Convert.ToString("02");
			PLUS_EXTENDED_TERM = System.Convert.ToString("03");
			PLUS_DEPOSIT_INS = System.Convert.ToString("04");
			DEF_IN_FORCE = System.Convert.ToString("04");
			INT_TO_T10_PAID = System.Convert.ToString("22");
			BENEVOLENCE_50 = System.Convert.ToString("34");
			BENEVOLENCE_51 = System.Convert.ToString("75");
			BENEVOLENCE_52 = System.Convert.ToString("76");
			BENEVOLENCE_53 = System.Convert.ToString("77");
			RETURN_PREMIUM_BEN = System.Convert.ToString("78");
			T10P_CASH_DIV_BEN = System.Convert.ToString("08");
			T10P_DIV_FUND_BEN = System.Convert.ToString("80");
			POLICY_RIDER = System.Convert.ToString("71");
			NIL_DIV = AsHelper.ToDouble(100d);
			T10_DEFICIENT = System.Convert.ToString("01");
			NON_PAR_ACME = System.Convert.ToString("02");
			CA_NONPAR_FEE = System.Convert.ToString("03");
			QC_NONPAR_FEE = System.Convert.ToString("01");
			DIF_BASIS_SUM = System.Convert.ToString("02");
			DIF_BASIS_INT_DIV = System.Convert.ToString("03");
			BASE_SUM_DIV_FUND = System.Convert.ToString("04");
			BASE_INT_DIV_FUND = System.Convert.ToString("05");
			NO_T20_DEP_INS_DIV = System.Convert.ToString("52");
			CODE_53 = System.Convert.ToString("53");
			CODE_520 = System.Convert.ToString("520");
			CODE_530 = System.Convert.ToString("530");
			CODE_161 = System.Convert.ToString("161");
			CODE_162 = System.Convert.ToString("162");
			CODE_163 = System.Convert.ToString("163");
			CODE_164 = System.Convert.ToString("164");
			CODE_1618 = System.Convert.ToString("1618");
			CODE_06 = System.Convert.ToString("06");
			CODE_07 = System.Convert.ToString("07");
			CODE_08 = System.Convert.ToString("08");
			CODE_09 = System.Convert.ToString("09");
			ONE_CENT = AsHelper.ToDouble(999999999999);
			INT_ONE = AsHelper.ToInt(1);
			NUMBER_ONE = AsHelper.ToDouble(1);
			NUMBER_ZERO = AsHelper.ToDouble(0);
			INT_NUMBER_ZERO = AsHelper.ToInt(0);
			INT_NUMBER_NEG = AsHelper.ToInt(-1);
			NUMBER_NEG_ONE = AsHelper.ToDouble(-1d);
			CHECKED = System.Convert.ToString("CHECKED");
			UNCHECKED = System.Convert.ToString("UNCHECKED");
			TRUE = AsHelper.ToBool(true);
			FALSE = AsHelper.ToBool(false);
			TRUE_FALSE_IN_FORCE = System.Convert.ToString("01");
			TRUE_FALSE_NOT_LAPSE = System.Convert.ToString("00");
			INT_NUMBER_ONE = AsHelper.ToInt(1);
			INT_NUMBER_ZERO_2 = AsHelper.ToInt(0);
			LEVELDAY = System.Convert.ToString("NA");
			PI = AsHelper.ToDouble(3.141592);
			INT_NUMBER_TWO = AsHelper.ToInt(2);
			// The illustration year count, used at 268 as the index to remove from the shifted
			// fund-rate list.
			AA_PREMIUM_NND_YEAR = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			divInterestRateArray = new List<double?>(AsHelper.ToInt(0));
			divInterestRateArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
			// The list made at 248 and 249 is replaced here. A value of another type under this
			// key makes the cast throw.
			divInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "BaseDividendIntRateArrayKey");
			// The per-basis adjustment key is the fixed prefix joined to the basis GUID, so each
			// illustration basis reads its own adjustment array from the same input dictionary.
			DividendInterestRateArray_strIllustrationBasisGUID = string.Concat("DividendInterestRateArray_", IllustrationBasisGUID);
			divInterestRateArrayInput = new List<double?>(AsHelper.ToInt(0));
			divInterestRateArrayInput.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
			divInterestRateArrayInput = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, DividendInterestRateArray_strIllustrationBasisGUID);
			_333_divInt = new List<double?>();
			// The result is sized by GetMinLength of both inputs, and the loop reads both inputs
			// at every index below that size.
			AsHelper.Resize(ref _333_divInt, AsHelper.GetMinLength(new IList[] { divInterestRateArray, divInterestRateArrayInput }));
			for (int idx333_divInt = 0; idx333_divInt < _333_divInt.Count; idx333_divInt++)
			{
						// Adds the basis adjustment to the base dividend interest rate for each
						// year. A null element in either list makes the cast to double throw.
						_333_divInt[idx333_divInt] = (double)((double)divInterestRateArray[idx333_divInt] + (double)divInterestRateArrayInput[idx333_divInt]);
			}
			divRateArray = new List<double?>(AsHelper.ToInt(0));
			divRateArray.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
			divRateArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DivFundRateArrayKey");
			// Works on a deep clone, so divRateArray keeps its own values for the averaging at
			// 282.
			_440_divRate = AsHelper.DeepClone(divRateArray);
			_440_divRate = AsHelper.DeepClone(_440_divRate);
			// Putting a zero at the front shifts every rate one place later. Element i then holds
			// the rate of year i-1, and the first year pairs with zero. For example, rates [a, b,
			// c] become [0, a, b, c].
			AsHelper.InsertItemAt(_440_divRate, 0, NUMBER_ZERO);
			_440_divRate = AsHelper.DeepClone(_440_divRate);
			// Removes the element at index AA_PREMIUM_NND_YEAR. With 3 years, [0, a, b, c] becomes
			// [0, a, b], back to the original length.
			AsHelper.RemoveItems<double?>(_440_divRate, new List<int> { AA_PREMIUM_NND_YEAR });
			DivIntRate = new List<double?>(AsHelper.ToInt(0));
			DivIntRate.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
			// Guaranteed interest rates, subtracted at 282 so only the excess of the dividend
			// interest rate earns this part of the dividend.
			DivIntRate = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "BaseGuarIntRateArrayKey");
			_555_divIntRate = new List<double?>(AsHelper.ToInt(0));
			_555_divIntRate.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
			// Grading factors, applied as the last multiplier of the excess interest term.
			_555_divIntRate = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "BaseGradingFactorArrayKey");
			divRateArrayCopy = new List<double?>(AsHelper.ToInt(0));
			divRateArrayCopy.AddRange(System.Linq.Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
			divRateArrayCopy = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "BaseOtherDivRateArrayKey");
			_772_divRate = new List<double?>();
			// Covers the shortest of the five inputs, so every list read at 282 is in range for
			// each index.
			AsHelper.Resize(ref _772_divRate, AsHelper.GetMinLength(new IList[] { _440_divRate, divRateArray, _333_divInt, DivIntRate, _555_divIntRate }));
			for (int idx772_divRate = 0; idx772_divRate < _772_divRate.Count; idx772_divRate++)
			{
						// Multiplies the mean of the prior-year and current-year fund rates by the
						// excess interest and the grading factor, then rounds to 5 places. With
						// prior 100, current 120, interest 0.06, guaranteed 0.04 and grading 1:
						// 0.5 × 220 = 110, × 0.02 = 2.2. The term is negative when the guaranteed
						// rate is higher.
						_772_divRate[idx772_divRate] = AsHelper.Round((double)((double)(0.5 * ((double)_440_divRate[idx772_divRate] + (double)divRateArray[idx772_divRate])) * ((double)_333_divInt[idx772_divRate] - (double)DivIntRate[idx772_divRate]) * (double)_555_divIntRate[idx772_divRate]), 5);
			}
			_772_divRateCopy = new List<double?>();
			// Sized against both the other-dividend rates and the interest term, since the loop
			// reads both.
			AsHelper.Resize(ref _772_divRateCopy, AsHelper.GetMinLength(new IList[] { divRateArrayCopy, _772_divRate }));
			for (int idx772_divRateCopy = 0; idx772_divRateCopy < _772_divRateCopy.Count; idx772_divRateCopy++)
			{
						// Adds the other-dividend rate to the interest term, floors the sum at
						// zero and rounds to 2 places. With 1.5 + 2.2 the result is 3.7. With 0.5
						// + (-1.2) the result is 0, so a large negative interest term cannot give
						// a negative rate.
						_772_divRateCopy[idx772_divRateCopy] = AsHelper.Round(AsHelper.MaxOf(NUMBER_ZERO, (double)divRateArrayCopy[idx772_divRateCopy] + (double)_772_divRate[idx772_divRateCopy]), 2);
			}
			// The base amount that the per-1000 rates below are applied to.
			baseAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAmountKey"));
			// Fetches the "DividendFee" field of the policy on the context through the IPolicyTool
			// from the kernel, then converts it to double. It is subtracted once for each year.
			dividendFee = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "DividendFee"));
			baseDividendAmtArray = new List<double?>();
			// Only one list goes to GetMinLength here, so the output follows the size of the
			// floored rate array.
			AsHelper.Resize(ref baseDividendAmtArray, AsHelper.GetMinLength(new IList[] { _772_divRateCopy }));
			for (int idxbaseDividendAmtArray = 0; idxbaseDividendAmtArray < baseDividendAmtArray.Count; idxbaseDividendAmtArray++)
			{
						// Applies the rate per 1000 of base amount, subtracts the fee, floors at
						// zero and rounds to cents. With rate 3.7, base amount 250000 and fee 50:
						// 3.7 × 250000 / 1000 = 925, minus 50 gives 875.00. Any year where the fee
						// is larger than the gross amount gives 0.
						baseDividendAmtArray[idxbaseDividendAmtArray] = AsHelper.Round((double)AsHelper.MaxOf(NUMBER_ZERO, (((double)_772_divRateCopy[idxbaseDividendAmtArray] * baseAmount / 1000) - dividendFee)), 2);
			}
			// The only output. Later steps read the amounts from this key in the dividends
			// dictionary.
			AsHelper.CollectionSetValue(DividendsDataCollection, "BaseDividendAmountArrayKey", baseDividendAmtArray);
			return DividendsDataCollection;
		}

		/// <summary>
		/// Resolved once, when the class is initialised, from the Ninject kernel. The kernel must
		/// have an IAsHelper binding before Execute is first used, or type initialisation fails.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	}
}
