/*
 * Computes one illustration month's cash surrender values for a universal life policy from
 * balances already stored in the shared scenario dictionary, and writes five results back into
 * that same dictionary. Execute reads the fund, guaranteed CSV, surrender charge, outstanding loan
 * and service account balances and combines them into a pre-tax value. From that it takes a
 * taxable portion above the adjusted cost base, applies the current month's marginal tax rate, and
 * compares the result with a stored prior pre-tax value. The nested input-arrays collection and
 * its marginal tax rate list are cast directly, so those entries must already hold exactly those
 * types before Execute runs.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	using FendeVan.Engine.Library;
	using FendeVan.Engine.Library.Exceptions;
	using FendeVan.Engine.Library.Helpers.Interface;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	using Ninject;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Data.SqlTypes;
	using Microsoft.SqlServer.Server;



	public static class Function_ULIllustrationCalcPolicyCSV
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call. All conversions, lookups, rounding, min/max and dictionary writes below go through
		/// it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Mutates the caller's scenario dictionary in place and returns that same instance, so the
		/// caller sees the outputs either way. illusCtx is not read in this method.
		/// </summary>
		public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> ScenarioDataCollection)
			{
			Double MaxCurrencyAmount_V = Convert.ToDouble(999999999999);
			Int32 IllustrationBasicMonth_V = AsHelper.ToInt(1);
			// NumericBasicMonth_V turns the 1-based illustration month into a 0-based list index.
			// NumericZeroMonth_V is the floor used by the MaxOf clamps below.
			Double NumericBasicMonth_V = AsHelper.ToDouble(1);
			Double NumericZeroMonth_V = AsHelper.ToDouble(0);
			Int32 IntZeroMonth_V = AsHelper.ToInt(0);
			Int32 Int_Minus_1_Month_V = AsHelper.ToInt(-1);
			Double Numeric_Minus_1_Month_V = AsHelper.ToDouble(-1);
			String CheckedVal_V = Convert.ToString("CHECKED");
			String UnCheckedVal_V = Convert.ToString("UNCHECKED");
			Boolean BoolTrue_V = AsHelper.ToBool(true);
			Boolean BoolFalse_V = AsHelper.ToBool(false);
			String CommonValDefaultYes_V = Convert.ToString("01");
			String CommonValDefaultNo_V = Convert.ToString("00");
			Int32 Int_ONE_Month_V = AsHelper.ToInt(1);
			Int32 Int_ZERO_Month_V = AsHelper.ToInt(0);
			String StringNA_V = Convert.ToString("NA");
			Double Numeric_Pi_Month_V = AsHelper.ToDouble(3.141592);
			Int32 IllustrationPrintAllYearsIntValue_V = AsHelper.ToInt(2);
			String PolicyModelType_Nonmodal_V = Convert.ToString("01");
			String PolicyModelType_Monthly_V = Convert.ToString("02");
			String ProductType_Term_V = Convert.ToString("01");
			String ProductType_Universal_V = Convert.ToString("02");
			String Gender_Male_V = Convert.ToString("01");
			String Gender_Female_V = Convert.ToString("03");
			String TobaccoUse_NonSmoker_V = Convert.ToString("01");
			String TobaccoUse_Smoker_V = Convert.ToString("12");
			String PlanId_Term_T10 = Convert.ToString("T10");
			String PlanId_Term_T10RPB = Convert.ToString("T10RPB");
			String PlanId_Term_T15 = Convert.ToString("T15");
			String PlanId_Term_T20 = Convert.ToString("T20");
			String PlanId_T30 = Convert.ToString("T30");
			String AmountPaymentTransTypeCode_PremPayment_V = Convert.ToString("01");
			String AmountPaymentTransTypeCode_PartialWithdrawal_V = Convert.ToString("02");
			String AmountPaymentTransTypeCode_LoanInterest_V = Convert.ToString("03");
			String AmountPaymentTransTypeCode_Combined_V = Convert.ToString("01");
			String SystemAmountTypeCode_PremiumsCharged_V = Convert.ToString("03");
			String SystemAmountTypeCode_WaivedSAWithdrawal_V = Convert.ToString("02");
			String SystemAmountTypeCode_Payday_V = Convert.ToString("04");
			String PartialSurrenderTypeCode_PaydayCriticalCare_V = Convert.ToString("37");
			String PartialSurrenderTypeCode_PTEliteBond_V = Convert.ToString("01");
			String PartialSurrenderTypeCode_PaydayWithdrawal_V = Convert.ToString("35");
			String PartialSurrenderTypeCode_NitroLoan_V = Convert.ToString("20");
			String PartialSurrenderTypeCode_DividendVaultWithdrawal_V = Convert.ToString("07");
			String IssueStateProvinceCode_TermRPBBase_V = Convert.ToString("00");
			String CouponPayoutCode_UponPeriodicDividends_V = Convert.ToString("01");
			String CouponPayoutCode_UponPaymentInCash_V = Convert.ToString("02");
			String CouponMaturityTransCode_IncludedInPolicyValue_V = Convert.ToString("01");
			String CouponMaturityTransCode_ReceivedInCash_V = Convert.ToString("02");
			String CouponOptionTypeCode_IncreasesCSV_V = Convert.ToString("00");
			String CouponOptionTypeCode_OneYearTermBought_V = Convert.ToString("11");
			String CouponOptionTypeCode_ECourtMaturityDateCoupon_V = Convert.ToString("10");
			String CouponOptionTypeCode_OneYearPdFrePaydayWithdrawal_V = Convert.ToString("79");
			String DividendPayoutCode_InCash_V = Convert.ToString("01");
			String DividendPayoutCode_ReceivedInCash_V = Convert.ToString("04");
			String DividendPayoutCode_CreditedInCash_V = Convert.ToString("71");
			String DividendPayoutCode_DividendCashedInPrevCYRecInCY_V = Convert.ToString("34");
			String DividendMaturityTransCode_IncludedInPolicyValue_V = Convert.ToString("01");
			String DividendMaturityTransCode_ReceivedInCash_V = Convert.ToString("02");
			String DividendMaturityTransCode_ReceivedInCash_RPB_NMEHBX_V = Convert.ToString("03");
			String DividendMaturityTransCode_ReceivedInCash_DIVD_ARPA_V = Convert.ToString("04");
			String DividendTypeCode_InterestBearing_V = Convert.ToString("01");
			String DividendTypeCode_NonInterestBearing_V = Convert.ToString("02");
			String DividendTypeCode_DividendAccumulations_V = Convert.ToString("34");
			String DividendOptionTypeCode_CashDividends_V = Convert.ToString("300");
			String DividendOptionTypeCode_DividendAccumulations_V = Convert.ToString("341");
			String DividendOptionTypeCode_CashDivPaidDividendAccumulationsDividend_V = Convert.ToString("301");
			String DividendOptionTypeCode_ValueForMe_V = Convert.ToString("340");
			String SystemFlagCode_IncreasesCSV_V = Convert.ToString("701");
			String SystemFlagCode_TermNotInForce_V = Convert.ToString("700");
			String SystemFlagCode_DividendPayment_V = Convert.ToString("3401");
			String SystemFlagCode_ARPAPayment_V = Convert.ToString("3402");
			String SystemFlagCode_AccumulateAtCreditInterestBearing_V = Convert.ToString("3403");
			String SystemFlagCode_CashedInPrevCYRecInCY_V = Convert.ToString("131");
			String SystemFlagCode_EndBalanceMoveToPenaltyCSVAccount_V = Convert.ToString("137");
			String SystemFlagCode_PrepaymentApplied_V = Convert.ToString("520");
			String SystemFlagCode_BondCashShopMoveEndBalance_V = Convert.ToString("530");
			String HistoricalTransactionTypeCode_TermExpiry_V = Convert.ToString("700");
			String HistoricalTransactionTypeCode_IncreasesCSV_V = Convert.ToString("701");
			String SystemTransactionTypeCode_PaymentMode_V = Convert.ToString("01");
			String SystemTransactionTypeCode_WaiverOfSAChargePayMode_V = Convert.ToString("02");
			String SystemTransactionTypeCode_SurrChgCalcMode_V = Convert.ToString("01");
			String SystemTransactionTypeCode_PolicyDebtCalcMode_V = Convert.ToString("02");
			String SystemTransactionTypeCode_PaydayMaxLoanEligibility_V = Convert.ToString("03");
			String SystemTransactionTypeCode_Primary_V = Convert.ToString("01");
			String SystemTransactionTypeCode_Secondary_V = Convert.ToString("02");
			String SystemTransactionTypeCode_Autopay_V = Convert.ToString("01");
			String SystemTransactionTypeCode_Reversal_V = Convert.ToString("02");
			String SystemTransactionTypeCode_Calculation_V = Convert.ToString("03");
			String SystemTransactionTypeCode_PhysicalChange_V = Convert.ToString("04");
			String SystemTransactionTypeCode_PaydayMaturityDateMismatch_V = Convert.ToString("05");
			String SystemTransactionTypeCode_IncreasesCurrentCSV_V = Convert.ToString("01");
			String SystemTransactionTypeCode_AutopayWithdrawalDuetoDebt_V = Convert.ToString("02");
			String SystemTransactionTypeCode_ImpactbyCOTrans_V = Convert.ToString("03");
			String SystemTransactionTypeCode_PayMentMoveToNitroLoanAccount_V = Convert.ToString("04");
			String SystemTransactionTypeCode_Cashed_V = Convert.ToString("22");
			String SystemTransactionTypeCode_DividendAccumulation_V = Convert.ToString("34");
			String SystemTransactionTypeCode_InvestmentExpenses_V = Convert.ToString("75");
			String SystemTransactionTypeCode_LoadingForYRTCosts_V = Convert.ToString("76");
			String SystemTransactionTypeCode_CoverageCostPermEndowmentElement_V = Convert.ToString("77");
			String SystemTransactionTypeCode_CoverageCostLevelTermElement_V = Convert.ToString("78");
			String SystemTransactionTypeCode_OneYearTermBought_V = Convert.ToString("08");
			String SystemTransactionTypeCode_EndBalanceMoveToPenaltyCSVAccount_V = Convert.ToString("80");
			String SysStatusCode_Pending_V = Convert.ToString("01");
			String SysStatusCode_Executed_V = Convert.ToString("02");
			System.Int32 CSVCalcCallingFunctionNum = AsHelper.ToInt(3);
			System.Int32 CallingFunctionNum_1 = AsHelper.ToInt(1);
			System.Int32 CallingFunctionNum_2 = AsHelper.ToInt(2);
			// The amount stored under OutstandingLoansKey is held here as
			// InForceDeterminationForOutputFlags. It is subtracted as a balance when the pre-tax
			// value is formed.
			System.Double InForceDeterminationForOutputFlags = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
			System.Double FundValueCheckKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
			System.Double ServiceAccountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
			System.Double SurrenderChargeKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
			System.Double GuaranteedCSVKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
			// Pre-tax CSV = fund value + guaranteed CSV - surrender charge - outstanding loans +
			// service account, rounded to 2 places. Example: 10000 + 500 - 1200 - 2000 + 300 =
			// 7600.
			System.Double PolicyPreTaxCSVValue = AsHelper.ToDouble(AsHelper.Round(AsHelper.ToDouble(FundValueCheckKey) + AsHelper.ToDouble(GuaranteedCSVKey) - AsHelper.ToDouble(SurrenderChargeKey) - AsHelper.ToDouble(InForceDeterminationForOutputFlags) + AsHelper.ToDouble(ServiceAccountKey), 2));
			// Clamped at zero, so charges and loans larger than the balances give 0 rather than a
			// negative value. For example, 3000 - 5000 becomes 0, and every value derived below
			// then starts from 0.
			PolicyPreTaxCSVValue = AsHelper.ToDouble(AsHelper.MaxOf(NumericZeroMonth_V, AsHelper.ToDouble(PolicyPreTaxCSVValue)));
			System.Double PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
			// A negative stored ACB is treated as 0, so it can only reduce the taxable amount,
			// never raise it.
			System.Double PolicyACBCheck = AsHelper.MaxOf(NumericZeroMonth_V, AsHelper.ToDouble(PolicyACB));
			// The taxable portion excludes both the service account balance and the ACB. With
			// pre-tax 7600, service account 300 and ACB 4000 it is 3300. The next line floors it
			// at 0 and rounds it to 2 places.
			System.Double PolicyTaxCSVValue = AsHelper.ToDouble(AsHelper.ToDouble(PolicyPreTaxCSVValue) - AsHelper.ToDouble(ServiceAccountKey) - AsHelper.ToDouble(PolicyACBCheck));
			PolicyTaxCSVValue = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(NumericZeroMonth_V, AsHelper.ToDouble(PolicyTaxCSVValue)), 2));
			System.Collections.Generic.Dictionary<string, object> InputArraysCollection = new Dictionary<string, Object>();
			// Replaces the empty dictionary with the stored nested collection. The direct cast
			// throws InvalidCastException if the stored object is some other type.
			InputArraysCollection = (Dictionary<System.String, Object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
			System.Collections.Generic.List<System.Nullable<double>> MarginalTaxRateArray = new List<double?>(AsHelper.ToInt(0));
			MarginalTaxRateArray.AddRange(Enumerable.Repeat<Nullable<double>>(new Double?(0), AsHelper.ToInt(0)));
			// The stored marginal tax rate list, indexed by month. This cast needs the entry to be
			// a List<double?>.
			MarginalTaxRateArray = (System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(InputArraysCollection, "MarginalTaxRateArrayKey"));
			System.Int32 CurrentIllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			// Illustration months are 1-based while the rate list is 0-based, so month 1 reads
			// index 0 and month 13 reads index 12.
			System.Int32 CurrentMonthInArray = AsHelper.ToInt(AsHelper.ToInt(CurrentIllustrationMonth) - AsHelper.ToInt(NumericBasicMonth_V));
			System.Double ActiveMarginalRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(MarginalTaxRateArray, CurrentMonthInArray));
			// Tax = taxable amount × the month's rate, rounded to whole units. Example: 3300 × 0.4
			// = 1320.
			System.Double SurrenderChargeTax = AsHelper.ToDouble(AsHelper.Round(AsHelper.ToDouble(PolicyTaxCSVValue) * AsHelper.ToDouble(ActiveMarginalRate), 0));
			System.Double PrevMonthPreTaxCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LastYearPreTaxCSVKey"));
			PrevMonthPreTaxCSV = AsHelper.Round(AsHelper.ToDouble(PrevMonthPreTaxCSV), 2);
			// Both sides are truncated to whole units before subtracting, so 7600 against a prior
			// 7200.75 gives 7600 - 7200 = 400. The result is negative when the value fell.
			System.Double TotalCSVIncrease = AsHelper.TruncateNumber(AsHelper.ToDouble(PolicyPreTaxCSVValue), 0) - AsHelper.TruncateNumber(AsHelper.ToDouble(PrevMonthPreTaxCSV), 0);
			// The after-tax value is not clamped separately. Example: 7600 - 1320 = 6280.
			System.Double AfterWithholdingsCSV = AsHelper.ToDouble(AsHelper.ToDouble(PolicyPreTaxCSVValue) - AsHelper.ToDouble(SurrenderChargeTax));

			// The five results are written under these keys into the dictionary that is returned
			// to the caller.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxCSVKey", PolicyPreTaxCSVValue);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableCSVKey", PolicyTaxCSVValue);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnCSVKey", SurrenderChargeTax);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "CSVIncreaseKey", TotalCSVIncrease);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxCSVKey", AfterWithholdingsCSV);
			return ScenarioDataCollection;
			}
	}
}
