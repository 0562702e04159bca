/*
 * Resets the running values of one illustration scenario before its calculation starts. Execute
 * writes a starting value into ScenarioDataCollection through the shared AsHelper for a fixed set
 * of keys, grouped by the section comments. Most keys get the double ZERO, two get the integer YES
 * (0) and two flags get false. It then opens the nested segment dictionary stored under
 * SegmentsDataCollectionKey, adds one SegmentPreviousNPRRate_ entry per base segment GUID, and
 * stores that dictionary back. The caller gets back the same dictionary instance it passed in, so
 * the reset is visible through either reference.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ServiceModel;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Extensions.Conventions;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Holds no state except the AsHelper field; every value Execute uses comes from its arguments
    /// or from the constants it sets up itself.
    /// </summary>
    public static class Function_ULIllustrationInitRunningValues
    {
        /// <summary>
        /// ScenarioDataCollection must already hold a segment dictionary under
        /// SegmentsDataCollectionKey, and that dictionary must hold a List&lt;string&gt; under
        /// BaseSegmentsGUIDArrayKey. None of the other keys needs to exist beforehand.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string,object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> ScenarioDataCollection)
        {
            // Each constant is declared with a default here and given its real value in the block
            // below, so adding a constant means editing both blocks.
            double BIGNUMBER = 0;
            int TRUE = 0;
            double ONE = 0;
            double ZERO = 0;
            int YES = 0;
            int NO = 0;
            double MINUSONE = 0;
            string CHECKED = String.Empty;
            string UNCHECKED = String.Empty;
            bool YESBOOLEAN = false;
            bool NOBOOLEAN = false;
            string STRING01 = String.Empty;
            string STRING00 = String.Empty;
            int INTEGERONE = 0;
            int INTEGERZERO = 0;
            string STRINGNA = String.Empty;
            double PI = 0;
            int INTTWO = 0;
            // The long literal is needed because 999999999999 is larger than the int range of
            // 2147483647; the value is then converted to double.
            BIGNUMBER = AsHelper.ToDouble(999999999999L);
            TRUE = AsHelper.ToInt(1);
            ONE = AsHelper.ToDouble(1);
            ZERO = AsHelper.ToDouble(0);
            // YES is the integer 0 and NO is -1, while TRUE and INTEGERONE are 1. A key set to YES
            // therefore holds 0, and code testing it must compare against YES rather than treat a
            // nonzero value as yes.
            YES = AsHelper.ToInt(0);
            NO = AsHelper.ToInt(-1);
            MINUSONE = AsHelper.ToDouble(-1d);
            CHECKED = Convert.ToString("CHECKED");
            UNCHECKED = Convert.ToString("UNCHECKED");
            YESBOOLEAN = AsHelper.ToBool(true);
            NOBOOLEAN = AsHelper.ToBool(false);
            STRING01 = Convert.ToString("01");
            STRING00 = Convert.ToString("00");
            INTEGERONE = AsHelper.ToInt(1);
            INTEGERZERO = AsHelper.ToInt(0);
            STRINGNA = Convert.ToString("NA");
            PI = AsHelper.ToDouble(3.141592);
            INTTWO = AsHelper.ToInt(2);
            // MISCELLANEOUS
            AsHelper.CollectionSetValue(ScenarioDataCollection, "DeathBenefitIndexedPctKey", YES);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingYearsInForceKey", YES);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NAARKey", ZERO);
            // The flag starts false. Function_ULIllustrationOutputMiscData reads LapseFlagKey back
            // and reports lapse year 101 for a scenario whose flag is still false.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey", NOBOOLEAN);
            // BEGINNING OF YEAR
            // POLICY CHARGES
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyFeeKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyCostKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearBenefitCOIKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearTermCOIKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyFeeKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyCOIKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyChargesWithTaxKey", ZERO);
            // SURRENDER CHARGES
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousSurrenderChargeKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SurrenderChargeKey", ZERO);
            // GUARANTEED CASH VALUE
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousGuaranteedCashValueKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCashValueKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey", ZERO);
            // ACCOUNT VALUES
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestEarnedKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestEarnedKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey", ZERO);
            // CASHFLOW
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PlannedDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyTotalDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyPlannedDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMinDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMaxDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMinDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMaxDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "MaxDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingMaxDepositKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPremiumTaxKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PremiumTaxKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateULKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateTermKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundNPRRateKey", ZERO);
            // FundValueInterestEarnedKey and ServiceAccountInterestEarnedKey receive ZERO a second
            // time here, matching their earlier writes in the account values group.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestEarnedKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestEarnedKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "InvestmentBonusKey", ZERO);
            // ACCOUNT VALUE + CSV
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACBKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB2Key", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB3Key", ZERO);
            // WITHDRAWAL
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxWithdrawalKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxWithdrawalKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueWithdrawalKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountWithdrawalKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableWithdrawalKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "WithdrawalImpactKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnWithdrawalKey", ZERO);
            // LOAN
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxLoanKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "OutstandingLoansKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableLoanKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanImpactKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxLoanKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnLoanKey", ZERO);
            // PRETEST DUMP-OUT
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxablePreTestDumpOutKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutImpactKey", ZERO);
            // NON-EXEMPT AMOUNT
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableNonExemptAmountKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountImpactKey", ZERO);
            // SUCK-IN
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SuckInKey", ZERO);
            // NCPI BALLOON
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrimaryBaseInsuranceKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SecondaryBaseInsuranceKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NCPIKey", ZERO);
            // THE ALL-IMPORTANT POLICY + INDIVIDUAL SEGMENT ARRAYS
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyACBKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyCDAKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyDeathBenefitKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxCSVKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableCSVKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnCSVKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "LastYearPreTaxCSVKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "CSVIncreaseKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxCSVKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousGuaranteedCSVKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCSVKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableServiceAccountTransferKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountTransferKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxServiceAccountTransferKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferFromServiceAccountKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountKey", ZERO);
            // RPU FIELDS
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUFaceAmountKey", ZERO);
            // Like LapseFlagKey, this flag is set from NOBOOLEAN (false) rather than ZERO, so the
            // key holds a bool, not a number.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTriggeredFlagKey", NOBOOLEAN);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUTransferKey", ZERO);
            // FACE AMT CHG
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULIndexedChangeKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULWithdrawalChangeKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULChangeKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermChangeKey", ZERO);
            // EXEMPT TEST
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey", ZERO);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ExemptTestNewFundValueKey", ZERO);
            // SEGMENT-LEVEL
            System.Collections.Generic.Dictionary<string,object> SegmentsDataCollection = new System.Collections.Generic.Dictionary<string,object>();
            // Capacity 0 and zero repeated items leave this list empty until it is replaced by the
            // stored GUID list.
            System.Collections.Generic.List<string> BaseSegmentsGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            int nSegments = 0;
            int counter = 0;
            string thisSegmentGUID = String.Empty;
            string stringBuild = String.Empty;
            // The explicit cast throws InvalidCastException if the object stored under
            // SegmentsDataCollectionKey is not a Dictionary<string,object>; the GUID list cast
            // below behaves the same way.
            SegmentsDataCollection = (System.Collections.Generic.Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            BaseSegmentsGUIDArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            // The count is taken once before the loop. That is sound because the loop adds keys
            // only to SegmentsDataCollection and never changes the GUID list.
            nSegments = BaseSegmentsGUIDArray.Count;
            counter = AsHelper.ToInt(0);
            // Runs once per GUID, in list order. An empty GUID list skips the loop and leaves the
            // segment dictionary as it was.
            while(true) {
                if (!(counter < nSegments)) {
                    break;
                }
                thisSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, AsHelper.ToInt(counter)));
                // Keys are built per segment, e.g. GUID "A1" gives "SegmentPreviousNPRRate_A1".
                // Duplicate GUIDs in the list map to the same key, which is simply written again
                // with ZERO.
                stringBuild = "SegmentPreviousNPRRate_" + thisSegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, stringBuild, ZERO);
                counter = counter + 1;
            }
            // Stores the segment dictionary back under the key it was read from, so the scenario
            // ends up holding the updated segment data whether or not the lookup returned the
            // stored instance itself.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
            // Returns the argument itself, not a new dictionary.
            return ScenarioDataCollection;
        }
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialized and shared by every
        /// call; a failed resolution surfaces as a TypeInitializationException on first use of the
        /// class.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
