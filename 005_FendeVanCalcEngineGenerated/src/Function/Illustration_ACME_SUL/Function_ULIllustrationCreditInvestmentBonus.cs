/*
 * Credits a monthly investment bonus to the fund once the illustration year is at least 10 and the
 * product rules map sets CalculateInvestmentBonusFromMap to "01". It takes the fund value net of
 * outstanding loans over the past twelve months, read from the monthly fund value array. It
 * applies 0.25% a year divided by 12, rounds to cents and floors the result at zero. The bonus is
 * written into the monthly bonus array and added to the previous month's fund value, to the
 * scenario fund value and to the yearly and monthly interest earned. InvestmentBonusKey is set on
 * every call, and is zero when the bonus is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationCreditInvestmentBonus
    {
        /// <summary>
        /// The helper is resolved once from the Ninject kernel and shared by every call; all
        /// lookups, conversions, rounding and writes into the collections go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// ScenarioDataCollection and OutputArraysCollection are read and updated in place; the
        /// lists fetched from OutputArraysCollection are changed through their indexers and then
        /// stored back under the same keys.
        /// </summary>
        public static Dictionary<string, object> Execute(
            IllustrationContext illusCtx,
            Dictionary<string, object> ScenarioDataCollection,
            Dictionary<string, object> OutputArraysCollection,
            ref Dictionary<string, object> oOutputArraysCollection
            )
        {
            //Local Variables
            double vLargePositiveNo;
            int vPositiveOneInteger;
            double vPositiveOne;
            double vZero;
            int vZeroInteger;
            int vNegativeOneInteger;
            double vNegativeOne;
            string vCheckedState;
            string vUnCheckedState;
            bool vTrueBooleanValue;
            bool vFalseBooleanValue;
            string vILCode01;
            string vILCode00;
            int vPositiveOneLetterOfGuideIndex;
            int vZeroLetterOfGuideIndex;
            string vILCodeNA;
            double vTemp;
            int vTwoInt;
            Dictionary<string, object> vProductCalculationRulesMap;
            string vCalculateInvestmentBonusFromMap;
            int vIllustrationYear;
            double vInvestmentBonus;
            double vEachMonthWithinYearBase;
            int vIllustrationMonth;
            int vIllustrationPreviousMonth;
            int vPreviousYearMonth;
            double vOutstandingLoans;
            Dictionary<string, object> vInputArraysCollection;
            List<double?> vLoanInterestRateArray = new List<double?>();
            double vLoanInterestRate;
            List<double?> vMonthlyFundValueArrayValue;
            double vMonthlyFundValueArrayValueInSpreadsheet;
            int vStartMonth;
            int vPositionProgress;
            int vMonthNo;
            double vMonthlyFundValueArrayValueTemp;
            double vPowerCalTemp;
            double vMonthlyFundValueArrayValueInSpreadsheetCurrentMonth;
            List<double?> vMonthlyInvestmentBonusArray = default(List<double?>);
            double vFundValue;
            double vFundValueInterestEarned;
            double vFundValueInterestEarnedDueToIB;
            List<double?> vMonthlyFundValueInterestEarnedArray = default(List<double?>);

            Dictionary<string,object> vArraysCollection = new Dictionary<string,object>();


            //For Each Input & Output Parameter###
            vLargePositiveNo = AsHelper.ToDouble(999999999999);
            vPositiveOneInteger = AsHelper.ToInt(1);
            vPositiveOne = AsHelper.ToDouble(1);
            vZero = AsHelper.ToDouble(0);
            vZeroInteger = AsHelper.ToInt(0);
            vNegativeOneInteger = AsHelper.ToInt(-1);
            vNegativeOne = AsHelper.ToDouble(-1);
            vCheckedState = Convert.ToString("CHECKED");
            vUnCheckedState = Convert.ToString("UNCHECKED");
            vTrueBooleanValue = AsHelper.ToBool(true);
            vFalseBooleanValue = AsHelper.ToBool(false);
            vILCode01 = Convert.ToString("01");
            vILCode00 = Convert.ToString("00");
            vPositiveOneLetterOfGuideIndex = AsHelper.ToInt(1);
            vZeroLetterOfGuideIndex = AsHelper.ToInt(0);
            vILCodeNA = Convert.ToString("NA");
            vTemp = AsHelper.ToDouble(3.141592);
            vTwoInt = AsHelper.ToInt(2);

            vProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            // The flag is compared as a string against "01"; any other value skips the bonus
            // calculation.
            vCalculateInvestmentBonusFromMap = Convert.ToString(AsHelper.ItemAtIndex(vProductCalculationRulesMap, "CalculateInvestmentBonusFromMap"));

            vIllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));

            // The bonus starts at zero so that InvestmentBonusKey receives 0 whenever the gate
            // below is not met.
            vInvestmentBonus = vZero;

            //RuleID="ISCA_OILST_RULE_59" - Calculate Investment Bonus if the product is ACME SUL, only after completed 10 years
            if (vIllustrationYear >= 10 && vCalculateInvestmentBonusFromMap == vILCode01)
            {
                // Reached only when the year is at least 10 and the flag is "01"; month numbers
                // are used directly as indexes into the monthly arrays.
                vIllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));

                vIllustrationPreviousMonth = vIllustrationMonth - 1;
                // Example: month 25 gives a previous month of 24 and a previous-year month of 12,
                // so the window covers indexes 12 through 24, thirteen points.
                vPreviousYearMonth = vIllustrationPreviousMonth - 12;

                //Create List structure in Format - List<> and add value 0
                vMonthlyFundValueArrayValue = new List<double?>(AsHelper.ToInt(0));
                vMonthlyFundValueArrayValue.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));
                //Retreive the Monthly Fund Value Array for each month for one year - EachMonthWithinYearBase
                vMonthlyFundValueArrayValue = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey");

                vOutstandingLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));

                vInputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");

                //IL-8778 - Loan Interest Rate
                //Create List structure in Format - List<> and add value 0
                vLoanInterestRateArray = new List<double?>(AsHelper.ToInt(0));
                vLoanInterestRateArray.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));

                vLoanInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(vInputArraysCollection, "LoanInterestRateArrayKey");
                // The loan rate for the previous month is treated as annual: below, it grows the
                // loan balance by (1 + rate) raised to a fraction of a year.
                vLoanInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(vLoanInterestRateArray, vIllustrationPreviousMonth));

                vMonthlyFundValueArrayValueInSpreadsheet = AsHelper.ToDouble(AsHelper.ItemAtIndex(vMonthlyFundValueArrayValue, vPreviousYearMonth));

                // vInvestmentBonus is still zero here, so the sum opens with half the net fund
                // value at the previous-year month, with no loan growth applied.
                vEachMonthWithinYearBase = vInvestmentBonus + 0.5 * (vMonthlyFundValueArrayValueInSpreadsheet - vOutstandingLoans);

                vStartMonth = vPreviousYearMonth + 1;

                // The loop covers eleven interior months, vStartMonth through vStartMonth + 10,
                // each at full weight; in the example these are indexes 13 through 23.
                for (vPositionProgress = 0; vPositionProgress < 11; vPositionProgress++)
                {
                    vMonthNo = vPositionProgress;
                    vIllustrationMonth = vStartMonth + vMonthNo;

                    //Monthly fund value
                    vMonthlyFundValueArrayValueTemp = AsHelper.ToDouble(AsHelper.ItemAtIndex(vMonthlyFundValueArrayValue, vIllustrationMonth));

                    // The exponent for loop step k is (k + 1) / 12, running from 1/12 at index 13
                    // up to 11/12 at index 23, so loans accrue month by month through the year.
                    vPowerCalTemp = AsHelper.ToDecimal(vMonthNo + 1) / 12;

                    vEachMonthWithinYearBase = vEachMonthWithinYearBase + (vMonthlyFundValueArrayValueTemp - (vOutstandingLoans * AsHelper.Pow(1 + vLoanInterestRate, vPowerCalTemp)));
                }

                vMonthlyFundValueArrayValueInSpreadsheetCurrentMonth = AsHelper.ToDouble(AsHelper.ItemAtIndex(vMonthlyFundValueArrayValue, vIllustrationPreviousMonth));

                // The closing point at the previous month gets half weight and a full year of loan
                // growth, (1 + rate)^1. The half weights at both ends make this a trapezoid sum
                // over twelve intervals.
                vEachMonthWithinYearBase = vEachMonthWithinYearBase + 0.5 * (vMonthlyFundValueArrayValueInSpreadsheetCurrentMonth - (vOutstandingLoans * (1 + vLoanInterestRate)));

                // Dividing the twelve-interval sum by 12 gives the average net fund value, of
                // which 0.25% is credited, rounded to 2 places. For example, a sum of 1,200,000
                // gives 0.0025 * 1,200,000 / 12 = 250.00.
                vEachMonthWithinYearBase = AsHelper.ToDouble(AsHelper.Round(0.0025 * vEachMonthWithinYearBase / 12, 2));

                // The bonus is floored at zero, so a negative base, where loans exceed the fund
                // value, credits nothing rather than making a deduction.
                vInvestmentBonus = AsHelper.MaxOf(vZero, vEachMonthWithinYearBase);

                vMonthlyInvestmentBonusArray = new List<double?>(AsHelper.ToInt(0));
                //Create List structure in Format - List<> and add value 0
                vMonthlyInvestmentBonusArray.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));

                vMonthlyInvestmentBonusArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyInvestmentBonusArrayKey");

                // The bonus is recorded at the previous month's index, the same position as the
                // fund value it is added to.
                vMonthlyInvestmentBonusArray[vIllustrationPreviousMonth] = vInvestmentBonus;

                AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyInvestmentBonusArrayKey", vMonthlyInvestmentBonusArray);

                // Fund value after crediting: for example, 100,000 at index 24 plus 250.00 gives
                // 100,250.00.
                vFundValue = vMonthlyFundValueArrayValueInSpreadsheetCurrentMonth + vInvestmentBonus;

                //Need to assign the value of Investment Bonus into Monthly Fund Value
                vMonthlyFundValueArrayValue[vIllustrationPreviousMonth] = vFundValue;
                AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueArrayKey", vMonthlyFundValueArrayValue);

                // The scenario fund value is replaced with the credited amount, so later steps
                // that read FundValueKey see the bonus.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", vFundValue);

                //IL-8275 - Investment Bonus is credited to Fund Value Interest Earned
                vFundValueInterestEarned = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey"));

                // Yearly interest earned accumulates the bonus on top of the value already stored.
                vFundValueInterestEarned = vFundValueInterestEarned + vInvestmentBonus;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey", vFundValueInterestEarned);

                //Create List structure in Format - List<> and add value 0
                vMonthlyFundValueInterestEarnedArray = new List<double?>(AsHelper.ToInt(0));
                vMonthlyFundValueInterestEarnedArray.AddRange(Enumerable.Repeat<double?>(0.0, AsHelper.ToInt(0)));

                vMonthlyFundValueInterestEarnedArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueInterestEarnedArrayKey");

                vFundValueInterestEarnedDueToIB = AsHelper.ToDouble(AsHelper.ItemAtIndex(vMonthlyFundValueInterestEarnedArray, vIllustrationPreviousMonth));
                // Monthly interest earned at the previous month's index is increased by the bonus,
                // not replaced.
                vFundValueInterestEarnedDueToIB = vFundValueInterestEarnedDueToIB + vInvestmentBonus;
                //Need to assign the value of Investment Bonus into Monthly Fund Value Interest Earned
                vMonthlyFundValueInterestEarnedArray[vIllustrationPreviousMonth] = vFundValueInterestEarnedDueToIB;
                AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueInterestEarnedArrayKey", vMonthlyFundValueInterestEarnedArray);

            }

            // This is written outside the gate, so the key is set on every call.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "InvestmentBonusKey", vInvestmentBonus);

            vArraysCollection = new Dictionary<string,object>();
            AsHelper.CollectionSetValue(vArraysCollection, "RenameKey", OutputArraysCollection);
            // The ref output receives the OutputArraysCollection stored under RenameKey in a
            // one-entry dictionary.
            oOutputArraysCollection = (Dictionary<string,object>)AsHelper.ItemAtIndex(vArraysCollection, "RenameKey");

            // The scenario collection is returned with its fund value, interest earned and bonus
            // keys updated.
            return ScenarioDataCollection;
        }
    }
}
