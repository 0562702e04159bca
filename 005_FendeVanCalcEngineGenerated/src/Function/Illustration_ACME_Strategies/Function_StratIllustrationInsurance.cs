/*
 * Builds year-by-year insurance illustration arrays for one strategy and returns them in a new
 * dictionary under keys prefixed "Insurance_". Execute reads scalars and per-year lists from
 * StratIllustrationInputDataCollection, its nested InputArraysCollection and
 * StratPreviousCalculationCollection, then derives each result array in a fixed order. The order
 * matters because later arrays, such as net proceeds, collateral shortfall and cancellation
 * values, read AccumulatedLoanBalanceArray and TaxRateOnInterestArray computed earlier. The string
 * codes OwnershipType, BorrowingType, CompanyType, DeductLoanInterest and DeductNCPI choose which
 * formula fills an array, and arrays that no branch fills stay zero. The only state beyond locals
 * is the helper resolved once for the class.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;

    /// <summary>
    /// Holds no data of its own beyond AsHelper, so each call to Execute works from the
    /// dictionaries passed in and its own locals.
    /// </summary>
    public static class Function_StratIllustrationInsurance
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first used, and shared by every
        /// Execute call. All reads, conversions, resizing and writes to the result dictionary go
        /// through it, so an IAsHelper binding must exist before the first call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Returns a fresh dictionary on each call. Every array read below is cast with
        /// (List&lt;double?&gt;), so a value of any other type under its key throws
        /// InvalidCastException.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> StratIllustrationInputDataCollection, Dictionary<string, object> StratPreviousCalculationCollection)
        { 
         // Filled only at the very end, once every array has reached its final value.
         var StratIllustrationInsuranceCollection = new Dictionary<string, object>();
	// The per-year rate and loan arrays sit in this nested dictionary rather than in the top-level
	// input. The cast requires the stored value to be a Dictionary<string, object>.
	var InputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InputArraysCollectionKey");	//DictCollectionAssignExpression
	// YearsToIllustrate sets the length of each zero-filled working array below and is one bound
	// of the collateral check. It is separate from IllustrationYearsLoopDuration, which bounds the
	// year-by-year loops.
	var YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));	//DictCollectionAssignExpression
	var DividendRefundRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "DividendRefundRateKey"));	//DictCollectionAssignExpression
	var RDTOHCreditRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "RDTOHCreditRateKey"));	//DictCollectionAssignExpression
	var BorrowingType = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "BorrowingTypeKey"));	//DictCollectionAssignExpression
	var CompanyType = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "CompanyTypeKey"));	//DictCollectionAssignExpression
	var OwnershipType = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "OwnershipTypeKey"));	//DictCollectionAssignExpression
	var DeductLoanInterest = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "DeductLoanInterestKey"));	//DictCollectionAssignExpression
	var DeductNCPI = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "DeductNCPIKey"));	//DictCollectionAssignExpression
	var ProductType = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "ProductTypeKey"));	//DictCollectionAssignExpression
	var GuaranteeInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "GuaranteeInterestRateKey"));	//DictCollectionAssignExpression
	var LoanInterestRateSpread = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "LoanInterestRateSpreadKey"));	//DictCollectionAssignExpression
	var CSVCollateralPercentage = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "CSVCollateralPercentageKey"));	//DictCollectionAssignExpression
	var MaxCollateralYear = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "MaxCollateralYearKey"));	//DictCollectionAssignExpression
        // Most arrays follow the same pattern. A list of YearsToIllustrate zeros is built, and
        // where an assignment from a collection follows, the variable is pointed at the stored
        // list instead, so its length and contents become those of the stored list.
        // MarginalTaxRate is the only array taken from the previous-calculation dictionary.
        var MarginalTaxRate = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	MarginalTaxRate.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	MarginalTaxRate = (List<double?>)AsHelper.ItemAtIndex(StratPreviousCalculationCollection, "MarginalTaxRateArrayKey");	//DictCollectionAssignExpression
        var ScheduledLoansAmount = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	ScheduledLoansAmount.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	ScheduledLoansAmount = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledLoansAmountArrayKey");	//DictCollectionAssignExpression
        var ShareholderDividendTaxRate = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	ShareholderDividendTaxRate.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	ShareholderDividendTaxRate = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ShareholderDividendTaxRateArrayKey");	//DictCollectionAssignExpression
        var MarginalTaxRateOnInterest = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	MarginalTaxRateOnInterest.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	MarginalTaxRateOnInterest = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "MarginalTaxRateOnInterestArrayKey");	//DictCollectionAssignExpression
        var CorporateInvestmentTaxRate = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	CorporateInvestmentTaxRate.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	CorporateInvestmentTaxRate = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "CorporateInvestmentTaxRateArrayKey");	//DictCollectionAssignExpression
        var CorporateOperatingTaxRate = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	CorporateOperatingTaxRate.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	CorporateOperatingTaxRate = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "CorporateOperatingTaxRateArrayKey");	//DictCollectionAssignExpression
        var DeathBenefitArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	DeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	DeathBenefitArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "DeathBenefitArrayKey");	//DictCollectionAssignExpression
        var NCPIArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	NCPIArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	NCPIArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "NCPIArrayKey");	//DictCollectionAssignExpression
        var LoanInterestRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	LoanInterestRateArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	LoanInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "LoanInterestRateArrayKey");	//DictCollectionAssignExpression
        var DepositsAmountArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	DepositsAmountArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	DepositsAmountArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "DepositsAmountArrayKey");	//DictCollectionAssignExpression
        var AdjustedCostBasisArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	AdjustedCostBasisArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	AdjustedCostBasisArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "AdjustedCostBasisArrayKey");	//DictCollectionAssignExpression
        var ServiceAccountArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	ServiceAccountArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	ServiceAccountArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "ServiceAccountArrayKey");	//DictCollectionAssignExpression
        var CDACreditArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	CDACreditArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // CDACreditArray is read only for OwnershipType "03". For any other code it stays
        // YearsToIllustrate zeros, and those zeros are what the result returns under its key.
        if (OwnershipType == "03")
        {
            CDACreditArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "CDACreditArrayKey");	//DictCollectionAssignExpression
        }
        var PolicyCashValueArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	PolicyCashValueArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	PolicyCashValueArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "PolicyCashValueArrayKey");	//DictCollectionAssignExpression
        var CashSurrenderValueArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	CashSurrenderValueArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	CashSurrenderValueArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "CashSurrenderValueArrayKey");	//DictCollectionAssignExpression
        var TaxablePortionOfCSVArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxablePortionOfCSVArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	TaxablePortionOfCSVArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "TaxablePortionOfCSVArrayKey");	//DictCollectionAssignExpression
        var ServiceAccountInterestEarnedArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	ServiceAccountInterestEarnedArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	ServiceAccountInterestEarnedArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "ServiceAccountInterestEarnedArrayKey");	//DictCollectionAssignExpression
        var TaxRateOnInterestArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxRateOnInterestArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // TaxRateOnInterestArray starts as zeros and is replaced by a DeepClone of one rate array,
        // chosen by the codes. Ownership "04", or "03" with borrowing "01", uses
        // MarginalTaxRateOnInterest. Ownership "03" with borrowing "03" uses
        // CorporateInvestmentTaxRate for company "01" and CorporateOperatingTaxRate for company
        // "02". Any other combination keeps the zeros, which makes each product with this array
        // below zero.
        if (OwnershipType == "04")
        {
            TaxRateOnInterestArray = AsHelper.DeepClone(MarginalTaxRateOnInterest);
        }
        if (OwnershipType == "03")
        {
            if (BorrowingType == "01")
            {
            TaxRateOnInterestArray = AsHelper.DeepClone(MarginalTaxRateOnInterest);
            }
            if (BorrowingType == "03")
            {
                if (CompanyType == "01")
                {
                TaxRateOnInterestArray = AsHelper.DeepClone(CorporateInvestmentTaxRate);
                }
                if (CompanyType == "02")
                {
                TaxRateOnInterestArray = AsHelper.DeepClone(CorporateOperatingTaxRate);
                }
            }
        }
        var PreTaxWithdrawalArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	PreTaxWithdrawalArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	PreTaxWithdrawalArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "PreTaxWithdrawalArrayKey");	//DictCollectionAssignExpression
        var TaxablePortionOfWithdrawalArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxablePortionOfWithdrawalArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	TaxablePortionOfWithdrawalArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "TaxablePortionOfWithdrawalArrayKey");	//DictCollectionAssignExpression
        var NetOnWithdrawalFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	NetOnWithdrawalFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // Here and at every later Resize, the target list takes the length that GetMinLength
        // reports for the arrays the loop reads, and the loop then runs over that whole length.
        AsHelper.Resize(ref NetOnWithdrawalFromInsuranceArray, AsHelper.GetMinLength(PreTaxWithdrawalArray, TaxablePortionOfWithdrawalArray, MarginalTaxRate));
	for(var i=0;i< NetOnWithdrawalFromInsuranceArray.Count;i++)
	{
        // Net withdrawal after personal tax on its taxable part. A pre-tax 1000 with a taxable
        // portion of 400 at MarginalTaxRate 0.5 gives 1000 - 400 * 0.5 = 800. This loop does not
        // cast to double, so a null element makes the lifted double? arithmetic store null instead
        // of throwing.
        NetOnWithdrawalFromInsuranceArray[i] = (PreTaxWithdrawalArray[i]-(TaxablePortionOfWithdrawalArray[i] * MarginalTaxRate[i]));
	}
        var RDTOHRefundOnWithdrawalsFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	RDTOHRefundOnWithdrawalsFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TotalTaxableDividendOnWithdrawalFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TotalTaxableDividendOnWithdrawalFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var ShareholderTaxPaybleOnWithdrawalFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	ShareholderTaxPaybleOnWithdrawalFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var NetToShareholderOnWithdrawalFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	NetToShareholderOnWithdrawalFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // The four withdrawal dividend arrays are computed only for OwnershipType "03", each one
        // from the array computed before it. For other codes all four are returned as zeros.
        if (OwnershipType == "03")
        {
            AsHelper.Resize(ref RDTOHRefundOnWithdrawalsFromInsuranceArray, AsHelper.GetMinLength(TaxablePortionOfWithdrawalArray));
		for(var i=0;i< RDTOHRefundOnWithdrawalsFromInsuranceArray.Count;i++)
		{
            // The RDTOH refund is the credit rate times the taxable part of the withdrawal, e.g.
            // 0.3 * 400 = 120. The (double) cast throws if that element is null.
            RDTOHRefundOnWithdrawalsFromInsuranceArray[i] = RDTOHCreditRate * (double)TaxablePortionOfWithdrawalArray[i];
		}
            AsHelper.Resize(ref TotalTaxableDividendOnWithdrawalFromInsuranceArray, AsHelper.GetMinLength(NetOnWithdrawalFromInsuranceArray, RDTOHRefundOnWithdrawalsFromInsuranceArray));
		for(var i=0;i< TotalTaxableDividendOnWithdrawalFromInsuranceArray.Count;i++)
		{
            // The taxable dividend is the net withdrawal plus MinOf two amounts: the RDTOH refund,
            // and DividendRefundRate times the net. With a net of 800, a refund of 120 and a rate
            // of 0.25, the two candidates are 120 and 200.
            TotalTaxableDividendOnWithdrawalFromInsuranceArray[i] = (double)NetOnWithdrawalFromInsuranceArray[i] + AsHelper.MinOf((double)RDTOHRefundOnWithdrawalsFromInsuranceArray[i], DividendRefundRate * (double)NetOnWithdrawalFromInsuranceArray[i]);
		}
            AsHelper.Resize(ref ShareholderTaxPaybleOnWithdrawalFromInsuranceArray, AsHelper.GetMinLength(TotalTaxableDividendOnWithdrawalFromInsuranceArray, ShareholderDividendTaxRate));
		for(var i=0;i< ShareholderTaxPaybleOnWithdrawalFromInsuranceArray.Count;i++)
		{
            // Shareholder tax is the dividend times that year's ShareholderDividendTaxRate. For
            // example, 920 * 0.4 = 368, and the next loop subtracts it to leave 552 net to the
            // shareholder.
            ShareholderTaxPaybleOnWithdrawalFromInsuranceArray[i] = (double)TotalTaxableDividendOnWithdrawalFromInsuranceArray[i] * (double)ShareholderDividendTaxRate[i];
		}
            AsHelper.Resize(ref NetToShareholderOnWithdrawalFromInsuranceArray, AsHelper.GetMinLength(TotalTaxableDividendOnWithdrawalFromInsuranceArray, ShareholderTaxPaybleOnWithdrawalFromInsuranceArray));
		for(var i=0;i< NetToShareholderOnWithdrawalFromInsuranceArray.Count;i++)
		{
            NetToShareholderOnWithdrawalFromInsuranceArray[i] = (double)TotalTaxableDividendOnWithdrawalFromInsuranceArray[i] - (double)ShareholderTaxPaybleOnWithdrawalFromInsuranceArray[i];
		}
        }
        var CollateralValueOfCashValueFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	CollateralValueOfCashValueFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // Collateral value is CSVCollateralPercentage times the cash surrender value, passed
        // through MaxOf with 0d. A percentage of 0.9 on a surrender value of 10000 gives 9000 as
        // the inner value.
        AsHelper.Resize(ref CollateralValueOfCashValueFromInsuranceArray, AsHelper.GetMinLength(CashSurrenderValueArray));
	for(var i=0;i< CollateralValueOfCashValueFromInsuranceArray.Count;i++)
	{
        CollateralValueOfCashValueFromInsuranceArray[i] = AsHelper.MaxOf(0d, CSVCollateralPercentage * (double)CashSurrenderValueArray[i]);
	}
        var AnnualLoanAmountFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	AnnualLoanAmountFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // Copies ScheduledLoansAmount element by element, for as many entries as GetMinLength
        // reports for it. The cast throws on a null element.
        AsHelper.Resize(ref AnnualLoanAmountFromInsuranceArray, AsHelper.GetMinLength(ScheduledLoansAmount));
	for(var i=0;i< AnnualLoanAmountFromInsuranceArray.Count;i++)
	{
        AnnualLoanAmountFromInsuranceArray[i] = (double)ScheduledLoansAmount[i];
	}
        var AnnualIncomeToShareholderOnInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	AnnualIncomeToShareholderOnInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
	// Shareholder income from the loan is set only for OwnershipType "03". Borrowing "01" passes
	// the loan amount through unchanged, and borrowing "03" takes off dividend tax, e.g. 1000 * (1
	// - 0.4) = 600. Other codes leave the array as zeros.
	if (OwnershipType == "03")
	{
	    if (BorrowingType == "01")
	    {
        AsHelper.Resize(ref AnnualIncomeToShareholderOnInsuranceArray, AsHelper.GetMinLength(AnnualLoanAmountFromInsuranceArray));
		for(var i=0;i< AnnualIncomeToShareholderOnInsuranceArray.Count;i++)
		{
        AnnualIncomeToShareholderOnInsuranceArray[i] = (double)AnnualLoanAmountFromInsuranceArray[i];
		}
	    }
	    if (BorrowingType == "03")
	    {
        AsHelper.Resize(ref AnnualIncomeToShareholderOnInsuranceArray, AsHelper.GetMinLength(AnnualLoanAmountFromInsuranceArray, ShareholderDividendTaxRate));
		for(var i=0;i< AnnualIncomeToShareholderOnInsuranceArray.Count;i++)
		{
        AnnualIncomeToShareholderOnInsuranceArray[i] = (double)AnnualLoanAmountFromInsuranceArray[i] * (1d - (double)ShareholderDividendTaxRate[i]);
		}
	    }
	}
        var LoanInterestPayableArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	LoanInterestPayableArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TaxSavingsFromInterestArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxSavingsFromInterestArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TaxSavingsFromNCPIArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxSavingsFromNCPIArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TaxSavingsArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxSavingsArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var AccumulatedLoanBalanceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	AccumulatedLoanBalanceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // Running values carried between iterations of the loan loop. Each iteration saves them as
        // the previous year's values before overwriting them.
        double taxSavingsFromInterest = 0;
        double taxSavingsFromNCPI = 0;
        double accumulatedLoanBalance = 0;
        // IllustrationYearsLoopDuration bounds this loop, the percentage loop and the
        // RDTOH-at-death loop. Each of those writes index j into arrays prefilled with
        // YearsToIllustrate zeros, so the duration has to stay within that count.
        var illustrationYearsLoopDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "IllustrationYearsLoopDurationKey"));
        for (var i = 0; i < illustrationYearsLoopDuration; i++)
        {
            var j = i;
            var taxSavingsFromInterestPreviousYear = taxSavingsFromInterest;
            var taxSavingsFromNCPIPreviousYear = taxSavingsFromNCPI;
            var accumulatedLoanBalancePreviousYear = accumulatedLoanBalance;
            var scheduledLoansAmountCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScheduledLoansAmount, j));
            var loanInterestRateCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(LoanInterestRateArray, j));
            var taxRateOnInterestCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(TaxRateOnInterestArray, j));
            var depositsAmountCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(DepositsAmountArray, j));
            var deathBenefitCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(DeathBenefitArray, j));
            var nCPICurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(NCPIArray, j));
            // Interest for the year accrues on the balance at the end of the previous year.
            // Because the balance starts at 0, the first year's interest is zero for any finite
            // rate.
            var loanInterestPayableCurrentYear = (accumulatedLoanBalancePreviousYear * loanInterestRateCurrentYear);
            // Tax savings reduce the balance one year late: the amount used this year is last
            // year's interest and NCPI savings. Trace with loans of 1000 a year, rate 0.05, tax
            // rate 0.5, interest deduction on and no NCPI savings. Year 0 ends with balance 1000.
            // Year 1 has interest 50, savings used 0, balance 2050 and interest savings 25. Year 2
            // has interest 102.5, savings used 25, and balance 3127.5.
            var taxSavingsCurrentYear = (taxSavingsFromInterestPreviousYear + taxSavingsFromNCPIPreviousYear);
            taxSavingsFromInterest = 0;
            // Interest savings are recorded only when DeductLoanInterest is "01". The reset to 0
            // just above keeps a skipped year from carrying last year's figure forward.
            if (DeductLoanInterest == "01")
            {
                taxSavingsFromInterest = (loanInterestPayableCurrentYear * taxRateOnInterestCurrentYear);
            }
            taxSavingsFromNCPI = 0;
            // NCPI savings need both DeductLoanInterest and DeductNCPI at "01".
            // accumulatedLoanBalance still holds the previous year's balance here, because it is
            // updated only below. The expression divides by that year's death benefit, so a zero
            // death benefit gives infinity or NaN under double arithmetic rather than an
            // exception.
            if (DeductLoanInterest == "01" && DeductNCPI == "01")
            {
                taxSavingsFromNCPI = (AsHelper.MinOf(nCPICurrentYear, depositsAmountCurrentYear) * accumulatedLoanBalance / deathBenefitCurrentYear * taxRateOnInterestCurrentYear);
            }
            // The new balance is the previous balance plus this year's scheduled loan plus this
            // year's interest, minus the savings carried from last year. The array writes below
            // record the year's values after this update.
            accumulatedLoanBalance = (accumulatedLoanBalancePreviousYear + scheduledLoansAmountCurrentYear + loanInterestPayableCurrentYear - taxSavingsCurrentYear);
            LoanInterestPayableArray[j] = loanInterestPayableCurrentYear;
            TaxSavingsFromInterestArray[j] = taxSavingsFromInterest;
            TaxSavingsFromNCPIArray[j] = taxSavingsFromNCPI;
            TaxSavingsArray[j] = taxSavingsCurrentYear;
            AccumulatedLoanBalanceArray[j] = accumulatedLoanBalance;
        }
        var PercentageOfLoanToCollateralValueOfCashValueArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	PercentageOfLoanToCollateralValueOfCashValueArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        for (var i = 0; i < illustrationYearsLoopDuration; i++)
        {
            var j = i;
            var cashSurrenderValueCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(CashSurrenderValueArray, j));
            // The zero test uses the surrender value rounded to two places, so a value that rounds
            // to 0.00 leaves the entry at its prefilled zero. The division itself uses the
            // unrounded value: a balance of 3127.5 over 10000 gives 0.31275.
            var totalCashSurrenderValueCurrentYear = AsHelper.ToDouble(AsHelper.Round(cashSurrenderValueCurrentYear, 2));
            if (totalCashSurrenderValueCurrentYear != 0)
            {
                var accumulatedLoanBalanceCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(AccumulatedLoanBalanceArray, j));
                var percentageOfLoanToCollateralValueOfCashValueResultCurrentYear = accumulatedLoanBalanceCurrentYear / cashSurrenderValueCurrentYear;
            PercentageOfLoanToCollateralValueOfCashValueArray[j] = percentageOfLoanToCollateralValueOfCashValueResultCurrentYear;
            }
        }
        var AdditionalCollateralNeededArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	AdditionalCollateralNeededArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // The yearly shortfall is the loan balance minus the collateral value, passed through
        // MaxOf with 0d. A balance of 12000 against collateral of 9000 gives 3000.
        AsHelper.Resize(ref AdditionalCollateralNeededArray, AsHelper.GetMinLength(AccumulatedLoanBalanceArray, CollateralValueOfCashValueFromInsuranceArray));
	for(var i=0;i< AdditionalCollateralNeededArray.Count;i++)
	{
        AdditionalCollateralNeededArray[i] = AsHelper.MaxOf(0d, (double)AccumulatedLoanBalanceArray[i] - (double)CollateralValueOfCashValueFromInsuranceArray[i]);
	}
        // Becomes true when the shortfalls summed over the first MinOf(MaxCollateralYear,
        // YearsToIllustrate) years total more than zero. When that bound is 0 or less, the loop
        // does not run and the flag stays false.
        var MaxCollateralLoanExceeded = false;
        double sumOfAdditionalCollateralNeededUntilMaximumCollateralYear = 0;
        var maxYearForCollateralCheck = AsHelper.MinOf(MaxCollateralYear, YearsToIllustrate);
        for (var i = 0; i < maxYearForCollateralCheck; i++)
        {
            var j = i;
            var additionalCollateralNeededCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(AdditionalCollateralNeededArray, j));
            sumOfAdditionalCollateralNeededUntilMaximumCollateralYear += additionalCollateralNeededCurrentYear;
        }
        if (sumOfAdditionalCollateralNeededUntilMaximumCollateralYear > 0)
        {
            MaxCollateralLoanExceeded = true;
        }
        var TaxOnCSVFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxOnCSVFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // Tax on cancellation is the taxable part of the surrender value at that year's
        // MarginalTaxRate, e.g. 4000 * 0.5 = 2000.
        AsHelper.Resize(ref TaxOnCSVFromInsuranceArray, AsHelper.GetMinLength(TaxablePortionOfCSVArray, MarginalTaxRate));
	for(var i=0;i< TaxOnCSVFromInsuranceArray.Count;i++)
	{
        TaxOnCSVFromInsuranceArray[i] = (double)TaxablePortionOfCSVArray[i] * (double)MarginalTaxRate[i];
	}
        var NetCashValueAtCancellationInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	NetCashValueAtCancellationInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // Net cash value at cancellation is the policy cash value, less that tax, less the loan
        // balance, e.g. 10000 - 2000 - 3127.5 = 4872.5.
        AsHelper.Resize(ref NetCashValueAtCancellationInsuranceArray, AsHelper.GetMinLength(PolicyCashValueArray, TaxOnCSVFromInsuranceArray, AccumulatedLoanBalanceArray));
	for(var i=0;i< NetCashValueAtCancellationInsuranceArray.Count;i++)
	{
        NetCashValueAtCancellationInsuranceArray[i] = (double)PolicyCashValueArray[i] - (double)TaxOnCSVFromInsuranceArray[i] - (double)AccumulatedLoanBalanceArray[i];
	}
        // For OwnershipType "03" with borrowing "01", the whole array is recomputed without the
        // loan balance. That path takes the loan off the shareholder's after-tax amount further
        // down instead, so it deducts the loan once.
        if (OwnershipType == "03" && BorrowingType == "01")
        {
            AsHelper.Resize(ref NetCashValueAtCancellationInsuranceArray, AsHelper.GetMinLength(PolicyCashValueArray, TaxOnCSVFromInsuranceArray));
		for(var i=0;i< NetCashValueAtCancellationInsuranceArray.Count;i++)
		{
            NetCashValueAtCancellationInsuranceArray[i] = (double)PolicyCashValueArray[i] - (double)TaxOnCSVFromInsuranceArray[i];
		}
        }
        var TotalRDTOHRefundAtDeathArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TotalRDTOHRefundAtDeathArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var RDTOHRefundOnCSVArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	RDTOHRefundOnCSVArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var RDTOHRefundOnInsuranceFromInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	RDTOHRefundOnInsuranceFromInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TotalTaxableDividendToShareholderAtCancellationArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TotalTaxableDividendToShareholderAtCancellationArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var ShareholderTaxPayableAtCancellationArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	ShareholderTaxPayableAtCancellationArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var NetToShareholderOnInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	NetToShareholderOnInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // The cancellation dividend chain and the cumulative RDTOH at death run only for
        // OwnershipType "03". For other codes all these arrays are returned as zeros.
        if (OwnershipType == "03")
        {
            double totalRDTOHRefundAtDeath = 0;
            // totalRDTOHRefundAtDeath accumulates across years. With a credit rate of 0.3 and
            // service-account interest of 100 each year, the entries are 30, 60, 90.
            for (var i = 0; i < illustrationYearsLoopDuration; i++)
            {
                var j = i;
                var serviceAccountInterestEarnedCurrentYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(ServiceAccountInterestEarnedArray, j));
                totalRDTOHRefundAtDeath += (RDTOHCreditRate * serviceAccountInterestEarnedCurrentYear);
                TotalRDTOHRefundAtDeathArray[j] = totalRDTOHRefundAtDeath;
            }
            AsHelper.Resize(ref RDTOHRefundOnCSVArray, AsHelper.GetMinLength(TaxablePortionOfCSVArray));
		for(var i=0;i< RDTOHRefundOnCSVArray.Count;i++)
		{
            RDTOHRefundOnCSVArray[i] = RDTOHCreditRate * (double)TaxablePortionOfCSVArray[i];
		}
            // The RDTOH total at cancellation is the cumulative refund to date plus the refund on
            // the taxable part of the surrender value, e.g. 60 + 0.3 * 4000 = 1260.
            AsHelper.Resize(ref RDTOHRefundOnInsuranceFromInsuranceArray, AsHelper.GetMinLength(TotalRDTOHRefundAtDeathArray, RDTOHRefundOnCSVArray));
		for(var i=0;i< RDTOHRefundOnInsuranceFromInsuranceArray.Count;i++)
		{
            RDTOHRefundOnInsuranceFromInsuranceArray[i] = (double)TotalRDTOHRefundAtDeathArray[i] + (double)RDTOHRefundOnCSVArray[i];
		}
            // The cancellation dividend has the same shape as the withdrawal dividend, wrapped in
            // MaxOf with 0d. It reads NetCashValueAtCancellationInsuranceArray, so it sees
            // whichever version the borrowing code left there.
            AsHelper.Resize(ref TotalTaxableDividendToShareholderAtCancellationArray, AsHelper.GetMinLength(NetCashValueAtCancellationInsuranceArray, RDTOHRefundOnInsuranceFromInsuranceArray));
		for(var i=0;i< TotalTaxableDividendToShareholderAtCancellationArray.Count;i++)
		{
            TotalTaxableDividendToShareholderAtCancellationArray[i] = AsHelper.MaxOf(0d, (double)NetCashValueAtCancellationInsuranceArray[i] + AsHelper.MinOf((double)RDTOHRefundOnInsuranceFromInsuranceArray[i], DividendRefundRate * (double)NetCashValueAtCancellationInsuranceArray[i]));
		}
            // Dividend tax and the net to shareholder follow the same multiply-then-subtract steps
            // as the withdrawal chain, using the same per-year ShareholderDividendTaxRate.
            AsHelper.Resize(ref ShareholderTaxPayableAtCancellationArray, AsHelper.GetMinLength(TotalTaxableDividendToShareholderAtCancellationArray, ShareholderDividendTaxRate));
		for(var i=0;i< ShareholderTaxPayableAtCancellationArray.Count;i++)
		{
            ShareholderTaxPayableAtCancellationArray[i] = (double)TotalTaxableDividendToShareholderAtCancellationArray[i] * (double)ShareholderDividendTaxRate[i];
		}
            AsHelper.Resize(ref NetToShareholderOnInsuranceArray, AsHelper.GetMinLength(TotalTaxableDividendToShareholderAtCancellationArray, ShareholderTaxPayableAtCancellationArray));
		for(var i=0;i< NetToShareholderOnInsuranceArray.Count;i++)
		{
            NetToShareholderOnInsuranceArray[i] = (double)TotalTaxableDividendToShareholderAtCancellationArray[i] - (double)ShareholderTaxPayableAtCancellationArray[i];
		}
            // Borrowing "01" takes the loan balance off the after-tax amount. The loop reads and
            // writes the same list, and index i is read before it is overwritten. For example,
            // 5000 - 3127.5 leaves 1872.5.
            if (BorrowingType == "01")
            {
                AsHelper.Resize(ref NetToShareholderOnInsuranceArray, AsHelper.GetMinLength(NetToShareholderOnInsuranceArray, AccumulatedLoanBalanceArray));
		for(var i=0;i< NetToShareholderOnInsuranceArray.Count;i++)
		{
                NetToShareholderOnInsuranceArray[i] = (double)NetToShareholderOnInsuranceArray[i] - (double)AccumulatedLoanBalanceArray[i];
		}
            }
        }
        var NetProceedsAtDeathArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	NetProceedsAtDeathArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var ServiceAccountAtDeathArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	ServiceAccountAtDeathArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // ServiceAccountAtDeathArray is an element copy of ServiceAccountArray. It feeds the
        // default net proceeds and, for OwnershipType "03", the corporate value at death.
        AsHelper.Resize(ref ServiceAccountAtDeathArray, AsHelper.GetMinLength(ServiceAccountArray));
	for(var i=0;i< ServiceAccountAtDeathArray.Count;i++)
	{
        ServiceAccountAtDeathArray[i] = (double)ServiceAccountArray[i];
	}
        // Net proceeds at death default to the death benefit, less the loan balance, plus the
        // service account, e.g. 500000 - 3127.5 + 2000 = 498872.5. The two "03" cases below
        // recompute the whole array. Borrowing "03" drops the service account, which then enters
        // corporate value instead. Borrowing "01" keeps the death benefit alone, since that path
        // charges the loan against estate value.
        AsHelper.Resize(ref NetProceedsAtDeathArray, AsHelper.GetMinLength(DeathBenefitArray, AccumulatedLoanBalanceArray, ServiceAccountAtDeathArray));
	for(var i=0;i< NetProceedsAtDeathArray.Count;i++)
	{
        NetProceedsAtDeathArray[i] = (double)DeathBenefitArray[i] - (double)AccumulatedLoanBalanceArray[i] + (double)ServiceAccountAtDeathArray[i];
	}
        if (OwnershipType == "03" && BorrowingType == "03")
        {
            AsHelper.Resize(ref NetProceedsAtDeathArray, AsHelper.GetMinLength(DeathBenefitArray, AccumulatedLoanBalanceArray));
		for(var i=0;i< NetProceedsAtDeathArray.Count;i++)
		{
            NetProceedsAtDeathArray[i] = (double)DeathBenefitArray[i] - (double)AccumulatedLoanBalanceArray[i];
		}
        }
        if (OwnershipType == "03" && BorrowingType == "01")
        {
            AsHelper.Resize(ref NetProceedsAtDeathArray, AsHelper.GetMinLength(DeathBenefitArray));
		for(var i=0;i< NetProceedsAtDeathArray.Count;i++)
		{
            NetProceedsAtDeathArray[i] = (double)DeathBenefitArray[i];
		}
        }
        var CorporateValueAtDeathArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	CorporateValueAtDeathArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TotalTaxableDividendAtDeathArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TotalTaxableDividendAtDeathArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TaxPayableAtDeathArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxPayableAtDeathArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var NetEstateValueOnInsuranceArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	NetEstateValueOnInsuranceArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var GuaranteeFeeArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	GuaranteeFeeArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TaxPayableOnGuaranteeFeeArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxPayableOnGuaranteeFeeArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var LoanSpreadArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	LoanSpreadArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        var TaxPayableOnLoanSpreadArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
	TaxPayableOnLoanSpreadArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrate)));
        // Estate and fee arrays are filled only for OwnershipType "03". Otherwise they are
        // returned as zeros.
        if (OwnershipType == "03")
        {
            // Corporate value at death is adjusted cost basis plus service account. Borrowing "03"
            // recomputes it with the loan balance taken off and passed through MaxOf with 0d, e.g.
            // an inner value of 50000 + 2000 - 3127.5 = 48872.5.
            AsHelper.Resize(ref CorporateValueAtDeathArray, AsHelper.GetMinLength(AdjustedCostBasisArray, ServiceAccountAtDeathArray));
		for(var i=0;i< CorporateValueAtDeathArray.Count;i++)
		{
            CorporateValueAtDeathArray[i] = (double)AdjustedCostBasisArray[i] + (double)ServiceAccountAtDeathArray[i];
		}
            if (BorrowingType == "03")
            {
                AsHelper.Resize(ref CorporateValueAtDeathArray, AsHelper.GetMinLength(AdjustedCostBasisArray, ServiceAccountAtDeathArray, AccumulatedLoanBalanceArray));
		for(var i=0;i< CorporateValueAtDeathArray.Count;i++)
		{
                CorporateValueAtDeathArray[i] = AsHelper.MaxOf(0d, (double)AdjustedCostBasisArray[i] + (double)ServiceAccountAtDeathArray[i] - (double)AccumulatedLoanBalanceArray[i]);
		}
            }
            // Taxable dividend at death adds to corporate value MinOf two amounts: the cumulative
            // RDTOH, and DividendRefundRate times that value. The sum then goes through MaxOf with
            // 0d.
            AsHelper.Resize(ref TotalTaxableDividendAtDeathArray, AsHelper.GetMinLength(CorporateValueAtDeathArray, TotalRDTOHRefundAtDeathArray));
		for(var i=0;i< TotalTaxableDividendAtDeathArray.Count;i++)
		{
            TotalTaxableDividendAtDeathArray[i] = AsHelper.MaxOf(0d, (double)CorporateValueAtDeathArray[i] + AsHelper.MinOf((double)TotalRDTOHRefundAtDeathArray[i], DividendRefundRate * (double)CorporateValueAtDeathArray[i]));
		}
            AsHelper.Resize(ref TaxPayableAtDeathArray, AsHelper.GetMinLength(TotalTaxableDividendAtDeathArray, ShareholderDividendTaxRate));
		for(var i=0;i< TaxPayableAtDeathArray.Count;i++)
		{
            TaxPayableAtDeathArray[i] = (double)TotalTaxableDividendAtDeathArray[i] * (double)ShareholderDividendTaxRate[i];
		}
            // Net estate value is the after-tax dividend plus MaxOf(0d, MinOf(net proceeds, CDA
            // credit)). This loop reads NetProceedsAtDeathArray, so it sees whichever version the
            // borrowing code left there.
            AsHelper.Resize(ref NetEstateValueOnInsuranceArray, AsHelper.GetMinLength(TotalTaxableDividendAtDeathArray, TaxPayableAtDeathArray, NetProceedsAtDeathArray, CDACreditArray));
		for(var i=0;i< NetEstateValueOnInsuranceArray.Count;i++)
		{
            NetEstateValueOnInsuranceArray[i] = (double)TotalTaxableDividendAtDeathArray[i] - (double)TaxPayableAtDeathArray[i] + AsHelper.MaxOf(0d, AsHelper.MinOf((double)NetProceedsAtDeathArray[i], (double)CDACreditArray[i]));
		}
            // Borrowing "01" replaces the whole array with the after-tax dividend plus the full
            // CDA credit, less the loan balance. For example, 48000 - 19200 + 100000 - 3127.5 =
            // 125672.5. This matches that path's net proceeds, which do not subtract the loan.
            if (BorrowingType == "01")
            {
                AsHelper.Resize(ref NetEstateValueOnInsuranceArray, AsHelper.GetMinLength(TotalTaxableDividendAtDeathArray, TaxPayableAtDeathArray, CDACreditArray, AccumulatedLoanBalanceArray));
		for(var i=0;i< NetEstateValueOnInsuranceArray.Count;i++)
		{
                NetEstateValueOnInsuranceArray[i] = (double)TotalTaxableDividendAtDeathArray[i] - (double)TaxPayableAtDeathArray[i] + (double)CDACreditArray[i] - (double)AccumulatedLoanBalanceArray[i];
		}
            }
            // The guarantee fee is the loan balance times GuaranteeInterestRate, and its tax is
            // the fee times TaxRateOnInterestArray. For example, 100000 * 0.01 = 1000, taxed at
            // 0.5, gives 500. Loan spread and its tax below follow the same two steps with
            // LoanInterestRateSpread.
            AsHelper.Resize(ref GuaranteeFeeArray, AsHelper.GetMinLength(AccumulatedLoanBalanceArray));
    for(var i=0;i< GuaranteeFeeArray.Count;i++)
    {
        GuaranteeFeeArray[i] = (double)AccumulatedLoanBalanceArray[i] * GuaranteeInterestRate;
    }
            AsHelper.Resize(ref TaxPayableOnGuaranteeFeeArray, AsHelper.GetMinLength(GuaranteeFeeArray, TaxRateOnInterestArray));
    for(var i=0;i< TaxPayableOnGuaranteeFeeArray.Count;i++)
    {
        TaxPayableOnGuaranteeFeeArray[i] = (double)GuaranteeFeeArray[i] * (double)TaxRateOnInterestArray[i];
    }
            AsHelper.Resize(ref LoanSpreadArray, AsHelper.GetMinLength(AccumulatedLoanBalanceArray));
    for(var i=0;i< LoanSpreadArray.Count;i++)
    {
        LoanSpreadArray[i] = (double)AccumulatedLoanBalanceArray[i] * LoanInterestRateSpread;
    }
            AsHelper.Resize(ref TaxPayableOnLoanSpreadArray, AsHelper.GetMinLength(LoanSpreadArray, TaxRateOnInterestArray));
    for(var i=0;i< TaxPayableOnLoanSpreadArray.Count;i++)
    {
        TaxPayableOnLoanSpreadArray[i] = (double)LoanSpreadArray[i] * (double)TaxRateOnInterestArray[i];
    }
        }
        // Written only after every array is final. Some keys pass input arrays through under new
        // names, such as PreTaxWithdrawalArray as the WithdrawalFromInsurance key and
        // PolicyCashValueArray as the PolicyCashValueFromInsurance key.
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "MaxCollateralLoanExceededKey", MaxCollateralLoanExceeded);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_DepositsAmountArrayKey", DepositsAmountArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_WithdrawalFromInsuranceArrayKey", PreTaxWithdrawalArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_NetOnWithdrawalFromInsuranceArrayKey", NetOnWithdrawalFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TaxablePortionOfWithdrawalArrayKey", TaxablePortionOfWithdrawalArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_RDTOHRefundOnWithdrawalsFromInsuranceArrayKey", RDTOHRefundOnWithdrawalsFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TotalTaxableDividendOnWithdrawalFromInsuranceArrayKey", TotalTaxableDividendOnWithdrawalFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_ShareholderTaxPaybleOnWithdrawalFromInsuranceArrayKey", ShareholderTaxPaybleOnWithdrawalFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_NetToShareholderOnWithdrawalFromInsuranceArrayKey", NetToShareholderOnWithdrawalFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_CollateralValueOfCashValueFromInsuranceArrayKey", CollateralValueOfCashValueFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_PolicyCashValueFromInsuranceArrayKey", PolicyCashValueArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_AnnualLoanAmountFromInsuranceArrayKey", AnnualLoanAmountFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_AnnualIncomeToShareholderOnInsuranceArrayKey", AnnualIncomeToShareholderOnInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_LoanInterestPayableArrayKey", LoanInterestPayableArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TaxSavingsFromInterestArrayKey", TaxSavingsFromInterestArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TaxSavingsFromNCPIArrayKey", TaxSavingsFromNCPIArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TaxSavingsArrayKey", TaxSavingsArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_AccumulatedLoanBalanceArrayKey", AccumulatedLoanBalanceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_PercentageOfLoanToCollateralValueOfCashValueArrayKey",  PercentageOfLoanToCollateralValueOfCashValueArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_AdditionalCollateralNeededArrayKey", AdditionalCollateralNeededArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TaxOnCSVFromInsuranceArrayKey", TaxOnCSVFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_NetCashValueAtCancellationInsuranceArrayKey", NetCashValueAtCancellationInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_RDTOHRefundOnInsuranceFromInsuranceArrayKey", RDTOHRefundOnInsuranceFromInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TotalTaxableDividendToShareholderAtCancellationArrayKey", TotalTaxableDividendToShareholderAtCancellationArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_ShareholderTaxPayableAtCancellationArrayKey", ShareholderTaxPayableAtCancellationArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_NetToShareholderOnInsuranceArrayKey", NetToShareholderOnInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_NetProceedsAtDeathArrayKey", NetProceedsAtDeathArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TotalTaxableDividendAtDeathArrayKey", TotalTaxableDividendAtDeathArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TaxPayableAtDeathArrayKey", TaxPayableAtDeathArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_NetEstateValueOnInsuranceArrayKey", NetEstateValueOnInsuranceArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_GuaranteeFeeArrayKey", GuaranteeFeeArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TaxPayableOnGuaranteeFeeArrayKey", TaxPayableOnGuaranteeFeeArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_LoanSpreadArrayKey", LoanSpreadArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TaxPayableOnLoanSpreadArrayKey", TaxPayableOnLoanSpreadArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_DeathBenefitArrayKey", DeathBenefitArray);	//CollectionAssignExpression
        // CDACreditArray is stored under the TotalCDACredit key. For ownership codes other than
        // "03" it holds the prefilled zeros.
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TotalCDACreditArrayKey", CDACreditArray);	//CollectionAssignExpression
        AsHelper.CollectionSetValue(StratIllustrationInsuranceCollection, "Insurance_TotalRDTOHRefundAtDeathArrayKey", TotalRDTOHRefundAtDeathArray);	//CollectionAssignExpression
	return StratIllustrationInsuranceCollection;
        }
    }
}
