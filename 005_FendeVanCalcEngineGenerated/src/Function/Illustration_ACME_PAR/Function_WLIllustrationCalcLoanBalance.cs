/*
 * Works out one year's policy loan balance for an illustration and, if that balance goes over the
 * year's maximum while the anchor basis indicator is off, marks the policy as lapsed and zeroes
 * every later-year value. Execute reads per-year arrays from the dividends, dividends-input and
 * premiums dictionaries, writes its results into the dividends dictionary and returns that same
 * dictionary. The prior balance comes from the loan balance array, which an earlier call fills in,
 * so calls should run in rising YearIndex order from 0. ApplyLapseTrigger zeroes one array by
 * multiplying it element by element with a 0/1 trigger list.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR {
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    //
    using Ninject;
    //
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;

    public static class Function_WLIllustrationCalcLoanBalance {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialized, then shared by
        /// every call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #region [ External Function/Methods ]
        /// <summary>
        /// YearIndex is zero-based. Each per-year array it reads must have an element at YearIndex,
        /// and the loan balance array must also have one at YearIndex - 1.
        /// </summary>
        public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Int32 YearIndex, Dictionary<String, Object> DividendsInputDataCollection, Dictionary<String, Object> DividendsDataCollection, Dictionary<String, Object> PremiumsDataCollection) {
            #region [ Initialize ]
            #region [ Local Initialize ]
            // The offset turns a zero-based index into a one-based year. The on and off values (1
            // and 0) serve both as indicator values and as lapse trigger values.
            int yearOffsetValue = AsHelper.ToInt(1);
            int indicatorOnValue = AsHelper.ToInt(1);
            int indicatorOffValue = AsHelper.ToInt(0);
            bool lapseFlagValue = AsHelper.ToBool(true);
            int anchorBasisIndicator = 0;
            double maxLoanBalanceValue = 0;
            double lastlnBalance = 0;
            double loanInterestRate = 0;
            double requestedLoans = 0;
            double loanInterest = 0;
            int lapseYear = 0;
            int yearsToIllustrate = 0;
            int lapsedYears = 0;
            int lapsedIndex = 0;
            List<double?> maxLoanBalanceArray = null;
            List<double?> loanBalanceArray = null;
            List<double?> loanInterestRateArray = null;
            List<double?> requestedLoansArray = null;
            List<double?> policyLoanArray = null;
            List<double?> interestOnLoansArray = null;
            List<int?> lapseTriggerArray = null;
            #endregion
            #endregion
            #region [ Main ]
            // [ Fix the Anchor Basis Indicator ]
            anchorBasisIndicator = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "AnchorBasisIndicatorKey"));
            // 
            // [ Get the Maximum loan balance ]
            maxLoanBalanceArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "MaxLoanBalanceArrayKey");
            // The ceiling that this year's new balance is tested against.
            maxLoanBalanceValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)maxLoanBalanceArray, YearIndex));
            // 
            // [ Get the previous year's loan balance (zero in the first year) ]
            loanBalanceArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "LoanBalanceArrayKey");
            lastlnBalance = 0d;
            if (YearIndex > 0) {
                // This reads back the balance stored by the previous year's call, which writes it
                // only when that year did not lapse.
                lastlnBalance = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)loanBalanceArray, YearIndex - 1));
            }
            // 
            // [ Get the loan interest rate of the year ]
            loanInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "LoanInterestRateArrayKey");
            loanInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)loanInterestRateArray, YearIndex));
            // 
            // [ Get the requested loan of the year ]
            requestedLoansArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedLoansArrayKey");
            requestedLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)requestedLoansArray, YearIndex));
            // 
            // [ Calculate the Loan Balance. Loan balance is previous year policy loan balance + interest on policy loan + loan amount ]
            loanInterest = AsHelper.ToDouble(AsHelper.Round(lastlnBalance * loanInterestRate, 2));
            // Example: a prior balance of 1000 at a rate of 0.06 gives interest of 60.00 after
            // rounding to 2 places; adding a requested loan of 500 gives a balance of 1560.
            lastlnBalance = lastlnBalance + loanInterest + requestedLoans;
            // 
            // [ Loan Balance <= Maximum loan Balance ]
            if (lastlnBalance <= maxLoanBalanceValue || anchorBasisIndicator == indicatorOnValue) {
                // 
                // [ Set the policyLoans array ]
                policyLoanArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyLoansArrayKey");
                // With the anchor basis indicator at 1 this branch runs even above the maximum. If
                // the indicator is neither 0 nor 1 and the balance is over the maximum, neither
                // branch runs and nothing is written.
                policyLoanArray[YearIndex] = requestedLoans;
                AsHelper.CollectionSetValue(DividendsDataCollection, "PolicyLoansArrayKey", policyLoanArray);
                // 
                // [ Set the interest on loans array ]
                interestOnLoansArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "InterestOnLoansArrayKey");
                interestOnLoansArray[YearIndex] = loanInterest;
                AsHelper.CollectionSetValue(DividendsDataCollection, "InterestOnLoansArrayKey", interestOnLoansArray);
                // 
                // [ Set the loan balance array ]
                loanBalanceArray[YearIndex] = lastlnBalance;
                AsHelper.CollectionSetValue(DividendsDataCollection, "LoanBalanceArrayKey", loanBalanceArray);
            }
            // Uses the strict opposite of the maximum test, so for an indicator of 0 exactly one
            // of the two branches runs.
            if (lastlnBalance > maxLoanBalanceValue && anchorBasisIndicator == indicatorOffValue) {
                // 
                // [ Set the lapsed flags ]
                lapseYear = YearIndex + yearOffsetValue;
                // One-based year of the lapse; for example, YearIndex 4 gives lapse year 5.
                AsHelper.CollectionSetValue(DividendsDataCollection, "LapseYearKey", lapseYear);
                AsHelper.CollectionSetValue(DividendsDataCollection, "LapseFlagKey", lapseFlagValue);
                // 
                // [ Initialize the lapse trigger array ]
                yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
                // Starts at 1 (in force) for every illustrated year. The loop below switches years
                // to 0.
                lapseTriggerArray = new List<int?>(yearsToIllustrate);
                lapseTriggerArray.AddRange(Enumerable.Repeat<int?>(indicatorOnValue, yearsToIllustrate));
                // 
                // [ Set the lapse trigger to 0 for all years on and after LapseYear ]
                lapsedYears = yearsToIllustrate - lapseYear + yearOffsetValue;
                // Example: 10 years to illustrate and lapse year 5 give lapsedYears = 10 - 5 + 1 =
                // 6, so indices 4 to 9 are set to 0, from the lapsing year to the end. If the
                // lapse year is past the last year, the count is zero or negative and the loop
                // does not run.
                for (int yearCounter = 0; yearCounter < lapsedYears; yearCounter++) {
                    // Reuses the parameter as the loop counter. Its original value is not read
                    // after this point.
                    YearIndex = yearCounter;
                    // Maps the counter to an absolute index that starts at lapseYear - 1, the
                    // lapsing year's own index.
                    lapsedIndex = lapseYear + YearIndex - yearOffsetValue;
                    lapseTriggerArray[lapsedIndex] = indicatorOffValue;
                }
                // Stores the trigger list so that other readers of the dividends collection can
                // see which years are in force.
                AsHelper.CollectionSetValue(DividendsDataCollection, "LapseTriggerArrayKey", lapseTriggerArray);
                // 
                // [ Zero the values of the lapsed years ]
                ApplyLapseTrigger(DividendsDataCollection, "TotalDividendAmountArrayKey", lapseTriggerArray);
                // Each listed array is cut to the trigger length and has its lapsed years
                // multiplied to zero; values before the lapse stay as they were.
                ApplyLapseTrigger(DividendsDataCollection, "PUADeathBenefitArrayKey", lapseTriggerArray);
                ApplyLapseTrigger(DividendsDataCollection, "EnhanceDeathBenefitArrayKey", lapseTriggerArray);
                ApplyLapseTrigger(DividendsDataCollection, "DepositDeathBenefitArrayKey", lapseTriggerArray);
                ApplyLapseTrigger(DividendsDataCollection, "DividendOfDepositArrayKey", lapseTriggerArray);
                ApplyLapseTrigger(DividendsDataCollection, "CashArrayKey", lapseTriggerArray);
                ApplyLapseTrigger(DividendsDataCollection, "PremiumBilledArrayKey", lapseTriggerArray);
            }
            #endregion
            #region [ Epilog ]
            // This is the same dictionary instance that was passed in, now holding the updated
            // entries.
            return DividendsDataCollection;
            #endregion
        }
        #endregion

        // [ Cut the array short to the lapse trigger length and multiply each value by its trigger ]
        private static void ApplyLapseTrigger(Dictionary<String, Object> collection, String key, List<int?> lapseTriggerArray) {
            List<double?> values = (List<double?>)AsHelper.ItemAtIndex(collection, key);
            // Trims the values to the shorter of the two lists. For example, 12 values against 10
            // triggers leaves 10 values, so the index below stays in range for both lists.
            AsHelper.Resize<double?>(ref values, AsHelper.GetMinLength(new IList[] { lapseTriggerArray, values }));
            for (int index = 0; index < values.Count; index++) {
                // Multiplying by a 1 trigger keeps the value and by a 0 trigger clears it. A null
                // entry in values makes .Value throw InvalidOperationException.
                values[index] = lapseTriggerArray[index].Value * values[index].Value;
            }
            // Writes back under the same key, because Resize takes the list by ref and may have
            // replaced it with another list.
            AsHelper.CollectionSetValue(collection, key, values);
        }
    }
}
