/*
 * Computes one illustration month's death benefit for a universal life policy from the shared
 * scenario dictionary. It writes that benefit, two base insurance amounts and possibly a lapse
 * flag back into the same dictionary. Execute first totals the amounts of term segments whose
 * status code is "01", and records the amounts of the first two base segments. It then picks a
 * formula by the month's death benefit option code: "01", "02" and "03" use the larger of face
 * amount and fund value; "05" adds face and fund; "04" builds a capped benefit from base segment
 * data and rescales the two base amounts. Any other code leaves the benefit at 0, which sets the
 * lapse flag.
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



	public static class Function_ULIllustrationCalcPolicyDeathBenefit
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call. Every conversion, lookup and write below goes through it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Mutates the caller's scenario dictionary in place and returns the same instance.
		/// illusCtx is not read here.
		/// </summary>
		public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> ScenarioDataCollection)
			{
			Double MaxCurrencyAmount_V = Convert.ToDouble(999999999999);
			Int32 IllustrationBasicMonth_V = AsHelper.ToInt(1);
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
			// InForceDeterminationForOutputFlags. It is subtracted in every option formula below.
			System.Double InForceDeterminationForOutputFlags = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
			System.Double FundValueCheckKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
			// The face amount under FaceAmountULKey is used in the option formulas. Under option
			// code "04" it is also the divisor that rescales the two base amounts.
			System.Double SumFaceULVALIssue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
			System.Collections.Generic.Dictionary<string, object> PolicySegmentDataCollection = new Dictionary<string, Object>();
			// The segments collection holds the GUID lists and the per-segment values. Each
			// per-segment value is keyed by a prefix plus the segment GUID, and the direct cast
			// requires a Dictionary<string, object>.
			PolicySegmentDataCollection = (Dictionary<System.String, Object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
			// The accumulated term segment amount, added to the benefit in every option branch.
			System.Double PremSimulatedFaceAmountSegment_ActiveDBOptions = AsHelper.ToDouble(0);
			System.Collections.Generic.List<System.String> ProductActiveSegmentGUIDArray = new List<System.String>(AsHelper.ToInt(0));
			ProductActiveSegmentGUIDArray.AddRange(Enumerable.Repeat<String>(System.Convert.ToString(""), AsHelper.ToInt(0)));
			ProductActiveSegmentGUIDArray = (System.Collections.Generic.List<System.String>)(AsHelper.ItemAtIndex(PolicySegmentDataCollection, "TermSegmentsGUIDArrayKey"));
			System.Int32 ActiveSegmentArrayCount = AsHelper.ToInt(ProductActiveSegmentGUIDArray.Count);
			System.Int32 i__ = 0;
			// Walks each term segment GUID and builds lookup keys such as "SegmentStatusCode_" +
			// guid and "SegmentAmount_" + guid.
			while (((i__ < ActiveSegmentArrayCount)))
			{
				System.Int32 SegmentCounter = AsHelper.ToInt(i__);
				System.String CurrentActiveSegmentGUID = Convert.ToString((AsHelper.ItemAtIndex(ProductActiveSegmentGUIDArray, AsHelper.ToInt(SegmentCounter))));
				System.String ActiveSegmentStatusCode = string.Concat("SegmentStatusCode_", CurrentActiveSegmentGUID);
				System.String ActiveSegmentStatus = Convert.ToString((AsHelper.ItemAtIndex(PolicySegmentDataCollection, ActiveSegmentStatusCode)));
				// Only segments whose status string equals "01", held in
				// PartialSurrenderTypeCode_PTEliteBond_V, add their amount. For example, 50000
				// with status "01" and 25000 with another status total 50000.
				if ((ActiveSegmentStatus == PartialSurrenderTypeCode_PTEliteBond_V))
				{
					System.String ActiveSegmentAmountKey = string.Concat("SegmentAmount_", CurrentActiveSegmentGUID);
					System.Double ActiveSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PolicySegmentDataCollection, ActiveSegmentAmountKey));
					PremSimulatedFaceAmountSegment_ActiveDBOptions = AsHelper.ToDouble(AsHelper.ToDouble(PremSimulatedFaceAmountSegment_ActiveDBOptions) + AsHelper.ToDouble(ActiveSegmentAmount));
				}
				i__++;
			}
			System.Double PremSimulatedFaceAmountSegment_BaseFirst = AsHelper.ToDouble(0);
			System.Double PremSimulatedFaceAmountSegment_BaseSecond = AsHelper.ToDouble(0);
			System.Collections.Generic.List<System.String> BasePolicySegmentGUIDArray = new List<System.String>(AsHelper.ToInt(0));
			BasePolicySegmentGUIDArray.AddRange(Enumerable.Repeat<String>(System.Convert.ToString(""), AsHelper.ToInt(0)));
			// The base segment GUID list. Its order decides which segments become the first and
			// second base amounts.
			BasePolicySegmentGUIDArray = (System.Collections.Generic.List<System.String>)(AsHelper.ItemAtIndex(PolicySegmentDataCollection, "BaseSegmentsGUIDArrayKey"));
			System.Int32 BaseSegmentArrayCount = AsHelper.ToInt(BasePolicySegmentGUIDArray.Count);
			System.Int32 j__ = 0;
			// Reads every base segment's amount but keeps only positions 0 and 1. Later segments
			// never affect these two outputs, and with fewer than two segments the missing amount
			// stays 0.
			while (((j__ < BaseSegmentArrayCount)))
			{
				System.Int32 SegmentCounter = AsHelper.ToInt(j__);
				System.String CurrentBaseSegmentGUID = Convert.ToString((AsHelper.ItemAtIndex(BasePolicySegmentGUIDArray, AsHelper.ToInt(SegmentCounter))));
				System.String BaseSegmentAmountKey = string.Concat("SegmentAmount_", CurrentBaseSegmentGUID);
				System.Double BaseSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PolicySegmentDataCollection, BaseSegmentAmountKey));
				if ((SegmentCounter == Int_ZERO_Month_V))
				{
					PremSimulatedFaceAmountSegment_BaseFirst = AsHelper.ToDouble(BaseSegmentAmount);
				}
				if ((SegmentCounter == Int_ONE_Month_V))
				{
					PremSimulatedFaceAmountSegment_BaseSecond = AsHelper.ToDouble(BaseSegmentAmount);
				}
				j__++;
			}
			System.Double CommonDeathBenefitValue = AsHelper.ToDouble(0);
			System.Collections.Generic.Dictionary<string, object> InputArraysCollection = new Dictionary<string, Object>();
			InputArraysCollection = (Dictionary<System.String, Object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
			System.Collections.Generic.List<System.String> DeathBenefitOptionArray = new List<System.String>(AsHelper.ToInt(0));
			DeathBenefitOptionArray.AddRange(Enumerable.Repeat<String>(System.Convert.ToString(""), AsHelper.ToInt(0)));
			DeathBenefitOptionArray = (System.Collections.Generic.List<System.String>)(AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey"));
			// Month 1 maps to index 0 of the option list, so the list needs an entry for each
			// illustration month reached.
			System.Int32 CurrentIllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			System.Int32 CurrentMonthInArray = AsHelper.ToInt(AsHelper.ToInt(CurrentIllustrationMonth) - AsHelper.ToInt(NumericBasicMonth_V));
			System.String ULDeathBenefitOptionCode = Convert.ToString((AsHelper.ItemAtIndex(DeathBenefitOptionArray, CurrentMonthInArray)));
			// Codes "01", "02" and "03": benefit = max(face, fund) + term segments - loans.
			// Example: face 250000, fund 30000, term 50000, loans 10000 gives 250000 + 50000 -
			// 10000 = 290000. The three ifs test one string, so at most one branch runs.
			if ((((ULDeathBenefitOptionCode == SystemTransactionTypeCode_Reversal_V) || (ULDeathBenefitOptionCode == SystemTransactionTypeCode_Autopay_V)) || (ULDeathBenefitOptionCode == SystemTransactionTypeCode_Calculation_V)))
			{
				System.Double OptionADBDeterm = AsHelper.MaxOf(AsHelper.ToDouble(SumFaceULVALIssue), AsHelper.ToDouble(FundValueCheckKey));
				CommonDeathBenefitValue = AsHelper.ToDouble(AsHelper.ToDouble(OptionADBDeterm) + AsHelper.ToDouble(PremSimulatedFaceAmountSegment_ActiveDBOptions) - AsHelper.ToDouble(InForceDeterminationForOutputFlags));
			}
			// Code "05" adds the fund value on top of the face amount. Example: 250000 + 50000 +
			// 30000 - 10000 = 320000.
			if ((ULDeathBenefitOptionCode == SystemTransactionTypeCode_PaydayMaturityDateMismatch_V))
			{
				CommonDeathBenefitValue = AsHelper.ToDouble(AsHelper.ToDouble(SumFaceULVALIssue) + AsHelper.ToDouble(PremSimulatedFaceAmountSegment_ActiveDBOptions) + AsHelper.ToDouble(FundValueCheckKey) - AsHelper.ToDouble(InForceDeterminationForOutputFlags));
			}
			// Code "04" caps a pseudo benefit built from base segment data. This is the only
			// branch that changes the two base amounts.
			if ((ULDeathBenefitOptionCode == SystemTransactionTypeCode_PhysicalChange_V))
			{
				System.Double OptionB_TotalBaseInsuranceValue = AsHelper.ToDouble(0);
				System.Double OptionB_TotalPthExemptBaseInsuranceValue = AsHelper.ToDouble(0);
				System.Int32 i__1 = 0;
				// Totals, over all base segments, the issue face amount under "IssueFaceAmount_" +
				// guid and the sum of each segment's exempt-layers face array.
				while (((i__1 < BaseSegmentArrayCount)))
				{
					System.Int32 SegmentCounter = AsHelper.ToInt(i__1);
					System.String CurrentBaseSegmentGUID = Convert.ToString((AsHelper.ItemAtIndex(BasePolicySegmentGUIDArray, AsHelper.ToInt(SegmentCounter))));
					System.String BaseSegmentIssueAmountKey = string.Concat("IssueFaceAmount_", CurrentBaseSegmentGUID);
					System.Double BaseSegmentIssueAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PolicySegmentDataCollection, BaseSegmentIssueAmountKey));
					OptionB_TotalBaseInsuranceValue = AsHelper.ToDouble(AsHelper.ToDouble(OptionB_TotalBaseInsuranceValue) + AsHelper.ToDouble(BaseSegmentIssueAmount));
					System.String BaseSegmentPthExemptFaceAmountKey = string.Concat("ExemptLayersFaceAmountArray_", CurrentBaseSegmentGUID);
					System.Collections.Generic.List<System.Nullable<double>> BaseSegmentPthExemptFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
					BaseSegmentPthExemptFaceAmountArray.AddRange(Enumerable.Repeat<Nullable<double>>(new Double?(0), AsHelper.ToInt(0)));
					BaseSegmentPthExemptFaceAmountArray = (System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(PolicySegmentDataCollection, BaseSegmentPthExemptFaceAmountKey));
					// Enumerable.Sum over double? skips null entries and returns 0 for an empty
					// list, so .Value does not throw. The cast above still requires a
					// List<double?>.
					System.Double BaseSegmentPthExemptFaceAmount = (double)BaseSegmentPthExemptFaceAmountArray.Sum().Value;
					OptionB_TotalPthExemptBaseInsuranceValue = AsHelper.ToDouble(AsHelper.ToDouble(OptionB_TotalPthExemptBaseInsuranceValue) + AsHelper.ToDouble(BaseSegmentPthExemptFaceAmount));
					i__1++;
				}
				// The value under PolicyACBKey is used here as OptionB_FundValue and floored at 0,
				// so a negative stored value adds nothing.
				System.Double OptionB_FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
				System.Double OptionB_PositiveFundValuePseudo = AsHelper.MaxOf(AsHelper.ToDouble(NumericZeroMonth_V), AsHelper.ToDouble(OptionB_FundValue));
				// Pseudo benefit = total issue face + total exempt face + floored value. Example:
				// 200000 + 80000 + 40000 = 320000.
				System.Double NLPolicyPseudoDeathBenefit = AsHelper.ToDouble(AsHelper.ToDouble(OptionB_TotalBaseInsuranceValue) + AsHelper.ToDouble(OptionB_TotalPthExemptBaseInsuranceValue) + AsHelper.ToDouble(OptionB_PositiveFundValuePseudo));
				System.Collections.Generic.Dictionary<string, object> ULProductCalculationRulesMap = new Dictionary<string, Object>();
				ULProductCalculationRulesMap = (Dictionary<System.String, Object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey"));
				System.Double EnhancementFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "EnhancementFactorFromMap"));
				System.Double Total_Issue_UL_FaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PolicySegmentDataCollection, "IssueTotalFaceAmountULKey"));
				// The cap is the enhancement factor from the rules map × the total issue UL face.
				// Example: 1.5 × 200000 = 300000.
				System.Double MaxDeathBenefitValue = AsHelper.ToDouble(AsHelper.ToDouble(EnhancementFactorFromMap) * AsHelper.ToDouble(Total_Issue_UL_FaceAmount));
				// The smaller of cap and pseudo benefit wins, so 320000 against a cap of 300000
				// gives 300000.
				System.Double NLPolicyMinDeathBenefit = AsHelper.MinOf(AsHelper.ToDouble(MaxDeathBenefitValue), AsHelper.ToDouble(NLPolicyPseudoDeathBenefit));
				// The benefit never falls below the fund value. Then term segments are added and
				// loans subtracted: max(300000, 30000) + 50000 - 10000 = 340000.
				CommonDeathBenefitValue = AsHelper.MaxOf(AsHelper.ToDouble(NLPolicyMinDeathBenefit), AsHelper.ToDouble(FundValueCheckKey));
				CommonDeathBenefitValue = AsHelper.ToDouble(AsHelper.ToDouble(CommonDeathBenefitValue) + AsHelper.ToDouble(PremSimulatedFaceAmountSegment_ActiveDBOptions) - AsHelper.ToDouble(InForceDeterminationForOutputFlags));
				// Each of the first two base amounts is rescaled by its share of the face amount.
				// With a capped benefit of 300000, a first base amount of 150000 and a face of
				// 250000, the result is 300000 × 0.6 = 180000. The double division itself does not
				// throw when the face is 0.
				PremSimulatedFaceAmountSegment_BaseFirst = AsHelper.ToDouble(AsHelper.ToDouble(NLPolicyMinDeathBenefit) * AsHelper.ToDouble(AsHelper.ToDouble(PremSimulatedFaceAmountSegment_BaseFirst) / AsHelper.ToDouble(SumFaceULVALIssue)));
				PremSimulatedFaceAmountSegment_BaseSecond = AsHelper.ToDouble(AsHelper.ToDouble(NLPolicyMinDeathBenefit) * AsHelper.ToDouble(AsHelper.ToDouble(PremSimulatedFaceAmountSegment_BaseSecond) / AsHelper.ToDouble(SumFaceULVALIssue)));
			}
			// The base amounts are written on every path, rescaled only under code "04".
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyDeathBenefitKey", CommonDeathBenefitValue);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PrimaryBaseInsuranceKey", PremSimulatedFaceAmountSegment_BaseFirst);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SecondaryBaseInsuranceKey", PremSimulatedFaceAmountSegment_BaseSecond);
			// A benefit of zero or less, including the 0 left by an unmatched option code, marks
			// the policy lapsed. The flag is only ever set to true here, so a value already stored
			// is not cleared.
			if ((CommonDeathBenefitValue <= NumericZeroMonth_V))
			{
				AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey", BoolTrue_V);
			}
			return ScenarioDataCollection;
			}
	}
}
