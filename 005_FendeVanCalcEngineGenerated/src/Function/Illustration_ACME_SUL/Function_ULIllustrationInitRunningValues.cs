/*
 * Resets a scenario's running values before an illustration run. The method writes a zero or a
 * false into ScenarioDataCollection under a fixed list of keys. It then gives every base segment a
 * zeroed SegmentPreviousNPRRate_ entry inside the nested segment dictionary. The segment
 * dictionary is read from SegmentsDataCollectionKey, and the GUID list is read from
 * BaseSegmentsGUIDArrayKey inside it, so both must already be in place when Execute is called.
 * Every read and write goes through the shared AsHelper. The ScenarioDataCollection object handed
 * in is the one returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	/// <summary>
	/// Holds no state of its own besides the AsHelper field, so everything Execute changes lives in
	/// the dictionaries passed to it.
	/// </summary>
	public static class Function_ULIllustrationInitRunningValues
	{
		
		
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and then shared by
		/// every call; if resolution throws, the error surfaces as a TypeInitializationException on
		/// that first use.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		
		/// <summary>
		/// illusCtx is accepted but not read here; ScenarioDataCollection is both the input and the
		/// return value.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection)
		{
			// Local constants that share one layout with the other functions of this illustration;
			// each gets a literal value in the block starting below.
			Double numInfinity = 0;
			Int32 numOne = 0;
			Double decOne = 0;
			Double decZero = 0;
			Int32 numZero = 0;
			Int32 numMinusOne = 0;
			Double decMinusOne = 0;
			string strCHECKED = string.Empty;
			string strUNCHECKED = string.Empty;
			bool blnTrue = false;
			bool blnFalse = false;
			string strClonedPolicy = string.Empty;
			string strOriginalPolicy = string.Empty;
			Int32 numOriginalClonedFlagMaster = 0;
			Int32 numIllustratedScenarioIndicator = 0;
			string strValueNotAvailable = string.Empty;
			Double decMathPI = 0;
			Int32 numNA = 0;
			Dictionary<string,object> derivedSharedProductValuesCollection = new Dictionary<string,object>();
			List<string> baseSegmentsGUIDArray = new List<string>();
			int preparedParamCheck69 = 0;
			int outputRowIndex = 0;
			string segmentGUID = string.Empty;
			string derivedVarName = string.Empty;
			
			// Fills the constants; decZero (Double 0.0), numZero (Int32 0) and blnFalse are the
			// values written into the collection afterwards.
			numInfinity = AsHelper.ToDouble(999999999999L);
			numOne = AsHelper.ToInt(1);
			decOne = AsHelper.ToDouble(1L);
			decZero = AsHelper.ToDouble(0L);
			numZero = AsHelper.ToInt(0L);
			numMinusOne = AsHelper.ToInt(-1L);
			decMinusOne = AsHelper.ToDouble(-1L);
			strCHECKED = System.Convert.ToString("CHECKED");
			strUNCHECKED = System.Convert.ToString("UNCHECKED");
			blnTrue = AsHelper.ToBool(true);
			blnFalse = AsHelper.ToBool(false);
			strClonedPolicy = System.Convert.ToString("01");
			strOriginalPolicy = System.Convert.ToString("00");
			numOriginalClonedFlagMaster = AsHelper.ToInt(1L);
			numIllustratedScenarioIndicator = AsHelper.ToInt(0L);
			strValueNotAvailable = System.Convert.ToString("NA");
			decMathPI = AsHelper.ToDouble(3.14159200000000018D);
			numNA = AsHelper.ToInt(2L);
			// These first two keys are stored as boxed Int32 zero, while most keys below get
			// Double 0.0, so a reader that unboxes must expect an int here.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "DeathBenefitIndexedPctKey", numZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingYearsInForceKey", numZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "NAARKey", decZero);
			// The lapse flag starts as false; the output step later reads LapseFlagKey to decide
			// the lapse year and whether to zero later rates.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey", blnFalse);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyFeeKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyCostKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearBenefitCOIKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearTermCOIKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyFeeKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyCOIKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyChargesWithTaxKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousSurrenderChargeKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SurrenderChargeKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousGuaranteedCashValueKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCashValueKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", decZero);
			// FundValueInterestEarnedKey and ServiceAccountInterestEarnedKey (three lines down)
			// are written again further on with the same decZero, so their final value is still
			// 0.0.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestEarnedKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestEarnedKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PlannedDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyTotalDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyPlannedDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMinDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMaxDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMinDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMaxDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "MaxDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingMaxDepositKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPremiumTaxKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PremiumTaxKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateULKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateTermKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FundNPRRateKey", decZero);
			// Second decZero write to keys already zeroed above; the order between the two writes
			// does not change the stored value.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestEarnedKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestEarnedKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "InvestmentBonusKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACBKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB2Key", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB3Key", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxWithdrawalKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxWithdrawalKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueWithdrawalKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountWithdrawalKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableWithdrawalKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "WithdrawalImpactKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnWithdrawalKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxLoanKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "OutstandingLoansKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableLoanKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanImpactKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxLoanKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnLoanKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxablePreTestDumpOutKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutImpactKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableNonExemptAmountKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountImpactKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SuckInKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PrimaryBaseInsuranceKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SecondaryBaseInsuranceKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "NCPIKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyACBKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyCDAKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyDeathBenefitKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxCSVKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableCSVKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnCSVKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "LastYearPreTaxCSVKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "CSVIncreaseKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxCSVKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousGuaranteedCSVKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCSVKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableServiceAccountTransferKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountTransferKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxServiceAccountTransferKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferFromServiceAccountKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUFaceAmountKey", decZero);
			// Besides LapseFlagKey, this is the only key in the list initialised to a boolean
			// rather than a number.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTriggeredFlagKey", blnFalse);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTransferKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULIndexedChangeKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULWithdrawalChangeKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULChangeKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermChangeKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", decZero);
			AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", decZero);
			// Explicit cast of the stored segment dictionary; an object of any other type makes
			// the cast throw InvalidCastException before any segment entry is written.
			derivedSharedProductValuesCollection = ((System.Collections.Generic.Dictionary<string,object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey")));
			// Builds an empty list with capacity 0 and appends zero items, so it holds nothing;
			// the next assignment replaces it with the stored GUID list.
			baseSegmentsGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
			baseSegmentsGUIDArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
			// The GUID list is read from the segment dictionary, not from ScenarioDataCollection
			// directly, and is cast the same way as the dictionary above.
			baseSegmentsGUIDArray = ((System.Collections.Generic.List<string>)(AsHelper.ItemAtIndex(derivedSharedProductValuesCollection, "BaseSegmentsGUIDArrayKey")));
			// Count is read once before the loop; with an empty GUID list the loop does not run
			// and no segment entry is added.
			preparedParamCheck69 = baseSegmentsGUIDArray.Count;
			// Visits indexes 0 to Count-1 in order, one per base segment GUID.
			for (int counterfixedStepCount91 = 0; counterfixedStepCount91 < preparedParamCheck69; counterfixedStepCount91++)
			{
				outputRowIndex = counterfixedStepCount91;
				// The GUID at the current index becomes the suffix of the per-segment key.
				segmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(baseSegmentsGUIDArray, outputRowIndex));
				// A GUID g gives the key "SegmentPreviousNPRRate_g". Two equal GUIDs give the same
				// key, which is then simply written with zero twice.
				derivedVarName = "SegmentPreviousNPRRate_" + segmentGUID;
				// Each per-segment previous rate starts at Double 0.0, matching the scalar keys
				// above.
				AsHelper.CollectionSetValue(derivedSharedProductValuesCollection, derivedVarName, decZero);
			}
			// Stores the segment dictionary, now holding the zeroed per-segment entries, back
			// under the key it was read from.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", derivedSharedProductValuesCollection);
			// Returns the caller's own dictionary object rather than a new one.
			return ScenarioDataCollection;
		}
	}
}
