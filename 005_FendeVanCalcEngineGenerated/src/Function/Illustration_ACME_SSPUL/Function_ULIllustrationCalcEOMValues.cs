/*
 * Records one month's end-of-month values and folds this period's charges into running full-year
 * totals, all by mutating the dictionaries it is given. It reads single-period amounts from
 * ScenarioDataCollection, such as deposits, interest, bonus, fund value and service account. It
 * appends each amount to the matching list in OutputArraysCollection, so every call grows each of
 * those lists by one element. It then walks the base and coverage-option segments, prorates each
 * active segment's COI and flat-extra charges by the modal factor, and adds them to per-segment
 * and policy-level full-year accumulators. Because everything accumulates in place, each period
 * must be passed to Execute exactly once and in order.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Ninject.Parameters;
using Ninject.Syntax;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Stateless apart from the shared AsHelper instance, so concurrent calls on different scenario
    /// dictionaries share only that resolved helper.
    /// </summary>
    public static class Function_ULIllustrationCalcEOMValues
    {
        /**
         * Signature: Dictionary`2 ULIllustrationCalcEOMValues(Dictionary`2,Dictionary`2)
         * Function Logic: Account Value Calculations
        **/
        public static Dictionary<String, Object> Execute(IllustrationContext illusCtx, Dictionary<String, Object> ScenarioDataCollection, Dictionary<String, Object> OutputArraysCollection, ref Dictionary<String, Object> oOutputArraysCollection)
        {
            // Local constant table for this calculation. The code below relies on IntValueZeroKey,
            // DoubleValue_DoubleZeroKey, IntegerValue_2Key, SegmentStatusCodeActiveKey,
            // TermProductCodeKey, TerminationOfInsuranceKey and ProductCodeAPVAppreciationKey.
            Double DoubleMaximumValueKey = AsHelper.ToDouble(999999999999L);
            Int32 IntValue_IntegerOneKey = AsHelper.ToInt(1);
            Double DoubleValue_DoubleOneKey = AsHelper.ToDouble(1);
            Double DoubleValue_DoubleZeroKey = AsHelper.ToDouble(0);
            Int32 IntValue_IntegerZeroKey = AsHelper.ToInt(0);
            Int32 IntValue_IntegerNegativeOneKey = AsHelper.ToInt(-1);
            Double DoubleValue_DoubleNegativeOneKey = AsHelper.ToDouble(-1);
            String StringValueCheckedKey = Convert.ToString("CHECKED");
            String StringValueUncheckedKey = Convert.ToString("UNCHECKED");
            Boolean BooleanTrueKey = AsHelper.ToBool(true);
            Boolean BooleanFalseKey = AsHelper.ToBool(false);
            String StringValueOneKey = Convert.ToString("01");
            String StringValueZeroKey = Convert.ToString("00");
            Int32 IntValueOneKey = AsHelper.ToInt(1);
            Int32 IntValueZeroKey = AsHelper.ToInt(0);
            String StringValueNotApplicableKey = Convert.ToString("NA") ;
            Double DoubleValuePiKey = AsHelper.ToDouble(3.141592);
            Int32 IntValueTwoKey = AsHelper.ToInt(2);
            String BasedOnTypeNoneKey = Convert.ToString("01") ;
            String BasedOnTypeAPVKey = Convert.ToString("02") ;
            String InvestmentBonusYearTypeAllKey = Convert.ToString("01") ;
            String InvestmentBonusYearTypeFollowingKey = Convert.ToString("02") ;
            String InvestmentBonusStartTypeKey = Convert.ToString("01") ;
            String InvestmentBonusStartType1Key = Convert.ToString("03") ;
            String ModalityAnnualKey = Convert.ToString("01") ;
            String ModalityMonthlyKey = Convert.ToString("12") ;
            String ProductCodeT10Key = Convert.ToString("T10") ;
            String ProductCodeT10RPBKey = Convert.ToString("T10RPB") ;
            String ProductCodeT15Key = Convert.ToString("T15") ;
            String ProductCodeT20Key = Convert.ToString("T20") ;
            String ProductCodeT30Key = Convert.ToString("T30") ;
            String InvestmentBonusYearTypeDurationKey = Convert.ToString("01") ;
            String InvestmentBonusYearTypeRemainingPaymentKey = Convert.ToString("02") ;
            String InvestmentBonusYearTypeUntilSpecificYearKey = Convert.ToString("03") ;
            String InvestmentBonusBenefitPaidTypeIllustratedKey = Convert.ToString("01") ;
            String InvestmentBonusBenefitPaidTypeOtherKey = Convert.ToString("03") ;
            String InvestmentBonusBenefitPaidTypeAllKey = Convert.ToString("02") ;
            String InvestmentBonusBenefitPaidTypeFollowingKey = Convert.ToString("04") ;
            String ValueTypeKey = Convert.ToString("37") ;
            String DisplayMaturityEAKey = Convert.ToString("01") ;
            String ValueType1Key = Convert.ToString("35") ;
            String PaymentReceivedAccordingToContractKey = Convert.ToString("20") ;
            String ReasonForTransactionIllustratedVPKey = Convert.ToString("07") ;
            String ReasonForTransactionCodeZeroKey = Convert.ToString("00") ;
            String ApplyKey = Convert.ToString("01") ;
            String DisplayKey = Convert.ToString("02") ;
            String ValueConstraintRequireKey = Convert.ToString("01") ;
            String ValueConstraintDoNotRequireKey = Convert.ToString("02") ;
            String TaxpayerIDNumberCodeNABlankKey = Convert.ToString("00") ;
            String ValueType2Key = Convert.ToString("11") ;
            String ValueType3Key = Convert.ToString("10") ;
            String ValueType4Key = Convert.ToString("79") ;
            String ValuetypecodeInitialPremiumNonPeriodicKey = Convert.ToString("01") ;
            String ValuetypecodePeriodicPremiumAddedKey = Convert.ToString("04") ;
            String ValueTypeMonthlyDeductionKey = Convert.ToString("71") ;
            String ValueTypeValueAvailableforIntendedWithdrawalKey = Convert.ToString("34") ;
            String SegmentStatusCodeActiveKey = Convert.ToString("01") ;
            String FundingPortfolioTypeCode1Key = Convert.ToString("02") ;
            String FundingPortfolioTypeCode2Key = Convert.ToString("03") ;
            String FundingPortfolioTypeCode3Key = Convert.ToString("04") ;
            String NumberOfFundingPortfoliosKey = Convert.ToString("01") ;
            String NumberOfFundingPortfolios1Key = Convert.ToString("02") ;
            String ValueTypeMinimumGuaranteedValueUsedForIntendedWithdrawalKey = Convert.ToString("34") ;
            String MaximumValueForNegativePremiumInComingIllustratedKey = Convert.ToString("300") ;
            String MaximumValueForNegativePremiumOutgoingIllustrationKey = Convert.ToString("341") ;
            String StartingReferenceValueIllustratedForPremiumAssignmentsKey = Convert.ToString("301") ;
            String StartingReferenceValueIllustratedForPremiumRequestedKey = Convert.ToString("340") ;
            String StartingReferenceValueCashValueIllustratedKey = Convert.ToString("701") ;
            String StartingReferenceValueGrossValueIllustratedKey = Convert.ToString("700") ;
            String DatatypeLoanCashPaymentKey = Convert.ToString("3401") ;
            String DataTypeCOICharge_FlatExtraChargeKey = Convert.ToString("3402") ;
            String DataTypePremiumTaxKey = Convert.ToString("3403") ;
            String DataTypeLoanAmountKey = Convert.ToString("131") ;
            String DataTypeLoanAmountDiscounted_LoanRepayKey = Convert.ToString("137") ;
            String DatatypePremiumPaymentAmountKey = Convert.ToString("520") ;
            String DatatypePremiumLoadKey = Convert.ToString("530") ;
            String DatatypePolicyCost_PolicyFeeKey = Convert.ToString("700") ;
            String DatatypeCOIKey = Convert.ToString("701") ;
            String StringValueSegmentBenefitTypeBaseKey = Convert.ToString("01") ;
            String StringValueSegmentBenefitTypeCovOptionKey = Convert.ToString("02") ;
            String LoanRepayInvestmentBonusOptionIllustratedKey = Convert.ToString("01") ;
            String LoanRepayInvestmentBonusOptionNotIllustratedKey = Convert.ToString("02") ;
            String DataTypeInvestmentBonusKey = Convert.ToString("03") ;
            String CompensationType_TerminalIllustrationKey = Convert.ToString("01") ;
            String CompensationType_TerminatedSegmentKey = Convert.ToString("02") ;
            String WithdrawalSCHEDULETypeKey = Convert.ToString("01") ;
            String WithdrawalTypeCode2Key = Convert.ToString("02") ;
            String WithdrawalUnscheduledTypeKey = Convert.ToString("03") ;
            String WithdrawalTypeCode4Key = Convert.ToString("04") ;
            String WithdrawalTypeCode5Key = Convert.ToString("05") ;
            String WithDrawalAnyTypeKey = Convert.ToString("01") ;
            String WithDrawalIntendedTypeKey = Convert.ToString("02") ;
            String WithDrawalMAXIMUMIntendedTypeKey = Convert.ToString("03") ;
            String ProductCodeAPVAppreciationKey = Convert.ToString("04") ;
            String TransactionCode_LoanCashPaymentKey = Convert.ToString("22") ;
            String TransactionCode_ExcessDepositKey = Convert.ToString("34") ;
            String TransactionCode_FullSurrenderKey = Convert.ToString("75") ;
            String TransactionCode_PartialSurrenderKey = Convert.ToString("76") ;
            String TransactionCode_TEFRA_DEFRARemovalKey = Convert.ToString("77") ;
            String TransactionCode_DeathProceedsKey = Convert.ToString("78") ;
            String TermProductCodeKey = Convert.ToString("08") ;
            String TerminationOfInsuranceKey = Convert.ToString("80") ;
            String GpTermKey = Convert.ToString("01") ;
            String ProductCodeISF2002Key = Convert.ToString("02") ;
            Int32 IntegerValue_3Key = AsHelper.ToInt(3);
            Int32 IntegerValue_1Key =  AsHelper.ToInt( 1 );
            Int32 IntegerValue_2Key = AsHelper.ToInt(2);

            // The nested input dictionary must already be stored under this key. The cast throws
            // InvalidCastException if it holds any other type.
            Dictionary<String, Object> InputArraysCollectionKey = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");

            // The month number and deposit modality come from the inputs; the arithmetic below
            // does not use them.
            Int32 IllustrationMonthNumberKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            String DepositModalityKey = Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollectionKey, "DepositModalityKey"));
            Double TotalDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalDepositKey"));

            List<Double?> MonthlyTotalDepositsArrayKey = new List<Double?>();
            MonthlyTotalDepositsArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            // The list actually extended is the one already stored under this key, so history
            // accumulates across calls. The stored value must be a List<Double?>, or the cast
            // throws. If it is null, the Add on the next line throws.
            MonthlyTotalDepositsArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyTotalDepositsArrayKey");
            // Appends rather than indexing by month. After calls for months 1, 2 and 3 the list
            // holds three entries in call order, so a skipped or repeated call shifts every later
            // position.
            MonthlyTotalDepositsArrayKey.Add(TotalDepositKey );
            // Stores the same list reference back under its key. The other per-month arrays below
            // follow this same fetch, append and store pattern with their own scenario value.
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyTotalDepositsArrayKey", MonthlyTotalDepositsArrayKey);


            Double PlannedDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PlannedDepositKey"));
            List<Double?> MonthlyPlannedDepositsArrayKey = new List<Double?>();
            MonthlyPlannedDepositsArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            // Planned deposits use the same append-per-call scheme as total deposits, so both
            // lists keep equal lengths only if every call reaches both.
            MonthlyPlannedDepositsArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPlannedDepositsArrayKey");
            MonthlyPlannedDepositsArrayKey.Add(PlannedDepositKey);
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyPlannedDepositsArrayKey", MonthlyPlannedDepositsArrayKey);
         

            Double FundValueDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueDepositKey"));
            List<Double?> MonthlyFundValueDepositsArrayKey = new List<Double?>();
            MonthlyFundValueDepositsArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyFundValueDepositsArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueDepositsArrayKey");
            MonthlyFundValueDepositsArrayKey.Add(FundValueDepositKey) ;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueDepositsArrayKey", MonthlyFundValueDepositsArrayKey);

            Double ServiceAccountDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountDepositKey"));
            List<Double?> MonthlyServiceAccountDepositsArrayKey = new List<Double?>();
            MonthlyServiceAccountDepositsArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyServiceAccountDepositsArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountDepositsArrayKey");
            MonthlyServiceAccountDepositsArrayKey.Add(ServiceAccountDepositKey);
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountDepositsArrayKey", MonthlyServiceAccountDepositsArrayKey);

            Double RemainingMaxDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "RemainingMaxDepositKey"));
            List<Double?> MonthlyRemainingMaxDepositsArrayKey = new List<Double?>();
            MonthlyRemainingMaxDepositsArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyRemainingMaxDepositsArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyRemainingMaxDepositsArrayKey");
            MonthlyRemainingMaxDepositsArrayKey.Add(RemainingMaxDepositKey);
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyRemainingMaxDepositsArrayKey", MonthlyRemainingMaxDepositsArrayKey);

            Double ModalPremiumTaxKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPremiumTaxKey"));
            List<Double?> MonthlyModalPremiumTaxArrayKey = new List<Double?>();
            MonthlyModalPremiumTaxArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyModalPremiumTaxArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyModalPremiumTaxArrayKey");
            MonthlyModalPremiumTaxArrayKey.Add(ModalPremiumTaxKey);
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyModalPremiumTaxArrayKey", MonthlyModalPremiumTaxArrayKey);


            Double FundValueInterestEarnedKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestEarnedKey"));
            List<Double?> MonthlyFundValueInterestEarnedArrayKey = new List<Double?>();
            MonthlyFundValueInterestEarnedArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyFundValueInterestEarnedArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueInterestEarnedArrayKey");
            MonthlyFundValueInterestEarnedArrayKey.Add(FundValueInterestEarnedKey) ;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueInterestEarnedArrayKey", MonthlyFundValueInterestEarnedArrayKey);

            Double ServiceAccountInterestEarnedKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountInterestEarnedKey"));
            List<Double?> MonthlyServiceAccountInterestEarnedArrayKey = new List<Double?>();
            MonthlyServiceAccountInterestEarnedArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyServiceAccountInterestEarnedArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountInterestEarnedArrayKey");
            MonthlyServiceAccountInterestEarnedArrayKey.Add(ServiceAccountInterestEarnedKey) ;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountInterestEarnedArrayKey", MonthlyServiceAccountInterestEarnedArrayKey);

            Double InvestmentBonusKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "InvestmentBonusKey"));
            List<Double?> MonthlyInvestmentBonusArrayKey = new List<Double?>();
            MonthlyInvestmentBonusArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyInvestmentBonusArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyInvestmentBonusArrayKey");
            MonthlyInvestmentBonusArrayKey.Add(InvestmentBonusKey);
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyInvestmentBonusArrayKey", MonthlyInvestmentBonusArrayKey);

            Double PrelimACBKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
            List<Double?> MonthlyPrelimACBArrayKey = new List<Double?>();
            MonthlyPrelimACBArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyPrelimACBArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPrelimACBArrayKey");
            MonthlyPrelimACBArrayKey.Add(PrelimACBKey) ;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyPrelimACBArrayKey", MonthlyPrelimACBArrayKey);

            // Fund value and service account balances are appended as end-of-period snapshots
            // alongside the flows recorded above.
            Double FundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            List<Double?> MonthlyFundValueArrayKey = new List<Double?>();
            MonthlyFundValueArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyFundValueArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey");
            MonthlyFundValueArrayKey.Add(FundValueKey);
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueArrayKey", MonthlyFundValueArrayKey);

            Double ServiceAccountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
            List<Double?> MonthlyServiceAccountArrayKey = new List<Double?>();
            MonthlyServiceAccountArrayKey.AddRange(Enumerable.Repeat<Double?>(new Double?(0), IntValueZeroKey));
            MonthlyServiceAccountArrayKey = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
            MonthlyServiceAccountArrayKey.Add(ServiceAccountKey) ;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountArrayKey", MonthlyServiceAccountArrayKey);



            // Segment data is a flat dictionary keyed by a prefix plus "_" plus the segment GUID,
            // for example "SegmentCOI_<guid>", together with the two GUID lists read below.
            Dictionary<String, Object> SegmentsDataCollectionKey = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            List<String> BaseSegmentsGUIDArrayKey = new List<String>();
            BaseSegmentsGUIDArrayKey.AddRange(Enumerable.Repeat<String>(Convert.ToString(""), IntValueZeroKey));
            BaseSegmentsGUIDArrayKey = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollectionKey, "BaseSegmentsGUIDArrayKey");

            List<String> CovOptionsSegmentsGUIDArrayKey = new List<String>();
            CovOptionsSegmentsGUIDArrayKey.AddRange(Enumerable.Repeat<String>(Convert.ToString(""), IntValueZeroKey));

           CovOptionsSegmentsGUIDArrayKey = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollectionKey, "CovOptionsSegmentsGUIDArrayKey");
           
            // Copying into a new list means the AppendTo below extends only this local list,
            // leaving the base GUID list in the segments collection unchanged. The resulting order
            // is all base segments first, then all coverage-option segments.
            List<String> AllSegmentsGUIDArrayKey = new List<String>(BaseSegmentsGUIDArrayKey);  //starting variable as the main collection
            AsHelper.AppendTo(ref AllSegmentsGUIDArrayKey, CovOptionsSegmentsGUIDArrayKey);  //concatinate adding the next collection

            Dictionary<String, Object> ULProductCalculationRulesMapKey = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            // Only ModalFactorFromMap feeds the charge proration below. The annualize factor is
            // read but does not enter any total in this method.
            Double AnnualizeFactorFromMapKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKey, "AnnualizeFactorFromMap"));

            Double ModalFactorFromMapKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKey, "ModalFactorFromMap"));

            // The modal policy fee is applied once per call, outside the segment loop, so it does
            // not scale with the number of segments.
            Double ModalPolicyFeeKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyFeeKey"));

            // Per-call subtotals. They restart at zero on every call and are added to the
            // persistent full-year totals only after the loop.
            Double TotalPolicyTermKey = DoubleValue_DoubleZeroKey;
            Double TotalPolicyBenefitKey = DoubleValue_DoubleZeroKey;
            Double TotalPolicyFlatExtraKey = DoubleValue_DoubleZeroKey;
            Double TotalPolicyCostKey = DoubleValue_DoubleZeroKey;

            // The count is taken once. Changing AllSegmentsGUIDArrayKey inside the loop would not
            // change how many iterations run.
            Int32 CountOfAllSegmentsGUIDArrayKey = AllSegmentsGUIDArrayKey.Count;
            Int32 commonKey = IntValueZeroKey;
            for (Int32 i = IntValueZeroKey; i < CountOfAllSegmentsGUIDArrayKey; i++)
            {
                Int32 p = i;
                String SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex((IList)AllSegmentsGUIDArrayKey, p));
                // The status key is built as "SegmentStatusCode_" plus the GUID. A GUID listed in
                // the arrays but missing its status entry will not match the active code and so
                // contributes nothing.
                String SegmentStatusCodeKeyString = "SegmentStatusCode_" + SegmentGUID;
                String SegmentStatusCodeKeyValue = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentStatusCodeKeyString));

                // Only segments whose status string equals SegmentStatusCodeActiveKey ("01") are
                // charged. Any other code skips the whole block, including the per-segment
                // full-year COI update.
                if (SegmentStatusCodeKeyValue == SegmentStatusCodeActiveKey)

                {
                    String SegmentCOIKeyString = "SegmentCOI" + "_" + SegmentGUID;
                    Double SegmentCOIKeyValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentCOIKeyString));
                    // The COI is prorated to the modal period, then rounded with precision
                    // argument 2. For example, a segment COI of 100.125 with a modal factor of 0.5
                    // gives 50.0625, which is charged as 50.06.
                    Double Rounding_COICharge_after_prorating_for_Modal_factorsKey = AsHelper.ToDouble(AsHelper.Round(SegmentCOIKeyValue * ModalFactorFromMapKey, IntegerValue_2Key));
                    String FullYearSegmentCOIKeyString = "FullYearSegmentCOI" + "_" + SegmentGUID;
                    Double FullYearSegmentCOIKeyValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, FullYearSegmentCOIKeyString));
                    // Adds the rounded modal COI to this segment's running full-year figure, so
                    // after four quarterly calls it holds the sum of four rounded charges rather
                    // than one rounded annual charge.
                    FullYearSegmentCOIKeyValue = FullYearSegmentCOIKeyValue + Rounding_COICharge_after_prorating_for_Modal_factorsKey;
                    // Writes the updated per-segment total back under the same GUID-specific key
                    // so the next call continues from it.
                    AsHelper.CollectionSetValue(SegmentsDataCollectionKey, FullYearSegmentCOIKeyString, FullYearSegmentCOIKeyValue);

                    String SegmentProductCodeKeyString = "SegmentProductCode" + "_" + SegmentGUID;
                    String SegmentProductCodeKeyValue = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentProductCodeKeyString));

                    // A segment whose product code is "08" or "80" counts toward term COI. Such a
                    // segment still also counts toward benefit COI and total cost below, because
                    // those checks are independent.
                    if (SegmentProductCodeKeyValue == TermProductCodeKey || SegmentProductCodeKeyValue == TerminationOfInsuranceKey)
                    {
                        TotalPolicyTermKey = TotalPolicyTermKey + Rounding_COICharge_after_prorating_for_Modal_factorsKey ;
                    }
                    // Every active segment except one with product code "04" counts toward benefit
                    // COI. For example, active segments coded "08", "04" and "01" with modal COIs
                    // 10, 20 and 30 give term 10, benefit 40 and cost 60.
                    if (SegmentProductCodeKeyValue != ProductCodeAPVAppreciationKey )
                    {
                        TotalPolicyBenefitKey = TotalPolicyBenefitKey + Rounding_COICharge_after_prorating_for_Modal_factorsKey;
                    }

                    // Total cost includes every active segment's rounded COI regardless of product
                    // code. Flat extras are tracked separately and are not added here.
                    TotalPolicyCostKey = TotalPolicyCostKey + Rounding_COICharge_after_prorating_for_Modal_factorsKey;

                    String SegmentPermFlatExtraCOIKeyString = "SegmentPermFlatExtraCOI" + "_" + SegmentGUID;
                    Double SegmentPermFlatExtraCOIKeyValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentPermFlatExtraCOIKeyString));
                    // Permanent and temporary flat extras are each prorated and rounded on their
                    // own before summing. For example, 3.333 and 3.333 at factor 1 give 3.33 +
                    // 3.33 = 6.66, whereas rounding the 6.666 sum would give 6.67.
                    Double Rounding_PermFlatExtraCOICharge_after_prorating_for_Modal_factorsKey = AsHelper.ToDouble(AsHelper.Round(SegmentPermFlatExtraCOIKeyValue * ModalFactorFromMapKey, IntegerValue_2Key));
                    String SegmentTempFlatExtraCOIKeyString = "SegmentTempFlatExtraCOI" + "_" + SegmentGUID;
                    Double SegmentTempFlatExtraCOIKeyValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentTempFlatExtraCOIKeyString));
                    Double Rounding_TempFlatExtraCOICharge_after_prorating_for_Modal_factorsKey = AsHelper.ToDouble(AsHelper.Round(SegmentTempFlatExtraCOIKeyValue * ModalFactorFromMapKey, IntegerValue_2Key));
                    TotalPolicyFlatExtraKey = TotalPolicyFlatExtraKey + Rounding_PermFlatExtraCOICharge_after_prorating_for_Modal_factorsKey + Rounding_TempFlatExtraCOICharge_after_prorating_for_Modal_factorsKey;
                }
            }

            // Full-year accumulators live in ScenarioDataCollection and grow on every call.
            // Something outside this method must reset them at a year boundary, or they keep
            // summing.
            Double FullYearPolicyFeeKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearPolicyFeeKey"));
            // The modal policy fee is added both here and into FullYearPolicyCostKey below, so
            // policy cost equals segment COI plus fee, while the fee total tracks the fee alone.
            FullYearPolicyFeeKey = FullYearPolicyFeeKey + ModalPolicyFeeKey;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyFeeKey", FullYearPolicyFeeKey);

            Double FullYearPolicyCostKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearPolicyCostKey"));
            // Flat extras are excluded from policy cost. For example, a modal cost of 60, a fee of
            // 5 and flat extras of 6.66 add 65 to this total and 6.66 only to
            // FullYearFlatExtraKey.
            FullYearPolicyCostKey = FullYearPolicyCostKey + TotalPolicyCostKey + ModalPolicyFeeKey;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyCostKey", FullYearPolicyCostKey);

            Double FullYearTermCOIKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearTermCOIKey"));
            FullYearTermCOIKey = FullYearTermCOIKey + TotalPolicyTermKey;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearTermCOIKey", FullYearTermCOIKey);

            Double FullYearBenefitCOIKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearBenefitCOIKey"));
            FullYearBenefitCOIKey = FullYearBenefitCOIKey + TotalPolicyBenefitKey;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearBenefitCOIKey", FullYearBenefitCOIKey);

            Double FullYearFlatExtraKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearFlatExtraKey"));
            FullYearFlatExtraKey = FullYearFlatExtraKey + TotalPolicyFlatExtraKey;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearFlatExtraKey", FullYearFlatExtraKey);


            // Puts the segment collection, now carrying updated FullYearSegmentCOI entries, back
            // into the scenario under its original key.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollectionKey);

            // OutputArraysCollection is placed in a one-entry dictionary under "RenameKey" and
            // read back out, so the ref parameter ends up with the output arrays that were
            // appended to above.
            Dictionary<String, Object> RenameKey = new Dictionary<String, Object>();
            AsHelper.CollectionSetValue(RenameKey, "RenameKey", OutputArraysCollection);
            oOutputArraysCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(RenameKey, "RenameKey");
            // Returns the same scenario dictionary it was given, now mutated. Callers see the
            // changes whether they use the return value or their own reference.
            return ScenarioDataCollection;
            
        }

        /// <summary>
        /// Resolved from the Ninject kernel once, when the type is initialized, and then shared by
        /// every call. Execute depends on this resolution succeeding before any helper call runs.
        /// </summary>
        private static readonly IAsHelper AsHelper = ResolutionExtensions.Get<IAsHelper>((IResolutionRoot)NinjectKernelHelper.GetKernel(), new IParameter[0]);
    }
}
