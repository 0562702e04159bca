/*
 * Runs one illustration scenario by chaining four calculation stages and bundling what they
 * return. The investment-balance stage runs first on the caller's input, and its two marginal tax
 * rate arrays seed a new dictionary that is passed to the insurance stage. That same dictionary
 * object is then extended with investment-balance and insurance arrays for the
 * alternate-investment stage. It is extended again with arrays from all three for the strategy
 * stage, so each later stage sees every key added before it. The four result dictionaries, the
 * discount factor array, the solve-for trigger and a solved collateral loan amount come back
 * together in one dictionary keyed by string names.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    /// <summary>
    /// Holds no state between calls other than the helper field; each Execute call builds its own
    /// input and return dictionaries.
    /// </summary>
    public static class Function_StratIllustrationSpecifiedScenario
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call; all conversions, lookups and dictionary writes below go through it. If the kernel
        /// cannot supply an IAsHelper, the static initializer fails and every later use of the
        /// class throws a TypeInitializationException.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Needs StratIllustrationInputDataCollection to carry YearsToIllustrateKey and
        /// InputArraysCollectionKey, the latter holding a SolveForDataCollectionKey dictionary with
        /// SolveForTargetTriggerKey; the stage functions it calls may read further keys from it.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> StratIllustrationInputDataCollection, int IllustrationYearsLoopDuration)
        {
            double RkBig = AsHelper.ToDouble(999999999999L);

            int IntOne = AsHelper.ToInt(1);

            // RkOne is 0.0 and RkZero is 1.0; RkOne is the fill value for every pre-sized list
            // below and the default solved loan amount.
            double RkZero = AsHelper.ToDouble(1);

            double RkOne = AsHelper.ToDouble(0);

            int IntZero = AsHelper.ToInt(0);

            int IntNegOne = AsHelper.ToInt(-1);

            double RkNegOne = AsHelper.ToDouble(-1.0);

            string StringOneChecked = System.Convert.ToString("CHECKED");

            string StringOneUnchecked = System.Convert.ToString("UNCHECKED");

            bool BoolTrue = AsHelper.ToBool(true);

            bool BoolFalse = AsHelper.ToBool(false);

            string StringStrategy1 = System.Convert.ToString("01");

            string StringStrategyNone = System.Convert.ToString("00");

            // The only constant compared against the solve-for trigger: a trigger of 1 makes the
            // solved-amount block run.
            int TriggerAtEndingLiquidation = AsHelper.ToInt(1);

            int TriggerAtEndingEstate = AsHelper.ToInt(0);

            string StringSolveStrategyControlNA = System.Convert.ToString("NA");

            double TestOneFiveNine = AsHelper.ToDouble(3.141592);

            int IntTwo = AsHelper.ToInt(2);

            // Built up through the method and returned; it gets the four stage results, the
            // discount factor array, the trigger and the solve-for values.
            Dictionary<string, object> ReturnCollection = new Dictionary<string, object> { };
            Dictionary<string, object> InvestmentBalanceResultsCollection = new Dictionary<string, object> { };
            // Stage one needs only the caller's input, and its results feed every later stage, so
            // it has to run first.
            InvestmentBalanceResultsCollection = Function_StratIllustrationInvestmentBalance.Execute(illusCtx, StratIllustrationInputDataCollection);
            Dictionary<string, object> InsuranceInputDataCollection = new Dictionary<string, object> { };
            // Used as both capacity and element count for each pre-sized list; a negative year
            // count makes the List constructor throw ArgumentOutOfRangeException before any
            // lookup. With 30 years each list starts as 30 entries of 0.0.
            int YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
            List<double?> Insurance_MarginalTaxRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_MarginalTaxRateArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            // The variable is then pointed at the list returned by the lookup, so the list passed
            // on has whatever length the investment-balance stage produced. The cast throws
            // InvalidCastException if the stored value is not a List<double?>, and a null value
            // passes through as null.
            Insurance_MarginalTaxRateArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_MarginalTaxRateArrayKey"));
            // Both tax rate arrays reach the insurance stage under names without the
            // InvestmentBalance_ prefix.
            AsHelper.CollectionSetValue(InsuranceInputDataCollection, "MarginalTaxRateArrayKey", Insurance_MarginalTaxRateArray);
            List<double?> Insurance_MarginalTaxRateOnDividendIncomeArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_MarginalTaxRateOnDividendIncomeArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            // Same pattern for the dividend income tax rates, stored under
            // MarginalTaxRateOnDividendIncomeArrayKey.
            Insurance_MarginalTaxRateOnDividendIncomeArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_MarginalTaxRateOnDividendIncomeArrayKey"));
            AsHelper.CollectionSetValue(InsuranceInputDataCollection, "MarginalTaxRateOnDividendIncomeArrayKey", Insurance_MarginalTaxRateOnDividendIncomeArray);
            Dictionary<string, object> InsuranceResultsCollection = new Dictionary<string, object> { };
            // Stage two gets the caller's input plus the two tax rate arrays. Its results supply
            // the loan, withdrawal, income and cash value arrays used by the later stages.
            InsuranceResultsCollection = Function_StratIllustrationInsurance.Execute(illusCtx, StratIllustrationInputDataCollection, InsuranceInputDataCollection);
            // Not a copy: this is the same dictionary object handed to the insurance stage, so the
            // keys added below go into it as well, and it still carries the two tax rate arrays.
            Dictionary<string, object> AlternateInvestmentInputDataCollection = InsuranceInputDataCollection;
            // Re-read from the caller's input before this block; if the insurance stage changed
            // that entry, the new value sizes the lists below.
            YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
            List<double?> Alt_DiscountFactorArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Alt_DiscountFactorArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Alt_DiscountFactorArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_DiscountFactorArrayKey"));
            // Unlike the tax rates, these arrays keep their source key names, so the
            // alternate-investment stage reads them under the same keys the producing stage wrote.
            AsHelper.CollectionSetValue(AlternateInvestmentInputDataCollection, "InvestmentBalance_DiscountFactorArrayKey", Alt_DiscountFactorArray);
            List<double?> Alt_CummulativeCDACreditArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Alt_CummulativeCDACreditArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Alt_CummulativeCDACreditArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_CummulativeCDACreditOnInvestmentBalanceArrayKey"));
            AsHelper.CollectionSetValue(AlternateInvestmentInputDataCollection, "InvestmentBalance_CummulativeCDACreditOnInvestmentBalanceArrayKey", Alt_CummulativeCDACreditArray);
            List<double?> Alt_RefundOfRDTOHArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Alt_RefundOfRDTOHArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Alt_RefundOfRDTOHArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_CummulativeRDTOHRefundOnInvestmentBalanceArrayKey"));
            AsHelper.CollectionSetValue(AlternateInvestmentInputDataCollection, "InvestmentBalance_CummulativeRDTOHRefundOnInvestmentBalanceArrayKey", Alt_RefundOfRDTOHArray);
            List<double?> Alt_WithdrawalNetToShareholderArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Alt_WithdrawalNetToShareholderArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            // Key mapping to note: Alt_WithdrawalNetToShareholderArray carries the insurance
            // NetToShareholderOnWithdrawal array, while SeedMoney_FundingArray further down
            // carries the NetOnWithdrawal array.
            Alt_WithdrawalNetToShareholderArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_NetToShareholderOnWithdrawalFromInsuranceArrayKey"));
            AsHelper.CollectionSetValue(AlternateInvestmentInputDataCollection, "Insurance_NetToShareholderOnWithdrawalFromInsuranceArrayKey", Alt_WithdrawalNetToShareholderArray);
            List<double?> Alt_InvestableFundsLoanArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Alt_InvestableFundsLoanArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Alt_InvestableFundsLoanArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_AnnualLoanAmountFromInsuranceArrayKey"));
            AsHelper.CollectionSetValue(AlternateInvestmentInputDataCollection, "Insurance_AnnualLoanAmountFromInsuranceArrayKey", Alt_InvestableFundsLoanArray);
            List<double?> TaxableIncomeFromInvestableFundsArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); TaxableIncomeFromInvestableFundsArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            // The insurance stage's annual income array is forwarded under its own key; the local
            // name calls it taxable income from investable funds.
            TaxableIncomeFromInvestableFundsArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_AnnualIncomeToShareholderOnInsuranceArrayKey"));
            AsHelper.CollectionSetValue(AlternateInvestmentInputDataCollection, "Insurance_AnnualIncomeToShareholderOnInsuranceArrayKey", TaxableIncomeFromInvestableFundsArray);
            List<double?> SeedMoney_FundingArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); SeedMoney_FundingArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            SeedMoney_FundingArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_NetOnWithdrawalFromInsuranceArrayKey"));
            AsHelper.CollectionSetValue(AlternateInvestmentInputDataCollection, "Insurance_NetOnWithdrawalFromInsuranceArrayKey", SeedMoney_FundingArray);
            Dictionary<string, object> AlternateInvestmentResultsCollection = new Dictionary<string, object> { };
            // Stage three: by now its input holds nine arrays, two tax rate arrays, three
            // investment-balance arrays and four insurance arrays.
            AlternateInvestmentResultsCollection = Function_StratIllustrationAlternateInvestment.Execute(illusCtx, StratIllustrationInputDataCollection, AlternateInvestmentInputDataCollection);
            // Again the same dictionary object, now named for the strategy stage. It keeps the
            // nine arrays already added, and the entries below are added to it.
            Dictionary<string, object> StrategyInputDataCollection = InsuranceInputDataCollection;
            YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
            // Investment-balance outputs for the strategy stage: ending balance, ending balance at
            // liquidation, net, and net to beneficiaries, all under their source keys.
            List<double?> InvestmentBalance_EndingInvestmentBalanceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); InvestmentBalance_EndingInvestmentBalanceArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            InvestmentBalance_EndingInvestmentBalanceArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_EndingInvestmentBalanceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "InvestmentBalance_EndingInvestmentBalanceArrayKey", InvestmentBalance_EndingInvestmentBalanceArray);
            List<double?> Investment_EndingInvestmentBalanceAtLiquidationArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Investment_EndingInvestmentBalanceAtLiquidationArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Investment_EndingInvestmentBalanceAtLiquidationArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_EndingInvestmentBalanceAtLiquidationArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "InvestmentBalance_EndingInvestmentBalanceAtLiquidationArrayKey", Investment_EndingInvestmentBalanceAtLiquidationArray);
            List<double?> InvestmentBalance_NetOnInvestmentBalanceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); InvestmentBalance_NetOnInvestmentBalanceArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            InvestmentBalance_NetOnInvestmentBalanceArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_NetOnInvestmentBalanceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "InvestmentBalance_NetOnInvestmentBalanceArrayKey", InvestmentBalance_NetOnInvestmentBalanceArray);
            List<double?> InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArray = (List<double?>)(AsHelper.ItemAtIndex(InvestmentBalanceResultsCollection, "InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArrayKey", InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArray);
            // Insurance outputs for the strategy stage: cash value, net cash value at
            // cancellation, net to shareholder, net proceeds at death and net estate value.
            List<double?> Insurance_PolicyCashValueFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_PolicyCashValueFromInsuranceArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Insurance_PolicyCashValueFromInsuranceArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_PolicyCashValueFromInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_PolicyCashValueFromInsuranceArrayKey", Insurance_PolicyCashValueFromInsuranceArray);
            List<double?> Insurance_NetCashValueAtCancellationArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_NetCashValueAtCancellationArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            // The value comes from Insurance_NetCashValueAtCancellationInsuranceArrayKey and is
            // stored under that same key, not one matching the local name.
            Insurance_NetCashValueAtCancellationArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_NetCashValueAtCancellationInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_NetCashValueAtCancellationInsuranceArrayKey", Insurance_NetCashValueAtCancellationArray);
            List<double?> Insurance_NetToShareholderOnInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_NetToShareholderOnInsuranceArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Insurance_NetToShareholderOnInsuranceArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_NetToShareholderOnInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_NetToShareholderOnInsuranceArrayKey", Insurance_NetToShareholderOnInsuranceArray);
            List<double?> Insurance_NetProceedsAtDeathArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_NetProceedsAtDeathArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Insurance_NetProceedsAtDeathArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_NetProceedsAtDeathArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_NetProceedsAtDeathArrayKey", Insurance_NetProceedsAtDeathArray);
            List<double?> Insurance_NetEstateValueOnInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_NetEstateValueOnInsuranceArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Insurance_NetEstateValueOnInsuranceArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_NetEstateValueOnInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_NetEstateValueOnInsuranceArrayKey", Insurance_NetEstateValueOnInsuranceArray);
            List<double?> Insurance_InvestableFundsLoanArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_InvestableFundsLoanArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            // This key and the three insurance keys written after it were already set for the
            // alternate-investment stage; they are written again here from the same insurance
            // results.
            Insurance_InvestableFundsLoanArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_AnnualLoanAmountFromInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_AnnualLoanAmountFromInsuranceArrayKey", Insurance_InvestableFundsLoanArray);
            List<double?> Insurance_WithdrawalNetToShareholderArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_WithdrawalNetToShareholderArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Insurance_WithdrawalNetToShareholderArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_NetOnWithdrawalFromInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_NetOnWithdrawalFromInsuranceArrayKey", Insurance_WithdrawalNetToShareholderArray);
            List<double?> Insurance_NetToShareholderOnWithdrawalArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_NetToShareholderOnWithdrawalArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Insurance_NetToShareholderOnWithdrawalArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_NetToShareholderOnWithdrawalFromInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_NetToShareholderOnWithdrawalFromInsuranceArrayKey", Insurance_NetToShareholderOnWithdrawalArray);
            List<double?> Insurance_TaxableIncomeFromInvestableFundsArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Insurance_TaxableIncomeFromInvestableFundsArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Insurance_TaxableIncomeFromInvestableFundsArray = (List<double?>)(AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_AnnualIncomeToShareholderOnInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "Insurance_AnnualIncomeToShareholderOnInsuranceArrayKey", Insurance_TaxableIncomeFromInvestableFundsArray);
            List<double?> AI_DepositArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); AI_DepositArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            // Alternate-investment outputs follow. The net array is read from
            // AI_NetOnAIBalanceArrayKey, although the local is named for investable funds.
            AI_DepositArray = (List<double?>)(AsHelper.ItemAtIndex(AlternateInvestmentResultsCollection, "AI_DepositArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "AI_DepositArrayKey", AI_DepositArray);
            List<double?> Alt_EndingAIBalanceAtLiquidationArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Alt_EndingAIBalanceAtLiquidationArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Alt_EndingAIBalanceAtLiquidationArray = (List<double?>)(AsHelper.ItemAtIndex(AlternateInvestmentResultsCollection, "AI_EndingAIBalanceAtLiquidationArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "AI_EndingAIBalanceAtLiquidationArrayKey", Alt_EndingAIBalanceAtLiquidationArray);
            List<double?> AI_NetOnInvestableFundsArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); AI_NetOnInvestableFundsArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            AI_NetOnInvestableFundsArray = (List<double?>)(AsHelper.ItemAtIndex(AlternateInvestmentResultsCollection, "AI_NetOnAIBalanceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "AI_NetOnAIBalanceArrayKey", AI_NetOnInvestableFundsArray);
            List<double?> Alt_LeveredWDPlusIncomeFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey)); Alt_LeveredWDPlusIncomeFromInsuranceArray.AddRange(Enumerable.Repeat<double?>((RkOne), AsHelper.ToInt(YearsToIllustrateKey)));
            Alt_LeveredWDPlusIncomeFromInsuranceArray = (List<double?>)(AsHelper.ItemAtIndex(AlternateInvestmentResultsCollection, "AI_LeveredWDPlusIncomeFromInsuranceArrayKey"));
            AsHelper.CollectionSetValue(StrategyInputDataCollection, "AI_LeveredWDPlusIncomeFromInsuranceArrayKey", Alt_LeveredWDPlusIncomeFromInsuranceArray);
            Dictionary<string, object> StratIllustrationStrategyResultsCollection = new Dictionary<string, object> { };
            // Stage four runs last because it reads arrays from all three earlier stages through
            // the shared dictionary.
            StratIllustrationStrategyResultsCollection = Function_StratIllustrationStrategy.Execute(illusCtx, StratIllustrationInputDataCollection, StrategyInputDataCollection);
            // Each stage's full result dictionary is returned under its own key, so callers can
            // reach values that were not copied into the strategy input.
            AsHelper.CollectionSetValue(ReturnCollection, "AlternateInvestmentResultsCollectionKey", AlternateInvestmentResultsCollection);
            AsHelper.CollectionSetValue(ReturnCollection, "StrategyResultsCollectionKey", StratIllustrationStrategyResultsCollection);
            AsHelper.CollectionSetValue(ReturnCollection, "InsuranceResultsCollectionKey", InsuranceResultsCollection);
            AsHelper.CollectionSetValue(ReturnCollection, "InvestmentBalanceResultsCollectionKey", InvestmentBalanceResultsCollection);
            Dictionary<string, object> InputArraysCollection;
            // Nested lookup: the caller's input holds InputArraysCollectionKey, which holds the
            // solve-for settings. Either cast throws InvalidCastException if the stored value is
            // not a Dictionary<string, object>.
            InputArraysCollection = (Dictionary<string, object>)(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InputArraysCollectionKey"));
            Dictionary<string, object> SolveForDataCollection;
            SolveForDataCollection = (Dictionary<string, object>)(AsHelper.ItemAtIndex(InputArraysCollection, "SolveForDataCollectionKey"));
            // Example: a trigger of 1 equals TriggerAtEndingLiquidation and takes the branch
            // below; 0, -1 or any other value leaves the default.
            int SolveForTargetTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveForTargetTriggerKey"));
            // Written before the branch so the key is always present. It is a boxed double 0.0,
            // while the branch replaces it with a boxed int, so readers must accept either type.
            AsHelper.CollectionSetValue(ReturnCollection, "SolvedCollateralLoanAmountKey", RkOne);
            if (SolveForTargetTrigger == TriggerAtEndingLiquidation)
            {
                // Converted through AsHelper.ToInt, so the solved amount stored below is an int.
                int TrialAmount = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
                AsHelper.CollectionSetValue(ReturnCollection, "SolvedCollateralLoanAmountKey", TrialAmount);
                // FailedSolveFlagKey is written only in this branch; when the trigger is not 1 the
                // returned dictionary has no such key.
                bool FailedSolveFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "FailedSolveFlagKey"));
                AsHelper.CollectionSetValue(ReturnCollection, "FailedSolveFlagKey", FailedSolveFlag);
            }
            // The discount factor array taken from the investment-balance results is also placed
            // at the top level, beside the entry inside the InvestmentBalanceResultsCollectionKey
            // dictionary.
            AsHelper.CollectionSetValue(ReturnCollection, "InvestmentBalance_DiscountFactorArrayKey", Alt_DiscountFactorArray);
            // Returns the trigger as well, so callers can tell whether the solved amount and
            // failure flag came from the solve-for settings or the amount is the 0.0 default.
            AsHelper.CollectionSetValue(ReturnCollection, "SolveForTargetTriggerKey", SolveForTargetTrigger);
            return ReturnCollection;
        }

    }
}
