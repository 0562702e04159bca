/*
 * Starts a new illustration year by clearing the scenario's running values. It writes zero, or a
 * fixed flag, into a long list of keys in the scenario dictionary. Before zeroing four of them, it
 * copies the prior year's figure into a matching "previous" key. It then opens the nested segment
 * dictionary and resets per-segment keys, first for each base segment GUID and then for each
 * coverage-option segment GUID. All reads, writes and conversions go through the shared AsHelper,
 * and each prior value is read before it is overwritten, so the order of steps matters.
 */
#region Namespace Reference...
using Ninject;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
#endregion
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Stateless apart from the helper field, so concurrent calls share only AsHelper and whatever
    /// dictionaries the callers pass in.
    /// </summary>
    public static class Function_ULIllustrationInitBOYRunningValues
    {
        #region Properties...

        /// <summary>
        /// Resolved once, when the type is first initialised, from the Ninject kernel. If the
        /// binding cannot be resolved, the failure surfaces as a TypeInitializationException on
        /// first use of the class, and the class stays unusable for the rest of the process.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        #endregion

        /// <summary>
        /// Resets the scenario's yearly running values in place through AsHelper.CollectionSetValue
        /// and returns the same dictionary reference it received. illusCtx is not read here.
        /// </summary>
        public static Dictionary<string, dynamic> Execute(IllustrationContext illusCtx, Dictionary<string, dynamic> ScenarioDataCollection)
        {
            #region Scope Variables...

            // Every local is declared with a neutral default and filled below; the method's result
            // depends only on the ScenarioDataCollection contents, not on these starting values.
            double CalcDB_HighNum = 0;
            int CurrentTaxYear = 0;
            double DefaultACBLimit = 0;
            double DefaultZeroValue = 0;
            int DefaultZeroValueAsInt = 0;
            int Neg1AsInt = 0;
            double NegligibleDoubleValue = 0;
            string OverrideFlagChecked = string.Empty;
            string OverrideFlagUnChecked = string.Empty;
            bool OverrideModeOff = false;
            bool OverrideModeOn = false;
            string OverrideType1 = string.Empty;
            string OverrideType2 = string.Empty;
            int Val0AsInt = 0;
            int Val1AsInt = 0;
            string YearCompareInfo = string.Empty;
            double Piece_of_Pi = 0;
            int TwoAsInt = 0;
            double LastiPrevSurrenderCharge = 0;
            double LastyGuaranteedCashValue = 0;
            Dictionary<string, dynamic> LocalSegmentsDataCollection = new Dictionary<string, dynamic>( );
            List<string> LocalSegmentsGUIDArray = new List<string>( );
            double LastyPreTaxCSV = 0;
            double LastyGuaranteedCSV = 0;
            int LocalSegmentsGUIDArrayCount = 0;
            int idx = 0;
            string LocalSegmentsGuid = string.Empty;
            string LocalSegmentCOISingleYearKey = string.Empty;
            string LocalSegmentCOIKey = string.Empty;
            string ExemptLayerAlreadyIssuedThisYearKey = string.Empty;
            string IndexedLayerAlreadyIssuedThisYearKey = string.Empty;
            #endregion
            #region MathOperator...
            // Constants are set through AsHelper conversions. Of them, only DefaultZeroValue,
            // DefaultZeroValueAsInt, OverrideModeOn and OverrideType2 feed the resets below.
            CalcDB_HighNum = AsHelper.ToDouble(999999999999);
            CurrentTaxYear = AsHelper.ToInt(1);
            DefaultACBLimit = AsHelper.ToDouble(1);
            DefaultZeroValue = AsHelper.ToDouble(0);
            DefaultZeroValueAsInt = AsHelper.ToInt(0);
            Neg1AsInt = AsHelper.ToInt(-1);
            NegligibleDoubleValue = AsHelper.ToDouble(-1d);
            OverrideFlagChecked = Convert.ToString("CHECKED");
            OverrideFlagUnChecked = Convert.ToString("UNCHECKED");
            // OverrideModeOff holds the converted value of true and OverrideModeOn the converted
            // value of false. The resets below store OverrideModeOn, so the stored flag is the
            // false value.
            OverrideModeOff = AsHelper.ToBool(true);
            OverrideModeOn = AsHelper.ToBool(false);
            OverrideType1 = Convert.ToString("01");
            OverrideType2 = Convert.ToString("00");
            Val1AsInt = AsHelper.ToInt(1);
            Val0AsInt = AsHelper.ToInt(0);
            YearCompareInfo = Convert.ToString("NA");
            Piece_of_Pi = AsHelper.ToDouble(3.141592);
            TwoAsInt = AsHelper.ToInt(2);
            #endregion
            #region Assignment...

            // This key and RemainingYearsInForceKey take the int zero rather than the double one.
            // Because the dictionary holds dynamic values, a later reader that unboxes to int
            // relies on the stored type staying int.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "DeathBenefitIndexedPctKey", DefaultZeroValueAsInt);
            // The current surrender charge is read before the key is zeroed two lines down.
            // Swapping those steps would make the previous value always 0. For example, if
            // SurrenderChargeKey holds 1250.0, afterwards PreviousSurrenderChargeKey holds 1250.0
            // and SurrenderChargeKey holds 0.
            LastiPrevSurrenderCharge = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousSurrenderChargeKey", LastiPrevSurrenderCharge);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SurrenderChargeKey", DefaultZeroValue);
            // Same read-then-reset pattern as the surrender charge, preserving last year's
            // guaranteed cash value under its "previous" key before clearing it.
            LastyGuaranteedCashValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCashValueKey"));
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousGuaranteedCashValueKey", LastyGuaranteedCashValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCashValueKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingYearsInForceKey", DefaultZeroValueAsInt);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NAARKey", DefaultZeroValue);
            // Both redated keys receive the boolean OverrideModeOn, not a number, so readers of
            // these two keys see a bool.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RedatedETPsFlagKey", OverrideModeOn);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RedatedETPsKey", OverrideModeOn);
            // Deposit, fee, cost of insurance, withdrawal, loan, tax and transfer figures are
            // yearly accumulators. Zeroing them here lets the year's calculations add into a clean
            // total.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PlannedDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyTotalDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyPlannedDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyFeeKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyCostKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearBenefitCOIKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearTermCOIKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearFlatExtraKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyChargesWithTaxKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MaxDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMaxDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMaxDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingMaxDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMinDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMinDepositKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateULKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateTermKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundNPRRateKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "InvestmentBonusKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACBKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AvailableWithdrawalKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxWithdrawalKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxWithdrawalKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxWithdrawalKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueWithdrawalKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountWithdrawalKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableWithdrawalKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "WithdrawalImpactKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnWithdrawalKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AvailableLoanKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxLoanKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableLoanKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanImpactKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxLoanKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnLoanKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxablePreTestDumpOutKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutImpactKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableNonExemptAmountKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountImpactKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SuckInKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NCPIKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyCDAKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyDeathBenefitKey", DefaultZeroValue);
            // Last year's pre-tax CSV is captured into LastYearPreTaxCSVKey before PreTaxCSVKey is
            // cleared; the key names differ from the other "Previous…" pairs.
            LastyPreTaxCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTaxCSVKey"));
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LastYearPreTaxCSVKey", LastyPreTaxCSV);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxCSVKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableCSVKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnCSVKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "CSVIncreaseKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxCSVKey", DefaultZeroValue);
            // Guaranteed CSV follows the same read-then-reset order, saving into
            // PreviousGuaranteedCSVKey.
            LastyGuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousGuaranteedCSVKey", LastyGuaranteedCSV);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCSVKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableServiceAccountTransferKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountTransferKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxServiceAccountTransferKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferFromServiceAccountKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUFaceAmountKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestEarnedKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestEarnedKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPremiumTaxKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PremiumTaxKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULIndexedChangeKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULWithdrawalChangeKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULChangeKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermChangeKey", DefaultZeroValue);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey", DefaultZeroValue);
            // The nested segment dictionary is cast directly. If the key holds another type, an
            // InvalidCastException is thrown and none of the segment keys below are reset,
            // although the scenario-level resets above have already been written.
            LocalSegmentsDataCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            LocalSegmentsGUIDArray = new List<string>((int)AsHelper.ToInt(0));
            LocalSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), (int)AsHelper.ToInt(0)));
            // This list lookup replaces the list built on the two lines above. If the lookup
            // yields null, the cast gives null and reading Count throws a NullReferenceException.
            LocalSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(LocalSegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            // The count is taken once; the loop only writes to the segment dictionary, never to
            // the list, so the bound stays valid.
            LocalSegmentsGUIDArrayCount = LocalSegmentsGUIDArray.Count;
            // For each base segment, keys are built by appending the GUID to a fixed prefix; for
            // GUID "A1" the first key is "FullYearSegmentCOI_A1". An empty list skips the loop,
            // and a repeated GUID just rewrites the same keys with the same values.
            for (int i = 0; i < LocalSegmentsGUIDArrayCount; i++)
            {
                idx = i;
                LocalSegmentsGuid = Convert.ToString(AsHelper.ItemAtIndex((IList)LocalSegmentsGUIDArray, idx));
                LocalSegmentCOISingleYearKey = "FullYearSegmentCOI_" + LocalSegmentsGuid;
                AsHelper.CollectionSetValue(LocalSegmentsDataCollection, LocalSegmentCOISingleYearKey, DefaultZeroValue);
                LocalSegmentCOIKey = "SegmentCOI_" + LocalSegmentsGuid;
                AsHelper.CollectionSetValue(LocalSegmentsDataCollection, LocalSegmentCOIKey, DefaultZeroValue);
                ExemptLayerAlreadyIssuedThisYearKey = "ExemptLayerAlreadyIssuedThisYear_" + LocalSegmentsGuid;
                // Both "already issued this year" markers are reset to the string "00" held in
                // OverrideType2, not to a bool. Readers that compare against that string see every
                // base segment as not yet issued for the new year.
                AsHelper.CollectionSetValue(LocalSegmentsDataCollection, ExemptLayerAlreadyIssuedThisYearKey, OverrideType2);
                IndexedLayerAlreadyIssuedThisYearKey = "IndexedLayerAlreadyIssuedThisYear_" + LocalSegmentsGuid;
                AsHelper.CollectionSetValue(LocalSegmentsDataCollection, IndexedLayerAlreadyIssuedThisYearKey, OverrideType2);
            }
            // Coverage-option segments come from a separate GUID list under
            // CovOptionsSegmentsGUIDArrayKey and follow the same null and cast rules as the base
            // list.
            LocalSegmentsGUIDArray = new List<string>((int)AsHelper.ToInt(0));
            LocalSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), (int)AsHelper.ToInt(0)));
            LocalSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(LocalSegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey");
            LocalSegmentsGUIDArrayCount = LocalSegmentsGUIDArray.Count;
            // Coverage-option segments only have their two COI keys zeroed. They get no exempt or
            // indexed issued markers, unlike base segments.
            for (int i = 0; i < LocalSegmentsGUIDArrayCount; i++)
            {
                idx = i;
                LocalSegmentsGuid = Convert.ToString(AsHelper.ItemAtIndex((IList)LocalSegmentsGUIDArray, idx));
                LocalSegmentCOISingleYearKey = "FullYearSegmentCOI_" + LocalSegmentsGuid;
                AsHelper.CollectionSetValue(LocalSegmentsDataCollection, LocalSegmentCOISingleYearKey, DefaultZeroValue);
                LocalSegmentCOIKey = "SegmentCOI_" + LocalSegmentsGuid;
                AsHelper.CollectionSetValue(LocalSegmentsDataCollection, LocalSegmentCOIKey, DefaultZeroValue);
            }
            // The segment dictionary is stored back under its original key, so the scenario holds
            // the updated segment entries whether or not the earlier lookup returned the stored
            // instance itself.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", LocalSegmentsDataCollection);
            #endregion
            // The returned dictionary is the caller's own argument, so callers can use either the
            // return value or their original reference.
            return ScenarioDataCollection;
        }
    }
}
