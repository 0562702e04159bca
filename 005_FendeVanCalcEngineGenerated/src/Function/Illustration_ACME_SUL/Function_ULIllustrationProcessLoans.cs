/*
 * Computes one illustration month's policy loan for a scenario. It reads the month key, product
 * rules, fund values and per-month input arrays from the passed dictionaries, then sets the
 * requested loan according to the loan mode. The request is capped by a fund-based limit and
 * dropped to zero when it falls below a minimum loan. Outstanding loans accrue one period of
 * interest, and the loan is split into taxable, tax and after-tax parts. Results are written into
 * ScenarioDataCollection, which is returned; the lapse flag is set when accrued loans exceed fund
 * value plus guaranteed cash surrender value less surrender charge.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Stateless apart from the static AsHelper, which every lookup, conversion, min/max and
    /// rounding in Execute goes through.
    /// </summary>
    public static class Function_ULIllustrationProcessLoans
    {
        // Active Helpers
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Reads inputs from the scenario, solve-for, input-array and output-array dictionaries,
        /// stores the loan results in ScenarioDataCollection and returns it. It also hands the
        /// output arrays back through the ref parameter.
        /// </summary>
        public static Dictionary<string, object> Execute(
            IllustrationContext illusCtx,
            System.Collections.Generic.Dictionary<string, object> SolveForDataCollection,
            Dictionary<string, object> ScenarioDataCollection, 
            Dictionary<string, object> OutputArraysCollection,
            ref Dictionary<string, object> oOutputArraysCollection)
        {
            // Declarations
            int Index_Of_First_Element_Of_Array = 0;
            double Zero = 0.0;
            bool TRUE = false;
            string Scheduled_Loan_Cash_Mode = String.Empty;
            string WD_First = String.Empty;
            string Scheduled_WD_Loans_Solve_Type = String.Empty;
            int Index_Of_Current_Year = 0;
            int Prior_Month_Index = 0;
            Dictionary<string, object> UL_Product_Calculation_Rules_Map = new Dictionary<string, object>();
            Dictionary<string, object> Input_Arrays_Collection = new Dictionary<string, object>();
            double Annualize_Factor = 0.0;
            double Max_Fund_Value_Available_for_Loan_Factor = 0.0;
            string Target_Solve_Type = String.Empty;
            List<double?> Monthly_Fund_Value_Array = new List<double?>(Convert.ToInt32(0));
            double Monthly_Fund_Value = 0.0;
            double Modal_Premium_COIs = 0.0;
            double Surrender_Charge = 0.0;
            double Cumulative_Guaranteed_Cash_Surrender_Value = 0.0;
            double Preliminary_ACB = 0.0;
            double Max_of_Preliminary_ACB_and_Zero = 0.0;
            List<double?> Marginal_Tax_Rate_Array = new List<double?>(Convert.ToInt32(0));
            double Marginal_Tax_Rate = 0.0;
            List<string> Prefunded_Loans_Mode_Array = new List<string>(Convert.ToInt32(0));
            string Prefunded_Loans_Type = String.Empty;
            List<double?> Loan_Interest_Rate_Array = new List<double?>(Convert.ToInt32(0));
            double Loan_Interest_Rate = 0.0;
            double Outstanding_Loans = 0.0;
            List<double?> Scheduled_Loans_Amount_Array = new List<double?>(Convert.ToInt32(0));
            double Scheduled_Loans_Amount = 0.0;
            List<double?> Scheduled_WD_Loans_Amount_Array_for_solve = new List<double?>(Convert.ToInt32(0));
            double Scheduled_WD_Loans_Amount = 0.0;
            double Requested_Loan_Amount = 0.0;
            double WD_first_loan = 0.0;
            double Available_Loan = 0.0;
            double Requested_Outstanding_Loans = 0.0;
            double Taxable_Loan = 0.0;
            double Loan_Impact = 0.0;
            double Taxes_on_Loan = 0.0;
            double After_Tax_Loan = 0.0;
            Dictionary<string, object> dict_OutputArraysCollection = new Dictionary<string, object>();

            // Math Constants
            Index_Of_First_Element_Of_Array = AsHelper.ToInt(1);
            Zero = AsHelper.ToDouble(0);

            // Constants
            TRUE = AsHelper.ToBool(true);
            Scheduled_Loan_Cash_Mode = Convert.ToString("01");
            WD_First = Convert.ToString("02");
            Scheduled_WD_Loans_Solve_Type = Convert.ToString("530");

            // Initializations
            Index_Of_Current_Year = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection,"IllustrationMonthKey"));
            // Every per-month array is read at this index; for example, month key 13 reads element
            // 12.
            Prior_Month_Index = Index_Of_Current_Year-Index_Of_First_Element_Of_Array;
            UL_Product_Calculation_Rules_Map = (Dictionary<string, object>)(object)AsHelper.ItemAtIndex(ScenarioDataCollection,"ULProductCalculationRulesMapKey");
            Input_Arrays_Collection = (Dictionary<string, object>)(object)AsHelper.ItemAtIndex(ScenarioDataCollection,"InputArraysCollectionKey");
            Annualize_Factor = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(UL_Product_Calculation_Rules_Map,"AnnualizeFactorFromMap"));
            Max_Fund_Value_Available_for_Loan_Factor = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(UL_Product_Calculation_Rules_Map,"MaxFundValueAvailableForLoanFactorFromMap"));
            Target_Solve_Type = Convert.ToString((object)AsHelper.ItemAtIndex(SolveForDataCollection,"TargetSolveTypeKey"));
            Monthly_Fund_Value_Array = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"MonthlyFundValueArrayKey");
            Monthly_Fund_Value = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(Monthly_Fund_Value_Array,Prior_Month_Index));
            Modal_Premium_COIs = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection,"ModalPolicyCOIKey"));
            Surrender_Charge = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection,"SurrenderChargeKey"));
            Cumulative_Guaranteed_Cash_Surrender_Value = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection,"GuaranteedCSVKey"));
            Preliminary_ACB = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection,"PrelimACBKey"));
            Max_of_Preliminary_ACB_and_Zero = AsHelper.MaxOf(Zero,Preliminary_ACB);
            Marginal_Tax_Rate_Array = (List<double?>)AsHelper.ItemAtIndex(Input_Arrays_Collection,"MarginalTaxRateArrayKey");
            Marginal_Tax_Rate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(Marginal_Tax_Rate_Array,Prior_Month_Index));
            Prefunded_Loans_Mode_Array = (List<string>)AsHelper.ItemAtIndex(Input_Arrays_Collection,"ScheduledLoansModeArrayKey");
            Prefunded_Loans_Type = Convert.ToString((object)AsHelper.ItemAtIndex(Prefunded_Loans_Mode_Array,Prior_Month_Index));
            Loan_Interest_Rate_Array = (List<double?>)AsHelper.ItemAtIndex(Input_Arrays_Collection,"LoanInterestRateArrayKey");
            Loan_Interest_Rate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(Loan_Interest_Rate_Array,Prior_Month_Index));
            Outstanding_Loans = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection,"OutstandingLoansKey"));
            Scheduled_Loans_Amount_Array = (List<double?>)AsHelper.ItemAtIndex(Input_Arrays_Collection,"ScheduledLoansAmountArrayKey");
            Scheduled_Loans_Amount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(Scheduled_Loans_Amount_Array,Prior_Month_Index));
            // Only when the solve type equals the "530" constant is the solve-specific amount
            // added to the scheduled loan amount before the mode checks use it.
            if(Target_Solve_Type == Scheduled_WD_Loans_Solve_Type)
            {
                Scheduled_WD_Loans_Amount_Array_for_solve = (List<double?>)AsHelper.ItemAtIndex(Input_Arrays_Collection,"ScheduledWDLoansAmountForSolveArrayKey");
				Scheduled_WD_Loans_Amount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(Scheduled_WD_Loans_Amount_Array_for_solve,Prior_Month_Index));
				Scheduled_Loans_Amount+=Scheduled_WD_Loans_Amount;
            }
            // Stays zero for any loan mode other than the two constants, which keeps
            // Available_Loan zero further on.
            Requested_Loan_Amount = Zero;
            if(Prefunded_Loans_Type == Scheduled_Loan_Cash_Mode)
            {
                Requested_Loan_Amount = Scheduled_Loans_Amount;
            }
            if(Prefunded_Loans_Type == WD_First)
            {
                // Grosses the scheduled amount up so that tax on the part above the ACB still
                // leaves the scheduled amount. For example, scheduled 1000, ACB 400 and tax rate
                // 0.25 give (1000 - 100) / 0.75 = 1200.
                Requested_Loan_Amount = (Scheduled_Loans_Amount-Max_of_Preliminary_ACB_and_Zero*Marginal_Tax_Rate)/(1-Marginal_Tax_Rate);
                // The result is never below the scheduled amount and is rounded with 0 digits.
                Requested_Loan_Amount = AsHelper.ToDouble((object)AsHelper.Round(AsHelper.MaxOf(Scheduled_Loans_Amount,Requested_Loan_Amount),Convert.ToInt32(0)));
            }
            // This is the loan limit: net fund value times the product factor, less one period of
            // interest on existing loans and the annualized modal COI. For example, (10000 + 0 -
            // 1000) * 0.9 - 2000 * 1.05 - 50 * 12 = 5400.
            WD_first_loan = (Monthly_Fund_Value+Cumulative_Guaranteed_Cash_Surrender_Value-Surrender_Charge)*(Max_Fund_Value_Available_for_Loan_Factor)-Outstanding_Loans*(1+(Loan_Interest_Rate))-Modal_Premium_COIs*(Annualize_Factor);
            WD_first_loan = AsHelper.MaxOf(Zero,WD_first_loan);
            // The loan paid is the smaller of the request and the limit; with the limit floored at
            // zero, it is never negative when the request is zero.
            Available_Loan = AsHelper.MinOf(WD_first_loan,Requested_Loan_Amount);
            Requested_Outstanding_Loans = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(UL_Product_Calculation_Rules_Map,"MinimumLoanFromMap"));
            // A loan below the product minimum is not raised to the minimum; it is cancelled.
            if(Available_Loan < Requested_Outstanding_Loans)
            {
                Available_Loan = Zero;
            }
            // Existing loans accrue interest before the new loan is added, then the total is
            // rounded. For example, 2000 * 1.05 + 1200 = 3300.
            Outstanding_Loans = AsHelper.ToDouble((object)AsHelper.Round(Outstanding_Loans*(1+(Loan_Interest_Rate))+Available_Loan,Convert.ToInt32(0)));
            if (Outstanding_Loans > Zero)
            {
                // Compares the accrued loans with the same net value used for the limit. The flag
                // is only set here and never cleared.
                if (Outstanding_Loans > (Monthly_Fund_Value+Cumulative_Guaranteed_Cash_Surrender_Value-Surrender_Charge))
                {
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey",TRUE);
                }
            }
            // Only the part of the loan above the non-negative ACB is taxable. For example, a loan
            // of 1200 with ACB 400 gives 800 taxable, and Loan_Impact is then 400.
            Taxable_Loan = Available_Loan-Max_of_Preliminary_ACB_and_Zero;
            Taxable_Loan = AsHelper.ToDouble((object)AsHelper.Round(AsHelper.MaxOf(Zero,Taxable_Loan), Convert.ToInt32(0)));
            Loan_Impact = Available_Loan-Taxable_Loan;
            Taxes_on_Loan = Zero;
            After_Tax_Loan = Zero;
            // Used for the cash mode, or when the request exceeded the limit, so tax is the plain
            // marginal rate on the taxable part. For example, 0.25 * 800 = 200 tax and 1000 after
            // tax.
            if(Prefunded_Loans_Type == Scheduled_Loan_Cash_Mode || Requested_Loan_Amount > WD_first_loan)
            {
                Taxes_on_Loan = AsHelper.ToDouble((object)AsHelper.Round(Marginal_Tax_Rate*Taxable_Loan,Convert.ToInt32(0)));
                After_Tax_Loan = Available_Loan-Taxes_on_Loan;
            }
            // When a WD_First request fits within the limit and a loan is paid, the after-tax
            // amount is fixed at the scheduled amount and tax is the gross-up difference. For
            // example, 1200 - 1000 = 200. If the minimum-loan check zeroed the loan, both stay
            // zero.
            if(Prefunded_Loans_Type == WD_First && Requested_Loan_Amount <= WD_first_loan && Available_Loan > Zero)
            {
                After_Tax_Loan = Scheduled_Loans_Amount;
                Taxes_on_Loan = AsHelper.ToDouble((object)AsHelper.Round(Available_Loan-After_Tax_Loan,Convert.ToInt32(0)));
            }

            // AvailableLoanKey receives the limit, not the loan paid; the loan paid is stored
            // under LoanKey.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AvailableLoanKey",WD_first_loan);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxLoanKey",Requested_Loan_Amount);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanKey",Available_Loan);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "OutstandingLoansKey",Outstanding_Loans);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableLoanKey",Taxable_Loan);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanImpactKey",Loan_Impact);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxLoanKey",After_Tax_Loan);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnLoanKey",Taxes_on_Loan);

            // Wraps the output arrays under "RenameKey" in a fresh dictionary and reads them back
            // into the ref parameter.
            dict_OutputArraysCollection = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(dict_OutputArraysCollection, "RenameKey",OutputArraysCollection);


            // Processing Return Object
            oOutputArraysCollection = (Dictionary<string, object>)(object)AsHelper.ItemAtIndex(dict_OutputArraysCollection,"RenameKey");

            return ScenarioDataCollection;
        }
    }
    
}
