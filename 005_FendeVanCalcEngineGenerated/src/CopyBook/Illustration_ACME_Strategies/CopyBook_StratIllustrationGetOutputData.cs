/*
 * Collects the results of a strategy illustration run from the nested dictionaries in
 * genCtx.StratIllustrationOutputArraysCollection and copies them into the generated context's
 * OUTPUT_ fields, formatting each group differently on the way. Process runs the numeric constants
 * copybook and gives each output list field an initial list. It then reads the investment balance,
 * insurance, alternative investment and strategy sub-collections in that order. Alternative
 * investment lists are clamped and rounded element by element, and three of their IRR lists get
 * text copies marked "N/A" where the ending balance is zero. Finally it turns result flags into
 * validation codes and publishes the message ID list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;


using FendeVan.Engine.Library.Interface;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_Strategies
{
    /// <summary>
    /// Copybook step with no fields of its own. Everything it reads and writes lives on the
    /// GeneratedContext passed to Process, so it holds no state between calls.
    /// </summary>
    public class CopyBook_StratIllustrationGetOutputData : FendeVan.Engine.Library.Interface.ICopybook
    {

        /// <summary>
        /// Requires genCtx.StratIllustrationOutputArraysCollection to be filled beforehand with
        /// every key read below, including the four nested Dictionary&lt;string, object&gt; result
        /// collections. A stored object of a different type makes its cast through object throw
        /// InvalidCastException. illusCtx is not read here directly; it is only handed to the
        /// constants copybook and to the validation function.
        /// </summary>
        public void Process(IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_ACME_Strategies.GeneratedContext genCtx)
        {
            // The key lookups, type conversions, rounding, clamping, resizing and collection
            // writes below all go through this helper. How missing keys, short lists or null
            // values behave in those calls is decided there, not in this method.
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // Runs before any of the comparisons below that read genCtx.ZERO_DECIMAL,
            // ZERO_INTEGER, TRUE and TRIGGERED. This method never assigns those fields itself, so
            // calling it later would leave those comparisons reading whatever the context held
            // before.
            new CopyBook_GlobalConstants_Numeric().Process(illusCtx, genCtx);
            // Each OUTPUT_ list field first gets a new list whose capacity comes from ai.ToInt(0).
            // The AddRange on the next line fills it with that many zero entries. The same
            // two-line pattern repeats for every list field down to the investment balance test
            // array.
            genCtx.OUTPUT_Age = new System.Collections.Generic.List<Nullable<int>>(ai.ToInt(0));
            // Enumerable.Repeat produces the count given by ai.ToInt(0), so the list's initial
            // length matches the capacity passed to the constructor just above.
            genCtx.OUTPUT_Age.AddRange(System.Linq.Enumerable.Repeat<Nullable<int>>(new System.Nullable<int>(0), ai.ToInt(0)));
            // The field is then pointed at the List<int?> stored under AttainedAgeYearlyArrayKey
            // in the top-level collection. A null stored value passes the cast and leaves the
            // field null. The cast itself makes no copy of the list.
            genCtx.OUTPUT_Age = (System.Collections.Generic.List<Nullable<int>>)(object)ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "AttainedAgeYearlyArrayKey");
            // The year list follows the same placeholder-then-lookup pattern as the age list and
            // is also read from the top level, not from one of the four sub-collections.
            genCtx.OUTPUT_Year = new System.Collections.Generic.List<Nullable<int>>(ai.ToInt(0));
            genCtx.OUTPUT_Year.AddRange(System.Linq.Enumerable.Repeat<Nullable<int>>(new System.Nullable<int>(0), ai.ToInt(0)));
            // Age and year are integer lists, so they get no rounding, unlike the double lists
            // further down.
            genCtx.OUTPUT_Year = (System.Collections.Generic.List<Nullable<int>>)(object)ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "YearDurationYearlyArrayKey");
            genCtx.OUTPUT_SolvedCollateralLoanAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "SolvedCollateralLoanAmountKey"));
            // These are the initial lists for the alternative investment outputs. They use
            // zero-filled Nullable<double> entries, and each one is replaced below by the list
            // read from the alternative investment sub-collection.
            genCtx.OUTPUT_AI_StartingAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_StartingAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_DepositArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_DepositArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_GrossUpWithdrawalsFromAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_GrossUpWithdrawalsFromAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_AnnualAIIncomeArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_AnnualAIIncomeArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_AnnualTaxesPaidArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_AnnualTaxesPaidArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_EndingAIBalanceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_EndingAIBalanceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_InvestmentACBArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_InvestmentACBArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_TaxOnLiquidationArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_TaxOnLiquidationArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_EndingAIBalanceAtLiquidationArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_EndingAIBalanceAtLiquidationArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_EstateSettlementCostsOnAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_EstateSettlementCostsOnAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_NetToBeneficiariesOnAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_NetToBeneficiariesOnAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_IRROnNetToBeneficiariesArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_IRROnNetToBeneficiariesArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // The CDA credit, RDTOH refund, dividend, tax and net lists for the alternative
            // investment balance get their initial lists here. They are read and clamped further
            // down, after the two estate lists.
            genCtx.OUTPUT_AI_CDACreditOnAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_CDACreditOnAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_RDTOHRefundOnAIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_RDTOHRefundOnAIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_NetOnAIBalanceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_NetOnAIBalanceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_AI_IRROnNetToShareholderArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_IRROnNetToShareholderArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // The alternative investment test list gets an initial list like the others. It is
            // later read as stored, with no clamp or rounding.
            genCtx.OUTPUT_AI_TestArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_AI_TestArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // Initial lists for the strategy-level outputs. These are filled from the strategy
            // sub-collection near the end of Process, after all three N/A passes.
            genCtx.OUTPUT_STRAT_TotalStrategyValue = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_TotalStrategyValue.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_NetStrategyValueAtLiquidation = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_NetStrategyValueAtLiquidation.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtLiquidation = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtLiquidation.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_NetToShareholder = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_NetToShareholder.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_IRROnNetToShareholder = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_IRROnNetToShareholder.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_NetStrategyValueAtDeath = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_NetStrategyValueAtDeath.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtDeath = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtDeath.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_NetStrategyValueAtDeathToBeneficiaries = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_NetStrategyValueAtDeathToBeneficiaries.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtDeathToBeneficiaries = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtDeathToBeneficiaries.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_NetToEstate = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_NetToEstate.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_IRROnNetToEstate = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_IRROnNetToEstate.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // The two strategy advantage lists end the strategy block. Both are later rounded with
            // 2 like the other strategy amounts.
            genCtx.OUTPUT_STRAT_StrategyAdvantageAtDeathArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_StrategyAdvantageAtDeathArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_STRAT_StrategyAdvantageToEstateArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_STRAT_StrategyAdvantageToEstateArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // Initial lists for the insurance outputs. The fetches below do not run in this
            // declaration order, but each field is assigned independently, so the order does not
            // change any value.
            genCtx.OUTPUT_INS_Insurance_IncomeFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_IncomeFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_NetOnWithdrawalFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_NetOnWithdrawalFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TaxablePortionOfWithdrawalOrLoanArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TaxablePortionOfWithdrawalOrLoanArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnWithdrawalsFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnWithdrawalsFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendOnWithdrawalFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendOnWithdrawalFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableOnWithdrawalFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableOnWithdrawalFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_NetToShareholderOnWithdrawalFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_NetToShareholderOnWithdrawalFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_CollateralValueOfCashValueFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_CollateralValueOfCashValueFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_PolicyCashValueFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_PolicyCashValueFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_AnnualLoanAmountFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_AnnualLoanAmountFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_AnnualIncomeToShareholderOnInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_AnnualIncomeToShareholderOnInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_LoanInterestPayableArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_LoanInterestPayableArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TaxSavingsFromInterestArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TaxSavingsFromInterestArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TaxSavingsFromNCPIArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TaxSavingsFromNCPIArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TaxSavingsArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TaxSavingsArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_AccumulatedLoanBalanceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_AccumulatedLoanBalanceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_PercentageOfLoanToPolicyCashValueArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_PercentageOfLoanToPolicyCashValueArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_AdditionalCollateralNeededArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_AdditionalCollateralNeededArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TaxOnCSVFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TaxOnCSVFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_NetCashValueAtCancellationInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_NetCashValueAtCancellationInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnInsuranceFromInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnInsuranceFromInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendToShareholderAtCancellationArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendToShareholderAtCancellationArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableAtCancellationArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableAtCancellationArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_NetToShareholderOnInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_NetToShareholderOnInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_NetProceedsAtDeathArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_NetProceedsAtDeathArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_DeathBenefitArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_DeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendAtDeathArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendAtDeathArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TaxPayableAtDeathArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TaxPayableAtDeathArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_NetEstateValueOnInsuranceArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_NetEstateValueOnInsuranceArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_GuaranteeFeeArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_GuaranteeFeeArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TaxPayableOnGuaranteeFeeArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TaxPayableOnGuaranteeFeeArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_LoanSpreadArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_LoanSpreadArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TaxPayableOnLoanSpreadArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TaxPayableOnLoanSpreadArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // The premium field gets an initial list here. Its rounded copy is kept in a separate
            // _Duplicate field that this method resizes rather than allocates.
            genCtx.OUTPUT_INS_Insurance_PremiumArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_PremiumArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TotalCDACreditArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TotalCDACreditArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_INS_Insurance_TotalRDTOHRefundAtDeathArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_INS_Insurance_TotalRDTOHRefundAtDeathArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // Initial lists for the investment balance outputs. This is the last block of initial
            // lists; the lookups into the sub-collections start right after it.
            genCtx.OUTPUT_InvestmentBalance_StartingInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_StartingInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_GrossUpWithdrawalsFromInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_GrossUpWithdrawalsFromInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnWithdrawalsFromInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnWithdrawalsFromInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnIncomeWithdrawal = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnIncomeWithdrawal.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnPremiumWithdrawal = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnPremiumWithdrawal.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnWithdrawalFromInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnWithdrawalFromInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_TotalTaxableDividendOnIncomeWithdrawalFromInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_TotalTaxableDividendOnIncomeWithdrawalFromInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_ShareholderTaxPayableOnIncomeWithdrawalFromInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_ShareholderTaxPayableOnIncomeWithdrawalFromInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_NetOnPremiumWithdrawalFromInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_NetOnPremiumWithdrawalFromInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_NetOnIncomeWithdrawalFromInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_NetOnIncomeWithdrawalFromInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_AnnualInvestmentIncome = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_AnnualInvestmentIncome.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_AnnualTaxesPaid = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_AnnualTaxesPaid.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_InvestmentACB = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_InvestmentACB.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_TaxOnLiquidation = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_TaxOnLiquidation.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalanceAtLiquidation = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalanceAtLiquidation.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_EstateSettlementCosts = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_EstateSettlementCosts.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_NetToBeneficiariesOnInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_NetToBeneficiariesOnInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_TotalTaxableDividendOnInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_TotalTaxableDividendOnInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_ShareholderTaxPayableOnInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_ShareholderTaxPayableOnInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_NetOnInvestmentBalance = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_NetOnInvestmentBalance.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_GrossUpIncomeWithdrawalArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_GrossUpIncomeWithdrawalArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnIncomeWithdrawalArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnIncomeWithdrawalArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnPremiumWithdrawalArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnPremiumWithdrawalArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // The four tax rate lists get initial lists here. Further down they are read with no
            // Round call.
            genCtx.OUTPUT_InvestmentBalance_MarginalTaxRateArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_MarginalTaxRateArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_MarginalTaxRateOnDividendIncomeArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_MarginalTaxRateOnDividendIncomeArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_ShareHolderDividendTaxRateArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_ShareHolderDividendTaxRateArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_CorporateInvestmentTaxRateArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_CorporateInvestmentTaxRateArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            genCtx.OUTPUT_InvestmentBalance_TestArray = new System.Collections.Generic.List<Nullable<double>>(ai.ToInt(0));
            genCtx.OUTPUT_InvestmentBalance_TestArray.AddRange(System.Linq.Enumerable.Repeat<Nullable<double>>(new System.Nullable<double>(0), ai.ToInt(0)));
            // The investment balance sub-collection is kept on
            // genCtx.InvestmentBalanceResultsCollection because the InsuficientInvestmentFunds
            // flag is read from it again near the end of Process.
            genCtx.InvestmentBalanceResultsCollection = (Dictionary<string, object>)(object)ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "InvestmentBalanceResultsCollectionKey");
            // Each investment balance lookup uses a key formed from the prefix InvestmentBalance_
            // and the field's suffix plus ArrayKey. Any change on the producer's side must keep
            // these strings identical.
            genCtx.OUTPUT_InvestmentBalance_StartingInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_StartingInvestmentBalanceArrayKey");
            // ai.Round receives the whole list and 2, and its return value replaces the field. The
            // field then refers to whatever list Round returns. If Round keeps two decimals, a
            // stored 10250.4567 reads back as 10250.46.
            genCtx.OUTPUT_InvestmentBalance_StartingInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_StartingInvestmentBalance, 2);
            // The gross-up withdrawals list and the two CDA credit lists on the next lines are
            // taken as stored with no Round call. Only the premium-withdrawal CDA credit list is
            // rounded.
            genCtx.OUTPUT_InvestmentBalance_GrossUpWithdrawalsFromInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_GrossUpWithdrawalsFromInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnWithdrawalsFromInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_CDACreditOnWithdrawalsFromInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnIncomeWithdrawal = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_CDACreditOnIncomeWithdrawalArrayKey");
            // The premium side of the CDA credit is the only one of the three CDA withdrawal lists
            // passed through Round.
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnPremiumWithdrawal = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_CDACreditOnPremiumWithdrawalArrayKey");
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnPremiumWithdrawal = ai.Round(genCtx.OUTPUT_InvestmentBalance_CDACreditOnPremiumWithdrawal, 2);
            // Of the three RDTOH refund lists read here, the total and income-withdrawal lists
            // stay unrounded, and only the premium-withdrawal list is rounded with 2.
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnWithdrawalFromInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_RDTOHRefundOnWithdrawalFromInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnIncomeWithdrawalArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_RDTOHRefundOnIncomeWithdrawalArrayKey");
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnPremiumWithdrawalArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_RDTOHRefundOnPremiumWithdrawalArrayKey");
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnPremiumWithdrawalArray = ai.Round(genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnPremiumWithdrawalArray, 2);
            // The lookup uses the exact key string, whose spelling differs from the field name. It
            // must stay identical to the key under which the producer stored this list.
            genCtx.OUTPUT_InvestmentBalance_TotalTaxableDividendOnIncomeWithdrawalFromInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_TotalTaxableDividenedOnIncomeWithdrawalFromInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_ShareholderTaxPayableOnIncomeWithdrawalFromInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_ShareholderTaxPayableOnIncomeWithdrawalFromInvestmentBalanceArrayKey");
            // Net on premium withdrawal is rounded, while net on income withdrawal on the
            // following line is taken as stored.
            genCtx.OUTPUT_InvestmentBalance_NetOnPremiumWithdrawalFromInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_NetOnPremiumWithdrawalFromInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_NetOnPremiumWithdrawalFromInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_NetOnPremiumWithdrawalFromInvestmentBalance, 2);
            genCtx.OUTPUT_InvestmentBalance_NetOnIncomeWithdrawalFromInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_NetOnIncomeWithdrawalFromInvestmentBalanceArrayKey");
            // From here through the net-on-balance list, each list is read and immediately rounded
            // with 2. Each of these fields ends up referring to the list returned by Round.
            genCtx.OUTPUT_InvestmentBalance_AnnualInvestmentIncome = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_AnnualInvestmentIncomeArrayKey");
            genCtx.OUTPUT_InvestmentBalance_AnnualInvestmentIncome = ai.Round(genCtx.OUTPUT_InvestmentBalance_AnnualInvestmentIncome, 2);
            genCtx.OUTPUT_InvestmentBalance_AnnualTaxesPaid = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_AnnualTaxesPaidArrayKey");
            genCtx.OUTPUT_InvestmentBalance_AnnualTaxesPaid = ai.Round(genCtx.OUTPUT_InvestmentBalance_AnnualTaxesPaid, 2);
            genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_EndingInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalance, 2);
            // The adjusted cost base list is rounded like the balance amounts around it; nothing
            // here ties its length to the other lists.
            genCtx.OUTPUT_InvestmentBalance_InvestmentACB = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_InvestmentACBArrayKey");
            genCtx.OUTPUT_InvestmentBalance_InvestmentACB = ai.Round(genCtx.OUTPUT_InvestmentBalance_InvestmentACB, 2);
            genCtx.OUTPUT_InvestmentBalance_TaxOnLiquidation = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_TaxOnLiquidationArrayKey");
            genCtx.OUTPUT_InvestmentBalance_TaxOnLiquidation = ai.Round(genCtx.OUTPUT_InvestmentBalance_TaxOnLiquidation, 2);
            // The ending balance at liquidation is rounded with 2 here. The alternative investment
            // counterpart is handled further down with a per-element clamp instead.
            genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalanceAtLiquidation = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_EndingInvestmentBalanceAtLiquidationArrayKey");
            genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalanceAtLiquidation = ai.Round(genCtx.OUTPUT_InvestmentBalance_EndingInvestmentBalanceAtLiquidation, 2);
            // Estate settlement costs and net to beneficiaries are rounded with 2 and not clamped.
            // A negative value stored by the producer therefore stays negative here, unlike in the
            // alternative investment block.
            genCtx.OUTPUT_InvestmentBalance_EstateSettlementCosts = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_EstateSettlementCostsArrayKey");
            genCtx.OUTPUT_InvestmentBalance_EstateSettlementCosts = ai.Round(genCtx.OUTPUT_InvestmentBalance_EstateSettlementCosts, 2);
            genCtx.OUTPUT_InvestmentBalance_NetToBeneficiariesOnInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_NetToBeneficiariesOnInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_NetToBeneficiariesOnInvestmentBalance, 2);
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_CDACreditOnInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_CDACreditOnInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_CDACreditOnInvestmentBalance, 2);
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_RDTOHRefundOnInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_RDTOHRefundOnInvestmentBalance, 2);
            genCtx.OUTPUT_InvestmentBalance_TotalTaxableDividendOnInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_TotalTaxableDividendOnInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_TotalTaxableDividendOnInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_TotalTaxableDividendOnInvestmentBalance, 2);
            genCtx.OUTPUT_InvestmentBalance_ShareholderTaxPayableOnInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_ShareholderTaxPayableOnInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_ShareholderTaxPayableOnInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_ShareholderTaxPayableOnInvestmentBalance, 2);
            genCtx.OUTPUT_InvestmentBalance_NetOnInvestmentBalance = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_NetOnInvestmentBalanceArrayKey");
            genCtx.OUTPUT_InvestmentBalance_NetOnInvestmentBalance = ai.Round(genCtx.OUTPUT_InvestmentBalance_NetOnInvestmentBalance, 2);
            // Gross-up income withdrawals stay unrounded. The gross-up premium list on the next
            // line is rounded and then also copied into a separate _Duplicate list.
            genCtx.OUTPUT_InvestmentBalance_GrossUpIncomeWithdrawalArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_GrossUpIncomeWithdrawalArrayKey");
            genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_GrossUpPremiumWithdrawalArrayKey");
            genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray = ai.Round(genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray, 2);
            // The _Duplicate list is passed by ref and sized from ai.GetMinLength of the already
            // rounded premium gross-up list. The loop writes one entry per index of the duplicate,
            // so the source must have at least as many entries, or the List indexer throws
            // ArgumentOutOfRangeException.
            ai.Resize(ref genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray_Duplicate, ai.GetMinLength(genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray));
            // The loop bound reads the duplicate's Count after the resize, so the number of
            // entries copied is whatever length Resize leaves.
            for (int InvestmentBalance_GrossUpPremiumWithdrawalArray_Index = 0; InvestmentBalance_GrossUpPremiumWithdrawalArray_Index < genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray_Duplicate.Count; InvestmentBalance_GrossUpPremiumWithdrawalArray_Index++)
            {
                // Each duplicate entry is the source entry's Value rounded again with 2. A null
                // source entry makes .Value throw InvalidOperationException, so the copied range
                // must hold no nulls.
                genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray_Duplicate[InvestmentBalance_GrossUpPremiumWithdrawalArray_Index] = new Nullable<double>(ai.Round((double)genCtx.OUTPUT_InvestmentBalance_GrossUpPremiumWithdrawalArray[InvestmentBalance_GrossUpPremiumWithdrawalArray_Index].Value, 2));

            }
            // The four tax rate lists get no Round call, so a rate such as 0.5353 keeps all its
            // digits. Rounding with 2 would turn it into 0.54.
            genCtx.OUTPUT_InvestmentBalance_MarginalTaxRateArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_MarginalTaxRateArrayKey");
            genCtx.OUTPUT_InvestmentBalance_MarginalTaxRateOnDividendIncomeArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_MarginalTaxRateOnDividendIncomeArrayKey");
            genCtx.OUTPUT_InvestmentBalance_ShareHolderDividendTaxRateArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_ShareHolderDividendTaxRateArrayKey");
            genCtx.OUTPUT_InvestmentBalance_CorporateInvestmentTaxRateArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_CorporateInvestmentTaxRateArrayKey");
            // The investment balance test list is copied as stored, with no rounding.
            genCtx.OUTPUT_InvestmentBalance_TestArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InvestmentBalance_TestArrayKey");
            // The insurance sub-collection is kept on genCtx.InsuranceResultsCollection because
            // the MaxCollateralLoanExceeded flag is read from it again near the end.
            genCtx.InsuranceResultsCollection = (Dictionary<string, object>)(object)ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "InsuranceResultsCollectionKey");
            // Field and key differ here: IncomeFromInsurance is filled from the entry stored under
            // Insurance_WithdrawalFromInsuranceArrayKey. Renaming either side means keeping this
            // mapping.
            genCtx.OUTPUT_INS_Insurance_IncomeFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_WithdrawalFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_IncomeFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_IncomeFromInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_NetOnWithdrawalFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_NetOnWithdrawalFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_NetOnWithdrawalFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_NetOnWithdrawalFromInsuranceArray, 2);
            // The taxable portion field reads a key without the "OrLoan" part of its name and gets
            // no Round call, unlike the withdrawal lists around it.
            genCtx.OUTPUT_INS_Insurance_TaxablePortionOfWithdrawalOrLoanArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TaxablePortionOfWithdrawalArrayKey");
            genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnWithdrawalsFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_RDTOHRefundOnWithdrawalsFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnWithdrawalsFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnWithdrawalsFromInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendOnWithdrawalFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TotalTaxableDividendOnWithdrawalFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendOnWithdrawalFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendOnWithdrawalFromInsuranceArray, 2);
            // The key string's spelling differs from the field name and must match the stored key
            // exactly, or the lookup will not find this list.
            genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableOnWithdrawalFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_ShareholderTaxPaybleOnWithdrawalFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableOnWithdrawalFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableOnWithdrawalFromInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_NetToShareholderOnWithdrawalFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_NetToShareholderOnWithdrawalFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_NetToShareholderOnWithdrawalFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_NetToShareholderOnWithdrawalFromInsuranceArray, 2);
            // Collateral value, policy cash value, annual loan amount and income to shareholder
            // are each rounded with 2 right after being read.
            genCtx.OUTPUT_INS_Insurance_CollateralValueOfCashValueFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_CollateralValueOfCashValueFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_CollateralValueOfCashValueFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_CollateralValueOfCashValueFromInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_PolicyCashValueFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_PolicyCashValueFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_PolicyCashValueFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_PolicyCashValueFromInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_AnnualLoanAmountFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_AnnualLoanAmountFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_AnnualLoanAmountFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_AnnualLoanAmountFromInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_AnnualIncomeToShareholderOnInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_AnnualIncomeToShareholderOnInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_AnnualIncomeToShareholderOnInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_AnnualIncomeToShareholderOnInsuranceArray, 2);
            // Loan interest and the three tax savings lists are rounded with 2. The combined
            // savings list is read from its own key rather than summed here from the two parts.
            genCtx.OUTPUT_INS_Insurance_LoanInterestPayableArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_LoanInterestPayableArrayKey");
            genCtx.OUTPUT_INS_Insurance_LoanInterestPayableArray = ai.Round(genCtx.OUTPUT_INS_Insurance_LoanInterestPayableArray, 2);
            genCtx.OUTPUT_INS_Insurance_TaxSavingsFromInterestArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TaxSavingsFromInterestArrayKey");
            genCtx.OUTPUT_INS_Insurance_TaxSavingsFromInterestArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TaxSavingsFromInterestArray, 2);
            genCtx.OUTPUT_INS_Insurance_TaxSavingsFromNCPIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TaxSavingsFromNCPIArrayKey");
            genCtx.OUTPUT_INS_Insurance_TaxSavingsFromNCPIArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TaxSavingsFromNCPIArray, 2);
            genCtx.OUTPUT_INS_Insurance_TaxSavingsArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TaxSavingsArrayKey");
            genCtx.OUTPUT_INS_Insurance_TaxSavingsArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TaxSavingsArray, 2);
            // The accumulated loan balance is rounded with 2 like the other insurance amounts.
            genCtx.OUTPUT_INS_Insurance_AccumulatedLoanBalanceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_AccumulatedLoanBalanceArrayKey");
            genCtx.OUTPUT_INS_Insurance_AccumulatedLoanBalanceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_AccumulatedLoanBalanceArray, 2);
            // The percentage field reads the loan-to-collateral-value key, not a policy cash value
            // key. It is the only list in this method rounded with 4 instead of 2. If Round keeps
            // four decimals, a ratio of 0.876543 becomes 0.8765, whereas with 2 it would be 0.88.
            genCtx.OUTPUT_INS_Insurance_PercentageOfLoanToPolicyCashValueArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_PercentageOfLoanToCollateralValueOfCashValueArrayKey");
            genCtx.OUTPUT_INS_Insurance_PercentageOfLoanToPolicyCashValueArray = ai.Round(genCtx.OUTPUT_INS_Insurance_PercentageOfLoanToPolicyCashValueArray, 4);
            // Additional collateral needed is rounded here but kept as a list. The flag that
            // raises N139 is a separate entry in this same collection, read further down.
            genCtx.OUTPUT_INS_Insurance_AdditionalCollateralNeededArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_AdditionalCollateralNeededArrayKey");
            genCtx.OUTPUT_INS_Insurance_AdditionalCollateralNeededArray = ai.Round(genCtx.OUTPUT_INS_Insurance_AdditionalCollateralNeededArray, 2);
            // The cancellation-side lists (tax on cash value, net cash value, RDTOH refund,
            // taxable dividend, shareholder tax and net to shareholder) are each rounded with 2.
            genCtx.OUTPUT_INS_Insurance_TaxOnCSVFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TaxOnCSVFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_TaxOnCSVFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TaxOnCSVFromInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_NetCashValueAtCancellationInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_NetCashValueAtCancellationInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_NetCashValueAtCancellationInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_NetCashValueAtCancellationInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnInsuranceFromInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_RDTOHRefundOnInsuranceFromInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnInsuranceFromInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_RDTOHRefundOnInsuranceFromInsuranceArray, 2);
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendToShareholderAtCancellationArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TotalTaxableDividendToShareholderAtCancellationArrayKey");
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendToShareholderAtCancellationArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendToShareholderAtCancellationArray, 2);
            genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableAtCancellationArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_ShareholderTaxPayableAtCancellationArrayKey");
            genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableAtCancellationArray = ai.Round(genCtx.OUTPUT_INS_Insurance_ShareholderTaxPayableAtCancellationArray, 2);
            genCtx.OUTPUT_INS_Insurance_NetToShareholderOnInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_NetToShareholderOnInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_NetToShareholderOnInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_NetToShareholderOnInsuranceArray, 2);
            // The death-side lists (net proceeds, death benefit, CDA credit total, RDTOH refund
            // total, taxable dividend, tax payable and net estate value) are each rounded with 2.
            genCtx.OUTPUT_INS_Insurance_NetProceedsAtDeathArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_NetProceedsAtDeathArrayKey");
            genCtx.OUTPUT_INS_Insurance_NetProceedsAtDeathArray = ai.Round(genCtx.OUTPUT_INS_Insurance_NetProceedsAtDeathArray, 2);
            genCtx.OUTPUT_INS_Insurance_DeathBenefitArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_DeathBenefitArrayKey");
            genCtx.OUTPUT_INS_Insurance_DeathBenefitArray = ai.Round(genCtx.OUTPUT_INS_Insurance_DeathBenefitArray, 2);
            // The CDA credit and RDTOH refund totals are read before the taxable dividend and tax
            // at death, which differs from the declaration order above. Each assignment stands
            // alone, so this order has no effect on the results.
            genCtx.OUTPUT_INS_Insurance_TotalCDACreditArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TotalCDACreditArrayKey");
            genCtx.OUTPUT_INS_Insurance_TotalCDACreditArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TotalCDACreditArray, 2);
            genCtx.OUTPUT_INS_Insurance_TotalRDTOHRefundAtDeathArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TotalRDTOHRefundAtDeathArrayKey");
            genCtx.OUTPUT_INS_Insurance_TotalRDTOHRefundAtDeathArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TotalRDTOHRefundAtDeathArray, 2);
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendAtDeathArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TotalTaxableDividendAtDeathArrayKey");
            genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendAtDeathArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TotalTaxableDividendAtDeathArray, 2);
            genCtx.OUTPUT_INS_Insurance_TaxPayableAtDeathArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TaxPayableAtDeathArrayKey");
            genCtx.OUTPUT_INS_Insurance_TaxPayableAtDeathArray = ai.Round(genCtx.OUTPUT_INS_Insurance_TaxPayableAtDeathArray, 2);
            genCtx.OUTPUT_INS_Insurance_NetEstateValueOnInsuranceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_NetEstateValueOnInsuranceArrayKey");
            genCtx.OUTPUT_INS_Insurance_NetEstateValueOnInsuranceArray = ai.Round(genCtx.OUTPUT_INS_Insurance_NetEstateValueOnInsuranceArray, 2);
            // The guarantee fee is rounded, but the tax on it, the loan spread and the tax on the
            // loan spread that follow are taken as stored.
            genCtx.OUTPUT_INS_Insurance_GuaranteeFeeArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_GuaranteeFeeArrayKey");
            genCtx.OUTPUT_INS_Insurance_GuaranteeFeeArray = ai.Round(genCtx.OUTPUT_INS_Insurance_GuaranteeFeeArray, 2);
            genCtx.OUTPUT_INS_Insurance_TaxPayableOnGuaranteeFeeArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TaxPayableOnGuaranteeFeeArrayKey");
            genCtx.OUTPUT_INS_Insurance_LoanSpreadArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_LoanSpreadArrayKey");
            genCtx.OUTPUT_INS_Insurance_TaxPayableOnLoanSpreadArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_TaxPayableOnLoanSpreadArrayKey");
            // Premiums come from the deposits amount key and are not rounded as a whole list.
            // Instead, a rounded copy is built in OUTPUT_INS_Insurance_PremiumArray_Duplicate, so
            // this field keeps the stored precision.
            genCtx.OUTPUT_INS_Insurance_PremiumArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "Insurance_DepositsAmountArrayKey");
            // This uses the same resize-and-copy pattern as the premium gross-up duplicate. The
            // premium list must be at least as long as the resized duplicate and hold no nulls in
            // that range.
            ai.Resize(ref genCtx.OUTPUT_INS_Insurance_PremiumArray_Duplicate, ai.GetMinLength(genCtx.OUTPUT_INS_Insurance_PremiumArray));
            for (int Insurance_PremiumArray_Index = 0; Insurance_PremiumArray_Index < genCtx.OUTPUT_INS_Insurance_PremiumArray_Duplicate.Count; Insurance_PremiumArray_Index++)
            {
                genCtx.OUTPUT_INS_Insurance_PremiumArray_Duplicate[Insurance_PremiumArray_Index] = new Nullable<double>(ai.Round((double)genCtx.OUTPUT_INS_Insurance_PremiumArray[Insurance_PremiumArray_Index].Value, 2));

            }
            // The stored key says "Alternate" while the field says "Alternative". The collection
            // is kept on genCtx because the RequestedGrossUpWithdrawalsFromAIBalanceCapped flag is
            // read from it near the end.
            genCtx.AlternativeInvestmentResultsCollection = (Dictionary<string, object>)(object)ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "AlternateInvestmentResultsCollectionKey");
            // Each alternative investment amount list is handled element by element instead of
            // with a whole-list Round. The list is read, passed by ref to ai.Resize with its own
            // GetMinLength, and then each entry is replaced in place.
            genCtx.OUTPUT_AI_StartingAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_StartingAIArrayKey");
            // Because Resize takes the field by ref, it may replace the list the field refers to.
            // The loop bound reads Count after the resize, so the loop covers whatever length
            // Resize leaves.
            ai.Resize(ref genCtx.OUTPUT_AI_StartingAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_StartingAIArray));
            for (int AI_StartingAIArray_Index = 0; AI_StartingAIArray_Index < genCtx.OUTPUT_AI_StartingAIArray.Count; AI_StartingAIArray_Index++)
            {
                // Each entry is clamped with MaxOf against 0 and then rounded with 2. If those
                // helpers behave as their names say, -125.40 becomes 0 and 3456.789 becomes
                // 3456.79. A null entry throws at .Value before either helper runs.
                genCtx.OUTPUT_AI_StartingAIArray[AI_StartingAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_StartingAIArray[AI_StartingAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_DepositArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_DepositArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_DepositArray, ai.GetMinLength(genCtx.OUTPUT_AI_DepositArray));
            for (int AI_DepositArray_Index = 0; AI_DepositArray_Index < genCtx.OUTPUT_AI_DepositArray.Count; AI_DepositArray_Index++)
            {
                // Deposits get the same clamp and rounding, so under the same assumption a
                // negative stored deposit is shown as 0.
                genCtx.OUTPUT_AI_DepositArray[AI_DepositArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_DepositArray[AI_DepositArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_GrossUpWithdrawalsFromAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_GrossUpWithdrawalsFromAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_GrossUpWithdrawalsFromAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_GrossUpWithdrawalsFromAIArray));
            for (int AI_GrossUpWithdrawalsFromAIArray_Index = 0; AI_GrossUpWithdrawalsFromAIArray_Index < genCtx.OUTPUT_AI_GrossUpWithdrawalsFromAIArray.Count; AI_GrossUpWithdrawalsFromAIArray_Index++)
            {
                // Gross-up withdrawals from the alternative investment are clamped and rounded
                // like the deposits. The capped-request flag tied to them is read separately near
                // the end.
                genCtx.OUTPUT_AI_GrossUpWithdrawalsFromAIArray[AI_GrossUpWithdrawalsFromAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_GrossUpWithdrawalsFromAIArray[AI_GrossUpWithdrawalsFromAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_CDACreditOnWithdrawalsFromAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray));
            for (int AI_CDACreditOnWithdrawalsFromAIArray_Index = 0; AI_CDACreditOnWithdrawalsFromAIArray_Index < genCtx.OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray.Count; AI_CDACreditOnWithdrawalsFromAIArray_Index++)
            {
                // The CDA credit and RDTOH refund on withdrawals follow the same clamp-then-round
                // step, entry by entry, over the length left by Resize.
                genCtx.OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray[AI_CDACreditOnWithdrawalsFromAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_CDACreditOnWithdrawalsFromAIArray[AI_CDACreditOnWithdrawalsFromAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_RDTOHRefundOnWithdrawalsFromAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray));
            for (int AI_RDTOHRefundOnWithdrawalsFromAIArray_Index = 0; AI_RDTOHRefundOnWithdrawalsFromAIArray_Index < genCtx.OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray.Count; AI_RDTOHRefundOnWithdrawalsFromAIArray_Index++)
            {
                genCtx.OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray[AI_RDTOHRefundOnWithdrawalsFromAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_RDTOHRefundOnWithdrawalsFromAIArray[AI_RDTOHRefundOnWithdrawalsFromAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_TotalTaxableDividendOnWithdrawalFromAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray));
            for (int AI_TotalTaxableDividendOnWithdrawalFromAIArray_Index = 0; AI_TotalTaxableDividendOnWithdrawalFromAIArray_Index < genCtx.OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray.Count; AI_TotalTaxableDividendOnWithdrawalFromAIArray_Index++)
            {
                // The dividend, shareholder tax and net-to-shareholder lists for withdrawals are
                // each clamped at 0 and rounded with 2 in the same way.
                genCtx.OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray[AI_TotalTaxableDividendOnWithdrawalFromAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_TotalTaxableDividendOnWithdrawalFromAIArray[AI_TotalTaxableDividendOnWithdrawalFromAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_ShareholderTaxPayableOnWithdrawalFromAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray));
            for (int AI_ShareholderTaxPayableOnWithdrawalFromAIArray_Index = 0; AI_ShareholderTaxPayableOnWithdrawalFromAIArray_Index < genCtx.OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray.Count; AI_ShareholderTaxPayableOnWithdrawalFromAIArray_Index++)
            {
                genCtx.OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray[AI_ShareholderTaxPayableOnWithdrawalFromAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_ShareholderTaxPayableOnWithdrawalFromAIArray[AI_ShareholderTaxPayableOnWithdrawalFromAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_NetToShareholderOnWithdrawalFromAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray));
            for (int AI_NetToShareholderOnWithdrawalFromAIArray_Index = 0; AI_NetToShareholderOnWithdrawalFromAIArray_Index < genCtx.OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray.Count; AI_NetToShareholderOnWithdrawalFromAIArray_Index++)
            {
                genCtx.OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray[AI_NetToShareholderOnWithdrawalFromAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_NetToShareholderOnWithdrawalFromAIArray[AI_NetToShareholderOnWithdrawalFromAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_AnnualAIIncomeArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_AnnualAIIncomeArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_AnnualAIIncomeArray, ai.GetMinLength(genCtx.OUTPUT_AI_AnnualAIIncomeArray));
            for (int AI_AnnualAIIncomeArray_Index = 0; AI_AnnualAIIncomeArray_Index < genCtx.OUTPUT_AI_AnnualAIIncomeArray.Count; AI_AnnualAIIncomeArray_Index++)
            {
                // Annual income and annual taxes paid follow the same per-entry clamp and rounding
                // as the withdrawal lists above.
                genCtx.OUTPUT_AI_AnnualAIIncomeArray[AI_AnnualAIIncomeArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_AnnualAIIncomeArray[AI_AnnualAIIncomeArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_AnnualTaxesPaidArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_AnnualTaxesPaidArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_AnnualTaxesPaidArray, ai.GetMinLength(genCtx.OUTPUT_AI_AnnualTaxesPaidArray));
            for (int AI_AnnualTaxesPaidArray_Index = 0; AI_AnnualTaxesPaidArray_Index < genCtx.OUTPUT_AI_AnnualTaxesPaidArray.Count; AI_AnnualTaxesPaidArray_Index++)
            {
                genCtx.OUTPUT_AI_AnnualTaxesPaidArray[AI_AnnualTaxesPaidArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_AnnualTaxesPaidArray[AI_AnnualTaxesPaidArray_Index].Value)), 2));

            }
            // The ending balance list must be processed here, before any of the three N/A passes,
            // because those passes compare its clamped and rounded entries with ZERO_DECIMAL. If
            // MaxOf clamps at 0, a year with a negative stored balance therefore also gets N/A in
            // the IRR text lists.
            genCtx.OUTPUT_AI_EndingAIBalanceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_EndingAIBalanceArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_EndingAIBalanceArray, ai.GetMinLength(genCtx.OUTPUT_AI_EndingAIBalanceArray));
            for (int AI_EndingAIBalanceArray_Index = 0; AI_EndingAIBalanceArray_Index < genCtx.OUTPUT_AI_EndingAIBalanceArray.Count; AI_EndingAIBalanceArray_Index++)
            {
                genCtx.OUTPUT_AI_EndingAIBalanceArray[AI_EndingAIBalanceArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_EndingAIBalanceArray[AI_EndingAIBalanceArray_Index].Value)), 2));

            }
            // The adjusted cost base, tax on liquidation and ending balance at liquidation lists
            // are each clamped at 0 and rounded with 2.
            genCtx.OUTPUT_AI_InvestmentACBArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_InvestmentACBArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_InvestmentACBArray, ai.GetMinLength(genCtx.OUTPUT_AI_InvestmentACBArray));
            for (int AI_InvestmentACBArray_Index = 0; AI_InvestmentACBArray_Index < genCtx.OUTPUT_AI_InvestmentACBArray.Count; AI_InvestmentACBArray_Index++)
            {
                genCtx.OUTPUT_AI_InvestmentACBArray[AI_InvestmentACBArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_InvestmentACBArray[AI_InvestmentACBArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_TaxOnLiquidationArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_TaxOnLiquidationArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_TaxOnLiquidationArray, ai.GetMinLength(genCtx.OUTPUT_AI_TaxOnLiquidationArray));
            for (int AI_TaxOnLiquidationArray_Index = 0; AI_TaxOnLiquidationArray_Index < genCtx.OUTPUT_AI_TaxOnLiquidationArray.Count; AI_TaxOnLiquidationArray_Index++)
            {
                genCtx.OUTPUT_AI_TaxOnLiquidationArray[AI_TaxOnLiquidationArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_TaxOnLiquidationArray[AI_TaxOnLiquidationArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_EndingAIBalanceAtLiquidationArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_EndingAIBalanceAtLiquidationArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_EndingAIBalanceAtLiquidationArray, ai.GetMinLength(genCtx.OUTPUT_AI_EndingAIBalanceAtLiquidationArray));
            for (int AI_EndingAIBalanceAtLiquidationArray_Index = 0; AI_EndingAIBalanceAtLiquidationArray_Index < genCtx.OUTPUT_AI_EndingAIBalanceAtLiquidationArray.Count; AI_EndingAIBalanceAtLiquidationArray_Index++)
            {
                genCtx.OUTPUT_AI_EndingAIBalanceAtLiquidationArray[AI_EndingAIBalanceAtLiquidationArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_EndingAIBalanceAtLiquidationArray[AI_EndingAIBalanceAtLiquidationArray_Index].Value)), 2));

            }
            // The numeric IRR list is only read. It gets no resize, clamp or rounding, so a
            // negative IRR keeps its sign, unlike the amount lists above. Its formatted form goes
            // into the separate OUTPUT_AI_IRROnNetLiquidationBalanceTextArray.
            genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_IRROnNetLiquidationBalanceArrayKey");
            // The text list is sized from the numeric IRR list's GetMinLength, so its length
            // follows the IRR list, not the ending balance list the N/A pass reads.
            ai.Resize(ref genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceTextArray, ai.GetMinLength(genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceArray));
            for (int AI_IRROnNetLiquidationBalanceTextArray_Index = 0; AI_IRROnNetLiquidationBalanceTextArray_Index < genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceTextArray.Count; AI_IRROnNetLiquidationBalanceTextArray_Index++)
            {
                // Each text entry is ai.ToText of the matching IRR value. A null IRR entry throws
                // at .Value, and the IRR list must reach every index of the resized text list.
                genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceTextArray[AI_IRROnNetLiquidationBalanceTextArray_Index] = ai.ToText((double)genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceArray[AI_IRROnNetLiquidationBalanceTextArray_Index].Value);

            }
            // NA, ArrayLenght, NALoop_Indexer, NAIndex and EndingAIBalance are context fields
            // shared by all three N/A passes. Each pass resets them before its loop, and after
            // Process they hold the values left by the last pass.
            genCtx.NA = System.Convert.ToString("N/A");
            // The pass length is the text list's Count, so it runs over exactly the entries the
            // ToText loop just filled.
            genCtx.ArrayLenght = genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceTextArray.Count;
            genCtx.NALoop_Indexer = 0;
            // The loop counter is the context field itself, not a local variable. Anything that
            // reads NALoop_Indexer during the loop sees the current index.
            for (; genCtx.NALoop_Indexer < genCtx.ArrayLenght; genCtx.NALoop_Indexer++)
            {
                genCtx.NAIndex = genCtx.NALoop_Indexer;
                // Reads the ending balance at the same index. The ending balance list must be at
                // least as long as the text list; what happens beyond its end depends on
                // ai.ItemAtIndex.
                genCtx.EndingAIBalance = ai.ToDouble(ai.ItemAtIndex(genCtx.OUTPUT_AI_EndingAIBalanceArray, genCtx.NAIndex));
                // This is an exact equality test with ZERO_DECIMAL, so only entries that are
                // exactly zero after the clamp and rounding count. Example: with ending balances
                // 15000.00, 0 and 0, the first IRR text is kept and the second and third become
                // N/A.
                if (genCtx.EndingAIBalance == genCtx.ZERO_DECIMAL)
                {
                    // Only the text copy changes. The numeric
                    // OUTPUT_AI_IRROnNetLiquidationBalanceArray keeps its value for that year, and
                    // NAIndex is cast to int to index the list.
                    genCtx.OUTPUT_AI_IRROnNetLiquidationBalanceTextArray[(int)genCtx.NAIndex] = genCtx.NA;
                }

            }
            // The estate settlement costs and net to beneficiaries are clamped and rounded like
            // the other alternative investment amounts.
            genCtx.OUTPUT_AI_EstateSettlementCostsOnAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_EstateSettlementCostsOnAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_EstateSettlementCostsOnAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_EstateSettlementCostsOnAIArray));
            for (int AI_EstateSettlementCostsOnAIArray_Index = 0; AI_EstateSettlementCostsOnAIArray_Index < genCtx.OUTPUT_AI_EstateSettlementCostsOnAIArray.Count; AI_EstateSettlementCostsOnAIArray_Index++)
            {
                genCtx.OUTPUT_AI_EstateSettlementCostsOnAIArray[AI_EstateSettlementCostsOnAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_EstateSettlementCostsOnAIArray[AI_EstateSettlementCostsOnAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_NetToBeneficiariesOnAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_NetToBeneficiariesOnAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_NetToBeneficiariesOnAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_NetToBeneficiariesOnAIArray));
            for (int AI_NetToBeneficiariesOnAIArray_Index = 0; AI_NetToBeneficiariesOnAIArray_Index < genCtx.OUTPUT_AI_NetToBeneficiariesOnAIArray.Count; AI_NetToBeneficiariesOnAIArray_Index++)
            {
                genCtx.OUTPUT_AI_NetToBeneficiariesOnAIArray[AI_NetToBeneficiariesOnAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_NetToBeneficiariesOnAIArray[AI_NetToBeneficiariesOnAIArray_Index].Value)), 2));

            }
            // The beneficiaries IRR follows the same pattern: the numeric list stays as read, and
            // a text copy is sized from it and filled with ai.ToText.
            genCtx.OUTPUT_AI_IRROnNetToBeneficiariesArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_IRROnNetToBeneficiariesArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_IRROnNetToBeneficiariesTextArray, ai.GetMinLength(genCtx.OUTPUT_AI_IRROnNetToBeneficiariesArray));
            for (int AI_IRROnNetToBeneficiariesTextArray_Index = 0; AI_IRROnNetToBeneficiariesTextArray_Index < genCtx.OUTPUT_AI_IRROnNetToBeneficiariesTextArray.Count; AI_IRROnNetToBeneficiariesTextArray_Index++)
            {
                genCtx.OUTPUT_AI_IRROnNetToBeneficiariesTextArray[AI_IRROnNetToBeneficiariesTextArray_Index] = ai.ToText((double)genCtx.OUTPUT_AI_IRROnNetToBeneficiariesArray[AI_IRROnNetToBeneficiariesTextArray_Index].Value);

            }
            // The second N/A pass tests the same ending balance list, not the net-to-beneficiaries
            // list. Both IRR text lists therefore show N/A in the same years.
            genCtx.NA = System.Convert.ToString("N/A");
            genCtx.ArrayLenght = genCtx.OUTPUT_AI_IRROnNetToBeneficiariesTextArray.Count;
            genCtx.NALoop_Indexer = 0;
            for (; genCtx.NALoop_Indexer < genCtx.ArrayLenght; genCtx.NALoop_Indexer++)
            {
                genCtx.NAIndex = genCtx.NALoop_Indexer;
                // The ending balance is read again by index, the same way as in the first pass.
                // The first pass's EndingAIBalance value is overwritten on the first iteration.
                genCtx.EndingAIBalance = ai.ToDouble(ai.ItemAtIndex(genCtx.OUTPUT_AI_EndingAIBalanceArray, genCtx.NAIndex));
                if (genCtx.EndingAIBalance == genCtx.ZERO_DECIMAL)
                {
                    genCtx.OUTPUT_AI_IRROnNetToBeneficiariesTextArray[(int)genCtx.NAIndex] = genCtx.NA;
                }

            }
            // The CDA credit, RDTOH refund, taxable dividend, shareholder tax and net lists on the
            // alternative investment balance all use the same per-entry clamp at 0 and rounding
            // with 2.
            genCtx.OUTPUT_AI_CDACreditOnAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_CDACreditOnAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_CDACreditOnAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_CDACreditOnAIArray));
            for (int AI_CDACreditOnAIArray_Index = 0; AI_CDACreditOnAIArray_Index < genCtx.OUTPUT_AI_CDACreditOnAIArray.Count; AI_CDACreditOnAIArray_Index++)
            {
                genCtx.OUTPUT_AI_CDACreditOnAIArray[AI_CDACreditOnAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_CDACreditOnAIArray[AI_CDACreditOnAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_RDTOHRefundOnAIArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_RDTOHRefundOnAIArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_RDTOHRefundOnAIArray, ai.GetMinLength(genCtx.OUTPUT_AI_RDTOHRefundOnAIArray));
            for (int AI_RDTOHRefundOnAIArray_Index = 0; AI_RDTOHRefundOnAIArray_Index < genCtx.OUTPUT_AI_RDTOHRefundOnAIArray.Count; AI_RDTOHRefundOnAIArray_Index++)
            {
                genCtx.OUTPUT_AI_RDTOHRefundOnAIArray[AI_RDTOHRefundOnAIArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_RDTOHRefundOnAIArray[AI_RDTOHRefundOnAIArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_TotalTaxableDividendOnAIBalanceArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray, ai.GetMinLength(genCtx.OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray));
            for (int AI_TotalTaxableDividendOnAIBalanceArray_Index = 0; AI_TotalTaxableDividendOnAIBalanceArray_Index < genCtx.OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray.Count; AI_TotalTaxableDividendOnAIBalanceArray_Index++)
            {
                genCtx.OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray[AI_TotalTaxableDividendOnAIBalanceArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_TotalTaxableDividendOnAIBalanceArray[AI_TotalTaxableDividendOnAIBalanceArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_ShareholderTaxPayableOnAIBalanceArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray, ai.GetMinLength(genCtx.OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray));
            for (int AI_ShareholderTaxPayableOnAIBalanceArray_Index = 0; AI_ShareholderTaxPayableOnAIBalanceArray_Index < genCtx.OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray.Count; AI_ShareholderTaxPayableOnAIBalanceArray_Index++)
            {
                genCtx.OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray[AI_ShareholderTaxPayableOnAIBalanceArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_ShareholderTaxPayableOnAIBalanceArray[AI_ShareholderTaxPayableOnAIBalanceArray_Index].Value)), 2));

            }
            genCtx.OUTPUT_AI_NetOnAIBalanceArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_NetOnAIBalanceArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_NetOnAIBalanceArray, ai.GetMinLength(genCtx.OUTPUT_AI_NetOnAIBalanceArray));
            for (int AI_NetOnAIBalanceArray_Index = 0; AI_NetOnAIBalanceArray_Index < genCtx.OUTPUT_AI_NetOnAIBalanceArray.Count; AI_NetOnAIBalanceArray_Index++)
            {
                genCtx.OUTPUT_AI_NetOnAIBalanceArray[AI_NetOnAIBalanceArray_Index] = new Nullable<double>(ai.Round(ai.MaxOf(0, ((double)genCtx.OUTPUT_AI_NetOnAIBalanceArray[AI_NetOnAIBalanceArray_Index].Value)), 2));

            }
            // The shareholder IRR is the third list to get a text copy. Its N/A pass again keys
            // off the ending balance list rather than the net-on-balance list.
            genCtx.OUTPUT_AI_IRROnNetToShareholderArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_IRROnNetToShareholderArrayKey");
            ai.Resize(ref genCtx.OUTPUT_AI_IRROnNetToShareholderTextArray, ai.GetMinLength(genCtx.OUTPUT_AI_IRROnNetToShareholderArray));
            for (int AI_IRROnNetToShareholderTextArray_Index = 0; AI_IRROnNetToShareholderTextArray_Index < genCtx.OUTPUT_AI_IRROnNetToShareholderTextArray.Count; AI_IRROnNetToShareholderTextArray_Index++)
            {
                genCtx.OUTPUT_AI_IRROnNetToShareholderTextArray[AI_IRROnNetToShareholderTextArray_Index] = ai.ToText((double)genCtx.OUTPUT_AI_IRROnNetToShareholderArray[AI_IRROnNetToShareholderTextArray_Index].Value);

            }
            // The third pass resets the shared fields once more, so after Process ArrayLenght
            // equals the shareholder IRR text list's length.
            genCtx.NA = System.Convert.ToString("N/A");
            genCtx.ArrayLenght = genCtx.OUTPUT_AI_IRROnNetToShareholderTextArray.Count;
            genCtx.NALoop_Indexer = 0;
            for (; genCtx.NALoop_Indexer < genCtx.ArrayLenght; genCtx.NALoop_Indexer++)
            {
                genCtx.NAIndex = genCtx.NALoop_Indexer;
                genCtx.EndingAIBalance = ai.ToDouble(ai.ItemAtIndex(genCtx.OUTPUT_AI_EndingAIBalanceArray, genCtx.NAIndex));
                if (genCtx.EndingAIBalance == genCtx.ZERO_DECIMAL)
                {
                    genCtx.OUTPUT_AI_IRROnNetToShareholderTextArray[(int)genCtx.NAIndex] = genCtx.NA;
                }

            }
            // The alternative investment test list is the only list in this sub-collection taken
            // as stored, with no resize, clamp or rounding.
            genCtx.OUTPUT_AI_TestArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "AI_TestArrayKey");
            // The strategy sub-collection is read last among the four. Its lists are rounded as
            // whole lists like the investment balance and insurance ones, with no clamp.
            genCtx.StrategyResultsCollection = (Dictionary<string, object>)(object)ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "StrategyResultsCollectionKey");
            genCtx.OUTPUT_STRAT_TotalStrategyValue = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_TotalStrategyValueArrayKey");
            genCtx.OUTPUT_STRAT_TotalStrategyValue = ai.Round(genCtx.OUTPUT_STRAT_TotalStrategyValue, 2);
            // Net strategy value at liquidation is rounded with 2, but its IRR on the next line is
            // left as read. None of the strategy IRR lists gets a text copy or N/A marking.
            genCtx.OUTPUT_STRAT_NetStrategyValueAtLiquidation = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_NetStrategyValueAtLiquidationArrayKey");
            genCtx.OUTPUT_STRAT_NetStrategyValueAtLiquidation = ai.Round(genCtx.OUTPUT_STRAT_NetStrategyValueAtLiquidation, 2);
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtLiquidation = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_IRROnNetStrategyValueAtLiquidationArrayKey");
            // Net to shareholder and its IRR follow the same split: the amount is rounded and the
            // rate is taken as stored.
            genCtx.OUTPUT_STRAT_NetToShareholder = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_NetToShareholderArrayKey");
            genCtx.OUTPUT_STRAT_NetToShareholder = ai.Round(genCtx.OUTPUT_STRAT_NetToShareholder, 2);
            genCtx.OUTPUT_STRAT_IRROnNetToShareholder = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_IRROnNetToShareholderArrayKey");
            // The death-side strategy values are rounded with 2, while their two IRR lists are
            // copied unrounded.
            genCtx.OUTPUT_STRAT_NetStrategyValueAtDeath = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_NetStrategyValueAtDeathArrayKey");
            genCtx.OUTPUT_STRAT_NetStrategyValueAtDeath = ai.Round(genCtx.OUTPUT_STRAT_NetStrategyValueAtDeath, 2);
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtDeath = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_IRROnNetStrategyValueAtDeathArrayKey");
            genCtx.OUTPUT_STRAT_NetStrategyValueAtDeathToBeneficiaries = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_NetStrategyValueAtDeathToBeneficiariesArrayKey");
            genCtx.OUTPUT_STRAT_NetStrategyValueAtDeathToBeneficiaries = ai.Round(genCtx.OUTPUT_STRAT_NetStrategyValueAtDeathToBeneficiaries, 2);
            genCtx.OUTPUT_STRAT_IRROnNetStrategyValueAtDeathToBeneficiaries = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_IRROnNetStrategyValueAtDeathToBeneficiariesArrayKey");
            // NetToEstate is filled from the key holding the net estate value, and its IRR from
            // the matching IRR-on-net-estate-value key.
            genCtx.OUTPUT_STRAT_NetToEstate = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_NetEstateValueArrayKey");
            genCtx.OUTPUT_STRAT_NetToEstate = ai.Round(genCtx.OUTPUT_STRAT_NetToEstate, 2);
            genCtx.OUTPUT_STRAT_IRROnNetToEstate = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_IRROnNetEstateValueArrayKey");
            // Both strategy advantage lists are rounded with 2. A negative advantage is kept as
            // negative because this block has no clamp.
            genCtx.OUTPUT_STRAT_StrategyAdvantageAtDeathArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_StrategyAdvantageAtDeathArrayKey");
            genCtx.OUTPUT_STRAT_StrategyAdvantageAtDeathArray = ai.Round(genCtx.OUTPUT_STRAT_StrategyAdvantageAtDeathArray, 2);
            genCtx.OUTPUT_STRAT_StrategyAdvantageToEstateArray = (List<double?>)(object)ai.ItemAtIndex(genCtx.StrategyResultsCollection, "Strategy_StrategyAdvantageToEstateArrayKey");
            genCtx.OUTPUT_STRAT_StrategyAdvantageToEstateArray = ai.Round(genCtx.OUTPUT_STRAT_StrategyAdvantageToEstateArray, 2);
            // The year and age at which the investment-versus-strategy comparison is reported are
            // single values, converted with ai.ToInt rather than cast.
            genCtx.OUTPUT_InvestmentVsStrategyYear = ai.ToInt(ai.ItemAtIndex(genCtx.StrategyResultsCollection, "InvestmentVsStrategyYearKey"));
            genCtx.OUTPUT_InvestmentVsStrategyAge = ai.ToInt(ai.ItemAtIndex(genCtx.StrategyResultsCollection, "InvestmentVsStrategyAgeKey"));
            // The check is first read as a bool into InvestmentVsStrategyCheck. Only its ai.ToText
            // form is written to the output field.
            genCtx.InvestmentVsStrategyCheck = ai.ToBool(ai.ItemAtIndex(genCtx.StrategyResultsCollection, "InvestmentVsStrategyCheckKey"));
            genCtx.OUTPUT_InvestmentVsStrategyCheck = ai.ToText(genCtx.InvestmentVsStrategyCheck);
            // The two validation lists start with the length given by
            // ai.ToInt(genCtx.ZERO_INTEGER), filled with empty strings. This is why the constants
            // step has to run before this point.
            genCtx.ValidationMessageIDArray = new System.Collections.Generic.List<string>(ai.ToInt(genCtx.ZERO_INTEGER));
            genCtx.ValidationMessageIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), ai.ToInt(genCtx.ZERO_INTEGER)));
            genCtx.ValidationMessageTransactionGUIDArray = new System.Collections.Generic.List<string>(ai.ToInt(genCtx.ZERO_INTEGER));
            genCtx.ValidationMessageTransactionGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), ai.ToInt(genCtx.ZERO_INTEGER)));
            // A new dictionary is built on every call, so messages from an earlier run on the same
            // context do not carry over. It holds the two lists under the keys that the validation
            // function receives and that are read back at the end.
            genCtx.ValidationArraysCollection = new Dictionary<string, object>();
            ai.CollectionSetValue(genCtx.ValidationArraysCollection, "ValidationMessageIDArrayKey", genCtx.ValidationMessageIDArray);
            ai.CollectionSetValue(genCtx.ValidationArraysCollection, "ValidationMessageTransactionGUIDArrayKey", genCtx.ValidationMessageTransactionGUIDArray);
            // The capped-request flag comes from the alternative investment collection. When it
            // equals genCtx.TRUE, code N138 is passed to the validation function.
            genCtx.RequestedGrossUpWithdrawalsFromAIBalanceCapped = ai.ToBool(ai.ItemAtIndex(genCtx.AlternativeInvestmentResultsCollection, "RequestedGrossUpWithdrawalsFromAIBalanceCappedKey"));
            if (genCtx.RequestedGrossUpWithdrawalsFromAIBalanceCapped == genCtx.TRUE)
            {
                genCtx.ValidationCode = System.Convert.ToString("N138");
                // Execute receives the current collection and returns the one to keep. Reassigning
                // it each time lets later codes build on earlier ones, and the order of these
                // checks sets the order in which codes are passed in.
                genCtx.ValidationArraysCollection = FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies.Function_ULIllustrationTriggerValidation.Execute(illusCtx, genCtx.ValidationArraysCollection, genCtx.ValidationCode);
            }
            // This flag is read from the insurance collection. When it equals genCtx.TRUE, code
            // N139 is passed on with the collection as updated by any earlier check.
            genCtx.MaxCollateralLoanExceeded = ai.ToBool(ai.ItemAtIndex(genCtx.InsuranceResultsCollection, "MaxCollateralLoanExceededKey"));
            if (genCtx.MaxCollateralLoanExceeded == genCtx.TRUE)
            {
                genCtx.ValidationCode = System.Convert.ToString("N139");
                genCtx.ValidationArraysCollection = FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies.Function_ULIllustrationTriggerValidation.Execute(illusCtx, genCtx.ValidationArraysCollection, genCtx.ValidationCode);
            }
            // The investment balance collection supplies this flag. When it equals genCtx.TRUE,
            // code W165 is passed to the same validation function.
            genCtx.InsuficientInvestmentFunds = ai.ToBool(ai.ItemAtIndex(genCtx.InvestmentBalanceResultsCollection, "InsuficientInvestmentFundsKey"));
            if (genCtx.InsuficientInvestmentFunds == genCtx.TRUE)
            {
                genCtx.ValidationCode = System.Convert.ToString("W165");
                genCtx.ValidationArraysCollection = FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies.Function_ULIllustrationTriggerValidation.Execute(illusCtx, genCtx.ValidationArraysCollection, genCtx.ValidationCode);
            }
            // The W169 check is nested. FailedSolveFlag is read only when SolveForTargetTrigger
            // equals genCtx.TRIGGERED, so when no solve was triggered that field keeps whatever
            // value it had before this call.
            genCtx.SolveForTargetTrigger = ai.ToInt(ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "SolveForTargetTriggerKey"));
            if (genCtx.SolveForTargetTrigger == genCtx.TRIGGERED)
            {
                genCtx.FailedSolveFlag = ai.ToBool(ai.ItemAtIndex(genCtx.StratIllustrationOutputArraysCollection, "FailedSolveFlagKey"));
                // Both conditions must hold for W169: the solve was triggered and the stored
                // failed-solve flag equals genCtx.TRUE.
                if (genCtx.FailedSolveFlag == genCtx.TRUE)
                {
                    genCtx.ValidationCode = System.Convert.ToString("W169");
                    genCtx.ValidationArraysCollection = FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies.Function_ULIllustrationTriggerValidation.Execute(illusCtx, genCtx.ValidationArraysCollection, genCtx.ValidationCode);
                }
            }
            // The output field first gets an empty list of the same zero-based length as the lists
            // above. It is then replaced by the list stored in ValidationArraysCollection after
            // all four checks.
            genCtx.OUTPUT_ValidationMessageIDArray = new System.Collections.Generic.List<string>(ai.ToInt(genCtx.ZERO_INTEGER));
            genCtx.OUTPUT_ValidationMessageIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), ai.ToInt(genCtx.ZERO_INTEGER)));
            // This reads whatever Execute left under ValidationMessageIDArrayKey. The transaction
            // GUID list stays in the collection and is not copied to an output field here.
            genCtx.OUTPUT_ValidationMessageIDArray = (List<string>)(object)ai.ItemAtIndex(genCtx.ValidationArraysCollection, "ValidationMessageIDArrayKey");
        }


    }
}
