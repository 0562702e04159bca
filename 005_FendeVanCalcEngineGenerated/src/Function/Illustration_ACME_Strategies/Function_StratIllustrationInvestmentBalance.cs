/*
 * Projects a side investment balance year by year for a strategy illustration and returns every
 * yearly series in a new keyed collection. Inputs come from one keyed collection: scalar settings,
 * yearly rate lists and four asset classes, each with an allocation list and a rate-of-return
 * list. Each year starts from the previous year's ending balance and cost base and takes out
 * premiums funded from the balance. It then adds investment income, takes off taxes, and values
 * the balance as if liquidated at year end. Corporate ownership also tracks capital dividend
 * account credits, refundable tax and the dividend paid to the shareholder, while individual
 * ownership can add estate settlement costs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
	/// <summary>
	/// Stateless apart from the shared helper below, so one call to Execute depends only on its
	/// input collection.
	/// </summary>
	public static class Function_StratIllustrationInvestmentBalance
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, and shared by every
		/// call; if resolution throws, the type initializer fails and the class cannot be used.
		/// </summary>
		private readonly static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Reads all inputs first, fills the per-year result lists in one pass over the
		/// illustration years, and then stores them under fixed keys in a fresh dictionary. The
		/// illustrationContext parameter is not read. Each year depends on values written for the
		/// year before, so the loop must run in increasing year order.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> StratIllustrationInputDataCollection)
		{
			// The code values below are compared as exact, case-sensitive strings against the
			// inputs: "12" selects monthly discounting, "03" and "04" select the ownership branch,
			// and "32" turns on estate settlement costs.
			string localPremiumModeMonthly = "12";
			string localOwnershipTypeCorporation = "03";
			string localOwnershipTypeIndividual = "04";
			string localStrategyTypeWithSettlementCosts = "32";
			double localZero = 0;
			string localUICheckBoxFlagChecked = "CHECKED";
			bool localBoolTrue = true;
			bool localBoolFalse = false;
			Dictionary<string, object> StratIllustrationInvestmentBalanceColl = new Dictionary<string, object>();
			// Explicit casts: a stored value of another type throws InvalidCastException here,
			// before any calculation starts.
			Dictionary<string, object> localInputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InputArraysCollectionKey");
			Dictionary<string, object> localAssetAllocationCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "AssetAllocationCollectionKey");
			// Sets the length of every result list created below; the year loop writes into those
			// lists by index.
			int localIlusDurationInYears = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "YearsToIllustrateKey"));
			List<double?> localShareholderDivTaxRateArray = (List<double?>)AsHelper.ItemAtIndex(localInputArraysCollection, "ShareholderDividendTaxRateArrayKey");
			List<double?> localMarginalTaxRateOnIntArray = (List<double?>)AsHelper.ItemAtIndex(localInputArraysCollection, "MarginalTaxRateOnInterestArrayKey");
			List<double?> localMarginalTaxRateOnDividendsArray = (List<double?>)AsHelper.ItemAtIndex(localInputArraysCollection, "MarginalTaxRateOnDividendsArrayKey");
			List<double?> localCorpInvestTaxRateArray = (List<double?>)AsHelper.ItemAtIndex(localInputArraysCollection, "CorporateInvestmentTaxRateArrayKey");
			List<double?> localPositivePremiumOutlayArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "PositivePremiumOutlayArrayKey");
			List<double?> localPart4TaxRateArray = (List<double?>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "Part4TaxRateArrayKey");
			List<double?> localAllocationPercentageArray_91 = (List<double?>)AsHelper.ItemAtIndex(localAssetAllocationCollection, "AllocationPercentageArray_91");
			List<double?> localAllocationPercentageArray_92 = (List<double?>)AsHelper.ItemAtIndex(localAssetAllocationCollection, "AllocationPercentageArray_92");
			List<double?> localAllocationPercentageArray_93 = (List<double?>)AsHelper.ItemAtIndex(localAssetAllocationCollection, "AllocationPercentageArray_93");
			List<double?> localAllocationPercentageArray_94 = (List<double?>)AsHelper.ItemAtIndex(localAssetAllocationCollection, "AllocationPercentageArray_94");
			List<double?> localAssetRORArray_91 = (List<double?>)AsHelper.ItemAtIndex(localAssetAllocationCollection, "AssetRORArray_91");
			List<double?> localAssetRORArray_92 = (List<double?>)AsHelper.ItemAtIndex(localAssetAllocationCollection, "AssetRORArray_92");
			List<double?> localAssetRORArray_93 = (List<double?>)AsHelper.ItemAtIndex(localAssetAllocationCollection, "AssetRORArray_93");
			List<double?> localAssetRORArray_94 = (List<double?>)AsHelper.ItemAtIndex(localAssetAllocationCollection, "AssetRORArray_94");
			double localDividendRefundRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "DividendRefundRateKey"));
			// Convert.ToString turns a missing value into an empty string, which matches none of
			// the codes, so every branch keyed on that setting is skipped.
			string localPremiumMode = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "PremiumModeKey"));
			string localFundPremiumsFromInvestment = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "FundPremiumsFromInvestmentKey"));
			string localOwnershipType = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "OwnershipTypeKey"));
			string localStrategyType = Convert.ToString(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "StrategyTypeKey"));
			double localInitialInvestmentBalance = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InitialInvestmentBalanceKey"));
			double localInitialInvestmentACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InitialACBKey"));
			double localAnnualPortfolioTurnoverRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "AnnualPortfolioTurnoverRateKey"));
			double localCapitalGainsInclRatio = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "CapitalGainsInclusionRatioKey"));
			double localSettlementFirstAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "SettlementFirstAmtKey"));
			double localCostPctOnFirstAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "CostPctOnFirstAmtKey"));
			double localCostPctOnBalance = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "CostPctOnBalanceKey"));
			double localSettlementAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "SettlementAmtKey"));
			double localInitialCDA = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InitialCDAKey"));
			double localInitialRDTOH = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InitialRDTOHKey"));
			double localRDTOHCreditRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "RDTOHCreditRateKey"));
			// Each result list is created with one zero per illustrated year. The loop assigns by
			// index, which needs the elements to exist already; capacity alone would leave the
			// list empty and the first assignment would throw.
			List<double?> localWithdrawalfromIBArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localWithdrawalfromIBArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localPolicyYearStartingIBArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localPolicyYearStartingIBArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localDiscountFactorArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localDiscountFactorArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBCDACreditOnPremWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBCDACreditOnPremWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBCDACreditOnIncomeWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBCDACreditOnIncomeWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBCDACreditOnWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBCDACreditOnWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBRDTOHRefundOnPremWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBRDTOHRefundOnPremWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBRDTOHRefundOnIncomeWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBRDTOHRefundOnIncomeWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBRDTOHRefundOnWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBRDTOHRefundOnWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localNetOnPremWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localNetOnPremWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIncomeWithdrawalTaxInclDividedArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIncomeWithdrawalTaxInclDividedArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localShareholderTaxPayableOnIncomeArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localShareholderTaxPayableOnIncomeArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localNetOnIncomeWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localNetOnIncomeWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBInvestmentIncomeArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBInvestmentIncomeArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localAnnualTaxesPaidArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localAnnualTaxesPaidArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localPolicyYearEndingIBArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localPolicyYearEndingIBArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBInvestmentACBArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBInvestmentACBArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localTaxOnLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localTaxOnLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localIBLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localIBLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localEstateSettlementCostsArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localEstateSettlementCostsArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localNetToBeneOnIBLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localNetToBeneOnIBLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localCDACreditOnIBLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localCDACreditOnIBLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localCummulativeCDACreditOnIBLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localCummulativeCDACreditOnIBLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localRDTOHRefundOnIBLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localRDTOHRefundOnIBLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localCummulativeRDTOHRefundOnIBLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localCummulativeRDTOHRefundOnIBLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localTotalTaxableDividendArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localTotalTaxableDividendArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localShareholderTaxPayableOnIBLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localShareholderTaxPayableOnIBLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localNetOnIBLiquidationArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localNetOnIBLiquidationArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localGrossUpOnIncomeWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localGrossUpOnIncomeWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localGrossUpOnPremWithdrawalArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localGrossUpOnPremWithdrawalArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localInvestmentFractionArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localInvestmentFractionArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localInvestmentIncomeTaxRateArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localInvestmentIncomeTaxRateArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localDividendIncomeTaxRateArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localDividendIncomeTaxRateArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localPELifeCoWithdrArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localPELifeCoWithdrArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localPECanEquityWithdrArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localPECanEquityWithdrArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localPECanBondWithdrArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localPECanBondWithdrArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localTurnoverGainArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localTurnoverGainArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			List<double?> localAnnualTurnoverFractionArray = new List<double?>(AsHelper.ToInt(localIlusDurationInYears));
			localAnnualTurnoverFractionArray.AddRange(Enumerable.Repeat((double?)localZero, AsHelper.ToInt(localIlusDurationInYears)));
			// Builds the per-year tax rate lists from zeros plus the rate list for the owner type.
			// Individuals use the marginal rates on interest and on dividends, and corporations
			// use the corporate investment rate and the Part 4 rate. For any other ownership code
			// both lists stay all zero, so no income tax is charged.
			if (localOwnershipType == localOwnershipTypeIndividual)
			{
				// The loop runs over the resized list's count and reads the source rate list at
				// the same index, so the source list needs at least that many entries.
				AsHelper.Resize(ref localInvestmentIncomeTaxRateArray, AsHelper.GetMinLength(new IList[] { localInvestmentIncomeTaxRateArray, localMarginalTaxRateOnIntArray }));
				for (int z = 0; z < localInvestmentIncomeTaxRateArray.Count; z++)
				{
					localInvestmentIncomeTaxRateArray[z] = localInvestmentIncomeTaxRateArray[z].Value + localMarginalTaxRateOnIntArray[z].Value;
				}
				AsHelper.Resize(ref localDividendIncomeTaxRateArray, AsHelper.GetMinLength(new IList[] { localDividendIncomeTaxRateArray, localMarginalTaxRateOnDividendsArray }));
				for (int z = 0; z < localDividendIncomeTaxRateArray.Count; z++)
				{
					localDividendIncomeTaxRateArray[z] = localDividendIncomeTaxRateArray[z].Value + localMarginalTaxRateOnDividendsArray[z].Value;
				}
			}
			if (localOwnershipType == localOwnershipTypeCorporation)
			{
				AsHelper.Resize(ref localInvestmentIncomeTaxRateArray, AsHelper.GetMinLength(new IList[] { localInvestmentIncomeTaxRateArray, localCorpInvestTaxRateArray }));
				for (int z = 0; z < localInvestmentIncomeTaxRateArray.Count; z++)
				{
					localInvestmentIncomeTaxRateArray[z] = localInvestmentIncomeTaxRateArray[z].Value + localCorpInvestTaxRateArray[z].Value;
				}
				AsHelper.Resize(ref localDividendIncomeTaxRateArray, AsHelper.GetMinLength(new IList[] { localDividendIncomeTaxRateArray, localPart4TaxRateArray }));
				for (int z = 0; z < localDividendIncomeTaxRateArray.Count; z++)
				{
					localDividendIncomeTaxRateArray[z] = localDividendIncomeTaxRateArray[z].Value + localPart4TaxRateArray[z].Value;
				}
			}
			// First-year carry-ins. The per-year CDA credit and RDTOH refund available against
			// withdrawals start at zero, while the running CDA and RDTOH totals start from the
			// initial inputs.
			double localPolicyYearCDACreditOnIB = localZero;
			double localPolicyYearRDTOHRefundOnIB = localZero;
			double localPolicyYearEndingIB = localInitialInvestmentBalance;
			double localPolicyYearEndingACB = localInitialInvestmentACB;
			// The investment fraction is the share of the balance that is cost base. With a
			// balance of 100,000 and a cost base of 80,000 it is 0.8, so 20% of any withdrawal
			// counts as gain. A zero balance gives 1, which treats withdrawals as all cost base.
			double localInvestmentFraction = 1;
			if (localPolicyYearEndingIB != localZero)
			{
				localInvestmentFraction = localPolicyYearEndingACB / localPolicyYearEndingIB;
			}
			double localPolicyYearTaxesPaid = localZero;
			double localPolicyYearLifeCoIncome = localZero;
			double localPolicyYearCanEquityIncome = localZero;
			double localPolicyYearCanBondIncome = localZero;
			double localPolicyYearTurnoverGain = localZero;
			double localPolicyYearEndingCDA = localInitialCDA;
			double localPolicyYearEndingRDTOH = localInitialRDTOH;
			// Once set in any year, the flag is never cleared, so the output reports whether any
			// year ran short.
			bool localInsufficientInvestmentFundsFlag = localBoolFalse;
			// The loop count comes from a separate key from the list length. It must not exceed
			// the years to illustrate, because the result lists are written by index j.
			int localPolicyDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "IllustrationYearsLoopDurationKey"));
			for (int loopctr = 0; loopctr < localPolicyDuration; loopctr++)
			{
				int j = loopctr;
				double localAnnCCPD = AsHelper.ToDouble(AsHelper.ItemAtIndex(localPositivePremiumOutlayArray, j));
				double localShareholderDividendTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(localShareholderDivTaxRateArray, j));
				double localInvestmentIncomeTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(localInvestmentIncomeTaxRateArray, j));
				double localDividendIncomeTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(localDividendIncomeTaxRateArray, j));
				double localAlloc91Array = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAllocationPercentageArray_91, j));
				double localAlloc92Array = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAllocationPercentageArray_92, j));
				double localAlloc93Array = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAllocationPercentageArray_93, j));
				double localAlloc94Array = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAllocationPercentageArray_94, j));
				double localAssetROR91Array = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAssetRORArray_91, j));
				double localAssetROR92Array = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAssetRORArray_92, j));
				double localAssetROR93Array = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAssetRORArray_93, j));
				double localAssetROR94Array = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAssetRORArray_94, j));
				// From the second year on, every carried value is read back from what the previous
				// iteration stored at j - 1. The investment fraction is the ratio of the previous
				// year's ending cost base to its ending balance.
				if (j >= 1)
				{
					localPolicyYearCDACreditOnIB = AsHelper.ToDouble(AsHelper.ItemAtIndex(localCDACreditOnIBLiquidationArray, j - 1));
					localPolicyYearRDTOHRefundOnIB = AsHelper.ToDouble(AsHelper.ItemAtIndex(localRDTOHRefundOnIBLiquidationArray, j - 1));
					localPolicyYearEndingIB = AsHelper.ToDouble(AsHelper.ItemAtIndex(localPolicyYearEndingIBArray, j - 1));
					localPolicyYearEndingACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(localIBInvestmentACBArray, j - 1));
					localInvestmentFraction = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAnnualTurnoverFractionArray, j - 1));
					localPolicyYearTaxesPaid = AsHelper.ToDouble(AsHelper.ItemAtIndex(localAnnualTaxesPaidArray, j - 1));
					localPolicyYearLifeCoIncome = AsHelper.ToDouble(AsHelper.ItemAtIndex(localPELifeCoWithdrArray, j - 1));
					localPolicyYearCanEquityIncome = AsHelper.ToDouble(AsHelper.ItemAtIndex(localPECanEquityWithdrArray, j - 1));
					localPolicyYearCanBondIncome = AsHelper.ToDouble(AsHelper.ItemAtIndex(localPECanBondWithdrArray, j - 1));
					localPolicyYearTurnoverGain = AsHelper.ToDouble(AsHelper.ItemAtIndex(localTurnoverGainArray, j - 1));
					localPolicyYearEndingCDA = AsHelper.ToDouble(AsHelper.ItemAtIndex(localCummulativeCDACreditOnIBLiquidationArray, j - 1));
					localPolicyYearEndingRDTOH = AsHelper.ToDouble(AsHelper.ItemAtIndex(localCummulativeRDTOHRefundOnIBLiquidationArray, j - 1));
				}
				double localIncomeWithdrawal = localZero;
				double localPremiumWithdrawal = localZero;
				// Premiums are taken from the balance only when the funding checkbox value is
				// exactly "CHECKED"; otherwise the withdrawal stays zero.
				if (localFundPremiumsFromInvestment == localUICheckBoxFlagChecked)
				{
					localPremiumWithdrawal = localAnnCCPD;
				}
				// Negative amounts are floored to zero for the gross-up withdrawal only. The net
				// premium figure later uses the unfloored premium.
				double localIncomeWithdrawalPositive = AsHelper.MaxOf(0d, localIncomeWithdrawal);
				double localPremiumWithdrawalPositive = AsHelper.MaxOf(0d, localPremiumWithdrawal);
				double localGrossUpWithdrawalFromIB = localIncomeWithdrawalPositive;
				if (localFundPremiumsFromInvestment == localUICheckBoxFlagChecked)
				{
					localGrossUpWithdrawalFromIB = localIncomeWithdrawalPositive + localPremiumWithdrawalPositive;
				}
				// Annual mode takes the whole withdrawal at the start of the year, with a factor
				// of 1. In monthly mode the factor averages the present value of twelve equal
				// monthly slices paid at the start of each month.
				double localDiscountFactor = 1;
				if (localPremiumMode == localPremiumModeMonthly)
				{
					// The yearly return is the allocation-weighted sum of the four asset returns.
					// It is turned into the equivalent monthly rate, (1 + R)^(1/12) - 1, and this
					// line keeps the one-month discount 1 / (1 + monthly rate).
					double localMonthlyDiscountFactor = 1d / (1d + AsHelper.Pow(1d + (localAlloc91Array * localAssetROR91Array + localAlloc92Array * localAssetROR92Array + localAlloc93Array * localAssetROR93Array + localAlloc94Array * localAssetROR94Array), 0.08333333333333333) - 1d);
					double localDiscountFactorSum = localZero;
					int localMonthLoopEnd = 11;
					// Adds the discount for months 2 through 12 (powers 1 to 11). Month 1 is
					// undiscounted and is the 1 added below. With a yearly return of about 12.68%,
					// the monthly rate is 1% and the twelve terms sum to about 11.37, giving a
					// factor near 0.947. At a zero return every term is 1 and the factor is
					// exactly 1.
					for (int monthloopctr = 0; monthloopctr < localMonthLoopEnd; monthloopctr++)
					{
						int h = monthloopctr;
						localDiscountFactorSum += AsHelper.Pow(localMonthlyDiscountFactor, h + 1d);
					}
					localDiscountFactor = (1d + localDiscountFactorSum) / 12d;
				}
				// Example: an ending balance of 100,000, a funded premium of 12,000 and a factor
				// of 0.947 give a starting balance of about 88,636. The withdrawal is discounted
				// rather than deducted in full because income below is earned on this reduced
				// starting amount.
				double localPolicyYearStartingIB = localPolicyYearEndingIB - localGrossUpWithdrawalFromIB * localDiscountFactor;
				// A negative starting balance only raises the flag. The year is still computed, so
				// a negative balance then produces negative income in later years.
				if (localFundPremiumsFromInvestment == localUICheckBoxFlagChecked && localPolicyYearStartingIB < localZero)
				{
					localInsufficientInvestmentFundsFlag = localBoolTrue;
				}
				double localCDACreditOnIncomeWithdrawal = localZero;
				double localCDACreditOnPremWithdrawal = localZero;
				double localTotalCDACreditOnWithdrawal = localZero;
				// The capital dividend account credit used on an income withdrawal is capped by
				// the credit available from last year's balance. Premium withdrawals never draw on
				// it.
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					localCDACreditOnIncomeWithdrawal = AsHelper.MinOf(localPolicyYearCDACreditOnIB, localIncomeWithdrawal);
					localCDACreditOnPremWithdrawal = localZero;
					localTotalCDACreditOnWithdrawal = localCDACreditOnIncomeWithdrawal + localCDACreditOnPremWithdrawal;
				}
				double localRDTOHRefundOnIncomeWithdrawal = localZero;
				double localRDTOHRefundOnPremWithdrawal = localZero;
				double localTotalRDTOHRefundOnWithdrawal = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					// The refund is the dividend refund rate grossed to a pre-refund base, rate /
					// (1 - rate), applied to the part of the withdrawal not covered by CDA. At a
					// rate of 0.3, 7,000 of non-CDA withdrawal allows up to 3,000 of refund,
					// capped by last year's refund available.
					localRDTOHRefundOnIncomeWithdrawal = AsHelper.MinOf(localPolicyYearRDTOHRefundOnIB, localDividendRefundRate / (1d - localDividendRefundRate) * (localIncomeWithdrawal - localCDACreditOnIncomeWithdrawal));
					localRDTOHRefundOnPremWithdrawal = localZero;
					localTotalRDTOHRefundOnWithdrawal = localRDTOHRefundOnIncomeWithdrawal + localRDTOHRefundOnPremWithdrawal;
				}
				double localTaxableDividendOnIncomeWithdrawal = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					// The taxable dividend is the withdrawal minus its tax-free CDA part plus the
					// refund paid out with it. Net to the shareholder adds the CDA part back after
					// tax.
					localTaxableDividendOnIncomeWithdrawal = localIncomeWithdrawal - localCDACreditOnIncomeWithdrawal + localRDTOHRefundOnIncomeWithdrawal;
				}
				double localShareholderTaxOnIncomeWithdrawal = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					localShareholderTaxOnIncomeWithdrawal = localTaxableDividendOnIncomeWithdrawal * localShareholderDividendTaxRate;
				}
				double localNetOnIncomeWithdrawal = localZero;
				double localNetOnPremWithdrawal = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					localNetOnIncomeWithdrawal = localTaxableDividendOnIncomeWithdrawal - localShareholderTaxOnIncomeWithdrawal + localCDACreditOnIncomeWithdrawal;
					localNetOnPremWithdrawal = localPremiumWithdrawal + localRDTOHRefundOnPremWithdrawal + localCDACreditOnPremWithdrawal;
				}
				// Income for each asset class is the starting balance times its allocation times
				// its return. The third and fourth classes are summed before the total, and only
				// the first three feed the cost base below.
				double localPELifeCoWithdr = localPolicyYearStartingIB * localAlloc91Array * localAssetROR91Array;
				double localPECanEquityWithdr = localPolicyYearStartingIB * localAlloc92Array * localAssetROR92Array;
				double localPECanBondWithdr = localPolicyYearStartingIB * localAlloc93Array * localAssetROR93Array;
				double localPEGlobWithdr = localPolicyYearStartingIB * localAlloc94Array * localAssetROR94Array;
				double localPEBondAndGlobWithdr = localPECanBondWithdr + localPEGlobWithdr;
				double localPETotalWithdr = localPELifeCoWithdr + localPECanEquityWithdr + localPEBondAndGlobWithdr;
				// Turnover realizes a fraction of last year's unrealized gain, plus this year's
				// fourth-class income. Example: a balance of 100,000 with a cost base of 80,000,
				// 1,000 of fourth-class income and a 20% turnover rate give a realized gain of
				// 4,200.
				double localTurnoverGain = (localPolicyYearEndingIB - localPolicyYearEndingACB + localPEGlobWithdr) * localAnnualPortfolioTurnoverRate;
				// The withdrawal realizes gain in the non-cost-base share of the withdrawal. Last
				// year's taxes beyond the first three income types and the turnover gain add more
				// gain at the same share. With a fraction of 0.8, a 10,000 withdrawal realizes
				// 2,000.
				double localWithdrawalGain = localGrossUpWithdrawalFromIB * (1d - localInvestmentFraction) + AsHelper.MaxOf(0d, localPolicyYearTaxesPaid - localPolicyYearLifeCoIncome - localPolicyYearCanEquityIncome - localPolicyYearCanBondIncome - localPolicyYearTurnoverGain) * (1d - localInvestmentFraction);
				// Each tax is floored at zero on its own, so a loss in one source never offsets
				// tax on another. The first class is taxed fully at the investment rate and the
				// second at the dividend rate. Gains from the third class, turnover and
				// withdrawals are taxed on their inclusion share: 1,000 at an inclusion of 0.5 and
				// a rate of 0.5 gives 250.
				double localTaxOnLifeCo = localPELifeCoWithdr * localInvestmentIncomeTaxRate;
				localTaxOnLifeCo = AsHelper.MaxOf(0d, localTaxOnLifeCo);
				double localTaxOnCanEquity = localPECanEquityWithdr * localDividendIncomeTaxRate;
				localTaxOnCanEquity = AsHelper.MaxOf(0d, localTaxOnCanEquity);
				double localTaxOnCanBond = localPECanBondWithdr * localCapitalGainsInclRatio * localInvestmentIncomeTaxRate;
				localTaxOnCanBond = AsHelper.MaxOf(0d, localTaxOnCanBond);
				double localTaxOnTurnover = localTurnoverGain * localCapitalGainsInclRatio * localInvestmentIncomeTaxRate;
				localTaxOnTurnover = AsHelper.MaxOf(0d, localTaxOnTurnover);
				double localTaxOnWithdrawalGain = localWithdrawalGain * localCapitalGainsInclRatio * localInvestmentIncomeTaxRate;
				localTaxOnWithdrawalGain = AsHelper.MaxOf(0d, localTaxOnWithdrawalGain);
				double localAnnualTaxesPaid = localTaxOnLifeCo + localTaxOnCanEquity + localTaxOnCanBond + localTaxOnTurnover + localTaxOnWithdrawalGain;
				// Fourth-class income adds to the balance here but is taxed only through the
				// turnover gain.
				double localPolicyYrEndingIBTotal = localPolicyYearStartingIB + localPETotalWithdr - localAnnualTaxesPaid;
				// The ending adjusted cost base is capped at the ending balance, so the unrealized
				// gain computed from these two values is never negative. Here the withdrawal is
				// multiplied by the discount factor, as it was in the starting balance. With a
				// factor of 1, both reduce to the plain withdrawal amount.
				double localPolicyYearEndingIBACB = AsHelper.MinOf(localPolicyYrEndingIBTotal, localPolicyYearEndingACB + localPELifeCoWithdr + localPECanEquityWithdr + localPECanBondWithdr + localTurnoverGain - localGrossUpWithdrawalFromIB * localInvestmentFraction * localDiscountFactor - localAnnualTaxesPaid);
				// This ratio becomes next year's investment fraction. It is tested against last
				// year's ending balance, not the new total, and falls back to 1 when that balance
				// is zero or less. It is floored at zero when the new cost base is negative.
				double localAnnualTurnoverFractionTotal = 1;
				if (localPolicyYearEndingIB > 0d)
				{
					localAnnualTurnoverFractionTotal = AsHelper.MaxOf(0d, localPolicyYearEndingIBACB / localPolicyYrEndingIBTotal);
				}
				// Tax on deemed liquidation applies to the whole unrealized gain. A balance of
				// 120,000 with a cost base of 100,000, an inclusion of 0.5 and a rate of 0.5 gives
				// 5,000 of tax, leaving 115,000.
				double localTaxOnLiquidation = AsHelper.MaxOf(0d, (localPolicyYrEndingIBTotal - localPolicyYearEndingIBACB) * localCapitalGainsInclRatio * localInvestmentIncomeTaxRate);
				double localPolicyYearEndingIBAtLiquidation = localPolicyYrEndingIBTotal - localTaxOnLiquidation;
				double localEstateSettlementCosts = localZero;
				// Settlement costs apply only to individual ownership with strategy "32". They are
				// charged on the balance before liquidation tax: one percentage on the first tier
				// and another on the rest, plus a flat amount. A 150,000 balance with a first tier
				// of 25,000 at 5%, the rest at 2% and a flat 1,000 costs 1,250 + 2,500 + 1,000 =
				// 4,750.
				if (localOwnershipType == localOwnershipTypeIndividual && localStrategyType == localStrategyTypeWithSettlementCosts)
				{
					double localSettlementFirstAmtPortion = AsHelper.MinOf(localPolicyYrEndingIBTotal, localSettlementFirstAmt);
					double localSettlementAmtFirstPortion = localSettlementFirstAmtPortion * localCostPctOnFirstAmt;
					double localSettlementAmtSecondPortion = (localPolicyYrEndingIBTotal - localSettlementFirstAmtPortion) * localCostPctOnBalance;
					localEstateSettlementCosts = localSettlementAmtFirstPortion + localSettlementAmtSecondPortion + localSettlementAmt;
				}
				double localNetToBeneOnIBLiquidation = localZero;
				if (localOwnershipType == localOwnershipTypeIndividual && localStrategyType == localStrategyTypeWithSettlementCosts)
				{
					// Net to beneficiaries is floored at zero when costs exceed the after-tax
					// balance.
					localNetToBeneOnIBLiquidation = AsHelper.MaxOf(0d, localPolicyYearEndingIBAtLiquidation - localEstateSettlementCosts);
				}
				double localCummulativeCDACredit = localZero;
				double localCDACreditOnLiquidation = localZero;
				double localCDACreditOnIB = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					// The running CDA total grows by the non-taxable share of every realized gain
					// this year. Only this running total carries into next year. The per-year
					// credit, which also removes the withdrawal credit and adds the gain a
					// liquidation would realize, feeds only next year's cap on withdrawal credits.
					localCummulativeCDACredit = localPolicyYearEndingCDA + (localPECanBondWithdr + localTurnoverGain + localWithdrawalGain) * (1d - localCapitalGainsInclRatio);
					localCDACreditOnLiquidation = AsHelper.MaxOf(0d, (localPolicyYrEndingIBTotal - localPolicyYearEndingIBACB) * (1d - localCapitalGainsInclRatio));
					localCDACreditOnIB = localCummulativeCDACredit - localTotalCDACreditOnWithdrawal + localCDACreditOnLiquidation;
				}
				double localRDTOHRefundOnLiquidation = localZero;
				double localCummulativeRDTOHRefund = localZero;
				double localRDTOHRefundOnIB = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					// The refund that a liquidation would generate is the credit rate on the
					// taxable share of the unrealized gain. The running total adds the tax on
					// second-class income plus the credit rate on first-class income and on the
					// taxable share of realized gains, floored at zero.
					localRDTOHRefundOnLiquidation = AsHelper.MaxOf(0d, localRDTOHCreditRate * (localPolicyYrEndingIBTotal - localPolicyYearEndingIBACB) * localCapitalGainsInclRatio);
					localCummulativeRDTOHRefund = AsHelper.MaxOf(0d, localPolicyYearEndingRDTOH + localTaxOnCanEquity + localRDTOHCreditRate * (localPELifeCoWithdr + localCapitalGainsInclRatio * (localPECanBondWithdr + localTurnoverGain + localWithdrawalGain)));
					localRDTOHRefundOnIB = localCummulativeRDTOHRefund - localTotalRDTOHRefundOnWithdrawal + localRDTOHRefundOnLiquidation;
				}
				double localTotalTaxableDividend = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					// The liquidation dividend is the after-tax balance beyond the CDA, plus a
					// refund capped both by the refund available and by the refund rate on that
					// amount. Example: 100,000 after tax, a 10,000 CDA, a 20,000 refund available
					// and a rate of 0.3 give a dividend of 110,000.
					localTotalTaxableDividend = AsHelper.MaxOf(0d, localPolicyYearEndingIBAtLiquidation - localCDACreditOnIB + AsHelper.MinOf(localRDTOHRefundOnIB, localDividendRefundRate * (localPolicyYearEndingIBAtLiquidation - localCDACreditOnIB)));
				}
				double localShareholderTaxPayableOnIB = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					localShareholderTaxPayableOnIB = localTotalTaxableDividend * localShareholderDividendTaxRate;
				}
				double localNetOnIB = localZero;
				if (localOwnershipType == localOwnershipTypeCorporation)
				{
					// Continuing the example at a shareholder rate of 0.4: 110,000 - 44,000 +
					// 10,000 of tax-free CDA gives a net of 76,000. The CDA part is capped at the
					// after-tax balance.
					localNetOnIB = localTotalTaxableDividend - localShareholderTaxPayableOnIB + AsHelper.MinOf(localPolicyYearEndingIBAtLiquidation, localCDACreditOnIB);
				}
				// All per-year values are stored only after the whole year is computed. The next
				// iteration reads several of these lists at j - 1, so this block must stay at the
				// end of the loop body.
				localWithdrawalfromIBArray[j] = localGrossUpWithdrawalFromIB;
				localGrossUpOnIncomeWithdrawalArray[j] = localIncomeWithdrawal;
				localGrossUpOnPremWithdrawalArray[j] = localPremiumWithdrawal;
				localPolicyYearStartingIBArray[j] = localPolicyYearStartingIB;
				localDiscountFactorArray[j] = localDiscountFactor;
				localIBCDACreditOnWithdrawalArray[j] = localTotalCDACreditOnWithdrawal;
				localIBCDACreditOnIncomeWithdrawalArray[j] = localCDACreditOnIncomeWithdrawal;
				localIBCDACreditOnPremWithdrawalArray[j] = localCDACreditOnPremWithdrawal;
				localIBRDTOHRefundOnWithdrawalArray[j] = localTotalRDTOHRefundOnWithdrawal;
				localIBRDTOHRefundOnIncomeWithdrawalArray[j] = localRDTOHRefundOnIncomeWithdrawal;
				localIBRDTOHRefundOnPremWithdrawalArray[j] = localRDTOHRefundOnPremWithdrawal;
				localIncomeWithdrawalTaxInclDividedArray[j] = localTaxableDividendOnIncomeWithdrawal;
				localShareholderTaxPayableOnIncomeArray[j] = localShareholderTaxOnIncomeWithdrawal;
				localNetOnPremWithdrawalArray[j] = localNetOnPremWithdrawal;
				localNetOnIncomeWithdrawalArray[j] = localNetOnIncomeWithdrawal;
				localIBInvestmentIncomeArray[j] = localPETotalWithdr;
				localPELifeCoWithdrArray[j] = localPELifeCoWithdr;
				localPECanEquityWithdrArray[j] = localPECanEquityWithdr;
				localPECanBondWithdrArray[j] = localPECanBondWithdr;
				localAnnualTaxesPaidArray[j] = localAnnualTaxesPaid;
				localTurnoverGainArray[j] = localTurnoverGain;
				localAnnualTurnoverFractionArray[j] = localAnnualTurnoverFractionTotal;
				localPolicyYearEndingIBArray[j] = localPolicyYrEndingIBTotal;
				localIBInvestmentACBArray[j] = localPolicyYearEndingIBACB;
				localTaxOnLiquidationArray[j] = localTaxOnLiquidation;
				localIBLiquidationArray[j] = localPolicyYearEndingIBAtLiquidation;
				localEstateSettlementCostsArray[j] = localEstateSettlementCosts;
				localNetToBeneOnIBLiquidationArray[j] = localNetToBeneOnIBLiquidation;
				localCDACreditOnIBLiquidationArray[j] = localCDACreditOnIB;
				localCummulativeCDACreditOnIBLiquidationArray[j] = localCummulativeCDACredit;
				localRDTOHRefundOnIBLiquidationArray[j] = localRDTOHRefundOnIB;
				localCummulativeRDTOHRefundOnIBLiquidationArray[j] = localCummulativeRDTOHRefund;
				localTotalTaxableDividendArray[j] = localTotalTaxableDividend;
				localShareholderTaxPayableOnIBLiquidationArray[j] = localShareholderTaxPayableOnIB;
				localNetOnIBLiquidationArray[j] = localNetOnIB;
				localInvestmentFractionArray[j] = localInvestmentFraction;
			}
			// The flag key is spelled as the consumers read it; renaming any key here breaks the
			// lookup by callers.
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InsuficientInvestmentFundsKey", localInsufficientInvestmentFundsFlag);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_StartingInvestmentBalanceArrayKey", localPolicyYearStartingIBArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_DiscountFactorArrayKey", localDiscountFactorArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_GrossUpWithdrawalsFromInvestmentBalanceArrayKey", localWithdrawalfromIBArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_CDACreditOnWithdrawalsFromInvestmentBalanceArrayKey", localIBCDACreditOnWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_CDACreditOnIncomeWithdrawalArrayKey", localIBCDACreditOnIncomeWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_CDACreditOnPremiumWithdrawalArrayKey", localIBCDACreditOnPremWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_RDTOHRefundOnWithdrawalFromInvestmentBalanceArrayKey", localIBRDTOHRefundOnWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_RDTOHRefundOnIncomeWithdrawalArrayKey", localIBRDTOHRefundOnIncomeWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_RDTOHRefundOnPremiumWithdrawalArrayKey", localIBRDTOHRefundOnPremWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_TotalTaxableDividenedOnIncomeWithdrawalFromInvestmentBalanceArrayKey", localIncomeWithdrawalTaxInclDividedArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_ShareholderTaxPayableOnIncomeWithdrawalFromInvestmentBalanceArrayKey", localShareholderTaxPayableOnIncomeArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_NetOnPremiumWithdrawalFromInvestmentBalanceArrayKey", localNetOnPremWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_NetOnIncomeWithdrawalFromInvestmentBalanceArrayKey", localNetOnIncomeWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_AnnualInvestmentIncomeArrayKey", localIBInvestmentIncomeArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_AnnualTaxesPaidArrayKey", localAnnualTaxesPaidArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_EndingInvestmentBalanceArrayKey", localPolicyYearEndingIBArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_InvestmentACBArrayKey", localIBInvestmentACBArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_TaxOnLiquidationArrayKey", localTaxOnLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_EndingInvestmentBalanceAtLiquidationArrayKey", localIBLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_EstateSettlementCostsArrayKey", localEstateSettlementCostsArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_NetToBeneficiariesOnInvestmentBalanceArrayKey", localNetToBeneOnIBLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_CDACreditOnInvestmentBalanceArrayKey", localCDACreditOnIBLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_CummulativeCDACreditOnInvestmentBalanceArrayKey", localCummulativeCDACreditOnIBLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_RDTOHRefundOnInvestmentBalanceArrayKey", localRDTOHRefundOnIBLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_CummulativeRDTOHRefundOnInvestmentBalanceArrayKey", localCummulativeRDTOHRefundOnIBLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_TotalTaxableDividendOnInvestmentBalanceArrayKey", localTotalTaxableDividendArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_ShareholderTaxPayableOnInvestmentBalanceArrayKey", localShareholderTaxPayableOnIBLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_NetOnInvestmentBalanceArrayKey", localNetOnIBLiquidationArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_GrossUpIncomeWithdrawalArrayKey", localGrossUpOnIncomeWithdrawalArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_GrossUpPremiumWithdrawalArrayKey", localGrossUpOnPremWithdrawalArray);
			// The two input rate lists are returned under output keys alongside the derived lists.
			// The investment income rate list built above goes out under the marginal rate key.
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_ShareHolderDividendTaxRateArrayKey", localShareholderDivTaxRateArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_CorporateInvestmentTaxRateArrayKey", localCorpInvestTaxRateArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_MarginalTaxRateArrayKey", localInvestmentIncomeTaxRateArray);
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_MarginalTaxRateOnDividendIncomeArrayKey", localDividendIncomeTaxRateArray);
			// The per-year investment fraction used in each year's gain calculations is returned
			// under this key.
			AsHelper.CollectionSetValue(StratIllustrationInvestmentBalanceColl, "InvestmentBalance_TestArrayKey", localInvestmentFractionArray);
			return StratIllustrationInvestmentBalanceColl;
		}
	}
}
