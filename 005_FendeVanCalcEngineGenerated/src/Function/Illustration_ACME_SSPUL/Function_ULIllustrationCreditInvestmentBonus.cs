/*
 * Credits a monthly investment bonus to the fund value from the tenth illustration year onward,
 * and only when the product rules map turns the bonus on. The bonus comes from a trapezoidal
 * average of the last thirteen monthly fund values, each reduced by the outstanding loan grown at
 * the current month's loan rate. It is taken as 0.25% a year, charged for one month, rounded to
 * cents and floored at zero. The bonus is written to the monthly bonus array and added to the
 * current month's fund value and to both interest-earned totals. InvestmentBonusKey is written on
 * every call, so months that do not qualify store zero.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCreditInvestmentBonus
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// ScenarioDataCollection is changed in place and also returned. oOutputArraysCollection is
        /// set to the same OutputArraysCollection dictionary that was passed in, whose arrays may
        /// have been updated.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection, ref Dictionary<string, object> oOutputArraysCollection)
        {
            #region Declarations
            var TOLERANCE = AsHelper.ToDouble(999999999999L);
            var LOOPINDEX_INCREMENTBY = AsHelper.ToInt(1);
            var DECIMAL_SIZE_MINVALUE = AsHelper.ToDouble(1);
            var NUMBER_ZERO = AsHelper.ToDouble(0);
            var INT_ZERO = AsHelper.ToInt(0);
            var INT_NEGATIVE_ONE = AsHelper.ToInt(-1);
            var INT_NEGATIVE_ONE_FL = AsHelper.ToDouble(-1);
            var STR_CONSTANT_CHECK = Convert.ToString("CHECKED");
            var STR_CONSTANT_UNCHECKED = Convert.ToString("UNCHECKED");
            var BOOL_TRUE = AsHelper.ToBool(true);
            var BOOL_FALSE = AsHelper.ToBool(false);
            var STR_ALPHANUMBER_01 = Convert.ToString("01");
            var STR_ALPHANUMBER_00 = Convert.ToString("00");
            var INT_ONE = AsHelper.ToInt(1);
            var INT_ZERO_COMP = AsHelper.ToInt(0);
            var cstrNA = Convert.ToString("NA");
            var PI = AsHelper.ToDouble(3.141592);
            var INT_CONSTANT_TWO = AsHelper.ToInt(2);

            var ULProductCalculationRulesMap_Dict = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            // The rule value "01" switches the bonus on. Any other value skips the whole
            // calculation and leaves the bonus at zero.
            var EndowmentBenefitType = Convert.ToString(AsHelper.ItemAtIndex(ULProductCalculationRulesMap_Dict, "CalculateInvestmentBonusFromMap"));
            var iYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            var InvestmentBonusAmt = NUMBER_ZERO;
            // Both tests must pass. In year 9, or with a rule value other than "01", none of the
            // arrays or fund value keys are touched.
            if ((iYear >= 10) && (EndowmentBenefitType == STR_ALPHANUMBER_01))
            {
                var iMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
                // j is the zero-based array index of the current month, and j_12 is the same month
                // one year earlier. For example, iMonth 121 gives j 120 and j_12 108.
                var j = (iMonth - 1);
                var j_12 = (j - 12);
                var MonthlyFundValueArray_2Dim = new List<double?>(AsHelper.ToInt(0));
                MonthlyFundValueArray_2Dim.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                MonthlyFundValueArray_2Dim = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey");
                var OutstandingLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
                var InputArraysCollection_Dict = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
                var LoanInterestRateArray_2Dim = new List<double?>(AsHelper.ToInt(0));
                LoanInterestRateArray_2Dim.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                LoanInterestRateArray_2Dim = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection_Dict, "LoanInterestRateArrayKey");
                // The rate at the current month j is used for every discount factor below,
                // including those for earlier months.
                var LYBOR = AsHelper.ToDouble(AsHelper.ItemAtIndex(LoanInterestRateArray_2Dim, (int)j));
                var iFVLM0_1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyFundValueArray_2Dim, (int)j_12));
                // The first end point of the trapezoid gets half weight, and the loan is not grown
                // at this point.
                InvestmentBonusAmt = InvestmentBonusAmt + (0.25 * 2) * (iFVLM0_1 - OutstandingLoan);
                var m = (j_12 + 1);
                // Covers the eleven interior rows j-11 through j-1, each at full weight. For row
                // j-11+k the loan is grown by (1+LYBOR)^((k+1)/12), so k = 0 uses one twelfth of a
                // year.
                for (var k = 0; k <= 10; k++)
                {
                    var l = k;
                    var iRow = m + l;
                    var iFVLIB = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyFundValueArray_2Dim, (int)iRow));
                    var n = AsHelper.ToDecimal(l + 1);
                    InvestmentBonusAmt = InvestmentBonusAmt + iFVLIB - OutstandingLoan * AsHelper.Pow(1 + LYBOR, n / 12);
                }
                var iFVM0 = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyFundValueArray_2Dim, (int)j));
                // The closing end point also gets half weight, with the loan grown a full year.
                InvestmentBonusAmt = InvestmentBonusAmt + (0.25 * 2) * (iFVM0 - OutstandingLoan * (1 + LYBOR));
                // Twelve unit intervals give a year-sum. For example, a flat fund value of 12000
                // with no loan sums to 6000 + 132000 + 6000 = 144000, and 0.0025 × 144000 / 12 =
                // 30.00.
                InvestmentBonusAmt = AsHelper.ToDouble(AsHelper.Round(0.0025 * InvestmentBonusAmt / 12, 2));
                // Negative results, such as when the loan exceeds the fund, become zero.
                InvestmentBonusAmt = AsHelper.MaxOf(NUMBER_ZERO, InvestmentBonusAmt);
                var MonthlyInvestmentBonusArray_2Dim = new List<double?>(AsHelper.ToInt(0));
                MonthlyInvestmentBonusArray_2Dim.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                MonthlyInvestmentBonusArray_2Dim = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyInvestmentBonusArrayKey");
                // The list is updated in place and then stored back under the same key.
                MonthlyInvestmentBonusArray_2Dim[(int)j] = InvestmentBonusAmt;
                AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyInvestmentBonusArrayKey", MonthlyInvestmentBonusArray_2Dim);
                // The bonus lands in both the monthly array slot and the scalar FundValueKey,
                // which later steps of the month read.
                var iFVM = iFVM0 + InvestmentBonusAmt;
                MonthlyFundValueArray_2Dim[(int)j] = iFVM;
                AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueArrayKey", MonthlyFundValueArray_2Dim);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", iFVM);
                // The bonus is also counted as interest earned, in the yearly running total and in
                // the current month's array slot.
                var iFVYILE = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey"));
                iFVYILE = iFVYILE + InvestmentBonusAmt;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey", iFVYILE);
                var MonthlyFundValueInterestEarnedArray_2Dim = new List<double?>(AsHelper.ToInt(0));
                MonthlyFundValueInterestEarnedArray_2Dim.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
                MonthlyFundValueInterestEarnedArray_2Dim = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueInterestEarnedArrayKey");
                var iFVILE = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyFundValueInterestEarnedArray_2Dim, (int)j));
                iFVILE = iFVILE + InvestmentBonusAmt;
                MonthlyFundValueInterestEarnedArray_2Dim[(int)j] = iFVILE;
                AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueInterestEarnedArrayKey", MonthlyFundValueInterestEarnedArray_2Dim);
            }
            // This sits outside the branch, so a month that does not qualify overwrites any
            // earlier bonus with zero.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "InvestmentBonusKey", InvestmentBonusAmt);
            #endregion
            #region Return Object
            // Routes OutputArraysCollection through a one-entry dictionary, which hands the same
            // reference to the ref parameter.
            var obj0 = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(obj0, "RenameKey", OutputArraysCollection);
            oOutputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(obj0, "RenameKey");
            return ScenarioDataCollection;
            #endregion
        }
    }
}
