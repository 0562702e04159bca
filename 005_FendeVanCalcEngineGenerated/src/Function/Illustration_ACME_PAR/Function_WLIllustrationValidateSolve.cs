/*
 * Checks a solved coverage amount against its limits and raises validation messages through
 * Function_ULIllustrationTriggerValidation. It reads the minimum and maximum coverage from the
 * solve data, and the solved amount, the specified premium and a frequency-dependent scheduled
 * premium from the premium data. It raises N08 when the solved coverage lies outside a limit on
 * the wrong side of the premium. When an ADB or GIB segment adjustment is flagged, it walks the
 * adjustable segment GUIDs and raises N32 or N33 by product code. Each trigger call takes and
 * returns PremiumsDataCollection, so each one sees the result of the previous call, and the final
 * collection is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;

using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationValidateSolve
    {
        //FendeVan functions use built-in variables that typically start with As (example:  AsHelper)
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// SolveForDataCollection supplies the coverage limits and adjustment flags,
        /// SegmentsDataCollection the per-segment values, and PremiumsDataCollection the premium
        /// inputs. The return value is PremiumsDataCollection as updated by whichever triggers
        /// fired.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> SolveForDataCollection, System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection, System.Collections.Generic.Dictionary<string, object> PremiumsDataCollection)
        {
            #region 'local'Constants
            Double NullableDouble = AsHelper.ToDouble(999999999999);
            int LowLimit = AsHelper.ToInt(1);
            Double One = AsHelper.ToDouble(1);
            Double Zero = AsHelper.ToDouble(0);
            int IntZero = AsHelper.ToInt(0);
            int IntNegativeOne = AsHelper.ToInt(-1);
            Double NegativeOne = AsHelper.ToDouble(-1);
            String VarChecked = System.Convert.ToString("CHECKED");
            String VarUnChecked = System.Convert.ToString("UNCHECKED");
            bool BoolTrue = AsHelper.ToBool(true);
            bool BoolFalse = AsHelper.ToBool(false);
            String StringReset = System.Convert.ToString("01");
            String StringoffSet = System.Convert.ToString("00");
            int IntReset = AsHelper.ToInt(1);
            int IntoffSet = AsHelper.ToInt(0);
            String NullableString = System.Convert.ToString("NA");
            Double NullableDoubleCustom = AsHelper.ToDouble(3.141592);
            int NullableIntegerCustom = AsHelper.ToInt(2);
            String PartialPremiumWaiverForPayor = System.Convert.ToString("01");
            String PartialPremiumWaiver = System.Convert.ToString("02");
            // BasedOnPaymentMode "01" and PayorCode "12" are the two PremiumFrequencyKey values
            // that choose which premium array supplies the scheduled premium.
            String BasedOnPaymentMode = System.Convert.ToString("01");
            String DefaultPremiumMode = System.Convert.ToString("03");
            String Customer = System.Convert.ToString("01");
            String PayorCode = System.Convert.ToString("12");
            String AllOptions = System.Convert.ToString("99");
            String T10 = System.Convert.ToString("T10");
            String T10RPB = System.Convert.ToString("T10RPB");
            String T15 = System.Convert.ToString("T15");
            String T20 = System.Convert.ToString("T20");
            String T30 = System.Convert.ToString("T30");
            String Original = System.Convert.ToString("01");
            String Increase = System.Convert.ToString("02");
            String Decrease = System.Convert.ToString("03");
            String Minfirst = System.Convert.ToString("01");
            String Greaterpremium = System.Convert.ToString("03");
            String Lesserpremium = System.Convert.ToString("02");
            String Faceamt = System.Convert.ToString("04");
            String Default = System.Convert.ToString("00");
            int CoverageAgeReferenceAgeKeyCoverageBirthday = AsHelper.ToInt(100);
            int RuleAgeKeyInsuredALB = AsHelper.ToInt(85);
            int CoverageAgeReferenceAgeKeyContractDate = AsHelper.ToInt(70);
            int CoverageAgeReferenceAgeKeyContractAnniversary = AsHelper.ToInt(70);
            int MortalityMethodKeyBlendedTable = AsHelper.ToInt(20);
            int CompoundFrequencyKeyOnceAYear = AsHelper.ToInt(55);
            int SolveTargetSegAmtKeyFaceAmt = AsHelper.ToInt(10);
            int RuleAgeKeyInsured = AsHelper.ToInt(60);
            int RuleAgeKeyCoverage = AsHelper.ToInt(60);
            int CoverageAgeReferenceAgeKeyColaRisedate = AsHelper.ToInt(70);
            int RuleAgeKeyLead = AsHelper.ToInt(70);
            int SolveCompulsionKeyActuaryPolicyValue = AsHelper.ToInt(25);
            int CreditingRateTypeKeyCurrentInitial = AsHelper.ToInt(17);
            int CreditingRateTypeKeyCurrentMonthly = AsHelper.ToInt(18);
            int CreditingRateTypeKeyCurrentYearly = AsHelper.ToInt(16);
            int RuleAgeKeyNone = AsHelper.ToInt(0);
            Double ColaPercentage = AsHelper.ToDouble(1.035);
            int DeathBenefitOptionKeyTypeCov2 = AsHelper.ToInt(8);
            Double InterestRate = AsHelper.ToDouble(0.09);
            String theCoverageBasisKeyMaleLvl77MinusAgeKeyLastBirthday = System.Convert.ToString("37");
            String theCoverageBasisKeyMaleTaft2020ClubMortalityRaw = System.Convert.ToString("01");
            String thePremiumPayingPeriodKeyTo120 = System.Convert.ToString("35");
            String thePremiumPayingPeriodKeyTo99 = System.Convert.ToString("20");
            String theTermDurationKeyTerm100VAdRatings = System.Convert.ToString("07");
            String premiumGrossUpPercentOn = System.Convert.ToString("00");
            String premiumGrossUpStandardFederal = System.Convert.ToString("01");
            String premiumGrossUpStandardState = System.Convert.ToString("02");
            String solveForSeverityTest = System.Convert.ToString("00");
            String solveForSeverityDefinitiveAdd = System.Convert.ToString("01");
            String solveForSeverityDefinitiveChange = System.Convert.ToString("02");
            String theSolveForTypeKeyNone = System.Convert.ToString("00");
            String theSolveForTypeKeyTestCoverageLife = System.Convert.ToString("04");
            String theSolveForTypeKeyGIB = System.Convert.ToString("71");
            String statusCancel = System.Convert.ToString("34");
            String validResult = System.Convert.ToString("01");
            String validResultOneSmallThanMin = System.Convert.ToString("02");
            String validResultOneLargeThanMax = System.Convert.ToString("03");
            String invalidErrorMessage = System.Convert.ToString("04");
            String invalidErrorMessageNotSubstandard = System.Convert.ToString("04");
            String processModeMono = System.Convert.ToString("22");
            // processModeStatusCreation "34" and processModeFinalize "75" are compared below
            // against segment product codes, not against any process mode.
            String processModeStatusCreation = System.Convert.ToString("34");
            String processModeFinalize = System.Convert.ToString("75");
            String processModeCommunication = System.Convert.ToString("76");
            String processModeEnd = System.Convert.ToString("77");
            String processModeIllustrationFlow = System.Convert.ToString("78");
            String rateTypeCU = System.Convert.ToString("08");
            String rateTypeCR = System.Convert.ToString("80");
            String actuaryTypeCode = System.Convert.ToString("71");
            Double CreditingRateTypeDivCurrent = AsHelper.ToDouble(100);
            String minimumPremiumCheckIndicatorToleranceLevel = System.Convert.ToString("01");
            String minimumPremiumCheckIndicatorPlusOneLessThanMinimum = System.Convert.ToString("02");
            String minimumPremiumCheckIndicatorPlusFiveGreaterThanMinimum = System.Convert.ToString("03");
            String scheduledPremiumValidationCheckTypeFinalResult = System.Convert.ToString("01");
            String scheduledPremiumValidationCheckTypeFinalYearSolve = System.Convert.ToString("02");
            String scheduledPremiumValidationCheckTypeNoVarReportAssessment = System.Convert.ToString("03");
            String scheduledPremiumValidationCheckTypeNoVarReportKickout = System.Convert.ToString("04");
            String scheduledPremiumValidationCheckTypeNoVarReportPopulate = System.Convert.ToString("05");
            String assgnTypPrimary = System.Convert.ToString("52");
            String assgnTypContingent = System.Convert.ToString("53");
            String assgnSpecPrimaryContingent = System.Convert.ToString("520");
            String assgnSpecSecondaryContingent = System.Convert.ToString("530");
            String unisexLifeRateRateB = System.Convert.ToString("161");
            String unisexLifeRateRateE = System.Convert.ToString("162");
            String unisexLifeRateRateN = System.Convert.ToString("163");
            String unisexLifeRateRateXn = System.Convert.ToString("164");
            String unisexLifeGIBRate = System.Convert.ToString("1618");
            String SolveApplyKeyCap = System.Convert.ToString("06");
            String SolveApplyKeyTopOrTot = System.Convert.ToString("07");
            String SolveApplyKeyProj = System.Convert.ToString("08");
            String SolveApplyKeyAltProj = System.Convert.ToString("09");
            #endregion 'local'Constants

            // Either limit test below sets this single flag, so N08 is raised at most once even
            // when both tests pass.
            Boolean ValidationCheck = BoolFalse;
            Double optiondata_MinCovAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,"MinCovAmtKey"));
            Double optiondata_MaxCovAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection,"MaxCovAmtKey"));
            Double segmentData_SolvedCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection,"SolvedCoverageAmountKey"));
            // The value read from SpecifiedPremiumKey is the premium threshold used in both limit
            // tests.
            Double premiumdata_MinPrem = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection,"SpecifiedPremiumKey"));
            String TheScheduledPremiumFrequencyKey;
            TheScheduledPremiumFrequencyKey = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection,"PremiumFrequencyKey"));
            // This stays 0 for any frequency key other than "01" or "12". With 0, the
            // below-minimum test can fire only for a specified premium of zero or less, and the
            // above-maximum test only for one of zero or more.
            double TheScheduledPremiumAmount = 0;
            if (TheScheduledPremiumFrequencyKey == BasedOnPaymentMode)
            {
                // The empty list is replaced by the stored value. The explicit cast throws
                // InvalidCastException if TotalPremiumArrayKey holds anything other than a
                // List<double?>, and only element 0 is used.
                List<double?> TheScheduledPremiumKeyAmountArray = new List<double?>(AsHelper.ToInt(0));
                TheScheduledPremiumKeyAmountArray.AddRange(Enumerable.Repeat(new double?(0),AsHelper.ToInt(0)));
                TheScheduledPremiumKeyAmountArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
                TheScheduledPremiumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(TheScheduledPremiumKeyAmountArray, 0));
            }
            if (TheScheduledPremiumFrequencyKey == PayorCode)
            {
                // This is the same pattern as the "01" branch, but it reads element 0 of
                // MonthlyTotalPremiumArrayKey instead.
                List<double?> TheMonthlyScheduledPremiumKeyAmountArray = new List<double?>(AsHelper.ToInt(0));
                TheMonthlyScheduledPremiumKeyAmountArray.AddRange(Enumerable.Repeat(new double?(0),AsHelper.ToInt(0)));
                TheMonthlyScheduledPremiumKeyAmountArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
                TheScheduledPremiumAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(TheMonthlyScheduledPremiumKeyAmountArray, 0));
            }
            // This fires when coverage is below the minimum while paying at least the specified
            // premium, with at most one comparison allowed to be non-strict. For example, min
            // 50000, solved 50000, scheduled 120 and specified 100 fail the first clause but pass
            // the second. The same values with scheduled 100 pass neither.
            if ((segmentData_SolvedCoverageAmount < optiondata_MinCovAmt && TheScheduledPremiumAmount >= premiumdata_MinPrem) || (segmentData_SolvedCoverageAmount <= optiondata_MinCovAmt && TheScheduledPremiumAmount > premiumdata_MinPrem))
            {
                ValidationCheck = BoolTrue;
            }
            // This mirrors the test above for coverage over the maximum while paying at most the
            // specified premium. For example, max 1000000, solved 1000000, scheduled 80 and
            // specified 100 pass the second clause.
            if ((segmentData_SolvedCoverageAmount > optiondata_MaxCovAmt && TheScheduledPremiumAmount <= premiumdata_MinPrem) || (segmentData_SolvedCoverageAmount >= optiondata_MaxCovAmt && TheScheduledPremiumAmount < premiumdata_MinPrem))
            {
                ValidationCheck = BoolTrue;
            }
            String scheduledPremiumValidationCheckType;
            if (ValidationCheck == BoolTrue)
            {
                // The returned collection replaces PremiumsDataCollection, so the later N32 and
                // N33 calls work on the output of this call.
                scheduledPremiumValidationCheckType = System.Convert.ToString("N08");
                PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, PremiumsDataCollection,  scheduledPremiumValidationCheckType);
            }
            bool isAdbSegmentAmountAdjusted;
            // Segment checks run only when at least one of these two flags converts to true.
            isAdbSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,"ADBSegmentAmountAdjustedKey"));
            bool isGibSegmentAmountAdjusted;
            isGibSegmentAmountAdjusted = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection,"GIBSegmentAmountAdjustedKey"));
            if (isAdbSegmentAmountAdjusted == BoolTrue || isGibSegmentAmountAdjusted == BoolTrue)
            {
                List<string> monthlyAdjustableSegmentGuids = new List<string>(AsHelper.ToInt(0));
                monthlyAdjustableSegmentGuids.AddRange(Enumerable.Repeat(System.Convert.ToString(""),AsHelper.ToInt(0)));
                // The cast throws InvalidCastException when the stored value is not a
                // List<string>; if it is null, Count on the next line throws
                // NullReferenceException.
                monthlyAdjustableSegmentGuids = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "AdjustableSegmentsGUIDArrayKey");
                Int32 numberOfMonthlyAdjustableSegments = monthlyAdjustableSegmentGuids.Count;
                int monthlyAdjustableSegmentIndex;
                for (monthlyAdjustableSegmentIndex = 0; monthlyAdjustableSegmentIndex < numberOfMonthlyAdjustableSegments; monthlyAdjustableSegmentIndex++)
                {
                    int segIndex = monthlyAdjustableSegmentIndex;
                    string monthlyAdjustableSegmentGuid = System.Convert.ToString(AsHelper.ItemAtIndex(monthlyAdjustableSegmentGuids, segIndex));
                    // Per-segment values are stored flat in SegmentsDataCollection under a fixed
                    // prefix followed by the segment's GUID text, for example SegmentAmount_ plus
                    // the GUID.
                    string segmentDataProdCode = "SegmentProductCode_" + monthlyAdjustableSegmentGuid;
                    string monthlyAdjustableSegmentProductCode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, segmentDataProdCode));
                    string segmentDataAmount = "SegmentAmount_" + monthlyAdjustableSegmentGuid;
                    double monthlyAdjustableSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, segmentDataAmount));
                    string segmentDataOriginalAmount = "OriginalSegmentAmount_" + monthlyAdjustableSegmentGuid;
                    double monthlyAdjustableSegmentOriginalAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, segmentDataOriginalAmount));
                    // A product code of "34" raises N32 only when the current and original amounts
                    // differ, and they are compared with exact double inequality.
                    if (monthlyAdjustableSegmentProductCode == processModeStatusCreation)
                    {
                        if (monthlyAdjustableSegmentAmount != monthlyAdjustableSegmentOriginalAmount)
                        {
                            scheduledPremiumValidationCheckType = System.Convert.ToString("N32");
                            PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, PremiumsDataCollection, scheduledPremiumValidationCheckType);
                        }
                    }
                    // A product code of "75" raises N33 on every pass, once per such segment, so a
                    // GUID listed twice raises it twice.
                    if (monthlyAdjustableSegmentProductCode == processModeFinalize)
                    {
                        scheduledPremiumValidationCheckType = System.Convert.ToString("N33");
                        PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, PremiumsDataCollection, scheduledPremiumValidationCheckType);
                    }
                }
            }

            // This is the collection left by the last trigger call, or the input collection
            // unchanged when no rule fired.
            return PremiumsDataCollection;
        }
    }
}
