/*
 * Combines year-by-year investment, insurance and AI results from an earlier calculation into
 * strategy totals, internal-rate-of-return results, advantage series and a first crossover year
 * and age, and returns them in a new dictionary. Execute reads its sizes, starting balance and
 * ownership and strategy codes from the input collection, and takes every source series from the
 * previous-calculation collection. A single year loop fills seven strategy series. Each IRR block
 * then builds a cash-flow series from outlay minus insurance amounts and hands it, with the value
 * series, to Function_ULIllustrationCalcIRR. The ownership and strategy codes decide which IRRs,
 * the estate advantage and which crossover search run. The only state shared between calls is the
 * static AsHelper.
 */
using FendeVan.Engine.Library;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    public static class Function_StratIllustrationStrategy
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute; if resolution throws here, the runtime reports it as a
        /// TypeInitializationException on that first use.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>((Ninject.Syntax.IResolutionRoot)(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()), new Ninject.Parameters.IParameter[0]);

        /// <summary>
        /// Reads nothing from illusCtx itself except its Policy, for the effective issue age. It
        /// also passes illusCtx on to each IRR call. Neither input dictionary is written to; all
        /// results go into a dictionary created on each call.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> StratIllustrationInputDataCollection, Dictionary<string, object> StratPreviousCalculationCollection)
        {
            // The ownership and strategy codes are compared with string ==, so they must match
            // exactly, including the leading zero; an input of "3" would not match "03".
            string OwnershipTypeCorporateValue = Convert.ToString("03");
            string OwnershipTypeTrustValue = Convert.ToString("04");
            string StrategyTypeACMEStrategy = Convert.ToString("32");
            double MaxInsuranceEndingAgeValue = AsHelper.ToDouble(999999999999L);
            int OneIntErrorCorrectionValue = AsHelper.ToInt(1);
            double OneDoubleErrorCorrectionValue = AsHelper.ToDouble(1);
            double ZeroDoubleErrorCorrectionValue = AsHelper.ToDouble(0);
            int ZeroIntErrorCorrectionValue = AsHelper.ToInt(0);
            int NegativeOneIntErrorCorrectionValue = AsHelper.ToInt((-1));
            double NegativeOneDoubleErrorCorrectionValue = AsHelper.ToDouble((-1));
            string CheckedFormElementValue = Convert.ToString("CHECKED");
            string UncheckedFormElementValue = Convert.ToString("UNCHECKED");
            bool TrueBoolErrorCorrectionValue = AsHelper.ToBool(true);
            bool FalseBoolErrorCorrectionValue = AsHelper.ToBool(false);
            string AnnCreditPatternBeginningValue = Convert.ToString("01");
            string AnnCreditPatternEndingValue = Convert.ToString("00");
            int OneIntIndexingValue = AsHelper.ToInt(1);
            int ZeroIntIndexingValue = AsHelper.ToInt(0);
            string NAValue = Convert.ToString("NA");
            double PiValue = AsHelper.ToDouble(3.141592);
            int TwoIntIndexingValue = AsHelper.ToInt(2);
            // Every output key written at the end of Execute is set on this dictionary, which is
            // the method's return value.
            Dictionary<string, object> ReturnedOutputDataCollectionLocal = new Dictionary<string, object>();
            Dictionary<string, object> StratInputArraysCollection = new Dictionary<string, object>();
            // The input-arrays sub-collection is read and cast here but not consulted further in
            // this method.
            StratInputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InputArraysCollectionKey");
            // IllustrationLength sizes every strategy series created below, so it is the upper
            // bound on positions the year loop and the later fills can write.
            int IllustrationLength = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
            // The starting balance enters only the first year's outlay; later years use the
            // deposit alone.
            double InitialInvestmentBalanceValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InitialInvestmentBalanceKey"));
            // Read once and reused by every ownership and strategy check below; only the exact
            // trust or corporate code switches on its branches.
            string OwnershipTypeRetValue = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "OwnershipTypeKey"));
            string StrategyTypeRetValue = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "StrategyTypeKey"));
            List<double?> InvestmentBalance_EndingInvestmentBalanceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            InvestmentBalance_EndingInvestmentBalanceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            // The series used from here on is the list stored under this key in the
            // previous-calculation collection, and its length, not IllustrationLength, is what
            // later resizing and indexing see.
            InvestmentBalance_EndingInvestmentBalanceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "InvestmentBalance_EndingInvestmentBalanceArrayKey");
            List<double?> InvestmentBalance_EndingInvestmentBalanceAtLiquidationArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            InvestmentBalance_EndingInvestmentBalanceAtLiquidationArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            InvestmentBalance_EndingInvestmentBalanceAtLiquidationArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "InvestmentBalance_EndingInvestmentBalanceAtLiquidationArrayKey");
            List<double?> InvestmentBalance_NetOnInvestmentBalanceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            InvestmentBalance_NetOnInvestmentBalanceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            InvestmentBalance_NetOnInvestmentBalanceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "InvestmentBalance_NetOnInvestmentBalanceArrayKey");
            List<double?> InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArrayKey");
            List<double?> InvestmentBalance_DiscountFactorArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            InvestmentBalance_DiscountFactorArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            InvestmentBalance_DiscountFactorArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "InvestmentBalance_DiscountFactorArrayKey");
            List<double?> Insurance_PolicyCashValueFromInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_PolicyCashValueFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_PolicyCashValueFromInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_PolicyCashValueFromInsuranceArrayKey");
            List<double?> Insurance_NetCashValueAtCancellationInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_NetCashValueAtCancellationInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_NetCashValueAtCancellationInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_NetCashValueAtCancellationInsuranceArrayKey");
            List<double?> Insurance_NetToShareholderOnInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_NetToShareholderOnInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_NetToShareholderOnInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_NetToShareholderOnInsuranceArrayKey");
            List<double?> Insurance_NetProceedsAtDeathArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_NetProceedsAtDeathArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_NetProceedsAtDeathArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_NetProceedsAtDeathArrayKey");
            List<double?> Insurance_NetEstateValueOnInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_NetEstateValueOnInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_NetEstateValueOnInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_NetEstateValueOnInsuranceArrayKey");
            List<double?> Insurance_AnnualLoanAmountFromInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_AnnualLoanAmountFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_AnnualLoanAmountFromInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_AnnualLoanAmountFromInsuranceArrayKey");
            List<double?> Insurance_NetOnWithdrawalFromInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_NetOnWithdrawalFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_NetOnWithdrawalFromInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_NetOnWithdrawalFromInsuranceArrayKey");
            List<double?> Insurance_NetToShareholderOnWithdrawalFromInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_NetToShareholderOnWithdrawalFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_NetToShareholderOnWithdrawalFromInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_NetToShareholderOnWithdrawalFromInsuranceArrayKey");
            List<double?> Insurance_AnnualIncomeToShareholderOnInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Insurance_AnnualIncomeToShareholderOnInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            Insurance_AnnualIncomeToShareholderOnInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "Insurance_AnnualIncomeToShareholderOnInsuranceArrayKey");
            List<double?> AI_DepositArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            AI_DepositArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            AI_DepositArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "AI_DepositArrayKey");
            List<double?> AI_EndingAIBalanceAtLiquidationArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            AI_EndingAIBalanceAtLiquidationArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            AI_EndingAIBalanceAtLiquidationArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "AI_EndingAIBalanceAtLiquidationArrayKey");
            List<double?> AI_NetOnAIBalanceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            AI_NetOnAIBalanceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            AI_NetOnAIBalanceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "AI_NetOnAIBalanceArrayKey");
            List<double?> AI_LeveredWDPlusIncomeFromInsuranceArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            AI_LeveredWDPlusIncomeFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            AI_LeveredWDPlusIncomeFromInsuranceArray = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "AI_LeveredWDPlusIncomeFromInsuranceArrayKey");
            // The seven strategy series are created at IllustrationLength entries of zero, and any
            // year the loop below does not reach keeps that zero in the output.
            List<double?> Strategy_OutlayArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_OutlayArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            List<double?> Strategy_TotalStrategyValueArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_TotalStrategyValueArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            List<double?> Strategy_NetStrategyValueAtLiquidationArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_NetStrategyValueAtLiquidationArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            List<double?> Strategy_NetToShareholderArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_NetToShareholderArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            List<double?> Strategy_NetStrategyValueAtDeathArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_NetStrategyValueAtDeathArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            List<double?> Strategy_NetStrategyValueAtDeathToBeneficiariesArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_NetStrategyValueAtDeathToBeneficiariesArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            List<double?> Strategy_NetEstateValueArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_NetEstateValueArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            // The loop count comes from a separate key and is not clamped to IllustrationLength;
            // if it is larger, the List indexer assignments at the end of the loop throw
            // ArgumentOutOfRangeException.
            int IllustrationLoopLength = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "IllustrationYearsLoopDurationKey"));
            for (int YearsLoopIndex = 0; YearsLoopIndex < IllustrationLoopLength; YearsLoopIndex++)
            {
                int iterationCounter = YearsLoopIndex;
                // Each year reads the same index from every source series, so the
                // previous-calculation lists are expected to be aligned by year and at least as
                // long as the loop count.
                double Investment_EndingInvestmentBalanceForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(InvestmentBalance_EndingInvestmentBalanceArray, iterationCounter));
                double Investment_EndingInvestmentBalanceAtLiquidationForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(InvestmentBalance_EndingInvestmentBalanceAtLiquidationArray, iterationCounter));
                double Investment_NetOnInvestmentBalanceForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(InvestmentBalance_NetOnInvestmentBalanceArray, iterationCounter));
                double Investment_NetToBeneficiariesOnInvestmentBalanceForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArray, iterationCounter));
                double InvestmentBalance_DiscountFactorForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(InvestmentBalance_DiscountFactorArray, iterationCounter));
                double Insurance_PolicyCashValueFromInsuranceForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(Insurance_PolicyCashValueFromInsuranceArray, iterationCounter));
                double Insurance_NetCashValueAtCancellationInsuranceForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(Insurance_NetCashValueAtCancellationInsuranceArray, iterationCounter));
                double Insurance_NetToShareholderOnInsuranceForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(Insurance_NetToShareholderOnInsuranceArray, iterationCounter));
                double Insurance_NetProceedsAtDeathForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(Insurance_NetProceedsAtDeathArray, iterationCounter));
                double Insurance_NetEstateValueOnInsuranceForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(Insurance_NetEstateValueOnInsuranceArray, iterationCounter));
                double AI_DepositForYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(AI_DepositArray, iterationCounter));
                // First-year outlay is the starting balance plus the deposit scaled by the
                // discount factor. For example, a starting balance of 100000, a deposit of 5000
                // and a factor of 0.8 give 104000.
                double Strategy_OutlayForYear = InitialInvestmentBalanceValue + AI_DepositForYear * InvestmentBalance_DiscountFactorForYear;
                // Applies from the second year, index 1, onward. The starting balance is dropped,
                // so with the same deposit and factor that year's outlay is 4000.
                if (!(iterationCounter < OneIntIndexingValue))
                {
                    Strategy_OutlayForYear = AI_DepositForYear * InvestmentBalance_DiscountFactorForYear;
                }
                // The gross strategy value adds the investment ending balance to the policy cash
                // value, for example 60000 + 45000 = 105000.
                double Strategy_TotalStrategyValueForYear = Investment_EndingInvestmentBalanceForYear + Insurance_PolicyCashValueFromInsuranceForYear;
                // The value at liquidation uses the after-liquidation investment balance and the
                // net cash value on cancelling the policy, not the gross figures used just above.
                double Strategy_NetStrategyValueAtLiquidationForYear = Investment_EndingInvestmentBalanceAtLiquidationForYear + Insurance_NetCashValueAtCancellationInsuranceForYear;
                // The shareholder amount pairs the net-on-investment figure with the insurance
                // amount net to the shareholder. Its IRR is computed only for the corporate code.
                double Strategy_NetToShareholderForYear = Investment_NetOnInvestmentBalanceForYear + Insurance_NetToShareholderOnInsuranceForYear;
                // The value at death reuses the investment balance at liquidation and adds the net
                // insurance proceeds at death, for example 58000 + 400000 = 458000.
                double Strategy_NetStrategyValueAtDeathForYear = Investment_EndingInvestmentBalanceAtLiquidationForYear + Insurance_NetProceedsAtDeathForYear;
                // Stays zero unless the next condition holds, so for every other ownership or
                // strategy code this series is all zeros.
                double Strategy_NetStrategyValueAtDeathToBeneficiariesForYear = AsHelper.ToDouble(0);
                // Requires both the trust ownership code and this particular strategy code; either
                // one alone leaves the beneficiaries value at zero.
                if (OwnershipTypeRetValue == OwnershipTypeTrustValue && StrategyTypeRetValue == StrategyTypeACMEStrategy)
                {
                    Strategy_NetStrategyValueAtDeathToBeneficiariesForYear = Investment_NetToBeneficiariesOnInvestmentBalanceForYear + Insurance_NetProceedsAtDeathForYear;
                }
                // Net estate value adds the same net-on-investment figure used for the shareholder
                // amount to the insurance net estate value. It feeds the estate IRR, the estate
                // advantage and the corporate crossover search.
                double Strategy_NetEstateValueForYear = Investment_NetOnInvestmentBalanceForYear + Insurance_NetEstateValueOnInsuranceForYear;
                // These writes use the List indexer, so they only succeed for indices below
                // IllustrationLength, the size each series was created with.
                Strategy_OutlayArray[iterationCounter] = new double?(Strategy_OutlayForYear);
                Strategy_TotalStrategyValueArray[iterationCounter] = new double?(Strategy_TotalStrategyValueForYear);
                Strategy_NetStrategyValueAtLiquidationArray[iterationCounter] = new double?(Strategy_NetStrategyValueAtLiquidationForYear);
                Strategy_NetToShareholderArray[iterationCounter] = new double?(Strategy_NetToShareholderForYear);
                Strategy_NetStrategyValueAtDeathArray[iterationCounter] = new double?(Strategy_NetStrategyValueAtDeathForYear);
                Strategy_NetStrategyValueAtDeathToBeneficiariesArray[iterationCounter] = new double?(Strategy_NetStrategyValueAtDeathToBeneficiariesForYear);
                Strategy_NetEstateValueArray[iterationCounter] = new double?(Strategy_NetEstateValueForYear);
            }
            // Created with zero entries and passed by ref to the IRR call; whatever that argument
            // holds afterwards is what is stored under the matching output key.
            List<double?> Strategy_IRROnNetStrategyValueAtLiquidationArrayCalculated = new List<double?>(AsHelper.ToInt(ZeroIntErrorCorrectionValue));
            Strategy_IRROnNetStrategyValueAtLiquidationArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(ZeroIntErrorCorrectionValue)));
            // Taken after the year loop, so it equals IllustrationLength whatever the loop count
            // was, and it is what the IRR call receives as the series length.
            int Strategy_NetStrategyValueAtLiquidationArrayLength = Strategy_NetStrategyValueAtLiquidationArray.Count;
            List<double?> Strategy_NetStrategyValueAtLiquidationArrayCalculated = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_NetStrategyValueAtLiquidationArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            // The cash-flow list is resized to whatever GetMinLength reports for outlay, net
            // withdrawal and annual loan amount. The loop below then indexes all three lists up to
            // that count, so each must be at least that long.
            AsHelper.Resize(ref Strategy_NetStrategyValueAtLiquidationArrayCalculated, AsHelper.GetMinLength(new System.Collections.IList[] { Strategy_OutlayArray, Insurance_NetOnWithdrawalFromInsuranceArray, Insurance_AnnualLoanAmountFromInsuranceArray }));
            for (int iterationCounter = 0; iterationCounter < Strategy_NetStrategyValueAtLiquidationArrayCalculated.Count; iterationCounter++)
            {
                // Each year's cash flow is the outlay less the net withdrawal less the annual loan
                // amount; for example 4000 − 1500 − 500 = 2000. Value throws
                // InvalidOperationException if any of these entries is null.
                Strategy_NetStrategyValueAtLiquidationArrayCalculated[iterationCounter] = new double?(Strategy_OutlayArray[iterationCounter].Value - Insurance_NetOnWithdrawalFromInsuranceArray[iterationCounter].Value - Insurance_AnnualLoanAmountFromInsuranceArray[iterationCounter].Value);
            }
            // Receives the liquidation value series and the cash flows just built. The double it
            // returns is kept in a local and not stored; the output takes the ref list.
            double IRROnNetStrategyValueAtLiquidationVar = Function.Illustration_ACME_Strategies.Function_ULIllustrationCalcIRR.Execute(illusCtx, Strategy_NetStrategyValueAtLiquidationArrayLength, Strategy_NetStrategyValueAtLiquidationArray, Strategy_NetStrategyValueAtLiquidationArrayCalculated, ref Strategy_IRROnNetStrategyValueAtLiquidationArrayCalculated);
            List<double?> Strategy_IRROnNetToShareholderArrayCalculated = new List<double?>(AsHelper.ToInt(ZeroIntErrorCorrectionValue));
            Strategy_IRROnNetToShareholderArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(ZeroIntErrorCorrectionValue)));
            // The shareholder IRR runs only for the corporate code. Otherwise its output stays the
            // empty list created just above.
            if (OwnershipTypeRetValue == OwnershipTypeCorporateValue)
            {
                int Strategy_NetToShareholderArrayLength = Strategy_NetToShareholderArray.Count;
                List<double?> Strategy_NetToShareholderArrayCalculated = new List<double?>(AsHelper.ToInt(IllustrationLength));
                Strategy_NetToShareholderArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
                // The shareholder cash flows use a different pair of insurance series from the
                // liquidation flows: withdrawal net to the shareholder and annual income to the
                // shareholder.
                AsHelper.Resize(ref Strategy_NetToShareholderArrayCalculated, AsHelper.GetMinLength(new System.Collections.IList[] { Strategy_OutlayArray, Insurance_NetToShareholderOnWithdrawalFromInsuranceArray, Insurance_AnnualIncomeToShareholderOnInsuranceArray }));
                for (int iterationCounter = 0; iterationCounter < Strategy_NetToShareholderArrayCalculated.Count; iterationCounter++)
                {
                    // For example, an outlay of 4000 less 1200 net to the shareholder on
                    // withdrawal and 300 of annual income gives a cash flow of 2700.
                    Strategy_NetToShareholderArrayCalculated[iterationCounter] = new double?(Strategy_OutlayArray[iterationCounter].Value - Insurance_NetToShareholderOnWithdrawalFromInsuranceArray[iterationCounter].Value - Insurance_AnnualIncomeToShareholderOnInsuranceArray[iterationCounter].Value);
                }
                // Pairs the shareholder value series with the shareholder cash flows. Only the ref
                // list reaches the output.
                double IRROnNetToShareholderVar = Function.Illustration_ACME_Strategies.Function_ULIllustrationCalcIRR.Execute(illusCtx, Strategy_NetToShareholderArrayLength, Strategy_NetToShareholderArray, Strategy_NetToShareholderArrayCalculated, ref Strategy_IRROnNetToShareholderArrayCalculated);
            }
            // The death IRR runs for every ownership type, unlike the shareholder, beneficiaries
            // and estate IRRs.
            List<double?> Strategy_IRROnNetStrategyValueAtDeathArrayCalculated = new List<double?>(AsHelper.ToInt(ZeroIntErrorCorrectionValue));
            Strategy_IRROnNetStrategyValueAtDeathArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(ZeroIntErrorCorrectionValue)));
            int Strategy_NetStrategyValueAtDeathArrayLength = Strategy_NetStrategyValueAtDeathArray.Count;
            List<double?> Strategy_NetStrategyValueAtDeathArrayCalculated = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_NetStrategyValueAtDeathArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            // The death cash flows are built from the same three series and the same formula as
            // the liquidation flows, so both IRRs are fed identical cash flows and differ only in
            // the value series.
            AsHelper.Resize(ref Strategy_NetStrategyValueAtDeathArrayCalculated, AsHelper.GetMinLength(new System.Collections.IList[] { Strategy_OutlayArray, Insurance_NetOnWithdrawalFromInsuranceArray, Insurance_AnnualLoanAmountFromInsuranceArray }));
            for (int iterationCounter = 0; iterationCounter < Strategy_NetStrategyValueAtDeathArrayCalculated.Count; iterationCounter++)
            {
                Strategy_NetStrategyValueAtDeathArrayCalculated[iterationCounter] = new double?(Strategy_OutlayArray[iterationCounter].Value - Insurance_NetOnWithdrawalFromInsuranceArray[iterationCounter].Value - Insurance_AnnualLoanAmountFromInsuranceArray[iterationCounter].Value);
            }
            // Pairs the value-at-death series with those cash flows. Only the ref list reaches the
            // output.
            double IRROnNetStrategyValueAtDeathVar = Function.Illustration_ACME_Strategies.Function_ULIllustrationCalcIRR.Execute(illusCtx, Strategy_NetStrategyValueAtDeathArrayLength, Strategy_NetStrategyValueAtDeathArray, Strategy_NetStrategyValueAtDeathArrayCalculated, ref Strategy_IRROnNetStrategyValueAtDeathArrayCalculated);
            List<double?> Strategy_IRROnNetStrategyValueAtDeathToBeneficiariesArrayCalculated = new List<double?>(AsHelper.ToInt(ZeroIntErrorCorrectionValue));
            Strategy_IRROnNetStrategyValueAtDeathToBeneficiariesArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(ZeroIntErrorCorrectionValue)));
            // This is the same trust-plus-strategy condition that filled the beneficiaries series
            // in the year loop, so this IRR is only computed when that series can be nonzero.
            if (OwnershipTypeRetValue == OwnershipTypeTrustValue && StrategyTypeRetValue == StrategyTypeACMEStrategy)
            {
                int Strategy_NetStrategyValueAtDeathToBeneficiariesArrayLength = Strategy_NetStrategyValueAtDeathToBeneficiariesArray.Count;
                List<double?> Strategy_NetStrategyValueAtDeathToBeneficiariesArrayCalculated = new List<double?>(AsHelper.ToInt(IllustrationLength));
                Strategy_NetStrategyValueAtDeathToBeneficiariesArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
                // Uses the liquidation-style cash flows (net withdrawal and loan amount), not the
                // shareholder series.
                AsHelper.Resize(ref Strategy_NetStrategyValueAtDeathToBeneficiariesArrayCalculated, AsHelper.GetMinLength(new System.Collections.IList[] { Strategy_OutlayArray, Insurance_NetOnWithdrawalFromInsuranceArray, Insurance_AnnualLoanAmountFromInsuranceArray }));
                for (int iterationCounter = 0; iterationCounter < Strategy_NetStrategyValueAtDeathToBeneficiariesArrayCalculated.Count; iterationCounter++)
                {
                    Strategy_NetStrategyValueAtDeathToBeneficiariesArrayCalculated[iterationCounter] = new double?(Strategy_OutlayArray[iterationCounter].Value - Insurance_NetOnWithdrawalFromInsuranceArray[iterationCounter].Value - Insurance_AnnualLoanAmountFromInsuranceArray[iterationCounter].Value);
                }
                // Pairs the beneficiaries value series with those cash flows. Only the ref list
                // reaches the output.
                double IRROnNetStrategyValueAtDeathToBeneficiariesVar = Function.Illustration_ACME_Strategies.Function_ULIllustrationCalcIRR.Execute(illusCtx, Strategy_NetStrategyValueAtDeathToBeneficiariesArrayLength, Strategy_NetStrategyValueAtDeathToBeneficiariesArray, Strategy_NetStrategyValueAtDeathToBeneficiariesArrayCalculated, ref Strategy_IRROnNetStrategyValueAtDeathToBeneficiariesArrayCalculated);
            }
            List<double?> Strategy_IRROnNetEstateValueArrayCalculated = new List<double?>(AsHelper.ToInt(ZeroIntErrorCorrectionValue));
            Strategy_IRROnNetEstateValueArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(ZeroIntErrorCorrectionValue)));
            // The estate IRR is corporate-only, like the shareholder IRR, and reuses the
            // shareholder cash-flow formula.
            if (OwnershipTypeRetValue == OwnershipTypeCorporateValue)
            {
                int Strategy_NetEstateValueArrayLength = Strategy_NetEstateValueArray.Count;
                List<double?> Strategy_NetEstateValueArrayCalculated = new List<double?>(AsHelper.ToInt(IllustrationLength));
                Strategy_NetEstateValueArrayCalculated.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
                // Sized from the same three series as the shareholder cash flows, so the two
                // calculated lists hold the same values and differ only in the value series passed
                // with them.
                AsHelper.Resize(ref Strategy_NetEstateValueArrayCalculated, AsHelper.GetMinLength(new System.Collections.IList[] { Strategy_OutlayArray, Insurance_NetToShareholderOnWithdrawalFromInsuranceArray, Insurance_AnnualIncomeToShareholderOnInsuranceArray }));
                for (int iterationCounter = 0; iterationCounter < Strategy_NetEstateValueArrayCalculated.Count; iterationCounter++)
                {
                    Strategy_NetEstateValueArrayCalculated[iterationCounter] = new double?(Strategy_OutlayArray[iterationCounter].Value - Insurance_NetToShareholderOnWithdrawalFromInsuranceArray[iterationCounter].Value - Insurance_AnnualIncomeToShareholderOnInsuranceArray[iterationCounter].Value);
                }
                // Pairs the net estate value series with those cash flows. Only the ref list
                // reaches the output.
                double IRROnNetEstateValueVar = Function.Illustration_ACME_Strategies.Function_ULIllustrationCalcIRR.Execute(illusCtx, Strategy_NetEstateValueArrayLength, Strategy_NetEstateValueArray, Strategy_NetEstateValueArrayCalculated, ref Strategy_IRROnNetEstateValueArrayCalculated);
            }
            // Computed for every ownership type. Positions past the resized count keep no entries,
            // because Resize sets the list's length to the count GetMinLength reports.
            List<double?> Strategy_StrategyAdvantageAtDeathArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_StrategyAdvantageAtDeathArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            // The two series compared are the strategy value at death and the AI ending balance at
            // liquidation, so both must cover the count GetMinLength reports.
            AsHelper.Resize(ref Strategy_StrategyAdvantageAtDeathArray, AsHelper.GetMinLength(new System.Collections.IList[] { Strategy_NetStrategyValueAtDeathArray, AI_EndingAIBalanceAtLiquidationArray }));
            for (int iterationCounter = 0; iterationCounter < Strategy_StrategyAdvantageAtDeathArray.Count; iterationCounter++)
            {
                // The advantage is the strategy value at death less MaxOf of zero and the AI
                // balance. For example, 458000 at death against an AI balance of 380000 gives
                // 78000.
                Strategy_StrategyAdvantageAtDeathArray[iterationCounter] = new double?(Strategy_NetStrategyValueAtDeathArray[iterationCounter].Value - AsHelper.MaxOf(ZeroDoubleErrorCorrectionValue, AI_EndingAIBalanceAtLiquidationArray[iterationCounter].Value));
            }
            // Stays a list of IllustrationLength zeros unless the ownership code is corporate.
            List<double?> Strategy_StrategyAdvantageToEstateArray = new List<double?>(AsHelper.ToInt(IllustrationLength));
            Strategy_StrategyAdvantageToEstateArray.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDoubleErrorCorrectionValue), AsHelper.ToInt(IllustrationLength)));
            if (OwnershipTypeRetValue == OwnershipTypeCorporateValue)
            {
                // Compares net estate value with the AI net balance, the same pair used by the
                // corporate crossover search below.
                AsHelper.Resize(ref Strategy_StrategyAdvantageToEstateArray, AsHelper.GetMinLength(new System.Collections.IList[] { Strategy_NetEstateValueArray, AI_NetOnAIBalanceArray }));
                for (int iterationCounter = 0; iterationCounter < Strategy_StrategyAdvantageToEstateArray.Count; iterationCounter++)
                {
                    // For example, a net estate value of 300000 against an AI net balance of
                    // 320000 gives −20000; a negative entry marks a year where the AI side is
                    // larger.
                    Strategy_StrategyAdvantageToEstateArray[iterationCounter] = new double?(Strategy_NetEstateValueArray[iterationCounter].Value - AsHelper.MaxOf(ZeroDoubleErrorCorrectionValue, AI_NetOnAIBalanceArray[iterationCounter].Value));
                }
            }
            // The crossover year stays zero when no crossover is found or when the ownership code
            // is neither trust nor corporate; the check flag stays false in those cases.
            int InvestmentVsStrategyCurrentAge = ZeroIntErrorCorrectionValue;
            int InvestmentVsStrategyCurrentYear = ZeroIntErrorCorrectionValue;
            bool InvestmentVsStrategyCheck = FalseBoolErrorCorrectionValue;
            // Declared outside both search loops so that, after a break, it still holds the index
            // of the first year where the AI side was larger.
            int InvestmentVsStrategyIndex = 0;
            // The trust and corporate codes differ, so at most one of the two crossover searches
            // runs for a given input.
            if (OwnershipTypeRetValue == OwnershipTypeTrustValue)
            {
                int Strategy_NetStrategyValueAtDeathArrayCount = Strategy_NetStrategyValueAtDeathArray.Count;
                // The loop bound is the strategy series count (IllustrationLength). The AI series
                // is read through ItemAtIndex at the same index, so it is expected to be at least
                // as long.
                for (int RepeatLoopIndex = 0; RepeatLoopIndex < Strategy_NetStrategyValueAtDeathArrayCount; RepeatLoopIndex++)
                {
                    InvestmentVsStrategyIndex = RepeatLoopIndex;
                    double Strategy_NetStrategyValueAtDeathArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex(Strategy_NetStrategyValueAtDeathArray, InvestmentVsStrategyIndex));
                    double AI_EndingAIBalanceAtLiquidationArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex(AI_EndingAIBalanceAtLiquidationArray, InvestmentVsStrategyIndex));
                    // Strictly greater: a year where the AI balance equals the strategy value at
                    // death does not count as a crossover.
                    if (AI_EndingAIBalanceAtLiquidationArrayItem > Strategy_NetStrategyValueAtDeathArrayItem)
                    {
                        InvestmentVsStrategyCheck = TrueBoolErrorCorrectionValue;
                        // Stops at the first crossing, so later years are not examined and the
                        // index kept is the earliest one.
                        break;
                    }
                }
                if (InvestmentVsStrategyCheck == TrueBoolErrorCorrectionValue)
                {
                    // Converts the zero-based index to a one-based year. For example, a first
                    // crossing at index 9 gives year 10.
                    InvestmentVsStrategyCurrentYear = InvestmentVsStrategyIndex + OneIntIndexingValue;
                }
            }
            // For the corporate code, the search compares the AI net balance with net estate value
            // instead of the values at death used for trust.
            if (OwnershipTypeRetValue == OwnershipTypeCorporateValue)
            {
                int Strategy_NetEstateValueArrayCount = Strategy_NetEstateValueArray.Count;
                for (int RepeatLoopIndex = 0; RepeatLoopIndex < Strategy_NetEstateValueArrayCount; RepeatLoopIndex++)
                {
                    InvestmentVsStrategyIndex = RepeatLoopIndex;
                    double Strategy_NetEstateValueArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex(Strategy_NetEstateValueArray, InvestmentVsStrategyIndex));
                    double AI_NetOnAIBalanceArrayItem = AsHelper.ToDouble(AsHelper.ItemAtIndex(AI_NetOnAIBalanceArray, InvestmentVsStrategyIndex));
                    // Also strict, and also stops at the first year the AI side is larger.
                    if (AI_NetOnAIBalanceArrayItem > Strategy_NetEstateValueArrayItem)
                    {
                        InvestmentVsStrategyCheck = TrueBoolErrorCorrectionValue;
                        break;
                    }
                }
                if (InvestmentVsStrategyCheck == TrueBoolErrorCorrectionValue)
                {
                    // Same conversion as the trust branch: index plus one gives the illustration
                    // year.
                    InvestmentVsStrategyCurrentYear = InvestmentVsStrategyIndex + OneIntIndexingValue;
                }
            }
            // The policy tool is resolved from the Ninject kernel on each call, and the effective
            // issue age is read from illusCtx.Policy through it.
            int EffectiveIssueAgeValue = AsHelper.ToInt(Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>((Ninject.Syntax.IResolutionRoot)(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()), new Ninject.Parameters.IParameter[0]).GetPolicyField(illusCtx.Policy, "EffIssueAge"));
            // The age is the issue age plus the year, less one. For example, an issue age of 45
            // with a crossover in year 10 gives 54. With no crossover the year is 0, so the age
            // stored is 44.
            InvestmentVsStrategyCurrentAge = EffectiveIssueAgeValue + InvestmentVsStrategyCurrentYear - OneIntIndexingValue;
            // The year, age and flag are stored whatever the ownership type, so callers always
            // find these three keys.
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "InvestmentVsStrategyYearKey", InvestmentVsStrategyCurrentYear);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "InvestmentVsStrategyAgeKey", InvestmentVsStrategyCurrentAge);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "InvestmentVsStrategyCheckKey", InvestmentVsStrategyCheck);
            // The strategy series stored here have IllustrationLength entries. Entries for years
            // the loop did not reach stay at zero.
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_TotalStrategyValueArrayKey", Strategy_TotalStrategyValueArray);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_NetStrategyValueAtLiquidationArrayKey", Strategy_NetStrategyValueAtLiquidationArray);
            // The IRR entries hold what the ref argument held after its call. For branches that
            // did not run, they hold the empty list created before the branch.
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_IRROnNetStrategyValueAtLiquidationArrayKey", Strategy_IRROnNetStrategyValueAtLiquidationArrayCalculated);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_NetToShareholderArrayKey", Strategy_NetToShareholderArray);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_IRROnNetToShareholderArrayKey", Strategy_IRROnNetToShareholderArrayCalculated);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_NetStrategyValueAtDeathArrayKey", Strategy_NetStrategyValueAtDeathArray);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_IRROnNetStrategyValueAtDeathArrayKey", Strategy_IRROnNetStrategyValueAtDeathArrayCalculated);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_NetStrategyValueAtDeathToBeneficiariesArrayKey", Strategy_NetStrategyValueAtDeathToBeneficiariesArray);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_IRROnNetStrategyValueAtDeathToBeneficiariesArrayKey", Strategy_IRROnNetStrategyValueAtDeathToBeneficiariesArrayCalculated);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_NetEstateValueArrayKey", Strategy_NetEstateValueArray);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_IRROnNetEstateValueArrayKey", Strategy_IRROnNetEstateValueArrayCalculated);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_StrategyAdvantageAtDeathArrayKey", Strategy_StrategyAdvantageAtDeathArray);
            AsHelper.CollectionSetValue(ReturnedOutputDataCollectionLocal, "Strategy_StrategyAdvantageToEstateArrayKey", Strategy_StrategyAdvantageToEstateArray);
            // Returns only the keys set above. The input and previous-calculation collections are
            // not merged into the result.
            return ReturnedOutputDataCollectionLocal;
        }
    }
}
