/*
 * Picks the next trial amount for one pass of an iterative solve and stages it for the next
 * illustration run. The code string under TargetSolveTypeKey selects one of seven blocks. Inside
 * each block, IterationIndex chooses between a seeding rule for the first passes and a narrowing
 * rule that works from the lower and higher bound trials on record, using midpoints and calls to
 * Function_GetTrialAmountByLinearApproximation. Five blocks turn the trial into per-period amounts
 * in InputArraysCollection, which is what the method returns. The bound arrays, lapse statuses and
 * LastTrialIs flags are only read here, so the caller must file each trial's outcome between
 * calls; this code signals the end only by setting ExitSolveForLoopKey, mostly when the bracket
 * width equals the tolerance.
 */
#region

using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL;

#endregion

#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Activation;

#endregion

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Holds a single static entry point and no per-call state. Everything a pass needs arrives in
    /// the dictionaries given to Execute, and everything it produces leaves through them, so
    /// successive passes of one solve communicate only through SolveForDataCollection and
    /// InputArraysCollection.
    /// </summary>
    public static class Function_ULIllustrationGetTrialAmount
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialized, and then
        /// shared by every call. If that resolution throws, the failure surfaces as a
        /// TypeInitializationException on first use, and the class cannot be used for the rest of
        /// the process.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Expects to be called once per solve pass, with IterationIndex counting up from 0. It
        /// reads its settings and bound history from SolveForDataCollection and cost and lapse data
        /// from OutputArraysCollection. It writes the staged amounts for the chosen solve type into
        /// InputArraysCollection and returns that same collection. oSolveForDataCollection receives
        /// the solve collection after TrialAmountKey, TrialAmountArrayKey and IterationIndexKey
        /// have been refreshed. ProductCalculationRulesMap is consulted only for the first trial of
        /// the withdrawal-fee and deposit-interest solves.
        /// </summary>
        public static Dictionary<String, Object> Execute(IllustrationContext illusCtx,
            Dictionary<String, Object> ProductCalculationRulesMap, Dictionary<String, Object> InputArraysCollection,
            Dictionary<String, Object> OutputArraysCollection, Int32 IterationIndex,
            Dictionary<String, Object> SolveForDataCollection,
            ref Dictionary<String, Object> oSolveForDataCollection)
        {
            #region Declare constants

            // These locals are rebuilt on every call. Block selection compares TargetSolveTypeVal
            // and TargetSolveSubTypeVal with the transactionCode_* strings. Modality checks use
            // depositModality_AnnualValue and planCharacteristics_SingleValue, and lapse statuses
            // are compared with the numeric yes/no values. All comparisons are string or integer
            // equality, so a code must match the text here exactly; for example, "1" does not
            // equal "01".
            Double dbl9s = AsHelper.ToDouble(999999999999);
            Int32 oneInt = AsHelper.ToInt(1);
            Double oneVal = AsHelper.ToDouble(1);
            Double nilVal = AsHelper.ToDouble(0);
            Int32 nilInt = (AsHelper.ToInt(0));
            Int32 negOneInt = (AsHelper.ToInt(-1));
            Double negOneVal = AsHelper.ToDouble(-1);
            String checkedVal = (Convert.ToString("CHECKED"));
            String uncheckedVal = (Convert.ToString("UNCHECKED"));
            Boolean trueVal = AsHelper.ToBool(true);
            Boolean falseVal = AsHelper.ToBool(false);
            String runYesNoIndicatorCharacterType_YesBooleanValue = (Convert.ToString("01"));
            String runYesNoIndicatorCharacterType_NoBooleanValue = (Convert.ToString("00"));
            // Lapse statuses read from the bound lapse arrays are compared with these two
            // integers. A status that is neither 1 nor 0 matches neither test, so the block that
            // depends on it sets no trial from that status.
            Int32 runYesNoIndicatorNumericType_YesBooleanValue = AsHelper.ToInt(1);
            Int32 runYesNoIndicatorNumericType_NoBooleanValue = AsHelper.ToInt(0);
            String applyYesNoIndicatorCharacterType_NAValue = (Convert.ToString("NA"));
            Double mathPi = 3.141592;
            Int32 twoInt = AsHelper.ToInt(2);
            String productType_TraditionalValue = (Convert.ToString("01"));
            String productType_UniversalLifeValue = (Convert.ToString("02"));
            String productTypeCategory_LifeValue = (Convert.ToString("01"));
            String productTypeCategory_UniversalLifeValue = (Convert.ToString("02"));
            String preferredRiskClass_DefaultInitilizationValue = (Convert.ToString("01"));
            String underwritingHierarchyLevel_DefaultPriorityRatingValue = (Convert.ToString("03"));
            String planCharacteristics_TermValue = (Convert.ToString("01"));
            // The modality tests below use this value as the second accepted modality beside
            // depositModality_AnnualValue. When it matches, yearly costs are divided by 12, and in
            // the duration solve one deposit is placed per array element instead of one every 12.
            String planCharacteristics_SingleValue = (Convert.ToString("12"));
            String commissionTable_T10Value = (Convert.ToString("T10"));
            String commissionTable_T10RenewalPlusBonusValue = (Convert.ToString("T10RPB"));
            String commissionTable_T15Value = (Convert.ToString("T15"));
            String commissionTable_T20Value = (Convert.ToString("T20"));
            String commissionTable_T30Value = (Convert.ToString("T30"));
            String depositModality_AnnualValue = (Convert.ToString("01"));
            String depositModality_SemiAnnualValue = (Convert.ToString("02"));
            String depositModality_MonthlyOutValue = (Convert.ToString("03"));
            String depositModalityCategory_RecurringValue = (Convert.ToString("01"));
            String depositModalityCategory_FlexibleValue = (Convert.ToString("03"));
            String depositModality_FlexSemiAnnualValue = (Convert.ToString("02"));
            String depositModality_FlexLumpSumValue = (Convert.ToString("04"));
            String depositModality_FlexDefaultValue = (Convert.ToString("37"));
            String depositModality_AnnuityDefaultValue = (Convert.ToString("01"));
            String depositModality_LumpSumReturnOfPremiumValue = (Convert.ToString("35"));
            String cVAdjustmentIndicatorCode_LevelBandsCashValValue = (Convert.ToString("20"));
            String terminalDividendType_FixedValue = (Convert.ToString("07"));
            String noLapseGuaranteeOption_NoLapseGuaranteeOption_NAValue = (Convert.ToString("00"));
            String segmentedScalesSeriesTableType_SegmentBandSeriesTableValue = (Convert.ToString("01"));
            String vectorArrayType_RowValue = (Convert.ToString("02"));
            String costOfInsuranceArrayType_MonthlyValue = (Convert.ToString("01"));
            String annualPremiumsIndicator_NonZeroValue = (Convert.ToString("02"));
            String wMetricVersionType_SemiAnnualValue = (Convert.ToString("00"));
            String wMetricVersionType_NonFlexParamsValue = (Convert.ToString("11"));
            String wMetricVersionType_FlexParamsValue = (Convert.ToString("10"));
            String adjRetSurrPremCategory_AnnualPremValue = (Convert.ToString("79"));
            String annualPremChargeCategoryType_TBAValue = (Convert.ToString("01"));
            String annualPremChargeCategoryType_TBCValue = (Convert.ToString("04"));
            String srrTestingOption_PresentValue = (Convert.ToString("71"));
            String cashValueAccumulationTest_CVATTestValue = (Convert.ToString("34"));
            String transactionIndicatorCode_InitialPremiumIndicatorCodeValue = (Convert.ToString("01"));
            String transactionIndicatorCode_FirstAnnivIndicatorCodeValue = (Convert.ToString("02"));
            String transactionIndicatorCode_RenewalPremiumIndicatorCodeValue = (Convert.ToString("03"));
            String transactionIndicatorCode_ExpectedPremiumIndicatorCodeValue = (Convert.ToString("04"));
            // The transaction codes from here down serve as solve-type and subtype selectors. The
            // nine codes that choose the seven blocks are all different strings, which is what
            // keeps the blocks mutually exclusive.
            String transactionCode_InitialCommissionIndicatorValue = (Convert.ToString("01"));
            String transactionCode_RenewalCommissionValue = (Convert.ToString("02"));
            String transactionCode_CVATValue = (Convert.ToString("34"));
            String transactionCode_PayrollDeductionInitialCommissionsValue = (Convert.ToString("300"));
            String transactionCode_PayrollDeductionStateCommissionsValue = (Convert.ToString("341"));
            String transactionCode_PayrollDeductionRenewalCommissionsValue = (Convert.ToString("301"));
            String transactionCode_PayrollDeductionFirstYearCoverageCostOfInsuranceChargesValue =
                (Convert.ToString("340"));
            String transactionCode_PayrollDeductionRenewalCoverageCostOfInsuranceChargesValue =
                (Convert.ToString("701"));
            String transactionCode_PayrollDeductionFirstYearLoadsAndCoverageChargesValue = (Convert.ToString("700"));
            // These three are compared with TargetSolveSubTypeVal inside the duration solve only.
            // They decide whether that pass fills deposit amounts, a per-element solve-type array,
            // or an indicator array in the embedded solve collection.
            String transactionCode_PayrollDeductionMonthlyDeductionAmountValue = (Convert.ToString("3401"));
            String transactionCode_PayrollDeductionLoadOnPremiumIndicatorValue = (Convert.ToString("3402"));
            String transactionCode_PayrollDeductionPolicyFeeIndicatorValue = (Convert.ToString("3403"));
            String transactionCode_QuasiCashMovementCreditValue = (Convert.ToString("131"));
            String transactionCode_QuasiCashMovementDebitValue = (Convert.ToString("137"));
            String transactionCode_DepositWithdrawalFeeValue = (Convert.ToString("520"));
            String transactionCode_DepositInterestValue = (Convert.ToString("530"));
            String transactionCode_HistoricalAverageMultipleToleranceAmountValue = (Convert.ToString("700"));
            String transactionCode_HistoricalAverageMultipleDeterminationAmountValue = (Convert.ToString("701"));
            String billingMode_AnnualValue = (Convert.ToString("01"));
            String billingMode_SemiAnnualValue = (Convert.ToString("02"));
            String billingType_AnnualValue = (Convert.ToString("01"));
            String billingType_SemiAnnualValue = (Convert.ToString("02"));
            String billingType_MonthlyOutValue = (Convert.ToString("03"));
            String withdrawalIndicator_BenefitWDValue = (Convert.ToString("01"));
            String withdrawalIndicator_DepositWDValue = (Convert.ToString("02"));
            String withdrawalType_GrossWDValue = (Convert.ToString("01"));
            String withdrawalType_ProportionalWPValue = (Convert.ToString("02"));
            String withdrawalType_NonProportionalWDValue = (Convert.ToString("03"));
            String withdrawalType_CalendarYearWDValue = (Convert.ToString("04"));
            String withdrawalType_DepositWDValue = (Convert.ToString("05"));
            String sequenceUsage_CSVUsageValue = (Convert.ToString("01"));
            String sequenceUsage_NSPUsageValue = (Convert.ToString("02"));
            String sequenceUsage_DBUsageValue = (Convert.ToString("03"));
            String sequenceUsage_CVATUsageValue = (Convert.ToString("04"));
            String sequenceUsage_MECUsageValue = (Convert.ToString("22"));
            String sequenceUsage_SRRUsageValue = (Convert.ToString("34"));
            String limitAmountCodeType_MaxLimitCodeValue = (Convert.ToString("75"));
            String limitAmountCodeType_MinLimitCodeValue = (Convert.ToString("76"));
            String limitAmountCodeType_MaxLimitCodeValueValue = (Convert.ToString("77"));
            String limitAmountCodeType_MinLimitCodeValueValue = (Convert.ToString("78"));
            String imoIndicatorCodeType_PolicyRuleValue = (Convert.ToString("08"));
            String beginProcessOrginationType_BeginAnnualValue = (Convert.ToString("80"));
            String loanTransBaseOn_InitialPremiumValue = (Convert.ToString("01"));
            String loanTransBaseOn_RenewalPremiumValue = (Convert.ToString("02"));
            Int32 oUlarrayCostOfInsurance_ActualValue = AsHelper.ToInt(3);

            #endregion

            #region Declare variables

            Int32 minInt = oneInt;
            Int32 maxInt = twoInt;
            // The value every block refines. A path that assigns nothing leaves it at 0: for
            // example, an unknown solve type, a modality that matches neither test, or both
            // LastTrialIs flags false. That 0 is still appended to the trial history at the end.
            Double trialAmountVal = nilVal;
            // The solve settings are read once here. YearsToTargetVal feeds the scaling in the
            // lapse branches. QualaTroleranceVal is the gap at which the bounds count as converged
            // and is also the step used to move a trial off a bound.
            System.Int32 YearsToTargetVal = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToTargetKey"));
            // Convert.ToString turns a stored number such as 131 into "131", so numeric and text
            // storage compare the same way. A null value gives an empty string, which selects no
            // block.
            string TargetSolveTypeVal = (Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey")));
            string TargetSolveSubTypeVal = (Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey")));
            double QualaTroleranceVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));

            // The empty list built first is thrown away at once; the stored list under the key
            // replaces it. The cast throws InvalidCastException if the stored object is not a
            // List<Double?>. The same pattern recurs for every list read in this method.
            List<Double?> LowerBoundTrialAmountArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
            LowerBoundTrialAmountArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal, AsHelper.ToInt(nilInt)));
            LowerBoundTrialAmountArrayVal =
                (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
            List<Double?> LowerBoundTrialResultArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
            LowerBoundTrialResultArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal, AsHelper.ToInt(nilInt)));
            LowerBoundTrialResultArrayVal =
                (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
            // Paths that read index numOfBoundsVal - 1 need at least one lower bound on record.
            // Paths that read numOfBoundsVal - 2 need two; with fewer, the lookup is out of range.
            Int32 numOfBoundsVal = LowerBoundTrialAmountArrayVal.Count;

            List<Double?> HigherBoundTrialAmountArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
            HigherBoundTrialAmountArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal, AsHelper.ToInt(nilInt)));
            HigherBoundTrialAmountArrayVal =
                (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
            List<Double?> HigherBoundTrialResultArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
            HigherBoundTrialResultArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal, AsHelper.ToInt(nilInt)));
            HigherBoundTrialResultArrayVal =
                (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialResultArrayKey");
            // Despite its name, this counts higher bound trials only. A value of 0 means no trial
            // has yet come out above the target, which is why several blocks keep raising the
            // trial until this becomes positive.
            Int32 numOfTrialsVal = HigherBoundTrialAmountArrayVal.Count;

            Int32 solvePeriodStartYearVal = nilInt;
            Int32 solvePeriodEndYearVal = nilInt;
            Double solveYearPolicyCostAmtVal = nilVal;
            Double solveMonthPolicyCostAmtVal = nilVal;
            String depositModalityVal = String.Empty;
            // These working locals start from defaults on every call. Nothing is carried from one
            // pass to the next except through SolveForDataCollection, so the LastTrialIs flags and
            // bounds must be re-read on each pass that needs them.
            Boolean lastTrialIsLowBoundVal = falseVal;
            Boolean lastTrialIsHighBoundVal = falseVal;
            Double lowBoundTrialAmountVal = nilVal;
            Double highBoundTrialAmountVal = nilVal;
            Double boundTrialAmountVal = nilVal;
            Double boundTrialResultAmtVal = nilVal;
            Double boundPrevTrialAmountVal = nilVal;
            Double boundPrevTrialResultAmtVal = nilVal;
            Double highBoundLastTrialAmountVal = nilVal;
            Double highBoundTrialResultAmtVal = nilVal;
            Double highBoundPrevTrialAmountVal = nilVal;
            Double highBoundPrevTrialResultAmtVal = nilVal;
            Double lowBoundTrialResultAmtVal = nilVal;
            Double lowBoundPrevTrialAmountVal = nilVal;
            Double lowBoundPrevTrialResultAmtVal = nilVal;
            Double approxTargetAmountVal = nilVal;
            // Despite its name, this holds the current bracket width, highest-recorded higher
            // bound minus latest lower bound. The blocks compare it with QualaTroleranceVal:
            // equality ends the solve, and a larger width keeps narrowing.
            Double fiftyDollarQualaTroleranceVal = nilVal;
            Double solveForDurationAmountHlprVal = nilVal;

            #endregion

            #region Execute calculation rules in correct order

            // The seven blocks are separate ifs, not else-ifs. Because the codes they test are all
            // different, at most one block runs per call. With no match, the method only appends a
            // 0 trial and updates the history keys.
            if (TargetSolveTypeVal == transactionCode_QuasiCashMovementCreditValue ||
                TargetSolveTypeVal == transactionCode_QuasiCashMovementDebitValue)
            {
                // Within this block, the three IterationIndex tests (0, 1, greater than 1) are
                // exclusive. A negative index matches none of them and leaves the trial at 0.
                if (IterationIndex == nilInt)
                {
                    trialAmountVal = nilVal;
                }

                if (IterationIndex == oneInt)
                {
                    // SolvePeriodStartYearKey is treated as a 1-based year, so start year 1 reads
                    // element 0 of the yearly cost array. A start year of 0 would ask for element
                    // -1.
                    solvePeriodStartYearVal =
                        AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                    List<Double?> yearlyNumYrsFullYearPolicyCostArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                    yearlyNumYrsFullYearPolicyCostArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                        AsHelper.ToInt(nilInt)));
                    yearlyNumYrsFullYearPolicyCostArrayVal =
                        (List<Double?>) AsHelper.ItemAtIndex(OutputArraysCollection,
                            "YearlyNumYrsFullYearPolicyCostArrayKey");
                    solveYearPolicyCostAmtVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(yearlyNumYrsFullYearPolicyCostArrayVal,
                            (solvePeriodStartYearVal - 1)));
                    depositModalityVal =
                        (Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection, "DepositModalityKey")));
                    // The seed is twice the first solve year's cost, either as a whole year or as
                    // one twelfth of it. With a yearly cost of 1,200, an annual modality gives
                    // 2,400 and the other modality gives 2 × 100 = 200. With any other modality
                    // the trial stays 0.
                    if (depositModalityVal == depositModality_AnnualValue)
                    {
                        trialAmountVal = AsHelper.ToDouble(AsHelper.Round((2 * solveYearPolicyCostAmtVal), 0));
                    }

                    if (depositModalityVal == planCharacteristics_SingleValue)
                    {
                        Double solveMonthPolicyCostAmtHlprVal = (solveYearPolicyCostAmtVal / 12);
                        trialAmountVal = AsHelper.ToDouble(AsHelper.Round((2 * solveMonthPolicyCostAmtHlprVal), 0));
                    }
                }

                // From the third pass on, the trial is derived from the recorded bounds. Rules
                // that set a trial directly clear
                // anotherTrialToDeterminePolicyStatusAtBoundariesVal. Only when that flag survives
                // does the linear-approximation helper supply the trial.
                if (IterationIndex > oneInt)
                {
                    lastTrialIsLowBoundVal =
                        AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsLowBoundKey"));
                    lastTrialIsHighBoundVal =
                        AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsHighBoundKey"));
                    // The latest lower bound is always needed here. The latest higher bound is
                    // read only when one exists; otherwise highBoundTrialAmountVal stays 0, which
                    // is harmless because the bracket rules further down run only when higher
                    // bounds exist.
                    lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                        LowerBoundTrialAmountArrayVal,
                        ((numOfBoundsVal - 1))));
                    if (numOfTrialsVal > 0)
                    {
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialAmountArrayVal,
                            ((numOfTrialsVal - 1))));
                    }

                    List<Int32?> lowerBoundLapseStatusArrayVal = new List<Int32?>(AsHelper.ToInt(nilInt));
                    lowerBoundLapseStatusArrayVal.AddRange(Enumerable.Repeat((Int32?) nilInt, AsHelper.ToInt(nilInt)));
                    lowerBoundLapseStatusArrayVal =
                        (List<Int32?>) AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundLapseStatusArrayKey");
                    // This is the lapse status of the most recent lower bound trial. It chooses
                    // between extrapolating from the last two lower points and rescaling by the
                    // lapse year, and later decides which pair of points feeds the approximation.
                    Int32 lowerBoundTrialLapseStatusVal = AsHelper.ToInt(AsHelper.ItemAtIndex(
                        lowerBoundLapseStatusArrayVal, ((numOfBoundsVal - 1))));
                    // True means no rule below has chosen a trial yet. Each rule that picks its
                    // own amount clears it, and the approximation call further down runs only if
                    // it is still set.
                    Boolean anotherTrialToDeterminePolicyStatusAtBoundariesVal = trueVal;
                    if (numOfTrialsVal == nilInt)
                    {
                        // With no higher bound yet and no lapse at the latest lower bound, the
                        // last two lower bound trials form the pair for the approximation, so two
                        // lower bounds must exist. If their results are equal, the pair gives no
                        // slope; the trial instead jumps tenfold, for example from a low bound of
                        // 250 to 2,500.
                        if (lowerBoundTrialLapseStatusVal == runYesNoIndicatorNumericType_NoBooleanValue)
                        {
                            boundTrialAmountVal = lowBoundTrialAmountVal;
                            boundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                LowerBoundTrialResultArrayVal,
                                ((numOfBoundsVal - 1))));
                            boundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                LowerBoundTrialAmountArrayVal,
                                ((numOfBoundsVal - 2))));
                            boundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                LowerBoundTrialResultArrayVal,
                                ((numOfBoundsVal - 2))));
                            if (boundTrialResultAmtVal == boundPrevTrialResultAmtVal)
                            {
                                anotherTrialToDeterminePolicyStatusAtBoundariesVal = falseVal;
                                trialAmountVal = (lowBoundTrialAmountVal * 10);
                            }
                        }

                        // When the latest lower bound trial lapsed, the trial is scaled by
                        // (YearsToTarget + 1) / LastIllustratedYear. Both counts become Double
                        // first, so 10 / 4 gives 2.5, not 2. For example, a low bound of 500 with
                        // 9 years to target and last illustrated year 5 gives 500 × 10 / 5 =
                        // 1,000.
                        if (lowerBoundTrialLapseStatusVal == runYesNoIndicatorNumericType_YesBooleanValue)
                        {
                            anotherTrialToDeterminePolicyStatusAtBoundariesVal = falseVal;
                            System.Int32 illustratedTermPolicyLapseYrVal = AsHelper.ToInt(AsHelper.ItemAtIndex(
                                OutputArraysCollection,
                                "LastIllustratedYearKey"));
                            Double illustratedTermPolicyLapseYrHlprVal =
                                AsHelper.ToDecimal(illustratedTermPolicyLapseYrVal);
                            Double YearsToTargetHlprVal = AsHelper.ToDecimal(YearsToTargetVal);
                            Double illustYearsToTargetVal = ((YearsToTargetHlprVal + 1) / illustratedTermPolicyLapseYrHlprVal);
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round((lowBoundTrialAmountVal * illustYearsToTargetVal), 0));
                        }
                    }

                    // With exactly one higher bound, the trial is the rounded midpoint of the
                    // bracket. For example, low 1,000 and high 3,000 give 2,000.
                    if (numOfTrialsVal == oneInt)
                    {
                        anotherTrialToDeterminePolicyStatusAtBoundariesVal = falseVal;
                        trialAmountVal =
                            AsHelper.ToDouble(
                                AsHelper.Round(
                                    (0.5 *
                                     (lowBoundTrialAmountVal + AsHelper.ToDouble(
                                         AsHelper.ItemAtIndex(HigherBoundTrialAmountArrayVal, (numOfTrialsVal - 1))))),
                                    0))
                            ;
                    }

                    // With two or more higher bounds, the default pair is the last two higher
                    // bound trials. The comparison of their results decides whether a slope is
                    // available at all.
                    if (numOfTrialsVal > oneInt)
                    {
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialAmountArrayVal,
                            ((numOfTrialsVal - 1))));
                        boundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialResultArrayVal,
                            ((numOfTrialsVal - 1))));
                        boundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialResultArrayVal,
                            ((numOfTrialsVal - 2))));
                        // When the two higher results differ, the lapse status picks the pair. On
                        // a lapse, the amounts are the last two higher trials. Without a lapse,
                        // the pair is reset to the latest lower point and the latest higher point,
                        // so the line spans the whole bracket.
                        if (boundTrialResultAmtVal != boundPrevTrialResultAmtVal)
                        {
                            if (lowerBoundTrialLapseStatusVal == runYesNoIndicatorNumericType_YesBooleanValue)
                            {
                                boundTrialAmountVal = highBoundTrialAmountVal;
                                boundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    HigherBoundTrialAmountArrayVal,
                                    ((numOfTrialsVal - 2))));
                            }

                            if (lowerBoundTrialLapseStatusVal == runYesNoIndicatorNumericType_NoBooleanValue)
                            {
                                boundTrialAmountVal = lowBoundTrialAmountVal;
                                boundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    LowerBoundTrialResultArrayVal,
                                    ((numOfBoundsVal - 1))));
                                boundPrevTrialAmountVal = highBoundTrialAmountVal;
                                boundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    HigherBoundTrialResultArrayVal,
                                    ((numOfTrialsVal - 1))));
                            }
                        }

                        // This test runs after the reassignment above. In the no-lapse case it
                        // therefore compares the lower and higher results, not the two higher
                        // ones. Equal results give no usable slope, so the trial falls back to the
                        // midpoint.
                        if (boundTrialResultAmtVal == boundPrevTrialResultAmtVal)
                        {
                            anotherTrialToDeterminePolicyStatusAtBoundariesVal = falseVal;
                            trialAmountVal =
                                AsHelper.ToDouble(
                                    AsHelper.Round(
                                        (0.5 *
                                         (lowBoundTrialAmountVal + highBoundTrialAmountVal)), 0));
                        }
                    }

                    if (anotherTrialToDeterminePolicyStatusAtBoundariesVal == trueVal)
                    {
                        // Target 0 and the two (amount, result) points go to the approximation
                        // helper, and its answer is rounded to a whole amount. Unless a lapse
                        // status of 0 or 1 chose a pair above, the bound variables still hold
                        // their 0 defaults.
                        trialAmountVal = Function_GetTrialAmountByLinearApproximation.Execute(illusCtx, nilVal,
                            boundTrialAmountVal, boundTrialResultAmtVal, boundPrevTrialAmountVal,
                            boundPrevTrialResultAmtVal);
                        trialAmountVal = AsHelper.ToDouble(AsHelper.Round(trialAmountVal, 0));
                    }

                    // Without a higher bound, a trial at or below the lower bound is mirrored
                    // above it and pushed up by the tolerance. For example, low 1,000, trial 800
                    // and tolerance 50 give 2 × 1,000 − 800 + 50 = 1,250. A low of 0 with a trial
                    // of 0 gives the tolerance itself.
                    if (numOfTrialsVal == nilInt)
                    {
                        if (trialAmountVal <= lowBoundTrialAmountVal)
                        {
                            trialAmountVal =
                                AsHelper.ToDouble(
                                    AsHelper.Round(((lowBoundTrialAmountVal * twoInt) - trialAmountVal + QualaTroleranceVal
                                       ), 0));
                        }
                    }

                    // With a bracket in place, a trial equal to either end is moved one tolerance
                    // inward, and a trial outside the bracket is replaced by its midpoint. This
                    // keeps each new trial strictly inside the bracket, so it narrows on the next
                    // pass.
                    if (numOfTrialsVal > nilInt)
                    {
                        if (trialAmountVal == lowBoundTrialAmountVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round((trialAmountVal + QualaTroleranceVal), 0));
                        }

                        if (trialAmountVal == highBoundTrialAmountVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round((trialAmountVal - QualaTroleranceVal), 0));
                        }

                        if (trialAmountVal < lowBoundTrialAmountVal || trialAmountVal > highBoundTrialAmountVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round(
                                (((lowBoundTrialAmountVal + highBoundTrialAmountVal))*
                                 0.5),
                                0));
                        }

                        // The solve ends only when the width equals the tolerance exactly; a
                        // narrower gap does not trigger this. On exit, the trial is set to the
                        // higher bound rounded, and ExitSolveForLoopKey tells the caller to stop.
                        fiftyDollarQualaTroleranceVal = (highBoundTrialAmountVal -
                                                        lowBoundTrialAmountVal);
                        if (fiftyDollarQualaTroleranceVal == QualaTroleranceVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round(highBoundTrialAmountVal, 0));
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                                (trueVal));
                        }
                    }

                    // In this block, the cap of 999,999,999 applies only from the third pass on,
                    // because it sits inside that branch. The seeds from passes 0 and 1 are not
                    // capped.
                    double ninePt0DollarAmountVal = (999999999.0);
                    if (trialAmountVal >= ninePt0DollarAmountVal)
                    {
                        trialAmountVal = ninePt0DollarAmountVal;
                    }
                }

                // The indicator list stored under ScheduledDepositsSolveIndicatorArrayKey marks
                // which periods carry the trial. The new list is sized from it and each element
                // becomes indicator × trial, so indicators [1, 0, 1] with trial 2,400 give [2,400,
                // 0, 2,400]. A null indicator element makes the (Double) cast throw
                // InvalidOperationException.
                List<Double?> scheduledDepositsSolveIndicPlaceHolderArrVal = new List<Double?>(AsHelper.ToInt(nilInt));
                scheduledDepositsSolveIndicPlaceHolderArrVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                    AsHelper.ToInt(nilInt)));
                scheduledDepositsSolveIndicPlaceHolderArrVal =
                    (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection,
                        "ScheduledDepositsSolveIndicatorArrayKey");
                List<Double?> scheduledDepositsSolveAmngArrVal = new List<Double?>(AsHelper.ToInt(nilInt));
                AsHelper.Resize(ref scheduledDepositsSolveAmngArrVal,
                    AsHelper.GetMinLength(
                        new IList[] {scheduledDepositsSolveIndicPlaceHolderArrVal
                        }));
                for (int schDeptScheduledDepositsSolveIndicPlaceIndex0 = 0;
                    schDeptScheduledDepositsSolveIndicPlaceIndex0 < scheduledDepositsSolveAmngArrVal.Count;
                    schDeptScheduledDepositsSolveIndicPlaceIndex0++)
                {
                    scheduledDepositsSolveAmngArrVal[schDeptScheduledDepositsSolveIndicPlaceIndex0] =
                        (Double?) ((Double) scheduledDepositsSolveIndicPlaceHolderArrVal[
                            schDeptScheduledDepositsSolveIndicPlaceIndex0] * trialAmountVal);
                }

                // Storing the amounts in InputArraysCollection, which is also the return value, is
                // how the trial reaches the next illustration run. The indicator list itself is
                // left untouched.
                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey",
                    (scheduledDepositsSolveAmngArrVal));
            }

            if (TargetSolveTypeVal == transactionCode_PayrollDeductionRenewalCommissionsValue)
            {
                // The first pass of this block probes with a trial of 1, and not 0 as the deposit
                // block does.
                if (IterationIndex == nilInt)
                {
                    trialAmountVal = 1;
                }

                // The second pass compares the first year's full cost with the latest lower bound,
                // which is normally the probe of 1. If the cost does not exceed it, the trial
                // jumps to 100 × low, so 100. Otherwise it seeds from the cost as the deposit
                // block does: a cost of 1,200 gives 2,400 annually or 200 for the other modality.
                if (IterationIndex == oneInt)
                {
                    solvePeriodStartYearVal =
                        AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));

                    List<Double?> yearlyNumYrsFullYearPolicyCostArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                    yearlyNumYrsFullYearPolicyCostArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                        AsHelper.ToInt(nilInt)));
                    yearlyNumYrsFullYearPolicyCostArrayVal =
                        (List<Double?>) AsHelper.ItemAtIndex(OutputArraysCollection,
                            "YearlyNumYrsFullYearPolicyCostArrayKey");

                    solveYearPolicyCostAmtVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(yearlyNumYrsFullYearPolicyCostArrayVal,
                            (solvePeriodStartYearVal - oneInt)));
                    lowBoundTrialAmountVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                    if (solveYearPolicyCostAmtVal <= lowBoundTrialAmountVal)
                    {
                        trialAmountVal = (100.0 * lowBoundTrialAmountVal);
                    }

                    if (solveYearPolicyCostAmtVal > lowBoundTrialAmountVal)
                    {
                        depositModalityVal =
                            (Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection, "DepositModalityKey")));
                        if (depositModalityVal == depositModality_AnnualValue)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round((2 * solveYearPolicyCostAmtVal), 0));
                        }

                        if (depositModalityVal == planCharacteristics_SingleValue)
                        {
                            Double solveMonthPolicyCostAmtHlprVal = (solveYearPolicyCostAmtVal / 12);
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round((2 * solveMonthPolicyCostAmtHlprVal), 0));
                        }
                    }
                }

                if (IterationIndex > oneInt)
                {
                    // Until a higher bound appears, each pass doubles the latest lower bound: 1,
                    // 2, 4, 8, and so on. This continues until some trial comes out above the
                    // target.
                    if (numOfTrialsVal == nilInt)
                    {
                        lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                        trialAmountVal = AsHelper.ToDouble(AsHelper.Round((2 * lowBoundTrialAmountVal), 0));
                    }

                    // Exactly one higher bound gives the rounded midpoint of the bracket. No slope
                    // is tried until two higher points exist.
                    if (numOfTrialsVal == oneInt)
                    {
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialAmountArrayVal,
                            (numOfTrialsVal - oneInt)));
                        lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.Round(
                                ((lowBoundTrialAmountVal + highBoundTrialAmountVal)*
                                 0.5), 0));
                    }

                    // With several higher bounds, the flag for the side the last trial landed on
                    // picks the rule. If both flags are false, the trial stays 0 here and is then
                    // only checked against the tolerance.
                    if (numOfTrialsVal > oneInt)
                    {
                        lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialAmountArrayVal, (numOfTrialsVal - oneInt)));
                        lastTrialIsLowBoundVal =
                            AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsLowBoundKey"));
                        lastTrialIsHighBoundVal =
                            AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsHighBoundKey"));
                        // After a trial landed on the low side, the trial bisects the bracket.
                        // Higher points are not reused for a slope in that case.
                        if (lastTrialIsLowBoundVal == trueVal)
                        {
                            highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArrayVal,
                                (numOfTrialsVal - oneInt)));
                            trialAmountVal =
                                AsHelper.ToDouble(AsHelper.Round(
                                    ((lowBoundTrialAmountVal + highBoundTrialAmountVal)*
                                        oneVal / 2),
                                    0));
                        }

                        // After a trial landed on the high side, the last two higher trials form
                        // the pair. Equal results give the midpoint.
                        if (lastTrialIsHighBoundVal == trueVal)
                        {
                            highBoundLastTrialAmountVal = highBoundTrialAmountVal;
                            highBoundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialResultArrayVal, (numOfTrialsVal - oneInt)));
                            highBoundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialAmountArrayVal,
                                (numOfTrialsVal - twoInt)));
                            highBoundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialResultArrayVal,
                                (numOfTrialsVal - twoInt)));
                            if (highBoundTrialResultAmtVal == highBoundPrevTrialResultAmtVal)
                            {
                                trialAmountVal =
                                    AsHelper.ToDouble(AsHelper.Round(
                                        ((lowBoundTrialAmountVal + highBoundTrialAmountVal)*
                                            oneVal / 2),
                                        0));
                            }

                            // With differing results, the approximation for target 0 is rounded. A
                            // value outside the bracket is first replaced by the midpoint, and
                            // only then is a value sitting on either end moved one tolerance
                            // inward. Running these in the other order could leave an out-of-range
                            // value unhandled.
                            if (highBoundTrialResultAmtVal != highBoundPrevTrialResultAmtVal)
                            {
                                trialAmountVal = Function_GetTrialAmountByLinearApproximation.Execute(illusCtx, nilVal,
                                    highBoundLastTrialAmountVal, highBoundTrialResultAmtVal, highBoundPrevTrialAmountVal,
                                    highBoundPrevTrialResultAmtVal);
                                trialAmountVal = AsHelper.ToDouble(AsHelper.Round(trialAmountVal, 0));
                                if ((trialAmountVal < lowBoundTrialAmountVal ||
                                     trialAmountVal > highBoundTrialAmountVal))
                                {
                                    trialAmountVal = AsHelper.ToDouble(AsHelper.Round(
                                        (0.5*
                                         (lowBoundTrialAmountVal + highBoundTrialAmountVal)), 0));
                                }

                                if (trialAmountVal == lowBoundTrialAmountVal)
                                {
                                    trialAmountVal = AsHelper.ToDouble(AsHelper.Round((trialAmountVal + QualaTroleranceVal),
                                        0));
                                }

                                if (trialAmountVal == highBoundTrialAmountVal)
                                {
                                    trialAmountVal = AsHelper.ToDouble(AsHelper.Round((trialAmountVal - QualaTroleranceVal),
                                        0));
                                }
                            }
                        }
                    }

                    // With any higher bound on record, the bounds are re-read and the width is
                    // compared with the tolerance. Unlike the deposit blocks, this one settles on
                    // the lower bound when it stops.
                    if (numOfTrialsVal >= 1)
                    {
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArrayVal,
                            (numOfTrialsVal - oneInt)));
                        lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                        fiftyDollarQualaTroleranceVal = (highBoundTrialAmountVal - lowBoundTrialAmountVal);
                        if (fiftyDollarQualaTroleranceVal == QualaTroleranceVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round(lowBoundTrialAmountVal, 0));
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                                (trueVal));
                        }
                    }
                }

                // Here the cap sits after all the iteration branches, so it also limits the 100 ×
                // low and 2 × cost seeds.
                double ninePt0DollarAmountVal = (999999999.0);
                if (trialAmountVal >= ninePt0DollarAmountVal)
                {
                    trialAmountVal = ninePt0DollarAmountVal;
                }

                // Same staging as the deposit block: each indicator element times the trial,
                // stored under ScheduledDepositsAmountForSolveArrayKey in InputArraysCollection.
                List<Double?> scheduledDepositsSolveIndicPlaceHolderArrVal = new List<Double?>(AsHelper.ToInt(nilInt));
                scheduledDepositsSolveIndicPlaceHolderArrVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                    AsHelper.ToInt(nilInt)));
                scheduledDepositsSolveIndicPlaceHolderArrVal =
                    (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection,
                        "ScheduledDepositsSolveIndicatorArrayKey");
                List<Double?> scheduledDepositsSolveAmngArrVal = new List<Double?>(AsHelper.ToInt(nilInt));
                AsHelper.Resize(ref scheduledDepositsSolveAmngArrVal,
                    AsHelper.GetMinLength(
                        new IList[] {scheduledDepositsSolveIndicPlaceHolderArrVal
                        }));
                for (int schDeptScheduledDepositsSolveIndicPlaceIndex0 = 0;
                    schDeptScheduledDepositsSolveIndicPlaceIndex0 < scheduledDepositsSolveAmngArrVal.Count;
                    schDeptScheduledDepositsSolveIndicPlaceIndex0++)
                {
                    scheduledDepositsSolveAmngArrVal[schDeptScheduledDepositsSolveIndicPlaceIndex0] =
                        (Double?) ((Double) scheduledDepositsSolveIndicPlaceHolderArrVal[
                            schDeptScheduledDepositsSolveIndicPlaceIndex0] * trialAmountVal);
                }

                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey",
                    (scheduledDepositsSolveAmngArrVal));
            }

            if (TargetSolveTypeVal == transactionCode_PayrollDeductionStateCommissionsValue)
            {
                if (IterationIndex == nilInt)
                {
                    // The first pass runs with no deposit, so the next pass can see the result of
                    // a zero amount.
                    trialAmountVal = nilVal;
                }

                if (IterationIndex == oneInt)
                {
                    solvePeriodStartYearVal =
                        AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                    Double cashVal = nilVal;
                    // A solve that starts in year 1 takes element 0 of the yearly and monthly
                    // minimum deposit arrays as its costs. It also takes element 0 of the lump sum
                    // deposits as cash already paid in, which is subtracted from the seed.
                    if (solvePeriodStartYearVal == oneInt)
                    {
                        List<Double?> solveYearlyMinDepositsArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                        solveYearlyMinDepositsArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                            AsHelper.ToInt(nilInt)));
                        solveYearlyMinDepositsArrayVal =
                            (List<Double?>) AsHelper.ItemAtIndex(OutputArraysCollection,
                                "SolveYearlyMinDepositsArrayKey");
                        solveYearPolicyCostAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            solveYearlyMinDepositsArrayVal,
                            nilInt));
                        List<Double?> solveMonthlyMinDepositsArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                        solveMonthlyMinDepositsArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                            AsHelper.ToInt(nilInt)));
                        solveMonthlyMinDepositsArrayVal =
                            (List<Double?>) AsHelper.ItemAtIndex(OutputArraysCollection,
                                "SolveMonthlyMinDepositsArrayKey");
                        solveMonthPolicyCostAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            solveMonthlyMinDepositsArrayVal,
                            nilInt));
                        List<Double?> lumpSumDepositAmountArrayHlprVal = new List<Double?>(AsHelper.ToInt(nilInt));
                        lumpSumDepositAmountArrayHlprVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                            AsHelper.ToInt(nilInt)));
                        lumpSumDepositAmountArrayHlprVal =
                            (List<Double?>) AsHelper.ItemAtIndex(InputArraysCollection,
                                "LumpSumDepositAmountArrayKey");
                        cashVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(lumpSumDepositAmountArrayHlprVal,
                            nilInt));
                    }

                    // A later start year uses the full-year policy cost for that year. The monthly
                    // cost is a twelfth of it, and cashVal stays 0. A start year below 1 fills
                    // neither branch and leaves both costs at 0.
                    if (solvePeriodStartYearVal > oneInt)
                    {
                        List<Double?> yearlyNumYrsFullYearPolicyCostArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                        yearlyNumYrsFullYearPolicyCostArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                            AsHelper.ToInt(nilInt)));
                        yearlyNumYrsFullYearPolicyCostArrayVal =
                            (List<Double?>) AsHelper.ItemAtIndex(OutputArraysCollection,
                                "YearlyNumYrsFullYearPolicyCostArrayKey");
                        solveYearPolicyCostAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            yearlyNumYrsFullYearPolicyCostArrayVal,
                            (solvePeriodStartYearVal - oneInt)));
                        solveMonthPolicyCostAmtVal = (solveYearPolicyCostAmtVal / 12);
                    }

                    depositModalityVal =
                        (Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection, "DepositModalityKey")));
                    // The annual seed is cost minus cash with a floor of 1, and it is never
                    // allowed below the unrounded value. If Round brings 1,000.4 down to 1,000,
                    // the check adds 1 to give 1,001. A value that rounds up, such as 1,000.6 to
                    // 1,001, is kept as is.
                    if (depositModalityVal == depositModality_AnnualValue)
                    {
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.Round(
                                AsHelper.MaxOf(
                                    oneVal,
                                    (solveYearPolicyCostAmtVal - cashVal)), 0));
                        if (trialAmountVal < (solveYearPolicyCostAmtVal - cashVal))
                        {
                            trialAmountVal = (trialAmountVal + oneVal);
                        }
                    }

                    // The other modality uses the monthly cost less a twelfth of the lump sum,
                    // with the same floor of 1 and the same round-up check. For example, a monthly
                    // cost of 100 and cash of 600 give 100 − 50 = 50.
                    if (depositModalityVal == planCharacteristics_SingleValue)
                    {
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.Round(
                                AsHelper.MaxOf(
                                    oneVal,
                                    (solveMonthPolicyCostAmtVal - (cashVal/12))), 0));
                        if (trialAmountVal < (solveMonthPolicyCostAmtVal - (cashVal/12)))
                        {
                            trialAmountVal = (trialAmountVal + oneVal);
                        }
                    }
                }

                if (IterationIndex > oneInt)
                {
                    // Until a higher bound exists, the latest lower bound is scaled by
                    // (YearsToTarget + 1) / LapseYear, but never by less than 2. For example, low
                    // 300, 19 years to target and lapse year 4 give 300 × 5 = 1,500; with lapse
                    // year 15, 20 / 15 is raised to 2, giving 600. A result equal to low, as when
                    // low is 0, is bumped by 1.
                    if (numOfTrialsVal == nilInt)
                    {
                        lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                        Int32 arrayLapseYrVal = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection,
                            "LapseYearKey"));
                        Double arrayLapseYrHlprVal = AsHelper.ToDecimal(arrayLapseYrVal);
                        Double YearsToTargetHlprVal = AsHelper.ToDecimal(YearsToTargetVal);
                        Double xxxLapseYearToPolicyFullYrVal = AsHelper.MaxOf(2, ((YearsToTargetHlprVal + oneVal) / arrayLapseYrHlprVal));
                        trialAmountVal = AsHelper.ToDouble(AsHelper.Round(
                            (lowBoundTrialAmountVal *
                                xxxLapseYearToPolicyFullYrVal), 0));
                        if (trialAmountVal == lowBoundTrialAmountVal)
                        {
                            trialAmountVal = (trialAmountVal + oneVal);
                        }
                    }

                    // Exactly one higher bound gives the rounded midpoint of the bracket.
                    if (numOfTrialsVal == oneInt)
                    {
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialAmountArrayVal,
                            (numOfTrialsVal - oneInt)));
                        lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.Round((0.5*(lowBoundTrialAmountVal + highBoundTrialAmountVal)),
                                0));
                    }

                    // With several higher bounds, the LastTrialIs flags choose between bisecting
                    // the bracket and a slope through the last two higher points.
                    if (numOfTrialsVal > oneInt)
                    {
                        lastTrialIsLowBoundVal =
                            AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsLowBoundKey"));
                        lastTrialIsHighBoundVal =
                            AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsHighBoundKey"));
                        if (lastTrialIsLowBoundVal == trueVal)
                        {
                            highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialAmountArrayVal,
                                (numOfTrialsVal - oneInt)));
                            lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                LowerBoundTrialAmountArrayVal,
                                (numOfBoundsVal - oneInt)));
                            trialAmountVal =
                                AsHelper.ToDouble(
                                    AsHelper.Round((0.5*(lowBoundTrialAmountVal + highBoundTrialAmountVal)),
                                        0));
                            System.Int32 illustratedTermPolicyLapseYrVal = AsHelper.ToInt(AsHelper.ItemAtIndex(
                                OutputArraysCollection,
                                "LastIllustratedYearKey"));
                        }

                        // After a high-side trial, equal results for the last two higher points
                        // bisect between the lower bound and the latest higher trial. Differing
                        // results use the approximation for target 0; its value is not clamped
                        // here, because the bracket checks that follow handle that.
                        if (lastTrialIsHighBoundVal == trueVal)
                        {
                            highBoundLastTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialAmountArrayVal,
                                (numOfTrialsVal - oneInt)));
                            highBoundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialResultArrayVal, (numOfTrialsVal - oneInt)));
                            highBoundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialAmountArrayVal,
                                (numOfTrialsVal - twoInt)));
                            highBoundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialResultArrayVal,
                                (numOfTrialsVal - twoInt)));
                            if (highBoundTrialResultAmtVal == highBoundPrevTrialResultAmtVal)
                            {
                                lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    LowerBoundTrialAmountArrayVal,
                                    (numOfBoundsVal - oneInt)));
                                trialAmountVal =
                                    AsHelper.ToDouble(AsHelper.Round(
                                        (0.5*(lowBoundTrialAmountVal + highBoundLastTrialAmountVal)), 0));
                            }

                            if (highBoundTrialResultAmtVal != highBoundPrevTrialResultAmtVal)
                            {
                                trialAmountVal = Function_GetTrialAmountByLinearApproximation.Execute(illusCtx, nilVal,
                                    highBoundLastTrialAmountVal, highBoundTrialResultAmtVal, highBoundPrevTrialAmountVal,
                                    highBoundPrevTrialResultAmtVal);
                                trialAmountVal = AsHelper.ToDouble(AsHelper.Round(trialAmountVal, 0));
                            }
                        }
                    }

                    // Once any higher bound exists, two guards run in order. For a year-1 start,
                    // the trial is first raised to the year-1 minimum deposit for the modality;
                    // then the bracket rules apply. So a minimum above the higher bound is
                    // overridden by the midpoint.
                    if (numOfTrialsVal >= 1)
                    {
                        solvePeriodStartYearVal =
                            AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                        if (solvePeriodStartYearVal == oneInt)
                        {
                            Double minimumSystemAmountVal = nilVal;
                            depositModalityVal =
                                (Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection, "DepositModalityKey")));
                            if (depositModalityVal == depositModality_AnnualValue)
                            {
                                List<Double?> solveYearlyMinDepositsArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                                solveYearlyMinDepositsArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                                    AsHelper.ToInt(nilInt)));
                                solveYearlyMinDepositsArrayVal =
                                    (List<Double?>) AsHelper.ItemAtIndex(OutputArraysCollection,
                                        "SolveYearlyMinDepositsArrayKey");
                                minimumSystemAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    solveYearlyMinDepositsArrayVal,
                                    nilInt));
                            }

                            if (depositModalityVal == planCharacteristics_SingleValue)
                            {
                                List<Double?> solveMonthlyMinDepositsArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                                solveMonthlyMinDepositsArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                                    AsHelper.ToInt(nilInt)));
                                solveMonthlyMinDepositsArrayVal =
                                    (List<Double?>) AsHelper.ItemAtIndex(OutputArraysCollection,
                                        "SolveMonthlyMinDepositsArrayKey");
                                minimumSystemAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    solveMonthlyMinDepositsArrayVal,
                                    nilInt));
                            }

                            if (trialAmountVal < minimumSystemAmountVal)
                            {
                                trialAmountVal = AsHelper.ToDouble(AsHelper.Round(minimumSystemAmountVal, 0));
                            }
                        }

                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArrayVal,
                            (numOfTrialsVal - oneInt)));
                        lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                        // Out-of-range trials go to the midpoint, and trials sitting on either end
                        // move one tolerance inward. These checks come after the minimum-deposit
                        // floor so the result stays inside the bracket.
                        if (trialAmountVal < lowBoundTrialAmountVal || trialAmountVal > highBoundTrialAmountVal)
                        {
                            trialAmountVal =
                                AsHelper.ToDouble(AsHelper.Round((0.5*(lowBoundTrialAmountVal + highBoundTrialAmountVal)),
                                    0));
                        }

                        if (trialAmountVal == lowBoundTrialAmountVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round((trialAmountVal + QualaTroleranceVal), 0));
                        }

                        if (trialAmountVal == highBoundTrialAmountVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round((trialAmountVal - QualaTroleranceVal), 0));
                        }

                        // When the width equals the tolerance, the trial settles on the higher
                        // bound and ExitSolveForLoopKey is set.
                        fiftyDollarQualaTroleranceVal = (highBoundTrialAmountVal - lowBoundTrialAmountVal);
                        if (fiftyDollarQualaTroleranceVal == QualaTroleranceVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round(highBoundTrialAmountVal, 0));
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                                (trueVal));
                        }
                    }
                }

                // The cap covers every pass in this block, including the first-year seeds.
                double ninePt0DollarAmountVal = (999999999.0);
                if (trialAmountVal >= ninePt0DollarAmountVal)
                {
                    trialAmountVal = ninePt0DollarAmountVal;
                }

                // Staged the same way as the other deposit blocks: indicator times trial under
                // ScheduledDepositsAmountForSolveArrayKey.
                List<Double?> scheduledDepositsSolveIndicPlaceHolderArrVal = new List<Double?>(AsHelper.ToInt(nilInt));
                scheduledDepositsSolveIndicPlaceHolderArrVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                    AsHelper.ToInt(nilInt)));
                scheduledDepositsSolveIndicPlaceHolderArrVal =
                    (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection,
                        "ScheduledDepositsSolveIndicatorArrayKey");
                List<Double?> scheduledDepositsSolveAmngArrVal = new List<Double?>(AsHelper.ToInt(nilInt));
                AsHelper.Resize(ref scheduledDepositsSolveAmngArrVal,
                    AsHelper.GetMinLength(
                        new IList[] {scheduledDepositsSolveIndicPlaceHolderArrVal
                        }));
                for (int schDeptScheduledDepositsSolveIndicPlaceIndex0 = 0;
                    schDeptScheduledDepositsSolveIndicPlaceIndex0 < scheduledDepositsSolveAmngArrVal.Count;
                    schDeptScheduledDepositsSolveIndicPlaceIndex0++)
                {
                    scheduledDepositsSolveAmngArrVal[schDeptScheduledDepositsSolveIndicPlaceIndex0] =
                        (Double?) ((Double) scheduledDepositsSolveIndicPlaceHolderArrVal[
                            schDeptScheduledDepositsSolveIndicPlaceIndex0] * trialAmountVal);
                }

                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey",
                    (scheduledDepositsSolveAmngArrVal));
            }

            // In this block the trial counts years, not money. Further down it is turned into a
            // number of deposits placed across a month array.
            if (TargetSolveTypeVal == transactionCode_PayrollDeductionFirstYearCoverageCostOfInsuranceChargesValue)
            {
                if (IterationIndex == nilInt)
                {
                    // The first trial is half the solve period in years. The year subtraction and
                    // the division by 2 are integer operations, so the fraction is dropped before
                    // rounding: start 1 and end 10 give 9 / 2 = 4.
                    solveForDurationAmountHlprVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,
                            "SolveForDurationAmountKey"));
                    solvePeriodStartYearVal =
                        AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                    solvePeriodEndYearVal =
                        AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
                    trialAmountVal =
                        AsHelper.ToDouble(AsHelper.Round(
                            (((solvePeriodEndYearVal - solvePeriodStartYearVal))/
                             2), 0));
                }

                if (IterationIndex == oneInt)
                {
                    // The second pass jumps to one end of the period. A low-side first trial gives
                    // the end year; a high-side one gives the start year, at least 1. If both
                    // flags are true, the high-side value wins because it is assigned second; if
                    // neither is true, the trial is 0.
                    lastTrialIsLowBoundVal =
                        AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsLowBoundKey"));
                    lastTrialIsHighBoundVal =
                        AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsHighBoundKey"));

                    if (lastTrialIsLowBoundVal == trueVal)
                    {
                        solvePeriodEndYearVal =
                            AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
                        trialAmountVal = AsHelper.ToDecimal(solvePeriodEndYearVal);
                    }

                    if (lastTrialIsHighBoundVal == trueVal)
                    {
                        solvePeriodStartYearVal =
                            AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                        trialAmountVal = AsHelper.ToDecimal(solvePeriodStartYearVal);
                        trialAmountVal = (AsHelper.MaxOf(trialAmountVal, oneVal));
                    }
                }

                // From the third pass on, at least one higher bound must exist for the index to be
                // valid. A width equal to the tolerance stops on the higher bound. A wider bracket
                // bisects, so low 3 and high 9 give 6. A width below the tolerance leaves the
                // trial at 0.
                if (IterationIndex > oneInt)
                {
                    lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayVal,
                        (numOfBoundsVal - oneInt)));
                    highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArrayVal,
                        (numOfTrialsVal - oneInt)));
                    fiftyDollarQualaTroleranceVal = (highBoundTrialAmountVal - lowBoundTrialAmountVal);
                    if (fiftyDollarQualaTroleranceVal == QualaTroleranceVal)
                    {
                        trialAmountVal = AsHelper.ToDouble(AsHelper.Round(highBoundTrialAmountVal, 0));
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                            (trueVal));
                    }

                    if (fiftyDollarQualaTroleranceVal > QualaTroleranceVal)
                    {
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.Round(
                                ((lowBoundTrialAmountVal + highBoundTrialAmountVal)/
                                 oneVal / 2), 0));
                    }
                }

                String solveForDurationModalityHlprVal =
                    (Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,
                        "SolveForDurationModalityKey")));
                // The modality sets the spacing between deposits: 12 elements for annual, 1 for
                // planCharacteristics_SingleValue. Any other value leaves 0, and the integer
                // division that computes the deposit count then throws DivideByZeroException, so
                // the modality must be one of these two.
                Int32 monthsRelatedToModalityVal = nilInt;
                if (solveForDurationModalityHlprVal == depositModality_AnnualValue)
                {
                    monthsRelatedToModalityVal = (12);
                }

                if (solveForDurationModalityHlprVal == planCharacteristics_SingleValue)
                {
                    monthsRelatedToModalityVal = (oneInt);
                }

                Int32 arrayIndexHlprVal = nilInt;
                Int32 solvePeriodEndMonthVal =
                    AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndMonthKey"));
                Int32 solvePeriodStartMonthVal =
                    AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartMonthKey"));
                // The staged arrays cover the months from SolvePeriodStartMonthKey up to
                // SolvePeriodEndMonthKey, exclusive of the end. For example, months 12 and 132
                // give 120 elements.
                Int32 arrayLengthVal = solvePeriodEndMonthVal - solvePeriodStartMonthVal;
                // The number of deposits is years × 12 / spacing, computed in integers. A trial of
                // 4 years gives 4 deposits at annual spacing and 48 at a spacing of 1.
                Int32 numDepositsWithinTrialVal =
                    (AsHelper.ToInteger(trialAmountVal)*12/monthsRelatedToModalityVal);
                List<Double?> scheduledDepositsSolveAmngArrVal = new List<Double?>(AsHelper.ToInt(arrayLengthVal));
                scheduledDepositsSolveAmngArrVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                    AsHelper.ToInt(arrayLengthVal)));
                // Ones are placed at elements 0, m, 2m and so on, where m is the spacing, and
                // positions past the array end are skipped rather than stored. For example, 4
                // years annually in 120 elements mark 0, 12, 24 and 36; each mark is then
                // multiplied by SolveForDurationAmountKey. The position counter is not reset
                // between the three subtype loops, but only one subtype can match, so the loop
                // that runs starts at 0.
                if (TargetSolveSubTypeVal == transactionCode_PayrollDeductionMonthlyDeductionAmountValue)
                {
                    List<Double?> scheduledDepositsSolveHlprVal = new List<Double?>(AsHelper.ToInt(arrayLengthVal));
                    scheduledDepositsSolveHlprVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                        AsHelper.ToInt(arrayLengthVal)));
                    for (int arrayElementCounter = 1; arrayElementCounter <= numDepositsWithinTrialVal; ++arrayElementCounter)
                    {
                        Int32 arrayElementCounterHlprValue = arrayElementCounter;
                        if (arrayIndexHlprVal < arrayLengthVal)
                        {
                            scheduledDepositsSolveHlprVal[AsHelper.ToInt(arrayIndexHlprVal)] = oneVal;
                        }

                        arrayIndexHlprVal = (arrayIndexHlprVal + monthsRelatedToModalityVal);
                    }

                    solveForDurationAmountHlprVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,
                            "SolveForDurationAmountKey"));
                    AsHelper.Resize(ref scheduledDepositsSolveAmngArrVal,
                        AsHelper.GetMinLength(
                            new IList[] {scheduledDepositsSolveHlprVal
                            }));
                    for (int scheduledDepositsSolveHlprIndex0 = 0;
                        scheduledDepositsSolveHlprIndex0 < scheduledDepositsSolveAmngArrVal.Count;
                        scheduledDepositsSolveHlprIndex0++)
                    {
                        scheduledDepositsSolveAmngArrVal[scheduledDepositsSolveHlprIndex0] =
                            (Double?) ((Double) scheduledDepositsSolveHlprVal[scheduledDepositsSolveHlprIndex0] *
                                       solveForDurationAmountHlprVal);
                    }
                }

                // This store runs for every subtype. When the subtype is not the monthly-deduction
                // one, the array holds arrayLengthVal zeros.
                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountForSolveArrayKey",
                    (scheduledDepositsSolveAmngArrVal));
                if (TargetSolveSubTypeVal == transactionCode_PayrollDeductionLoadOnPremiumIndicatorValue)
                {
                    // Every element starts as the literal two-apostrophe string. Deposit
                    // positions, spaced exactly as in the monthly-deduction loop, are set to
                    // transactionCode_PayrollDeductionInitialCommissionsValue, and the modality is
                    // published alongside the array.
                    List<String> pitSolveTypeArrayVal = new List<String>(AsHelper.ToInt(arrayLengthVal));
                    pitSolveTypeArrayVal.AddRange(Enumerable.Repeat((String) (Convert.ToString("''")),
                        AsHelper.ToInt(arrayLengthVal)));
                    for (int arrayElementCounter = 1; arrayElementCounter <= numDepositsWithinTrialVal; ++arrayElementCounter)
                    {
                        Int32 arrayElementCounterHlprValue = arrayElementCounter;
                        if (arrayIndexHlprVal < arrayLengthVal)
                        {
                            pitSolveTypeArrayVal[AsHelper.ToInt(arrayIndexHlprVal)] =
                                (transactionCode_PayrollDeductionInitialCommissionsValue);
                        }

                        arrayIndexHlprVal = (arrayIndexHlprVal + monthsRelatedToModalityVal);
                    }

                    AsHelper.CollectionSetValue(InputArraysCollection, "PITSolveTypeArrayKey",
                        (pitSolveTypeArrayVal));
                    solveForDurationModalityHlprVal =
                        (Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,
                            "SolveForDurationModalityKey")));
                    AsHelper.CollectionSetValue(InputArraysCollection, "PITSolveModalityKey",
                        (solveForDurationModalityHlprVal));
                }

                if (TargetSolveSubTypeVal == transactionCode_PayrollDeductionPolicyFeeIndicatorValue)
                {
                    // The embedded solve collection under EmbeddedSolveForDataCollectionKey
                    // receives a fresh indicator array with ones at the deposit positions, so that
                    // nested solve places its amounts by the duration chosen here. The cast throws
                    // if the stored object is not a Dictionary<String, Object>.
                    Dictionary<String, Object> embeddedSolveForLastTrialDataCollection =
                        (Dictionary<String, Object>) AsHelper.ItemAtIndex(InputArraysCollection,
                            "EmbeddedSolveForDataCollectionKey");
                    List<Double?> scheduledDepositsSolveAmngHlprArrVal = new List<Double?>(AsHelper.ToInt(arrayLengthVal));
                    scheduledDepositsSolveAmngHlprArrVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                        AsHelper.ToInt(arrayLengthVal)));
                    for (int arrayElementCounter = 1; arrayElementCounter <= numDepositsWithinTrialVal; ++arrayElementCounter)
                    {
                        Int32 arrayElementCounterHlprValue = arrayElementCounter;
                        if (arrayIndexHlprVal < arrayLengthVal)
                        {
                            scheduledDepositsSolveAmngHlprArrVal[AsHelper.ToInt(arrayIndexHlprVal)] = oneVal;
                        }

                        arrayIndexHlprVal = (arrayIndexHlprVal + monthsRelatedToModalityVal);
                    }

                    AsHelper.CollectionSetValue(embeddedSolveForLastTrialDataCollection,
                        "ScheduledDepositsSolveIndicatorArrayKey",
                        (scheduledDepositsSolveAmngHlprArrVal));
                    AsHelper.CollectionSetValue(InputArraysCollection, "EmbeddedSolveForDataCollectionKey",
                        (embeddedSolveForLastTrialDataCollection));
                }
            }

            if (TargetSolveTypeVal == transactionCode_DepositWithdrawalFeeValue ||
                TargetSolveTypeVal == transactionCode_DepositInterestValue)
            {
                if (IterationIndex == nilInt)
                {
                    // The first trial is the product's minimum withdrawal or minimum loan, taken
                    // from ProductCalculationRulesMap according to which of the two codes is being
                    // solved.
                    Double minimumWDLoanAmountVal = nilVal;
                    if (TargetSolveTypeVal == transactionCode_DepositWithdrawalFeeValue)
                    {
                        minimumWDLoanAmountVal =
                            AsHelper.ToDouble(AsHelper.ItemAtIndex(ProductCalculationRulesMap,
                                "MinimumWithdrawalFromMap"));
                    }

                    if (TargetSolveTypeVal == transactionCode_DepositInterestValue)
                    {
                        minimumWDLoanAmountVal =
                            AsHelper.ToDouble(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "MinimumLoanFromMap"));
                    }

                    trialAmountVal = AsHelper.ToDouble(AsHelper.Round(minimumWDLoanAmountVal, 0));
                }

                if (IterationIndex == oneInt)
                {
                    // The second pass starts from the first trial and its result. A positive
                    // result is spread over the period's year count, which includes both ends:
                    // first trial 500, result 1,200 and years 1 to 10 give 500 + 1,200 / 10 = 620.
                    // If that equals the first trial, it moves up by the tolerance. A result of 0
                    // or less leaves the trial at 0.
                    List<Double?> trialAmountArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                    trialAmountArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal, AsHelper.ToInt(nilInt)));
                    trialAmountArrayVal =
                        (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");
                    Double firstTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(trialAmountArrayVal, nilInt));
                    List<Double?> trialResultArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                    trialResultArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal, AsHelper.ToInt(nilInt)));
                    trialResultArrayVal =
                        (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
                    Double firstTrialResultVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(trialResultArrayVal, nilInt));
                    if (firstTrialResultVal > nilVal)
                    {
                        solvePeriodStartYearVal =
                            AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodStartYearKey"));
                        solvePeriodEndYearVal =
                            AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
                        Double solvePeriodElapsedYearsVal =
                            AsHelper.ToDecimal(solvePeriodEndYearVal - solvePeriodStartYearVal + oneInt);
                        trialAmountVal =
                            AsHelper.ToDouble(
                                AsHelper.Round(
                                    (firstTrialAmountVal +
                                     (firstTrialResultVal/
                                         solvePeriodElapsedYearsVal)), 0))
                            ;
                        if (trialAmountVal == firstTrialAmountVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round(trialAmountVal + QualaTroleranceVal, 0));
                        }
                    }
                }

                if (IterationIndex > oneInt)
                {
                    lastTrialIsLowBoundVal =
                        AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsLowBoundKey"));
                    lastTrialIsHighBoundVal =
                        AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsHighBoundKey"));
                    lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialAmountArrayVal,
                        (numOfBoundsVal - oneInt)));
                    // With no higher bound yet, each pass doubles the latest lower bound until
                    // some trial lands above the target.
                    if (numOfTrialsVal == nilInt)
                    {
                        trialAmountVal = AsHelper.ToDouble(AsHelper.Round((lowBoundTrialAmountVal*twoInt), 0));
                    }

                    if (numOfTrialsVal > nilInt)
                    {
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(HigherBoundTrialAmountArrayVal,
                            (numOfTrialsVal - oneInt)));
                        fiftyDollarQualaTroleranceVal = (highBoundTrialAmountVal - lowBoundTrialAmountVal);
                        // While the bracket is wider than the tolerance, the pair for the
                        // approximation depends on which side the last trial landed. If both flags
                        // are false, the pair stays at 0 with equal results, which leads to the
                        // midpoint.
                        if (fiftyDollarQualaTroleranceVal > QualaTroleranceVal)
                        {
                            // A low-side last trial uses the last two lower bound trials, so two
                            // lower bounds must be on record.
                            if (lastTrialIsLowBoundVal == trueVal)
                            {
                                boundTrialAmountVal = lowBoundTrialAmountVal;
                                boundTrialResultAmtVal =
                                    AsHelper.ToDouble(AsHelper.ItemAtIndex(LowerBoundTrialResultArrayVal,
                                        (numOfBoundsVal - oneInt)));
                                boundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    LowerBoundTrialAmountArrayVal,
                                    (numOfBoundsVal - twoInt)));
                                boundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    LowerBoundTrialResultArrayVal,
                                    (numOfBoundsVal - twoInt)));
                            }

                            // A high-side last trial uses the latest higher point, and its
                            // previous point defaults to that same point. With only one higher
                            // bound the two results are then equal, and the midpoint rule applies
                            // instead of a slope.
                            if (lastTrialIsHighBoundVal == trueVal)
                            {
                                boundTrialAmountVal = highBoundTrialAmountVal;
                                boundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    HigherBoundTrialResultArrayVal,
                                    (numOfTrialsVal - oneInt)));
                                boundPrevTrialAmountVal = boundTrialAmountVal;
                                boundPrevTrialResultAmtVal = boundTrialResultAmtVal;
                                if (numOfTrialsVal > oneInt)
                                {
                                    boundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                        HigherBoundTrialAmountArrayVal,
                                        (numOfTrialsVal - twoInt)));
                                    boundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                        HigherBoundTrialResultArrayVal,
                                        (numOfTrialsVal - twoInt)));
                                }
                            }

                            if (boundTrialResultAmtVal == boundPrevTrialResultAmtVal)
                            {
                                trialAmountVal =
                                    AsHelper.ToDouble(AsHelper.Round((lowBoundTrialAmountVal + highBoundTrialAmountVal)
                                       * 0.5, 0));
                            }

                            // The approximation for target 0 is rounded. The range test is
                            // inclusive here, so a trial landing exactly on either bound is also
                            // replaced by the midpoint, not nudged by the tolerance.
                            if (boundTrialResultAmtVal != boundPrevTrialResultAmtVal)
                            {
                                trialAmountVal = Function_GetTrialAmountByLinearApproximation.Execute(illusCtx, nilVal,
                                    boundTrialAmountVal, boundTrialResultAmtVal, boundPrevTrialAmountVal,
                                    boundPrevTrialResultAmtVal);
                                trialAmountVal = AsHelper.ToDouble(AsHelper.Round(trialAmountVal, 0));
                                if ((trialAmountVal >= highBoundTrialAmountVal ||
                                     trialAmountVal <= lowBoundTrialAmountVal))
                                {
                                    trialAmountVal =
                                        AsHelper.ToDouble(AsHelper.Round((lowBoundTrialAmountVal + highBoundTrialAmountVal)*
                                            0.5, 0));
                                }
                            }
                        }

                        // At the tolerance width, this block settles on the lower bound and sets
                        // ExitSolveForLoopKey.
                        if (fiftyDollarQualaTroleranceVal == QualaTroleranceVal)
                        {
                            trialAmountVal = AsHelper.ToDouble(AsHelper.Round(lowBoundTrialAmountVal, 0));
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                                (trueVal));
                        }
                    }
                }

                // The withdrawal and loan blocks stage their trial through
                // ScheduledWDLoansSolveIndicatorArrayKey and
                // ScheduledWDLoansAmountForSolveArrayKey instead of the deposit keys. Each element
                // is indicator × trial, with no 999,999,999 cap in this block.
                List<Double?> scheduledWDLoansSolveIndicatorArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                scheduledWDLoansSolveIndicatorArrayVal.AddRange(Enumerable.Repeat((Double?) nilVal,
                    AsHelper.ToInt(nilInt)));
                scheduledWDLoansSolveIndicatorArrayVal =
                    (List<Double?>)
                        AsHelper.ItemAtIndex(SolveForDataCollection, "ScheduledWDLoansSolveIndicatorArrayKey");
                List<Double?> scheduledWDLoansAmountForSolveArrayVal = new List<Double?>(AsHelper.ToInt(nilInt));
                AsHelper.Resize(ref scheduledWDLoansAmountForSolveArrayVal,
                    AsHelper.GetMinLength(
                        new IList[] {scheduledWDLoansSolveIndicatorArrayVal
                        }));
                for (int schduWDLoansScheduledWDLoansSolveIndicatorPlaceIndex0 = 0;
                    schduWDLoansScheduledWDLoansSolveIndicatorPlaceIndex0 <
                    scheduledWDLoansAmountForSolveArrayVal.Count;
                    schduWDLoansScheduledWDLoansSolveIndicatorPlaceIndex0++)
                {
                    scheduledWDLoansAmountForSolveArrayVal[
                        schduWDLoansScheduledWDLoansSolveIndicatorPlaceIndex0] =
                        (Double?) ((Double) scheduledWDLoansSolveIndicatorArrayVal[
                            schduWDLoansScheduledWDLoansSolveIndicatorPlaceIndex0] * trialAmountVal);
                }

                AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey",
                    (scheduledWDLoansAmountForSolveArrayVal));
            }

            if (TargetSolveTypeVal == transactionCode_PayrollDeductionFirstYearLoadsAndCoverageChargesValue)
            {
                if (IterationIndex == nilInt)
                {
                    // The first pass reuses the trial stored under TrialAmountKey by an earlier
                    // step, rounded to a whole amount.
                    trialAmountVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
                    trialAmountVal = AsHelper.Round(trialAmountVal, 0);
                }

                if (IterationIndex > nilInt)
                {
                    Boolean bandCodeFoundVal =
                        AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
                    // While no band has been found, each pass steps TargetSolveBandCodeKey down by
                    // one. The new code is stored back so the next pass continues from it, and the
                    // trial becomes that band's minimum amount, floored at MinCovAmtKey.
                    if (bandCodeFoundVal == falseVal)
                    {
                        String targetSolveBandCodeHlprVal =
                            (Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,
                                "TargetSolveBandCodeKey")));
                        // The code is parsed as an integer, decreased by 1, and prefixed with "0".
                        // For example, "05" becomes 5, then 4, then "04". The prefix keeps two
                        // characters only while the new number has a single digit.
                        String prevTargetSolveBandCodeVal = ("0" +
                                                             AsHelper.ToText(AsHelper.ToInteger(targetSolveBandCodeHlprVal) - oneInt));
                        AsHelper.CollectionSetValue(SolveForDataCollection, "TargetSolveBandCodeKey",
                            (prevTargetSolveBandCodeVal));
                        Dictionary<String, Object> segmentBandsCalculationRulesMapVal =
                            (Dictionary<String, Object>) AsHelper.ItemAtIndex(SolveForDataCollection,
                                "SegmentBandsCalculationRulesMapKey");
                        String minimumSpecAmountFromMapVal = ("BandMinimumAmount_" + prevTargetSolveBandCodeVal +
                                                              "_FromMap");
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentBandsCalculationRulesMapVal,
                                minimumSpecAmountFromMapVal));
                        Double minCovAmountKeyVal =
                            AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey"));
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.Round(
                                AsHelper.MaxOf(
                                    minCovAmountKeyVal,
                                    trialAmountVal), 0));
                    }

                    if (bandCodeFoundVal == trueVal)
                    {
                        String targetSolveBandCodeVal =
                            (Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,
                                "TargetSolveBandCodeKey")));
                        // Once the band is found and no higher bound exists, the trial is the
                        // band's maximum amount capped at MaxCovAmtKey. If that equals the latest
                        // lower bound, even the top of the band is on the low side, so the solve
                        // stops.
                        if (numOfTrialsVal == nilInt)
                        {
                            Dictionary<String, Object> segmentBandsCalculationRulesMapVal =
                                (Dictionary<String, Object>) AsHelper.ItemAtIndex(SolveForDataCollection,
                                    "SegmentBandsCalculationRulesMapKey");
                            String maximumSpecAmountFromVal = ("BandMaximumAmount_" + targetSolveBandCodeVal +
                                                               "_FromMap");
                            trialAmountVal =
                                AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentBandsCalculationRulesMapVal,
                                    maximumSpecAmountFromVal));
                            Double maxAmountKeyVal =
                                AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));
                            trialAmountVal =
                                AsHelper.ToDouble(AsHelper.Round(
                                    AsHelper.MinOf(
                                        maxAmountKeyVal,
                                        trialAmountVal), 0));
                            lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                LowerBoundTrialAmountArrayVal,
                                (numOfBoundsVal - oneInt)));
                            if (trialAmountVal == lowBoundTrialAmountVal)
                            {
                                AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                                    (trueVal));
                            }
                        }

                        if (numOfTrialsVal > nilInt)
                        {
                            lastTrialIsLowBoundVal =
                                AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsLowBoundKey"));
                            lastTrialIsHighBoundVal =
                                AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsHighBoundKey"));
                            highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                HigherBoundTrialAmountArrayVal,
                                (numOfTrialsVal - oneInt)));
                            lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                LowerBoundTrialAmountArrayVal,
                                (numOfBoundsVal - oneInt)));
                            fiftyDollarQualaTroleranceVal = (highBoundTrialAmountVal - lowBoundTrialAmountVal);
                            // At the tolerance width, this block settles on the lower bound and
                            // stops.
                            if (fiftyDollarQualaTroleranceVal == QualaTroleranceVal)
                            {
                                trialAmountVal = AsHelper.ToDouble(AsHelper.Round(lowBoundTrialAmountVal, 0));
                                AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                                    (trueVal));
                            }

                            if (fiftyDollarQualaTroleranceVal > QualaTroleranceVal)
                            {
                                if (lastTrialIsLowBoundVal == trueVal)
                                {
                                    // With only one lower bound there is no slope on that side, so
                                    // the trial bisects the bracket.
                                    if (numOfBoundsVal == oneInt)
                                    {
                                        trialAmountVal =
                                            AsHelper.ToDouble(
                                                AsHelper.Round((lowBoundTrialAmountVal + highBoundTrialAmountVal)*
                                                    0.5, 0));
                                    }

                                    if (numOfBoundsVal > oneInt)
                                    {
                                        lowBoundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                            LowerBoundTrialResultArrayVal,
                                            (numOfBoundsVal - oneInt)));
                                        lowBoundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                            LowerBoundTrialResultArrayVal,
                                            (numOfBoundsVal - twoInt)));
                                        // The trial is reset to 0 before the approximation, so no
                                        // earlier value survives if the approximation is skipped.
                                        // The check that follows sends equal results, and any
                                        // value not strictly inside the bracket, to the midpoint.
                                        trialAmountVal = nilVal;
                                        if (lowBoundPrevTrialResultAmtVal != lowBoundTrialResultAmtVal)
                                        {
                                            lowBoundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                                LowerBoundTrialAmountArrayVal,
                                                (numOfBoundsVal - twoInt)));
                                            approxTargetAmountVal = (0.0);
                                            trialAmountVal =
                                                AsHelper.ToDouble(AsHelper.Round(
                                                    Function_GetTrialAmountByLinearApproximation.Execute(
                                                        illusCtx,
                                                        approxTargetAmountVal,
                                                        lowBoundTrialAmountVal,
                                                        lowBoundTrialResultAmtVal,
                                                        lowBoundPrevTrialAmountVal,
                                                        lowBoundPrevTrialResultAmtVal), 0));
                                        }

                                        if ((lowBoundPrevTrialResultAmtVal == lowBoundTrialResultAmtVal ||
                                             trialAmountVal <= lowBoundTrialAmountVal ||
                                             trialAmountVal >= highBoundTrialAmountVal))
                                        {
                                            trialAmountVal =
                                                AsHelper.ToDouble(AsHelper.Round(
                                                    (((lowBoundTrialAmountVal + highBoundTrialAmountVal))*
                                                     0.5), 0));
                                        }
                                    }
                                }

                                if (lastTrialIsHighBoundVal == trueVal)
                                {
                                    if (numOfTrialsVal == oneInt)
                                    {
                                        // With only one higher bound there is no slope on that
                                        // side, so the trial bisects the bracket.
                                        trialAmountVal =
                                            AsHelper.ToDouble(AsHelper.Round(
                                                (((lowBoundTrialAmountVal + highBoundTrialAmountVal))*
                                                 0.5), 0));
                                    }

                                    if (numOfTrialsVal > oneInt)
                                    {
                                        highBoundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                            HigherBoundTrialResultArrayVal,
                                            (numOfTrialsVal - twoInt)));
                                        highBoundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                            HigherBoundTrialResultArrayVal,
                                            (numOfTrialsVal - oneInt)));
                                        // The high-side approximation here targets a result of
                                        // 110.0, unlike the 0 target on the low side and in the
                                        // other blocks. As on the low side, the trial is cleared
                                        // first and then replaced by the midpoint if the results
                                        // match or the value leaves the open bracket.
                                        trialAmountVal = nilVal;
                                        if (highBoundPrevTrialResultAmtVal != highBoundTrialResultAmtVal)
                                        {
                                            highBoundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                                HigherBoundTrialAmountArrayVal,
                                                (numOfTrialsVal - twoInt)));
                                            approxTargetAmountVal = (110.0);
                                            trialAmountVal =
                                                AsHelper.ToDouble(AsHelper.Round(
                                                    Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,
                                                        approxTargetAmountVal, highBoundTrialAmountVal,
                                                        highBoundTrialResultAmtVal, highBoundPrevTrialAmountVal,
                                                        highBoundPrevTrialResultAmtVal), 0));
                                        }

                                        if (highBoundPrevTrialResultAmtVal == highBoundTrialResultAmtVal ||
                                            trialAmountVal <= lowBoundTrialAmountVal ||
                                            trialAmountVal >= highBoundTrialAmountVal)
                                        {
                                            trialAmountVal =
                                                AsHelper.ToDouble(AsHelper.Round(
                                                    (((lowBoundTrialAmountVal + highBoundTrialAmountVal))*
                                                     0.5), 0));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (TargetSolveTypeVal == transactionCode_PayrollDeductionRenewalCoverageCostOfInsuranceChargesValue)
            {
                // The found flag is read before the iteration tests, because the found branch
                // below applies on every pass, including the first.
                Boolean bandCodeFoundVal =
                    AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
                if (IterationIndex == nilInt)
                {
                    trialAmountVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
                    trialAmountVal = AsHelper.Round(trialAmountVal, 0);
                }

                // While no band has been found, each later pass steps the band code up by one, for
                // example "03" to "04". The trial becomes that band's maximum amount, capped at
                // MaxCovAmtKey. This mirrors the downward search in the first-year block.
                if (bandCodeFoundVal == falseVal && IterationIndex > nilInt)
                {
                    String targetSolveBandCodeVal =
                        (Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBandCodeKey")));
                    String nextTargetSolveBandCodeVal = ("0" +
                                                         AsHelper.ToText(AsHelper.ToInteger(targetSolveBandCodeVal) + oneInt));
                    AsHelper.CollectionSetValue(SolveForDataCollection, "TargetSolveBandCodeKey",
                        (nextTargetSolveBandCodeVal));
                    Dictionary<String, Object> segmentBandsCalculationRulesMapVal =
                        (Dictionary<String, Object>) AsHelper.ItemAtIndex(SolveForDataCollection,
                            "SegmentBandsCalculationRulesMapKey");
                    String maximumSpecAmountFromVal = ("BandMaximumAmount_" + nextTargetSolveBandCodeVal + "_FromMap");
                    trialAmountVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentBandsCalculationRulesMapVal,
                            maximumSpecAmountFromVal));
                    Double maxAmountKeyVal =
                        AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));
                    trialAmountVal =
                        AsHelper.ToDouble(AsHelper.Round(
                            AsHelper.MinOf(
                                maxAmountKeyVal,
                                trialAmountVal), 0));
                }

                // This branch has no IterationIndex test, so on pass 0 a found band replaces the
                // trial just read from TrialAmountKey.
                if (bandCodeFoundVal == trueVal)
                {
                    String targetSolveBandCodeVal =
                        (Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveBandCodeKey")));
                    // With no lower bound yet, the trial is the band's minimum amount, floored at
                    // MinCovAmtKey. At least one higher bound must exist for the comparison. If
                    // the minimum equals the latest higher bound, even the bottom of the band is
                    // on the high side, and the solve stops.
                    if (numOfBoundsVal == nilInt)
                    {
                        Dictionary<String, Object> segmentBandsCalculationRulesMapVal =
                            (Dictionary<String, Object>) AsHelper.ItemAtIndex(SolveForDataCollection,
                                "SegmentBandsCalculationRulesMapKey");
                        String minimumSpecAmountFromMapVal = ("BandMinimumAmount_" + targetSolveBandCodeVal + "_FromMap");
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentBandsCalculationRulesMapVal,
                                minimumSpecAmountFromMapVal));
                        Double minCovAmountKeyVal =
                            AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey"));
                        trialAmountVal =
                            AsHelper.ToDouble(AsHelper.Round(
                                AsHelper.MaxOf(
                                    minCovAmountKeyVal,
                                    trialAmountVal), 0));
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialAmountArrayVal,
                            (numOfTrialsVal - oneInt)));
                        if (trialAmountVal == highBoundTrialAmountVal)
                        {
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                                (trueVal));
                        }
                    }

                    if (numOfBoundsVal > nilInt)
                    {
                        lastTrialIsLowBoundVal =
                            AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsLowBoundKey"));
                        lastTrialIsHighBoundVal =
                            AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "LastTrialIsHighBoundKey"));
                        highBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            HigherBoundTrialAmountArrayVal,
                            (numOfTrialsVal - oneInt)));
                        lowBoundTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                            LowerBoundTrialAmountArrayVal,
                            (numOfBoundsVal - oneInt)));
                        fiftyDollarQualaTroleranceVal = (highBoundTrialAmountVal - lowBoundTrialAmountVal);
                        // At the tolerance width, the lapse status of the latest higher trial
                        // picks the answer: a lapse there settles on the lower bound, no lapse on
                        // the higher bound. ExitSolveForLoopKey is set in every case.
                        if (fiftyDollarQualaTroleranceVal == QualaTroleranceVal)
                        {
                            List<Int32?> higherBoundLapseStatusArrayVal = new List<Int32?>(AsHelper.ToInt(nilInt));
                            higherBoundLapseStatusArrayVal.AddRange(Enumerable.Repeat((Int32?) nilInt,
                                AsHelper.ToInt(nilInt)));
                            higherBoundLapseStatusArrayVal =
                                (List<Int32?>) AsHelper.ItemAtIndex(SolveForDataCollection,
                                    "HigherBoundLapseStatusArrayKey");
                            Int32 higherBoundTrialLapseStatusVal = AsHelper.ToInt(AsHelper.ItemAtIndex(
                                higherBoundLapseStatusArrayVal,
                                (numOfTrialsVal - oneInt)));
                            if (higherBoundTrialLapseStatusVal == runYesNoIndicatorNumericType_YesBooleanValue)
                            {
                                trialAmountVal = AsHelper.ToDouble(AsHelper.Round(lowBoundTrialAmountVal, 0));
                            }

                            if (higherBoundTrialLapseStatusVal == runYesNoIndicatorNumericType_NoBooleanValue)
                            {
                                trialAmountVal = AsHelper.ToDouble(AsHelper.Round(highBoundTrialAmountVal, 0));
                            }

                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey",
                                (trueVal));
                        }

                        // The narrowing rules mirror the first-year block: bisect when the
                        // relevant side has a single point; otherwise use a slope through its last
                        // two points, falling back to the midpoint on equal results or a value
                        // outside the open bracket. Both sides here target a result of 0.
                        if (fiftyDollarQualaTroleranceVal > QualaTroleranceVal)
                        {
                            if (lastTrialIsLowBoundVal == trueVal)
                            {
                                if (numOfBoundsVal == oneInt)
                                {
                                    trialAmountVal =
                                        AsHelper.ToDouble(
                                            AsHelper.Round((lowBoundTrialAmountVal + highBoundTrialAmountVal)*
                                                0.5, 0));
                                }

                                if (numOfBoundsVal > oneInt)
                                {
                                    lowBoundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                        LowerBoundTrialResultArrayVal,
                                        (numOfBoundsVal - oneInt)));
                                    lowBoundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                        LowerBoundTrialResultArrayVal,
                                        (numOfBoundsVal - twoInt)));
                                    trialAmountVal = nilVal;
                                    if (lowBoundPrevTrialResultAmtVal != lowBoundTrialResultAmtVal)
                                    {
                                        lowBoundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                            LowerBoundTrialAmountArrayVal,
                                            (numOfBoundsVal - twoInt)));
                                        approxTargetAmountVal = (0.0);
                                        trialAmountVal =
                                            AsHelper.ToDouble(AsHelper.Round(
                                                Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,
                                                    approxTargetAmountVal, lowBoundTrialAmountVal,
                                                    lowBoundTrialResultAmtVal, lowBoundPrevTrialAmountVal,
                                                    lowBoundPrevTrialResultAmtVal), 0));
                                    }

                                    if (lowBoundPrevTrialResultAmtVal == lowBoundTrialResultAmtVal ||
                                        trialAmountVal <= lowBoundTrialAmountVal ||
                                        trialAmountVal >= highBoundTrialAmountVal)
                                    {
                                        trialAmountVal =
                                            AsHelper.ToDouble(AsHelper.Round(
                                                (((lowBoundTrialAmountVal + highBoundTrialAmountVal))*
                                                 0.5), 0));
                                    }
                                }
                            }

                            if (lastTrialIsHighBoundVal == trueVal)
                            {
                                if (numOfTrialsVal == oneInt)
                                {
                                    trialAmountVal =
                                        AsHelper.ToDouble(AsHelper.Round(
                                            (((lowBoundTrialAmountVal + highBoundTrialAmountVal))*
                                             0.5), 0));
                                }

                                if (numOfTrialsVal > oneInt)
                                {
                                    highBoundPrevTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                        HigherBoundTrialResultArrayVal,
                                        (numOfTrialsVal - twoInt)));
                                    highBoundTrialResultAmtVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                        HigherBoundTrialResultArrayVal,
                                        (numOfTrialsVal - oneInt)));
                                    trialAmountVal = nilVal;
                                    if (highBoundPrevTrialResultAmtVal != highBoundTrialResultAmtVal)
                                    {
                                        highBoundPrevTrialAmountVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                            HigherBoundTrialAmountArrayVal,
                                            (numOfTrialsVal - twoInt)));
                                        approxTargetAmountVal = (0.0);
                                        trialAmountVal =
                                            AsHelper.ToDouble(AsHelper.Round(
                                                Function_GetTrialAmountByLinearApproximation.Execute(illusCtx,
                                                    approxTargetAmountVal, highBoundTrialAmountVal,
                                                    highBoundTrialResultAmtVal, highBoundPrevTrialAmountVal,
                                                    highBoundPrevTrialResultAmtVal), 0));
                                    }

                                    if (highBoundPrevTrialResultAmtVal == highBoundTrialResultAmtVal ||
                                        trialAmountVal <= lowBoundTrialAmountVal ||
                                        trialAmountVal >= highBoundTrialAmountVal)
                                    {
                                        trialAmountVal =
                                            AsHelper.ToDouble(AsHelper.Round(
                                                (((lowBoundTrialAmountVal + highBoundTrialAmountVal))*
                                                 0.5), 0));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every call, whichever block ran, appends its trial to the history under
            // TrialAmountArrayKey, so the list grows by one per pass. The stored value of null
            // would make Add throw NullReferenceException.
            List<Double?> trialAmountArrayHlpVar = new List<Double?>(AsHelper.ToInt(nilInt));
            trialAmountArrayHlpVar.AddRange(Enumerable.Repeat((Double?) nilVal, AsHelper.ToInt(nilInt)));
            trialAmountArrayHlpVar =
                (List<Double?>) AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");
            trialAmountArrayHlpVar.Add((Double?) trialAmountVal);
            // TrialAmountKey holds the latest trial; the load blocks read it back on their first
            // pass. IterationIndexKey records which pass produced it.
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey",
                (trialAmountVal));
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey",
                (trialAmountArrayHlpVar));
            AsHelper.CollectionSetValue(SolveForDataCollection, "IterationIndexKey",
                (IterationIndex));

            #region Write changes back to process variable map

            // The solve collection is passed through a temporary dictionary, and whatever comes
            // back out is assigned to the ref parameter. That is the only place this method writes
            // oSolveForDataCollection.
            Dictionary<String, Object> rename = new Dictionary<String, Object>();
            AsHelper.CollectionSetValue(rename, "RenameKey", (SolveForDataCollection));
            oSolveForDataCollection = (Dictionary<String, Object>) AsHelper.ItemAtIndex(rename, "RenameKey");

            #endregion

            #endregion

            // The caller receives InputArraysCollection, which now holds the staged amounts for
            // the blocks that write them. The load blocks return it without changes from this
            // pass.
            return InputArraysCollection;
        }
    }
}
