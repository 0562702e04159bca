/*
 * Works out one illustration month's policy loan for a universal life scenario and writes the
 * results back into the scenario data. Execute reads that month's fund value, charges, tax rate,
 * loan mode, loan rate and outstanding balance from the scenario, product-rule, input-array and
 * output-array collections, all indexed by the 1-based month number less one. It works out the
 * loan requested before tax and the loan the policy can support, and grants the smaller amount
 * unless it falls below the product minimum. It then accrues the outstanding balance, may raise
 * the lapse flag, and splits the granted loan into the portion above the cost basis, tax, and net
 * proceeds. The output arrays collection is handed back unchanged through the ref parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// Function Name            : Function_ULIllustrationProcessLoans
	/// Description              : Compute the loan
	/// Group                    : SSPUL Illustration
	/// File Name                : Function_ULIllustrationProcessLoans.cs
	/// </summary>
	public static class Function_ULIllustrationProcessLoans
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used. Every conversion,
		/// lookup, min/max, rounding and write in Execute goes through this shared helper.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		//Post Conditions	: [ret:ScenarioDataCollection]	: Updates the Scenario data which contains Loans.
		//:	[out:OutputArraysCollection]	: Returns the Output Arrays 
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection, ref Dictionary<string, object> oOutputArraysCollection)
		{
			#region LocalVariableDeclaration
			// Most of these locals are fixed code values assigned just below. The rest are filled
			// from the incoming collections and drive the loan calculation.
			double BigN = 0;
			int Counter = 0;
			double One = 0;
			double zero = 0;
			int Zero = 0;
			int NegativeOne = 0;
			double NegativeOneD = 0;
			string CHECKED = string.Empty;
			string UNCHECKED = string.Empty;
			bool TRUE = false;
			bool FALSE = false;
			string Version = string.Empty;
			string Release = string.Empty;
			int OneI = 0;
			int ZeroI = 0;
			string NA = string.Empty;
			double Pi = 0;
			int Two = 0;
			string AlwaysEarned = string.Empty;
			string PartiallyEarned = string.Empty;
			string NotFlexible = string.Empty;
			string Electable = string.Empty;
			string COIType = string.Empty;
			string SpecifiedProductID = string.Empty;
			string YRTStandardComplex = string.Empty;
			string LevelTermId1 = string.Empty;
			string ArtMethod = string.Empty;
			string NAR_6pct = string.Empty;
			string TargetDeath = string.Empty;
			string LevelAddonBenefit = string.Empty;
			string LevelAddonBenefit2 = string.Empty;
			string HybridReferenceMethod = string.Empty;
			string HybridArtLevelTermPeriod1 = string.Empty;
			string HybridArtLevelTermPeriod2 = string.Empty;
			string HybridArtType1 = string.Empty;
			string HybridArtType2 = string.Empty;
			string FixedDollars = string.Empty;
			string HybridCoiType = string.Empty;
			string HybridGcoiLevelTermPeriod = string.Empty;
			string AutomaticMode = string.Empty;
			string UserCreated = string.Empty;
			string Grades = string.Empty;
			string Age = string.Empty;
			string Year = string.Empty;
			string rbtnChildIssueAge = string.Empty;
			string rbtnChildIssueAgeRiderPlus = string.Empty;
			string FixedAmount = string.Empty;
			string PercentageAge = string.Empty;
			string OneTimeUnexpectedLoanInputType = string.Empty;
			string OneTimeUnexpectedLoanCalculationType = string.Empty;
			string OnHandAmount = string.Empty;
			string TotalLoan = string.Empty;
			string LoanMaximum = string.Empty;
			string OutstandingLoans = string.Empty;
			string TargetPremium = string.Empty;
			string TargetFundValue = string.Empty;
			string TargetCashValue = string.Empty;
			string RecomputeFromBeginningOfTerm = string.Empty;
			string TargetEndowment = string.Empty;
			string TargetMaturity = string.Empty;
			string RecomputeFromIssue = string.Empty;
			string RecomputeFromAttainedAge = string.Empty;
			string RecomputeFrom = string.Empty;
			string toggleBase = string.Empty;
			string toggleYR = string.Empty;
			string toggle = string.Empty;
			string toggleBaseResource = string.Empty;
			string toggleYRResource = string.Empty;
			string toggleResource = string.Empty;
			string CFLT = string.Empty;
			string CFGVRes = string.Empty;
			string CFGV = string.Empty;
			string CFAVRes = string.Empty;
			string CFAV = string.Empty;
			string CFPVRes = string.Empty;
			string CFPV = string.Empty;
			string Settlement = string.Empty;
			string FirstYear = string.Empty;
			string Renewal = string.Empty;
			string FirstPlusRenewal = string.Empty;
			string GAO = string.Empty;
			string GAOLast = string.Empty;
			string EIUL = string.Empty;
			string None = string.Empty;
			string RettoEntity = string.Empty;
			string RettoInsurance = string.Empty;
			string prospectuscharge = string.Empty;
			string spreadinsurancedifferent = string.Empty;
			string totalchargesconfiguration = string.Empty;
			string customchargesconfiguration = string.Empty;
			string ChargeTimingAnnual = string.Empty;
			string ChargeTimingSemiAnnual = string.Empty;
			string ChargeTimingQuarterly = string.Empty;
			string ChargeTimingMonthly = string.Empty;
			string ASM = string.Empty;
			string PeriodRetention = string.Empty;
			string ProductConfigurationTypeRetention = string.Empty;
			string RetentionChargesTypeMerge = string.Empty;
			string RetentionAge = string.Empty;
			string RetentionAreChargesBasedOnRetentionVM = string.Empty;
			string CollectedUpFront = string.Empty;
			string Spread = string.Empty;
			string SpreadTotalTransaction = string.Empty;
			string Retention = string.Empty;
			int IntThree = 0;
			int IntOne = 0;
			int IntTwo = 0;
			int lMonthNumber = 0;
			int lIllustrationMonth = 0;
			Dictionary<string, object> localProductConfigDictionaryResource = new Dictionary<string, object>();
			Dictionary<string, object> localInputArraysDictionaryResource = new Dictionary<string, object>();
			double AnnualizeFactorFromMap = 0;
			double MaxFundValueAvailableForLoanFactorFromMap = 0;
			int SolveForTargetTrigger = 0;
			string TargetSolveTypeKeySolveForData = string.Empty;
			List<double?> lMonthlyFundValueArray = new List<double?>();
			double MonthlyFundValueToComputeLoan = 0;
			double ModalCOI = 0;
			double SurrCharge = 0;
			double GuaranteedCSV = 0;
			double PrelimACB = 0;
			double prelimACB = 0;
			List<double?> MarginalRateArray = new List<double?>();
			double MarginalTaxRate = 0;
			List<string> ScheduledLoansModeArray = new List<string>();
			string LoanMode = string.Empty;
			List<double?> LoanInterestRateArray = new List<double?>();
			double LoanInterestRate = 0;
			double OutstandingLoanOnAnnivPriorToLoan = 0;
			double OutstandingLoanOnAnnivAfterLoan = 0;
			List<double?> lScheduledLoansAmountArray = new List<double?>();
			double ScheduledLoansAmount = 0;
			List<double?> ArraylScheduledSolveWDAmount = new List<double?>();
			double ScheduledSolveWDAmount = 0;
			double AvailableLoan = 0;
			double RequestedPreTaxLoan = 0;
			double taxableLoan = 0;
			double LoanActiveInputPreClipping = 0;
			double Loan = 0;
			double LoanImpact = 0;
			double TaxableLoan = 0;
			double AfterTaxLoan = 0;
			
			#endregion
			
			//Start of Actual Programming
			BigN = AsHelper.ToDouble(999999999999);
			// The steps below read only zero, One, Zero (passed as the second argument to every
			// Round call), TRUE, FixedAmount ("01"), PercentageAge ("02") and CFPV ("530"). Both
			// mode codes are compared against the month's loan-mode string.
			Counter = AsHelper.ToInt(1);
			One = AsHelper.ToDouble(1);
			zero = AsHelper.ToDouble(0);
			Zero = AsHelper.ToInt(0);
			NegativeOne = AsHelper.ToInt(-1);
			NegativeOneD = AsHelper.ToDouble(-1);
			CHECKED = Convert.ToString("CHECKED");
			UNCHECKED = Convert.ToString("UNCHECKED");
			TRUE = AsHelper.ToBool(true);
			FALSE = AsHelper.ToBool(false);
			Version = Convert.ToString("01");
			Release = Convert.ToString("00");
			OneI = AsHelper.ToInt(1);
			ZeroI = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			Pi = AsHelper.ToDouble(3.141592);
			Two = AsHelper.ToInt(2);
			AlwaysEarned = Convert.ToString("01");
			PartiallyEarned = Convert.ToString("02");
			NotFlexible = Convert.ToString("01");
			Electable = Convert.ToString("02");
			COIType = Convert.ToString("01");
			SpecifiedProductID = Convert.ToString("03");
			YRTStandardComplex = Convert.ToString("01");
			LevelTermId1 = Convert.ToString("12");
			ArtMethod = Convert.ToString("T10");
			NAR_6pct = Convert.ToString("T10RPB");
			TargetDeath = Convert.ToString("T15");
			LevelAddonBenefit = Convert.ToString("T20");
			LevelAddonBenefit2 = Convert.ToString("T30");
			HybridReferenceMethod = Convert.ToString("01");
			HybridArtLevelTermPeriod1 = Convert.ToString("02");
			HybridArtLevelTermPeriod2 = Convert.ToString("03");
			HybridArtType1 = Convert.ToString("01");
			HybridArtType2 = Convert.ToString("03");
			FixedDollars = Convert.ToString("02");
			HybridCoiType = Convert.ToString("04");
			HybridGcoiLevelTermPeriod = Convert.ToString("37");
			AutomaticMode = Convert.ToString("01");
			UserCreated = Convert.ToString("35");
			Grades = Convert.ToString("20");
			Age = Convert.ToString("07");
			Year = Convert.ToString("00");
			rbtnChildIssueAge = Convert.ToString("01");
			rbtnChildIssueAgeRiderPlus = Convert.ToString("02");
			FixedAmount = Convert.ToString("01");
			PercentageAge = Convert.ToString("02");
			OneTimeUnexpectedLoanInputType = Convert.ToString("00");
			OneTimeUnexpectedLoanCalculationType = Convert.ToString("11");
			OnHandAmount = Convert.ToString("10");
			TotalLoan = Convert.ToString("79");
			LoanMaximum = Convert.ToString("01");
			OutstandingLoans = Convert.ToString("04");
			TargetPremium = Convert.ToString("71");
			TargetFundValue = Convert.ToString("34");
			TargetCashValue = Convert.ToString("01");
			RecomputeFromBeginningOfTerm = Convert.ToString("02");
			TargetEndowment = Convert.ToString("03");
			TargetMaturity = Convert.ToString("04");
			RecomputeFromIssue = Convert.ToString("01");
			RecomputeFromAttainedAge = Convert.ToString("02");
			RecomputeFrom = Convert.ToString("34");
			toggleBase = Convert.ToString("300");
			toggleYR = Convert.ToString("341");
			toggle = Convert.ToString("301");
			toggleBaseResource = Convert.ToString("340");
			toggleYRResource = Convert.ToString("701");
			toggleResource = Convert.ToString("700");
			CFLT = Convert.ToString("3401");
			CFGVRes = Convert.ToString("3402");
			CFGV = Convert.ToString("3403");
			CFAVRes = Convert.ToString("131");
			CFAV = Convert.ToString("137");
			CFPVRes = Convert.ToString("520");
			CFPV = Convert.ToString("530");
			Settlement = Convert.ToString("700");
			FirstYear = Convert.ToString("701");
			Renewal = Convert.ToString("01");
			FirstPlusRenewal = Convert.ToString("02");
			GAO = Convert.ToString("01");
			GAOLast = Convert.ToString("02");
			EIUL = Convert.ToString("03");
			None = Convert.ToString("01");
			RettoEntity = Convert.ToString("02");
			RettoInsurance = Convert.ToString("01");
			prospectuscharge = Convert.ToString("02");
			spreadinsurancedifferent = Convert.ToString("03");
			totalchargesconfiguration = Convert.ToString("04");
			customchargesconfiguration = Convert.ToString("05");
			ChargeTimingAnnual = Convert.ToString("01");
			ChargeTimingSemiAnnual = Convert.ToString("02");
			ChargeTimingQuarterly = Convert.ToString("03");
			ChargeTimingMonthly = Convert.ToString("04");
			ASM = Convert.ToString("22");
			PeriodRetention = Convert.ToString("34");
			ProductConfigurationTypeRetention = Convert.ToString("75");
			RetentionChargesTypeMerge = Convert.ToString("76");
			RetentionAge = Convert.ToString("77");
			RetentionAreChargesBasedOnRetentionVM = Convert.ToString("78");
			CollectedUpFront = Convert.ToString("08");
			Spread = Convert.ToString("80");
			SpreadTotalTransaction = Convert.ToString("01");
			Retention = Convert.ToString("02");
			
			#region IL_Timing
			IntThree = AsHelper.ToInt(3);
			IntOne = AsHelper.ToInt(1);
			IntTwo = AsHelper.ToInt(2);
			// ScenarioDataCollection carries two nested dictionaries: the product calculation
			// rules and the per-month input arrays. The casts require those entries to be
			// Dictionary<string, object>.
			localProductConfigDictionaryResource = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
			localInputArraysDictionaryResource = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
			
			lMonthNumber = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			// Month numbers are 1-based and list positions 0-based, so illustration month 13 reads
			// index 12 of every per-month array below.
			lIllustrationMonth = lMonthNumber - 1;
			#endregion
			
			// Both product factors feed only the AvailableLoan formula. The first scales the modal
			// COI, and the second scales the surrender value the loan may draw on.
			AnnualizeFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(localProductConfigDictionaryResource, "AnnualizeFactorFromMap"));
			MaxFundValueAvailableForLoanFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(localProductConfigDictionaryResource, "MaxFundValueAvailableForLoanFactorFromMap"));
			SolveForTargetTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(localInputArraysDictionaryResource, "SolveForTargetTriggerKey"));
			// When the solve type equals CFPV, the month's solve amount is added to the scheduled
			// loan further down.
			TargetSolveTypeKeySolveForData = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
			lMonthlyFundValueArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
			
			lMonthlyFundValueArray.AddRange(Enumerable.Repeat((Nullable<Double>) zero, AsHelper.ToInt(0)));
			// The fund value comes from the output arrays built by earlier monthly steps, not from
			// the input arrays.
			lMonthlyFundValueArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey");
			MonthlyFundValueToComputeLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(lMonthlyFundValueArray, lIllustrationMonth));
			ModalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyCOIKey"));
			SurrCharge = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
			GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
			PrelimACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
			// A negative preliminary cost basis is treated as zero. For example, -500 becomes 0,
			// so it never raises the gross-up or the taxable split below.
			prelimACB = Convert.ToDouble(AsHelper.MaxOf(zero, PrelimACB));
			MarginalRateArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
			
			MarginalRateArray.AddRange(Enumerable.Repeat((Nullable<Double>) zero, AsHelper.ToInt(0)));
			MarginalRateArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(localInputArraysDictionaryResource, "MarginalTaxRateArrayKey");
			// The marginal tax rate, loan mode and loan interest rate are all taken for the same
			// month index as the fund value.
			MarginalTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(MarginalRateArray, lIllustrationMonth));
			ScheduledLoansModeArray = new List<string>(AsHelper.ToInt(0));
			ScheduledLoansModeArray.AddRange(Enumerable.Repeat(Convert.ToString("''"), AsHelper.ToInt(0)));
			ScheduledLoansModeArray = (List<string>) AsHelper.ItemAtIndex(localInputArraysDictionaryResource, "ScheduledLoansModeArrayKey");
			LoanMode = Convert.ToString(AsHelper.ItemAtIndex(ScheduledLoansModeArray, lIllustrationMonth));
			LoanInterestRateArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
			
			LoanInterestRateArray.AddRange(Enumerable.Repeat((Nullable<Double>) 0, AsHelper.ToInt(0)));
			LoanInterestRateArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(localInputArraysDictionaryResource, "LoanInterestRateArrayKey");
			LoanInterestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(LoanInterestRateArray, lIllustrationMonth));
			OutstandingLoanOnAnnivPriorToLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
			// Both balances start from the same stored outstanding loan. The prior value stays
			// unaccrued for the AvailableLoan deduction, while the after value is accrued and
			// increased by the new loan.
			OutstandingLoanOnAnnivAfterLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
			lScheduledLoansAmountArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
			
			lScheduledLoansAmountArray.AddRange(Enumerable.Repeat((Nullable<Double>) zero, AsHelper.ToInt(0)));
			lScheduledLoansAmountArray = (List<Nullable<Double>>) AsHelper.ItemAtIndex(localInputArraysDictionaryResource, "ScheduledLoansAmountArrayKey");
			ScheduledLoansAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(lScheduledLoansAmountArray, lIllustrationMonth));
			if(TargetSolveTypeKeySolveForData == CFPV)
			{
				ArraylScheduledSolveWDAmount = new List<Nullable<Double>>(AsHelper.ToInt(0));
				
				ArraylScheduledSolveWDAmount.AddRange(Enumerable.Repeat((Nullable<Double>) 0, AsHelper.ToInt(0)));
				ArraylScheduledSolveWDAmount = (List<Nullable<Double>>) AsHelper.ItemAtIndex(localInputArraysDictionaryResource, "ScheduledWDLoansAmountForSolveArrayKey");
				// During a CFPV solve, the solver's per-month amount is added on top of the
				// scheduled loan. For example, a scheduled 10,000 plus a solve amount of 2,000
				// requests 12,000.
				ScheduledSolveWDAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ArraylScheduledSolveWDAmount, lIllustrationMonth));
				ScheduledLoansAmount=ScheduledLoansAmount+ScheduledSolveWDAmount;
			}
			
			// Any loan mode other than FixedAmount or PercentageAge requests nothing, so no loan
			// is granted this month.
			RequestedPreTaxLoan = zero;
			if(LoanMode == FixedAmount)
			{
				RequestedPreTaxLoan = Convert.ToDouble(ScheduledLoansAmount);
			}
			if(LoanMode == PercentageAge)
			{
				// PercentageAge grosses the scheduled amount up so that the net after tax on the
				// excess over basis equals the scheduled amount. With scheduled 10,000, basis
				// 4,000 and rate 0.25: (10,000 - 1,000) / 0.75 = 12,000.
				RequestedPreTaxLoan = Convert.ToDouble((ScheduledLoansAmount-(prelimACB*MarginalTaxRate))/(1-MarginalTaxRate));
				// The request never drops below the scheduled amount. If the basis were 20,000,
				// the formula would give (10,000 - 5,000) / 0.75 = 6,667, and 10,000 would be
				// requested instead.
				RequestedPreTaxLoan = Convert.ToDouble(AsHelper.Round(AsHelper.MaxOf(ScheduledLoansAmount, RequestedPreTaxLoan), Zero));
			}
			// The loan capacity is the factored surrender value, less the existing loan accrued
			// for a year, less the annualized modal COI. For example, fund 50,000, guaranteed CSV
			// 0, surrender charge 5,000 and factor 0.9 give 40,500. Subtracting 10,000 × 1.05 and
			// 100 × 12 leaves 28,800.
			AvailableLoan = Convert.ToDouble((MonthlyFundValueToComputeLoan+GuaranteedCSV-SurrCharge)*MaxFundValueAvailableForLoanFactorFromMap-OutstandingLoanOnAnnivPriorToLoan*(One+LoanInterestRate)-ModalCOI*AnnualizeFactorFromMap);
			// A capacity that would be negative is floored to zero, so no loan can be granted in
			// that case.
			AvailableLoan = Convert.ToDouble(AsHelper.MaxOf(zero, AvailableLoan));
			// The granted gross loan is whichever is smaller, the request or the capacity. For
			// example, a request of 12,000 against a capacity of 9,000 grants 9,000.
			taxableLoan = Convert.ToDouble(AsHelper.MinOf(AvailableLoan, RequestedPreTaxLoan));
			LoanActiveInputPreClipping = AsHelper.ToDouble(AsHelper.ItemAtIndex(localProductConfigDictionaryResource, "MinimumLoanFromMap"));
			
			// A grant below the product's minimum loan is cancelled entirely rather than raised to
			// the minimum.
			if(taxableLoan < LoanActiveInputPreClipping)
			{
				taxableLoan = zero;
			}
			// The existing balance accrues one year of loan interest before the new grant is
			// added. For example, 10,000 at 0.05 plus 12,000 gives 22,500.
			OutstandingLoanOnAnnivAfterLoan = Convert.ToDouble(AsHelper.Round(OutstandingLoanOnAnnivAfterLoan*(One+LoanInterestRate)+taxableLoan, Zero));
			if(OutstandingLoanOnAnnivAfterLoan > zero)
			{
				// The lapse flag is raised when a positive balance exceeds the unfactored
				// surrender value (fund plus guaranteed CSV minus surrender charge). This step
				// only sets the flag and never clears it.
				if(OutstandingLoanOnAnnivAfterLoan > (MonthlyFundValueToComputeLoan+GuaranteedCSV-SurrCharge))
				{
					AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey", TRUE);
				}
			}
			// Only the part of the grant above the cost basis counts here. With a grant of 12,000
			// and a basis of 4,000, Loan is 8,000, and LoanImpact on the next lines is the
			// remaining 4,000 covered by basis.
			Loan = Convert.ToDouble(taxableLoan-prelimACB);
			Loan = Convert.ToDouble(AsHelper.Round(AsHelper.MaxOf(zero, Loan), Zero));
			LoanImpact = Convert.ToDouble(taxableLoan-Loan);
			TaxableLoan = Convert.ToDouble(zero);
			AfterTaxLoan = Convert.ToDouble(zero);
			// FixedAmount grants, and PercentageAge grants clipped by capacity, are taxed at the
			// marginal rate on the excess over basis. For example, fixed 10,000 with basis 4,000
			// and rate 0.25 gives tax 1,500 and net 8,500. A clipped grant of 9,000 gives tax
			// 1,250 and net 7,750.
			if(LoanMode == FixedAmount || RequestedPreTaxLoan > AvailableLoan)
			{
				TaxableLoan = Convert.ToDouble(AsHelper.Round(MarginalTaxRate*Loan, Zero));
				AfterTaxLoan = Convert.ToDouble(taxableLoan-TaxableLoan);
			}
			// When an unclipped percentage-mode request is granted in full, the net is exactly the
			// scheduled amount, and the tax is the gross-up difference. A granted loan that was
			// zeroed by the minimum skips this branch and leaves both values at zero.
			// Modes matching neither constant leave both values at zero.
			if(LoanMode == PercentageAge && RequestedPreTaxLoan <= AvailableLoan && taxableLoan > zero)
			{
				// Continuing the gross-up example: a grant of 12,000 nets 10,000, and the tax is
				// 2,000, which equals 0.25 × 8,000.
				AfterTaxLoan = Convert.ToDouble(ScheduledLoansAmount);
				TaxableLoan = Convert.ToDouble(AsHelper.Round(taxableLoan-AfterTaxLoan, Zero));
			}
			
			#region OutputMap
			// The key names do not mirror the local names. LoanKey receives the gross grant
			// (taxableLoan), TaxableLoanKey receives the excess over basis (Loan), and
			// TaxOnLoanKey receives the tax (the TaxableLoan local).
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AvailableLoanKey", AvailableLoan);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxLoanKey", RequestedPreTaxLoan);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanKey", taxableLoan);
			// The accrued balance replaces the stored outstanding loan, so the next month's call
			// reads it as its starting balance.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "OutstandingLoansKey", OutstandingLoanOnAnnivAfterLoan);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableLoanKey", Loan);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanImpactKey", LoanImpact);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxLoanKey", AfterTaxLoan);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnLoanKey", TaxableLoan);
			#endregion
			
			//Reassigning ByRef variables from outxml
			var tuple = new Dictionary<string, object>();
			AsHelper.CollectionSetValue(tuple,"RenameKey", OutputArraysCollection);
			// The output arrays collection is passed back through a temporary dictionary into the
			// ref parameter, with no changes made here.
			oOutputArraysCollection = (Dictionary<string, Object>)AsHelper.ItemAtIndex(tuple, "RenameKey");
			// The same scenario dictionary that came in is returned, now holding this month's loan
			// results and any lapse flag.
			return ScenarioDataCollection;
		}
	}
}
