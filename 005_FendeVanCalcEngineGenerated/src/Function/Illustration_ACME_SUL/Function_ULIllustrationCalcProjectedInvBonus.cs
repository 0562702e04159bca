/*
 * Estimates an amount from a one-year projection of the fund value and returns it; nothing is
 * written back to the scenario dictionary. PreTestTrigger selects the annual interest rate: 0
 * takes the month's rate from FundValueInterestRateArray, 1 uses 0.02, and any other value leaves
 * the rate at zero. The fund is projected month by month. MAXIMUM_DEPOSIT, net of premium tax, is
 * added only in the first month, and a twelfth of the yearly fees plus COI is charged every month.
 * The monthly balances are averaged with a trapezoid rule. The result is 0.0025 times the average
 * monthly balance minus outstanding loans grown by half a month of loan interest.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class Function_ULIllustrationCalcProjectedInvBonus
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Function executor for function: Function_ULIllustrationCalcProjectedInvBonus
        /// </summary>         
        /// <param name="illusCtx">Reference to the current IllustrationContext</param>
        /// <param name="MAXIMUM_DEPOSIT">Function parameter</param>
        /// <param name="PreTestTrigger">Function parameter</param>
        /// <param name="ScenarioDataCollection">Function parameter</param>
        /// <returns>Returns the value of the Function</returns>
        public static double Execute(IllustrationContext illusCtx, Dictionary<string,object> ScenarioDataCollection, double MAXIMUM_DEPOSIT, int PreTestTrigger)
        {
            double MAXIMUM_NUMBER = AsHelper.ToDouble(999999999999L);
            int ONE = AsHelper.ToInt(1);
            double DAYS_IN_YEAR = AsHelper.ToDouble(1);
            double ZERO = AsHelper.ToDouble(0);
            
            int SIGN_POSITIVE = AsHelper.ToInt(0);
            int SIGN_NEGATIVE = AsHelper.ToInt(-1);
            double OUT_OF_BOUND_NEGATIVE_NUMBER = AsHelper.ToDouble(-1);
            String CHECKED = Convert.ToString("CHECKED");
            String UNCHECKED = Convert.ToString("UNCHECKED");
            bool FALSE = AsHelper.ToBool(true);
            bool TRUE = AsHelper.ToBool(false);
            String MIDPOINT_CODE = Convert.ToString("01");
            String MANUAL_SEGMENT_MATURITY = Convert.ToString("00");
            int FIVE_SEGMENTS_COUNT = AsHelper.ToInt(1);
            int NO_SEGMENTS = AsHelper.ToInt(0);
            String NA = Convert.ToString("NA");
            double PI = AsHelper.ToDouble(3.141592);
            int TWO = AsHelper.ToInt(2);

            // This variable first holds the selected annual rate and is later reused for the
            // returned amount.
            double PreTestDumpOutImpact = ZERO;
            int IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            double UnroundedTotalPolicyCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey"));
            double TotalPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey"));
            // Yearly fees plus unrounded COI; one twelfth of this is deducted in each projected
            // month.
            double TotalPolicyChargesPrimer = TotalPolicyFee + UnroundedTotalPolicyCOI;
            double PremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            double OutstandingLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
            List<double?> FundValueInterestRateArray = new List<double?>(AsHelper.ToInt(0));
            FundValueInterestRateArray.AddRange(Enumerable.Repeat((double?) ZERO, AsHelper.ToInt(0)));
            FundValueInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
            
            // The int trigger is compared with a double, so 0 matches ZERO. Values other than 0 or
            // 1 leave the rate at zero.
            if(PreTestTrigger == ZERO)
            {
                PreTestDumpOutImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(FundValueInterestRateArray, IllustrationMonth));
            }
            if(PreTestTrigger == ONE)
            {
                PreTestDumpOutImpact = 0.02;
            }
            
            double MonthlyFundValueInterestRate = AsHelper.Pow((1 + PreTestDumpOutImpact), (1/AsHelper.ToDouble(12))) - 1;
            Dictionary<string,object> DumpInCollection = new Dictionary<string,object>();
            double FundValueBOP = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            // The starting balance gets half weight as the first endpoint of the trapezoid sum.
            double AverageBalance = 0.5 * FundValueBOP;
            // The first month alone adds the deposit. Example: BOP 10000, deposit 1200, tax 0.02
            // and charges of 1200 a year give (10000 + 1176 - 100) × 1.0016516 ≈ 11094.30.
            double FundValueEOP = (FundValueBOP + MAXIMUM_DEPOSIT * (1 - PremiumTaxRate) - TotalPolicyChargesPrimer/12) * (1 + MonthlyFundValueInterestRate);
            // Eleven more steps make twelve projected months. Each step adds the previous
            // month-end value at full weight and then rolls the fund forward by one more month.
            for (int iMonth = 0; iMonth < 11; iMonth++)
            {
                AverageBalance += FundValueEOP;
                FundValueEOP = (FundValueEOP - TotalPolicyChargesPrimer/12) * (1+MonthlyFundValueInterestRate);
            }
            // The twelfth month-end gets half weight, so the total is 0.5·B0 + E1 + … + E11 +
            // 0.5·E12.
            AverageBalance += 0.5 * FundValueEOP;
            Dictionary<string,object> InputArraysCollection = new Dictionary<string,object>();
            InputArraysCollection = (Dictionary<string,object>) (AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
            List<double?> LoanInterestRateArray = new List<double?>(AsHelper.ToInt(0));
            LoanInterestRateArray.AddRange(Enumerable.Repeat((double?) ZERO, AsHelper.ToInt(0)));
            LoanInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "LoanInterestRateArrayKey");
            // The loan rate comes from InputArraysCollection at the same month index that picked
            // the fund rate.
            double LoanMonthlyInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(LoanInterestRateArray, IllustrationMonth));
            // Raising to 0.5 applies half a month of loan interest. Example: an average of 11000
            // (AverageBalance/12), loans of 2000 and a loan rate of 0.005 give 0.0025 × (11000 −
            // 2005) ≈ 22.49. There is no floor, so large loans make the result negative.
            PreTestDumpOutImpact = 0.0025 * (AverageBalance/12 - OutstandingLoans*AsHelper.Pow((1+LoanMonthlyInterestRate), 0.5));
            
            return PreTestDumpOutImpact;
        }
    }
}
