/*
 * Estimates an NCPI figure for payback by projecting the fund value month by month over one year
 * and taking 0.0025 of the year's average fund value, less a loan term. The projection starts from
 * the stored fund value and adds MAXIMUM_DEPOSIT, net of premium tax, in the first month only.
 * Each month it deducts one twelfth of the annual COI plus policy fee and grows the balance at a
 * monthly rate. That rate comes from either the month's fund interest rate or a fixed 2%, chosen
 * by PreTestTrigger. The result is returned; nothing is written back to ScenarioDataCollection.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcProjectedInvBonus
    {
        #region Constants
        private static readonly IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<IAsHelper>(NinjectKernelHelper.GetKernel());

        #endregion
    #region Function Definition
        /// <summary>
        /// PreTestTrigger selects the interest source: 0 reads the rate array, 1 uses a fixed rate,
        /// and any other value leaves the rate at zero.
        /// </summary>
        public static double Execute(IllustrationContext illusCtx ,Dictionary<string, dynamic> ScenarioDataCollection, double MAXIMUM_DEPOSIT, int PreTestTrigger) {
            #region globalConstants Definition
            //variable declarations
            double unlimitedValue;
            int ZERO;
            double ONE;
            double ZERO_DOLLAR;
            int ZERO_INT;
            int NEG_ONE;
            double NEG_ONE_DOLLAR;
            string CHECKED;
            string UNCHECKED;
            bool TRUE;
            bool FALSE;
            string LEVEL_DB_CODE;
            string LEVEL_SA_CODE;
            int INCREMENTAL_ONE;
            int INCREMENTAL_ZERO;
            string NOT_AVAILABLE;
            double PI;
            int DIGIT_TWO;
            #endregion
            #region inputData Definition

            #endregion
            #region outputData Definition
            #endregion
            #region internalStructures Definition
            //collection class definitions
            //collection object instances
            //simple data field definitions
            int IllustrationMonth;
            double UnroundedTotalPolicyCOI;
            double TotalPolicyFee;
            double PremiumTaxRate;
            double OutstandingLoans;
            #endregion
            #region localVariables Definition
            //collection class definitions
            //collection object instances
            //simple data field definitions
            double NCPICalculatedForPayback;
            double fundValueInterestRate;
            double monthlyFundValueInterestRate;
            double totalPolicyCOIandFee;
            Dictionary<string, dynamic> InputArraysCollection;
            double PreTestDumpOutImpact;
            double fundValue;
            double FundValue;
            double FundValue1;
            double loanInterestRate;
            #endregion
            #region secondaryFunctionOutput Definition
            #endregion
            #region storeIntermediatePreCalc Definition
            #endregion
            #region assignConstants Definition
            unlimitedValue = AsHelper.ToDouble(999999999999L);
            //Initialized Global variables
            ZERO = AsHelper.ToInt(1);
            ONE = Convert.ToDouble(1);
            ZERO_DOLLAR = Convert.ToDouble(0);
            ZERO_INT = AsHelper.ToInt(0);
            NEG_ONE = Convert.ToInt32(-1);
            NEG_ONE_DOLLAR = Convert.ToDouble(-1);
            CHECKED = Convert.ToString("CHECKED");
            UNCHECKED = Convert.ToString("UNCHECKED");
            TRUE = AsHelper.ToBool(true);
            FALSE = AsHelper.ToBool(false);
            LEVEL_DB_CODE = Convert.ToString("01");
            LEVEL_SA_CODE = Convert.ToString("00");
            INCREMENTAL_ONE = AsHelper.ToInt(1);
            INCREMENTAL_ZERO = AsHelper.ToInt(0);
            NOT_AVAILABLE = Convert.ToString("NA");
            PI = Convert.ToDouble(3.141592);
            DIGIT_TWO = AsHelper.ToInt(2);
            #endregion
            #region assignInputData
            #region assignStructures

            #endregion
            #region assignFields

            IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            UnroundedTotalPolicyCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey"));
            TotalPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey"));
            // COI and fee are combined as annual amounts, and the projection deducts one twelfth
            // of this total each month.
            totalPolicyCOIandFee = TotalPolicyFee + UnroundedTotalPolicyCOI;
            PremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            OutstandingLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
            List<double?> FundValueInterestRateArray = new List<double?>(AsHelper.ToInt(0));

            FundValueInterestRateArray.AddRange(Enumerable.Repeat<double?>(ZERO_DOLLAR,AsHelper.ToInt(0)));
            FundValueInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
            #endregion
            #endregion
            #region assignInternalStructures
            #endregion
            #region localFunctionInitialization
            NCPICalculatedForPayback = ZERO_DOLLAR;
            fundValueInterestRate = ZERO_DOLLAR;
            #endregion
            #region localCalculations
            if (PreTestTrigger == INCREMENTAL_ZERO)
            {
                // The rate array is indexed by IllustrationMonth directly, as is the loan rate
                // list further down.
                fundValueInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(FundValueInterestRateArray, IllustrationMonth));
            }
            // ZERO is assigned 1 in the constant block, so this branch runs when PreTestTrigger is
            // 1.
            if (PreTestTrigger == ZERO)
            {
                fundValueInterestRate = 0.02;
            }

            // Raising to the power 1/12 turns an annual rate into the equivalent monthly rate; for
            // example, 2% a year gives about 0.165% a month.
            monthlyFundValueInterestRate = AsHelper.Pow(ONE + fundValueInterestRate, 0.08333333333333333) - ONE;
            Dictionary<string, dynamic> localCalcObject = new Dictionary<string, dynamic>();
            fundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            // The opening balance gets half weight here, and the twelfth month-end balance gets
            // half weight after the loop. The total is therefore 0.5*V0 + V1 + ... + V11 + 0.5*V12
            // over twelve monthly steps.
            FundValue = 0.5 * fundValue;
            // The first month-end balance is the opening value plus the deposit after premium tax,
            // minus one month of charges, grown by one month of interest. For example, 10000 +
            // 1000*(1 - 0.02) - 1200/12 = 10880 before growth.
            FundValue1 = (fundValue + MAXIMUM_DEPOSIT * (ONE - PremiumTaxRate) - totalPolicyCOIandFee / 12) * (1 + monthlyFundValueInterestRate);

            // Range(1, 11) runs eleven times, adding V1 through V11 and advancing to V12. These
            // later months subtract charges only, with no further deposit or premium tax.
            foreach(int i in Enumerable.Range(1, 11)) {
            FundValue = FundValue + FundValue1;
            FundValue1 = (FundValue1 - totalPolicyCOIandFee / 12) * (1 + monthlyFundValueInterestRate);
            }
            FundValue = FundValue + 0.5 * FundValue1;
            InputArraysCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            List<double?> LoanInterestRateArray = new List<double?>(AsHelper.ToInt(0));

            LoanInterestRateArray.AddRange(Enumerable.Repeat<double?>(0,AsHelper.ToInt(0)));
            LoanInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "LoanInterestRateArrayKey");
            loanInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(LoanInterestRateArray, IllustrationMonth));
            // Dividing by 12 turns the weighted sum into an average balance. Outstanding loans are
            // grown by half a year of loan interest before being subtracted; for example, loans of
            // 1000 at 5% count as about 1024.70. Nothing clamps a negative result.
            NCPICalculatedForPayback = 0.0025 * (FundValue / 12 - OutstandingLoans * AsHelper.Pow(ONE + loanInterestRate, 0.5));
            #endregion
            #region assignOutput

            return NCPICalculatedForPayback;

            #endregion
            } //end of function
    #endregion
        }
}
