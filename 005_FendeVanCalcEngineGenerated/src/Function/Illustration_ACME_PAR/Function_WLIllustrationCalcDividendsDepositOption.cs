/*
 * Moves the dividends-on-deposit balance forward by one illustration year and records the tax on
 * the interest that balance earns. The balance is carried between calls under
 * DividendOfDepositKey, so calls must run in increasing YearIndex order, each reading the balance
 * the previous one left. The year's interest rate, total dividend and withdrawals come from
 * per-year arrays in the input and dividend collections. The new balance is written into three
 * arrays at YearIndex, and the tax is written one slot ahead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using System.Resources;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationCalcDividendsDepositOption
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns the updated DividendsDataCollection; PremiumsDataCollection only supplies
        /// YearsToIllustrateKey and MarginalTaxRateArrayKey and is not changed here.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int YearIndex, Dictionary<String, Object> DividendsInputDataCollection, Dictionary<String, Object> DividendsDataCollection, Dictionary<String, Object> PremiumsDataCollection)
        {
            // Constants
            double MaxValue = AsHelper.ToDouble(999999999999);
            int One = 1;
            double DoubleOne = 1;
            double DoubleZero = 0;
            int Zero = 0;
            int NegativeOne = -1;
            double DoubleNegativeOne = -1;

            String Checked = "CHECKED";
            String Unchecked = "UNCHECKED";
            Boolean True = true;
            Boolean False = false;
            String SegmentTypeTotalForNAIC = "01";
            String SegmentTypeSpecificForNAIC = "00";
            int LowerSchedule = 1;
            int HigherSchedule = 0;
            String NA = "NA";

            double ApproximatePICONSTANT = 3.141592;

            int BeforeEOYPolicyYear = 2;

            // Required Inputs
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

            // Balance left by the previous year's call; for the first year it is whatever the
            // caller placed under this key.
            double DividendOfDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsDataCollection, "DividendOfDepositKey"));

            // Local-variable Declarations
            List<Nullable<double>> DODInterestRateArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            DODInterestRateArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            DODInterestRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DODInterestRateArrayKey");
            double DODInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(DODInterestRateArray, YearIndex));

            List<Nullable<double>> TotalDividendAmountArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            TotalDividendAmountArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            TotalDividendAmountArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "TotalDividendAmountArrayKey");
            double TotalDividendAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalDividendAmountArray, YearIndex));

            List<Nullable<double>> PolicyWithdrawalsArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            PolicyWithdrawalsArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            PolicyWithdrawalsArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyWithdrawalsArrayKey");
            // The new balance is the old balance grown by one year's interest, plus this year's
            // dividend, minus this year's withdrawals, rounded to 2 places. Example: a balance of
            // 1000 at 0.04 with a dividend of 200 and withdrawals of 50 gives 1000 × 1.04 + 200 −
            // 50 = 1190.00.
            double PolicyWithdrawals = AsHelper.ToDouble(AsHelper.ItemAtIndex(PolicyWithdrawalsArray, YearIndex));
            // Assignment
            DividendOfDeposit = AsHelper.Round((DividendOfDeposit * (DoubleOne + DODInterestRate)) + TotalDividendAmount - PolicyWithdrawals, 2);

            // The same new balance is stored as this year's deposit amount, as its cash surrender
            // value and as its death benefit.
            List<Nullable<double>> DividendOfDepositArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            DividendOfDepositArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            DividendOfDepositArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "DividendOfDepositArrayKey");
            DividendOfDepositArray[YearIndex] = (Nullable<double>)DividendOfDeposit;

            List<Nullable<double>> DepositCSVArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            DepositCSVArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            DepositCSVArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "DepositCSVArrayKey");
            DepositCSVArray[YearIndex] = (Nullable<double>)DividendOfDeposit;

            List<Nullable<double>> DepositDeathBenefitArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            DepositDeathBenefitArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            DepositDeathBenefitArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "DepositDeathBenefitArrayKey");
            DepositDeathBenefitArray[YearIndex] = (Nullable<double>)DividendOfDeposit;

            //Default Values
            List<Nullable<double>> MarginalTaxRateArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            MarginalTaxRateArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            MarginalTaxRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MarginalTaxRateArrayKey");
            // This year's marginal tax rate, taken from the premium collection.
            double MarginalTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(MarginalTaxRateArray, YearIndex));


            DODInterestRateArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            DODInterestRateArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            DODInterestRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DODInterestRateArrayKey");
            // Read from the same key and index as DODInterestRate above, so it holds the same
            // rate.
            double DODInterestRateTotal = AsHelper.ToDouble(AsHelper.ItemAtIndex(DODInterestRateArray, YearIndex));

            // Interest is charged on the balance just computed, which already includes this year's
            // dividend. Continuing the example, 1190.00 × 0.04 = 47.60, and at a tax rate of 0.25
            // the tax is 11.90.
            double InterestOnDeposit = AsHelper.Round(DividendOfDeposit * DODInterestRateTotal, 2);

            List<Nullable<double>> TaxOnDepositArray = new List<Nullable<double>>(AsHelper.ToInt(Zero));
            TaxOnDepositArray.AddRange(Enumerable.Repeat<Nullable<double>>(0, AsHelper.ToInt(Zero)));
            TaxOnDepositArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(DividendsDataCollection, "TaxOnDepositArrayKey");
            double TaxOnDeposit = AsHelper.Round(InterestOnDeposit * MarginalTaxRate, 2);
            // The tax goes into the next year's slot, YearIndex + 1, so the last year skips it
            // because that slot would lie past YearsToIllustrate.
            if (YearIndex < YearsToIllustrate - 1)
                TaxOnDepositArray[YearIndex + 1] = (Nullable<double>)TaxOnDeposit;

            // Storing the balance under DividendOfDepositKey is what carries it into the next
            // year's call.
            AsHelper.CollectionSetValue(DividendsDataCollection, "DividendOfDepositKey", DividendOfDeposit);

            AsHelper.CollectionSetValue(DividendsDataCollection, "DividendOfDepositArrayKey", DividendOfDepositArray);

            AsHelper.CollectionSetValue(DividendsDataCollection, "DepositCSVArrayKey", DepositCSVArray);

            AsHelper.CollectionSetValue(DividendsDataCollection, "DepositDeathBenefitArrayKey", DepositDeathBenefitArray);

            AsHelper.CollectionSetValue(DividendsDataCollection, "TaxOnDepositArrayKey", TaxOnDepositArray);

            return DividendsDataCollection;
        }
    }
}
