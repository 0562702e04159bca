/*
 * Produces the next trial value for an iterative solve and spreads it over the yearly withdrawal
 * or loan schedule that the next projection pass reads. Execute reads the trigger arrays and the
 * bound trials and results stored in SolveForDataCollection. The distribution code and the anchor
 * basis indicator pick the step: a product-based first guess, a secant or false-position step on
 * recorded results, a bisection of the bracket, or, for anchor basis 0 withdrawals, a search over
 * the last kept withdrawal year. Convergence is signalled through ExitSolveForLoopKey without
 * returning early, so a trial is stored under TrialAmountKey and appended to TrialAmountArrayKey
 * on every path. Iteration 0 must run first, because it stores the withdrawal window that later
 * iterations read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
/// <summary>
/// Holds no state of its own apart from the shared AsHelper instance; every input and output passes
/// through the dictionaries given to Execute.
/// </summary>
public static class Function_WLIllustrationGetTrialWDLoanAmount
{
    /// <summary>
    /// IterationIndex is only tested for 0. The three dictionaries are read and written in place
    /// and also returned. Keys are matched by exact string, and list values are cast directly, so
    /// each stored list must have exactly the List&lt;int?&gt;, List&lt;double?&gt; or
    /// List&lt;string&gt; type it is cast to below.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int IterationIndex, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection)
    {
        // Named values for the comparisons and arithmetic below; the string codes are compared
        // with ==, so a stored code must equal one of them character for character.
        var FLOAT_MAX = AsHelper.ToDouble(999999999999);
        var InterativeSearchMode_BinarySearch = AsHelper.ToInt(1);
        var One = AsHelper.ToDouble(1);
        var Zero = AsHelper.ToDouble(0);
        var Zero_INT = AsHelper.ToInt(0);
        var NoRequest_INT = AsHelper.ToInt(-1);
        var NoRequest = AsHelper.ToDouble(-1);
        var BTPSF_WDLoanTrigger_Checked = System.Convert.ToString("CHECKED");
        var BTPSF_WDLoanTrigger_Unchecked = System.Convert.ToString("UNCHECKED");
        var True = AsHelper.ToBool(true);
        var False = AsHelper.ToBool(false);
        var UNTRMNTRR1 = System.Convert.ToString("01");
        var EMPTY = System.Convert.ToString("00");
        var ONE = AsHelper.ToInt(1);
        var ZERO = AsHelper.ToInt(0);
        var NA = System.Convert.ToString("NA");
        var PIE = AsHelper.ToDouble(3.141592);
        var TWO = AsHelper.ToInt(2);
        var DfltWDShortLived = System.Convert.ToString("01");
        var DfltWDPreferred = System.Convert.ToString("02");
        var ShortLived_NoData = System.Convert.ToString("01");
        var LifetimePreferred_NoData = System.Convert.ToString("03");
        var TransType_CashClaim = System.Convert.ToString("01");
        var TransType_Withdrawal = System.Convert.ToString("12");
        var TransType_Other = System.Convert.ToString("99");
        var T10 = System.Convert.ToString("T10");
        var T10RPB = System.Convert.ToString("T10RPB");
        var T15 = System.Convert.ToString("T15");
        var T20 = System.Convert.ToString("T20");
        var T30 = System.Convert.ToString("T30");
        var NoWithdrawalReqd = System.Convert.ToString("01");
        var WithdrawalBlockOut = System.Convert.ToString("02");
        var WithdrawalRequested = System.Convert.ToString("03");
        var UnknownWithdrawalStatus = System.Convert.ToString("01");
        var LactUninitiatedNoRfp = System.Convert.ToString("03");
        var LactUninitiatedWithRfp = System.Convert.ToString("02");
        var LactInitiated = System.Convert.ToString("04");
        var NoLactActivity = System.Convert.ToString("00");
        var minAgeAllowed_0yo = AsHelper.ToInt(100);
        var minAgeAllowed_10yo = AsHelper.ToInt(85);
        var minAgeAllowed_15yo = AsHelper.ToInt(70);
        var minAgeAllowed_20yo = AsHelper.ToInt(70);
        var minAgeAllowed_25yo = AsHelper.ToInt(20);
        var minAgeAllowed_30yo = AsHelper.ToInt(55);
        var minAgeAllowed_40yo = AsHelper.ToInt(10);
        var minAgeAllowed_50yo = AsHelper.ToInt(60);
        var minAgeAllowed_60yo = AsHelper.ToInt(60);
        var minAgeAllowed_70yo = AsHelper.ToInt(70);
        var minAgeAllowed_80yo = AsHelper.ToInt(70);
        var minAgeAllowed_90yo = AsHelper.ToInt(25);
        var minAgeAllowed_100yo = AsHelper.ToInt(17);
        var minAgeAllowed_103yo = AsHelper.ToInt(18);
        var minAgeAllowed_105yo = AsHelper.ToInt(16);
        var minAgeAllowed_107yo = AsHelper.ToInt(0);
        var flLoanInterestRateMinDefault = AsHelper.ToDouble(1.035);
        var flLoanInterestRateMaxDefault = AsHelper.ToInt(8);
        var Solve_SurrChargesForNetCV_FLVR_Default = AsHelper.ToDouble(0.09);
        var ProdShortName_WDPaySys_SLDI_ESP_SP_20 = System.Convert.ToString("37");
        var WDPaySysType = System.Convert.ToString("01");
        var PolicyLineTransType_FinanceChargeLoansAmortizeArrear = System.Convert.ToString("35");
        var PolicyLineTransType_FinanceChargeAPLAmortizeArrear = System.Convert.ToString("20");
        var PolicyLineTransType_FinanceChargeAPLAmortizePrepaid = System.Convert.ToString("07");
        var AnchorAmountLessThanCV = System.Convert.ToString("00");
        var AnchorAmountGreaterThanCV = System.Convert.ToString("01");
        var AnchorAmountEqualsCVTrue = System.Convert.ToString("02");
        var AnchorAmountEqualsCVFalse = System.Convert.ToString("00");
        var SolveMode_Initial = System.Convert.ToString("01");
        var SolveMode_Bisect = System.Convert.ToString("02");
        var SolveMode_None = System.Convert.ToString("00");
        var SolveMode_Final = System.Convert.ToString("04");
        var CRVM_Type_Solve = System.Convert.ToString("71");
        var BTPSF_SolveNoMECOverridden = System.Convert.ToString("34");
        var SearchParam_InterestRateStaticValue = System.Convert.ToString("01");
        var SearchParam_InterestRateAPPInterestRatePlusOne = System.Convert.ToString("02");
        var SearchParam_SELDEVEX_TargetWDLoanAmount = System.Convert.ToString("03");
        var SearchParam_QualaTroleranceValueFactorByTen = System.Convert.ToString("04");
        var NoWDTaxExcess = System.Convert.ToString("04");
        var NoWDTaxExcess_SameAmt = System.Convert.ToString("22");
        var BTPSF_BccWDNoMECOverridden = System.Convert.ToString("34");
        var BTPSF_IgnoreTriggerArrayInputWithdrawalReqd = System.Convert.ToString("75");
        var BTPSF_IgnoreTriggerArrayInputWithdrawalReqd_PlusCashClaimApp_Forward = System.Convert.ToString("76");
        var BTPSF_DCAllocationEstimating_BTInformationalEstimate = System.Convert.ToString("77");
        var BTPSF_DCwPriorYearEstimatingUsingDefUt_BTInformationalEstimate = System.Convert.ToString("78");
        var BTPSF_KnockoutATI_ByDefToApplyWD = System.Convert.ToString("08");
        var BTPSF_LactationNonZeroDisturbance = System.Convert.ToString("80");
        var CRVM_Type_WD = System.Convert.ToString("71");
        var Percent = AsHelper.ToDouble(100);
        var DivOptionTest_NoneElected = System.Convert.ToString("01");
        var DefaultDivOption = System.Convert.ToString("02");
        var AnyOther = System.Convert.ToString("03");
        var OnePaidUp = System.Convert.ToString("01");
        var PUPlusOneYrTerm = System.Convert.ToString("02");
        var FivePaidUp = System.Convert.ToString("03");
        var FivePaidUpOptional = System.Convert.ToString("04");
        var TenPaidUp = System.Convert.ToString("05");
        var WhenPUAgtThirtyPct = System.Convert.ToString("52");
        var WhenATIltPUA = System.Convert.ToString("53");
        var WhenPUAgeNegativeOne = System.Convert.ToString("520");
        var WhenATIzero = System.Convert.ToString("530");
        var WhenYrsDAEgtHund = System.Convert.ToString("161");
        var WhenYrsDAElteMaxTradIncreDurApplRpv = System.Convert.ToString("162");
        var WhenYrsDAElteMaxTradIncreDurApplRpvTimesFO = System.Convert.ToString("163");
        var WhenYrsDaeGrtZero = System.Convert.ToString("164");
        var WhenPUAisGtPostWDPUA = System.Convert.ToString("1618");
        var AlwaysOff = System.Convert.ToString("06");
        var AlwaysOff2 = System.Convert.ToString("07");
        var IndividCLLDivOptOffRevertToPowOptOrNonForf = System.Convert.ToString("08");
        var IndividCLLDivOptOffRevertToOneYearTerm = System.Convert.ToString("09");

        // Stays 0 on any path that assigns nothing: the three exit codes, loans on anchor basis 0,
        // or an upper bound with no lower bound. That 0 is still recorded as the trial at the end.
        var loanAmountStep = 0d;
        // Selects the branch below; it is matched as a string code.
        var distributionTypeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "DistributionTypeKey"));
        // 1 selects the amount search and 0 the year search; any other value matches no branch and
        // leaves the trial at 0.
        var anchorBasisIndicatorKey = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "AnchorBasisIndicatorKey"));
        // The empty list built here is replaced straight away by the stored one. A stored value of
        // another type throws InvalidCastException.
        var withdrawalsTriggerArray = new List<int?>(AsHelper.ToInt(0));
        withdrawalsTriggerArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(0)));
        withdrawalsTriggerArray = (List<int?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "WithdrawalsTriggerArrayKey");
        var loansTriggerArray = new List<int?>(AsHelper.ToInt(0));
        loansTriggerArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(0)));
        loansTriggerArray = (List<int?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "LoansTriggerArrayKey");
        // Number of illustrated years; each year loop below runs 0..PINyear-1 and turns a found
        // index into a 1-based year by adding one.
        var PINyear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToIllustrateKey"));

        // Setting the exit flag does not return. For these codes no later branch matches, so the
        // trial stays 0 and is still appended.
        if (distributionTypeKey == NA || distributionTypeKey == WhenPUAgtThirtyPct || distributionTypeKey == WhenATIltPUA)
        {
            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", True);
        }
        // Anchor basis 1: the trial is a level amount per triggered year, found by a root search
        // on the recorded results of earlier trials. The number of lower and higher bound trials
        // recorded so far selects the step.
        if ((distributionTypeKey == WhenPUAgeNegativeOne || distributionTypeKey == WhenATIzero) && anchorBasisIndicatorKey == ONE)
        {
            // These arrays hold trial amounts recorded below and above the root; only their last
            // entries and their sizes are used.
            var lowerBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
            lowerBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
            lowerBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
            var lowerBoundTrialAmountArray_Size = lowerBoundTrialAmountArray.Count;
            var higherBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
            higherBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
            higherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
            var highterBoundTrialAmountArray_Size = higherBoundTrialAmountArray.Count;
            // Minimum spacing between trials. It is the convergence width of the bracket and also
            // the nudge applied when a new trial would repeat the last lower trial.
            var QualaTrolerance = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));
            // No trials recorded yet, so the start is a fixed per-product amount.
            if (lowerBoundTrialAmountArray_Size == 0)
            {
                // IPolicyTool is resolved from the Ninject kernel each time this branch runs;
                // unlike AsHelper, it is not cached.
                var productName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Tools.Interface.IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
                string strCSV_Name, strMortality_Name, actuarialTableName, strNCPI_Name, strNCPI_Blended_Name, strNPRate_Name, strJointRating_Name, strSingleRating_Name, strCSV_RPU_Name, strCSV_NSP_Name, strCSV_RF_Name;
                // All numbers start at 0, so a product name that matches neither branch gives a
                // first trial of 0. Only the MCC values are read after the branches.
                double mortMultPct = 0d, mortMultPctReduced = 0d, MCC_Loan = 0d, MCC_Withdrawal = 0d, MCC_Loan_Max = 0d, MCC_Withdrawal_Max = 0d, SurrChargesForNetCV_FLVR = 0d, SurrChargesForNetCV_FLVR_Max = 0d;
                int nsp_startingAge = 0;
                if (productName == "SELDEVEX_SSPPL")
                {
                    strCSV_Name = System.Convert.ToString("SELDEVEX_SSPPL_CV");
                    strMortality_Name = System.Convert.ToString("SELDEVEX_SSPPL_MORT_RATE");
                    actuarialTableName = System.Convert.ToString("SSPPL");
                    strNCPI_Name = System.Convert.ToString("SELDEVEX_SSPPL_NCPI_RATE");
                    strNCPI_Blended_Name = System.Convert.ToString("SELDEVEX_WL_NCPI_BLENDED");
                    strNPRate_Name = System.Convert.ToString("SELDEVEX_SSPPL_NPR_RATE");
                    strJointRating_Name = System.Convert.ToString("SELDEVEX_SSPPL_JOINT_RATING");
                    strSingleRating_Name = System.Convert.ToString("SELDEVEX_SSPPL_SINGLE_RATING");
                    strCSV_RPU_Name = System.Convert.ToString("SELDEVEX_SSPPL_RPU");
                    // This product sets no MCC values, so its first trial stays 0 for both
                    // distribution codes.
                    SurrChargesForNetCV_FLVR = AsHelper.ToDouble(0.065);
                    nsp_startingAge = AsHelper.ToInt(4);
                }
                else if (productName == "SELDEVEX_PAR")
                {
                    strCSV_Name = System.Convert.ToString("SELDEVEX_PAR_GCSV");
                    strMortality_Name = System.Convert.ToString("SELDEVEX_PAR_MORT");
                    actuarialTableName = System.Convert.ToString("SPAR");
                    strNCPI_Name = System.Convert.ToString("SELDEVEX_PAR_NCPI");
                    strNCPI_Blended_Name = System.Convert.ToString("SELDEVEX_WL_NCPI_BLENDED");
                    strNPRate_Name = System.Convert.ToString("SELDEVEX_SSPPL_NPR_RATE");
                    strJointRating_Name = System.Convert.ToString("SELDEVEX_PAR_JOINT_RATING");
                    strSingleRating_Name = System.Convert.ToString("SELDEVEX_PAR_SINGLE_RATING");
                    strCSV_NSP_Name = System.Convert.ToString("SELDEVEX_PAR_RPU_NSP");
                    strCSV_RF_Name = System.Convert.ToString("SELDEVEX_PAR_RPU_RF");
                    mortMultPct = AsHelper.ToDouble(0.035);
                    mortMultPctReduced = AsHelper.ToDouble(0.0225);
                    SurrChargesForNetCV_FLVR = AsHelper.ToDouble(0.025);
                    // For this product both codes start at 250.
                    MCC_Loan = AsHelper.ToDouble(250);
                    MCC_Withdrawal = AsHelper.ToDouble(250);
                    MCC_Loan_Max = AsHelper.ToDouble(1000);
                    MCC_Withdrawal_Max = AsHelper.ToDouble(1000);
                    nsp_startingAge = AsHelper.ToInt(0);
                    SurrChargesForNetCV_FLVR_Max = AsHelper.ToDouble(0.1);
                }
                // The withdrawal code takes the withdrawal amount and the loan code takes the loan
                // amount.
                var anchorPaidUp = Zero;
                if (distributionTypeKey == WhenPUAgeNegativeOne)
                {
                    anchorPaidUp = MCC_Withdrawal;
                }
                if (distributionTypeKey == WhenATIzero)
                {
                    anchorPaidUp = MCC_Loan;
                }
                loanAmountStep = AsHelper.ToDouble(AsHelper.Round(anchorPaidUp, 0));
            }
            // Lower trials exist but no higher one, so there is no bracket yet and the step
            // extrapolates from the lower trials alone.
            if (lowerBoundTrialAmountArray_Size > 0 && highterBoundTrialAmountArray_Size == 0)
            {
                // With a single trial there is no second point for a slope, so the step is a
                // direct correction from that trial's result.
                if (lowerBoundTrialAmountArray_Size == 1)
                {
                    var lowerBoundTrialAmount = 0d;
                    if (distributionTypeKey == WhenPUAgeNegativeOne)
                    {
                        // Count of triggered withdrawal years. LINQ Sum over int? skips nulls and
                        // returns 0, not null, for an empty list, so .Value does not throw. A sum
                        // of 0 turns the double division below into an infinity or NaN.
                        var sumWithdrawalsTrigger = withdrawalsTriggerArray.Sum().Value;
                        var lowerBoundTrialResultArray = new List<double?>(AsHelper.ToInt(0));
                        lowerBoundTrialResultArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
                        lowerBoundTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
                        // The result array is indexed with the amount array's size, so it must
                        // hold one result per recorded lower trial.
                        var error = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialResultArray, lowerBoundTrialAmountArray_Size - 1));  // excess/deficit
                        // Spreads the negated result evenly over the triggered years: a result of
                        // -1000 over 10 triggered years gives +100 per year.
                        var error_div_WDTotal = -error / sumWithdrawalsTrigger;
                        lowerBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialAmountArray, lowerBoundTrialAmountArray_Size - 1));
                        // For example, a last trial of 250 plus 100 gives 350.
                        loanAmountStep = AsHelper.ToDouble(AsHelper.Round(lowerBoundTrialAmount + error_div_WDTotal, 0));
                    }
                    // Loans: take the final year's maximum loan balance and discount it back to
                    // the latest loan year. The trial is the level yearly amount that accumulates
                    // to that value at the loan rate over the number of triggered years.
                    if (distributionTypeKey == WhenATIzero)
                    {
                        var sumLoansTrigger = loansTriggerArray.Sum().Value;
                        var lastYearOfLoanInd = Zero_INT;
                        // Scans backward from the final year. lastYearOfLoanInd becomes the
                        // 1-based latest year whose trigger is 1, or stays 0 when no year is
                        // triggered.
                        for (var i = Zero_INT; i < PINyear; i++)
                        {
                            var yr = i;
                            var pIndx = PINyear - yr - ONE;
                            var loansTrigVal = AsHelper.ToInt(AsHelper.ItemAtIndex(loansTriggerArray, pIndx));
                            if (loansTrigVal == ONE)
                            {
                                lastYearOfLoanInd = pIndx + ONE;
                                // The condition always holds, so this is a plain break at the
                                // first match from the end.
                                if (True == True)
                                    break;
                            }

                        }
                        // Years from the latest loan year to the end of the illustration; for
                        // example, PINyear 10 and last loan year 5 give 5.
                        var powerOfTerm = PINyear - lastYearOfLoanInd;
                        var loanInterestRateArray = new List<double?>(AsHelper.ToInt(0));
                        loanInterestRateArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
                        loanInterestRateArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "LoanInterestRateArrayKey");
                        // The first year's loan rate is used for all the discounting here.
                        var ploaninterestratefactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(loanInterestRateArray, 0));
                        var preset_PVFactor = AsHelper.Pow(One + ploaninterestratefactor, -powerOfTerm);
                        var loanpresentvalfactor = One;
                        // At a rate of 0 the factor stays 1, and the formula, whose denominator
                        // would be 0, is skipped.
                        if (ploaninterestratefactor != Zero)
                        {
                            // r / ((1 + r)^n - 1) with n triggered years; for example, r 0.05 and
                            // n 5 give 0.05 / 0.27628 ≈ 0.18097.
                            loanpresentvalfactor = ploaninterestratefactor / (AsHelper.Pow(One + ploaninterestratefactor, sumLoansTrigger) - One);
                        }
                        var maxLoanBalanceArray = new List<double?>(AsHelper.ToInt(0));
                        maxLoanBalanceArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
                        maxLoanBalanceArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "MaxLoanBalanceArrayKey");
                        // Maximum loan balance in the final illustrated year, converted to int
                        // before use.
                        var yr10MaxLoanBal = AsHelper.ToInt(AsHelper.ItemAtIndex(maxLoanBalanceArray, PINyear - ONE));
                        // For example, a balance of 100000, a discount of 1.05^-5 ≈ 0.78353 and a
                        // factor of 0.18097 give about 14179.8, rounded to 14180.
                        var trialAmountRoot = yr10MaxLoanBal * preset_PVFactor * loanpresentvalfactor;
                        loanAmountStep = AsHelper.ToDouble(AsHelper.Round(trialAmountRoot, 0));
                    }
                    // A trial equal to the last lower trial would repeat a known result, so it is
                    // raised by the tolerance. On the loan path lowerBoundTrialAmount stays 0, so
                    // only a computed 0 is raised there.
                    if (loanAmountStep == lowerBoundTrialAmount)
                    {
                        loanAmountStep = lowerBoundTrialAmount + QualaTrolerance;
                    }

                }
                // Two or more lower trials: a secant step through the last two points (x0, f0) and
                // (x1, f1), x1 - f1·(x1 - x0) / (f1 - f0).
                if (lowerBoundTrialAmountArray_Size > 1)
                {
                    var lowerBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialAmountArray, lowerBoundTrialAmountArray_Size - 1));
                    var lowerBoundTrialResultArray = new List<double?>(AsHelper.ToInt(0));
                    lowerBoundTrialResultArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
                    lowerBoundTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
                    var lowerBoundRootValue = lowerBoundTrialAmount;
                    var lowerBound = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialAmountArray, lowerBoundTrialAmountArray_Size - 2));
                    var lowerBoundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialResultArray, lowerBoundTrialAmountArray_Size - 1));
                    var lowerBoundValue_remove = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialResultArray, lowerBoundTrialAmountArray_Size - 2));
                    // Equal results would divide by zero, so the formula is skipped and the step
                    // keeps its starting value of 0.
                    if (lowerBoundValue != lowerBoundValue_remove)
                    {
                        // For example, x0 250, f0 -500, x1 350 and f1 -200 give 350 + 20000/300 ≈
                        // 416.67, rounded to 417.
                        loanAmountStep = AsHelper.ToDouble(AsHelper.Round(lowerBoundRootValue - (lowerBoundValue * (lowerBoundRootValue - lowerBound)) / (lowerBoundValue - lowerBoundValue_remove), 0));
                    }

                    // A step below the last lower trial, or two equal nonzero results that give no
                    // slope, falls back to doubling the last lower trial, so 350 becomes 700.
                    if (loanAmountStep < lowerBoundTrialAmount || (lowerBoundValue == lowerBoundValue_remove && lowerBoundValue != Zero) || loanAmountStep < lowerBoundTrialAmount)
                    {
                        loanAmountStep = AsHelper.ToDouble(AsHelper.Round(2 * lowerBoundTrialAmount, 0));
                    }
                    // Two zero results, or a step that lands on the last lower trial, are raised
                    // by the tolerance instead. This check runs after the doubling, so it
                    // overrides it.
                    if (lowerBoundValue == lowerBoundValue_remove && lowerBoundValue == Zero || loanAmountStep == lowerBoundTrialAmount)
                    {
                        loanAmountStep = lowerBoundTrialAmount + QualaTrolerance;
                    }
                }
            }

            // Trials recorded on both sides: the root lies between the last lower and the last
            // higher trial.
            if (lowerBoundTrialAmountArray_Size > 0 && highterBoundTrialAmountArray_Size > 0)
            {
                var lowerBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialAmountArray, lowerBoundTrialAmountArray_Size - 1));
                var higherBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(higherBoundTrialAmountArray, highterBoundTrialAmountArray_Size - 1));
                // A bracket no wider than the tolerance settles on the lower trial and flags the
                // exit. The schedule below is still written with that amount.
                if (higherBoundTrialAmount - lowerBoundTrialAmount <= QualaTrolerance)
                {
                    loanAmountStep = lowerBoundTrialAmount;
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", True);
                }
                // False-position step inside the bracket: xl - fl·(xl - xh) / (fl - fh).
                if (higherBoundTrialAmount - lowerBoundTrialAmount > QualaTrolerance)
                {
                    var lowerBoundTrialResultArray = new List<double?>(AsHelper.ToInt(0));
                    lowerBoundTrialResultArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
                    lowerBoundTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
                    var higherBoundTrialResultArray = new List<double?>(AsHelper.ToInt(0));
                    higherBoundTrialResultArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
                    higherBoundTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialResultArrayKey");

                    var lowerBoundRootValue = lowerBoundTrialAmount;
                    var higherBoundRootValue = higherBoundTrialAmount;

                    // Each result array is indexed with the size of its own amount array.
                    var lowerBoundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialResultArray, lowerBoundTrialAmountArray_Size - 1));
                    var higherBoundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(higherBoundTrialResultArray, highterBoundTrialAmountArray_Size - 1));
                    if (lowerBoundValue != higherBoundValue)
                    {
                        // For example, xl 400, fl -100, xh 500 and fh 300 give 400 - 10000/(-400)
                        // = 425.
                        loanAmountStep = AsHelper.ToDouble(AsHelper.Round(lowerBoundRootValue - (lowerBoundValue * (lowerBoundRootValue - higherBoundRootValue)) / (lowerBoundValue - higherBoundValue), 0));

                    }
                    // Two equal nonzero results, or a step outside [lower, higher), fall back to
                    // the rounded midpoint of the bracket; 400 and 500 give 450.
                    if ((lowerBoundValue == higherBoundValue && lowerBoundValue != Zero) || loanAmountStep < lowerBoundTrialAmount || loanAmountStep >= higherBoundTrialAmount)
                    {
                        loanAmountStep = AsHelper.ToDouble(AsHelper.Round(0.5 * (lowerBoundTrialAmount + higherBoundTrialAmount), 0));
                    }
                    // Same nudge as in the unbracketed case; it runs last, so it overrides the
                    // midpoint.
                    if (lowerBoundValue == higherBoundValue && lowerBoundValue == Zero || loanAmountStep == lowerBoundTrialAmount)
                    {
                        loanAmountStep = lowerBoundTrialAmount + QualaTrolerance;
                    }
                }
            }
            // Each year gets trial × trigger, so untriggered years get 0 and years with a trigger
            // of 1 get the full amount. A null trigger makes .Value throw.
            if (distributionTypeKey == WhenPUAgeNegativeOne)
            {
                var basisWithdrawalAmountsArray = new List<double?>();
                // The output takes the length that GetMinLength reports for the trigger list.
                AsHelper.Resize(ref basisWithdrawalAmountsArray, AsHelper.GetMinLength(withdrawalsTriggerArray));
                for (var i = 0; i < basisWithdrawalAmountsArray.Count; i++)
                {
                    basisWithdrawalAmountsArray[i] = loanAmountStep * withdrawalsTriggerArray[i].Value;
                }
                AsHelper.CollectionSetValue(DividendsDataCollection, "BasisRequestedWithdrawalsArrayKey", basisWithdrawalAmountsArray);
            }
            // Loans are spread the same way, but the result is written to
            // DividendsInputDataCollection rather than DividendsDataCollection.
            if (distributionTypeKey == WhenATIzero)
            {
                var requestedLoansArray = new List<double?>();
                AsHelper.Resize(ref requestedLoansArray, AsHelper.GetMinLength(loansTriggerArray));
                for (var i = 0; i < requestedLoansArray.Count; i++)
                {
                    requestedLoansArray[i] = loanAmountStep * loansTriggerArray[i].Value;
                }
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedLoansArrayKey", requestedLoansArray);
            }
        }

        // Loans on anchor basis 0 run no search here: the exit is flagged and the trial stays 0.
        if (distributionTypeKey == WhenATIzero && anchorBasisIndicatorKey == ZERO)
        {
            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", True);
        };
        // Withdrawals on anchor basis 0 keep the requested amounts as given and search over a year
        // instead. The trial is the last year whose request is kept, and requests after that year
        // are zeroed.
        if (distributionTypeKey == WhenPUAgeNegativeOne && anchorBasisIndicatorKey == ZERO)
        {
            var lowerBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
            lowerBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
            lowerBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
            var lowerBoundTrialAmountArray_Size = lowerBoundTrialAmountArray.Count;
            var higherBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
            higherBoundTrialAmountArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
            higherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
            var higherBoundTrialAmountArray_Size = higherBoundTrialAmountArray.Count;
            var QualaTrolerance = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));
            var requestedWithdrawalsArray = new List<double?>(AsHelper.ToInt(0));
            requestedWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
            requestedWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedWithdrawalsArrayKey");
            // One flag per illustrated year, all 0 at the start, set to 1 for each kept year. Year
            // y maps to index y - 1, so writing a year outside 1..PINyear throws.
            var basisRequestedWithdrawalsArray = new List<int?>(AsHelper.ToInt(PINyear));
            basisRequestedWithdrawalsArray.AddRange(Enumerable.Repeat((int?)ZERO, AsHelper.ToInt(PINyear)));
            // Only the first iteration works out the withdrawal window. Later iterations read
            // FirstYearOfWithdrawalsKey and LastYearOfAnchorWithdrawalsKey back from the
            // collection, so these must be set first.
            if (IterationIndex == ZERO)
            {
                var UI_OptChoiceString_Arr = new List<string>(AsHelper.ToInt(0));
                UI_OptChoiceString_Arr.AddRange(Enumerable.Repeat((string)"", AsHelper.ToInt(0)));
                UI_OptChoiceString_Arr = (List<string>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendOptionArrayKey");
                // Only the first year's dividend option drives the adjustments below.
                var UI_OptChoiceString = System.Convert.ToString(AsHelper.ItemAtIndex(UI_OptChoiceString_Arr, 0));
                // Defaults to one past the last year when no withdrawal is requested, which later
                // makes first greater than last and ends the loop.
                var firstYrOfWD = PINyear + ONE;
                var i_index = Zero_INT;
                // Forward scan for the earliest 1-based year with a positive requested withdrawal.
                for (var i = Zero_INT; i < PINyear; i++)
                {
                    var yr = i;
                    var requested = AsHelper.ToDouble(AsHelper.ItemAtIndex(requestedWithdrawalsArray, yr));
                    if (requested > Zero)
                    {
                        firstYrOfWD = yr + ONE;
                        if (True == True)
                            break;
                    }
                }
                // Latest 1-based year with a positive total premium. It stays 0 if there is none,
                // or if the option code matches neither code tested here.
                var first_Terminal_Dividend_index = Zero_INT;
                if (UI_OptChoiceString == WhenPUAisGtPostWDPUA || UI_OptChoiceString == WhenYrsDAElteMaxTradIncreDurApplRpv)
                {
                    var totalPremiumArray = new List<double?>(AsHelper.ToInt(0));
                    totalPremiumArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
                    totalPremiumArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TotalPremiumArrayKey");
                    for (var i = Zero_INT; i < PINyear; i++)
                    {
                        var yr = i;
                        var pIndx = PINyear - ONE - yr;
                        var prems = AsHelper.ToDouble(AsHelper.ItemAtIndex(totalPremiumArray, pIndx));
                        if (prems > Zero)
                        {
                            first_Terminal_Dividend_index = pIndx + ONE;
                            if (True == True)
                                break;
                        }
                    }
                }
                // Cap on the start year, used by one option code only; it is 1 otherwise.
                var end_WD_year = ONE;
                if (UI_OptChoiceString == WhenYrsDAElteMaxTradIncreDurApplRpv)
                {
                    end_WD_year = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "YearOfPremiumOffsetKey"));
                }
                var PURF_PUA_yr_to_elect_OptOrOneYr = Zero_INT;
                if (UI_OptChoiceString == WhenPUAisGtPostWDPUA)
                {
                    var boyTotalPUAArray = new List<double?>(AsHelper.ToInt(0));
                    boyTotalPUAArray.AddRange(Enumerable.Repeat((double?)0d, AsHelper.ToInt(0)));
                    boyTotalPUAArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "BOYTotalPUAArrayKey");
                    var oneYrTermPUAVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "CrossoverPUAKey"));
                    // Backward scan over indices PINyear down to 1, so the PUA array needs PINyear
                    // + 1 entries. It keeps the highest index whose PUA is below the crossover
                    // value, stored as index + 1, or 0 if there is none.
                    for (var i = Zero_INT; i < PINyear; i++)
                    {
                        var yr = i;
                        var pIndx = PINyear - yr;
                        var PUAVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(boyTotalPUAArray, pIndx));
                        if (PUAVal < oneYrTermPUAVal)
                        {
                            PURF_PUA_yr_to_elect_OptOrOneYr = pIndx + ONE;
                            if (True == True)
                                break;
                        }
                    }
                }
                if (UI_OptChoiceString == WhenYrsDAElteMaxTradIncreDurApplRpv)
                {
                    // Start no earlier than the year after the last premium, capped at
                    // end_WD_year. For example, first 3, last premium 5 and cap 4 give max(3,
                    // min(6, 4)) = 4.
                    firstYrOfWD = AsHelper.MaxOf(firstYrOfWD, AsHelper.MinOf(first_Terminal_Dividend_index + ONE, end_WD_year));
                }
                if (UI_OptChoiceString == WhenPUAisGtPostWDPUA)
                {
                    // No cap for this code. For example, first 3, last premium 5 and a stored PUA
                    // year of 8 give max(3, max(6, 9)) = 9.
                    firstYrOfWD = AsHelper.MaxOf(firstYrOfWD, AsHelper.MaxOf(first_Terminal_Dividend_index + ONE, PURF_PUA_yr_to_elect_OptOrOneYr + ONE));
                }
                AsHelper.CollectionSetValue(SolveForDataCollection, "FirstYearOfWithdrawalsKey", firstYrOfWD);
                // Backward scan for the latest year with a positive request; it stays 0 if there
                // is none.
                var lastYearWD = Zero_INT;
                for (var i = Zero_INT; i < PINyear; i++)
                {
                    var yr = i;
                    var pIndx = PINyear - ONE - yr;
                    var requested = AsHelper.ToDouble(AsHelper.ItemAtIndex(requestedWithdrawalsArray, pIndx));
                    if (requested > Zero)
                    {
                        lastYearWD = pIndx + ONE;
                        if (True == True)
                            break;
                    }
                }
                AsHelper.CollectionSetValue(SolveForDataCollection, "LastYearOfAnchorWithdrawalsKey", lastYearWD);
            }
            // First pass: the trial is the first withdrawal year itself, and only that year's
            // request is kept.
            if (lowerBoundTrialAmountArray_Size == 0 && higherBoundTrialAmountArray_Size == 0)
            {
                var firstYearWD = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "FirstYearOfWithdrawalsKey"));
                var lastYearWD = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "LastYearOfAnchorWithdrawalsKey"));
                // For example, first 3 and last 9 give a trial of 3 and a flag at index 2.
                if (!(firstYearWD > lastYearWD))
                {
                    loanAmountStep = AsHelper.ToDecimal(firstYearWD);
                    var arrInd = firstYearWD - ONE;
                    basisRequestedWithdrawalsArray[arrInd] = AsHelper.ToInt(ONE);
                }

                // An empty window, whether from no requests or from a start pushed past the last
                // request, ends the loop with the trial at 0 and every flag at 0.
                if (firstYearWD > lastYearWD)
                {
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", True);
                }
            }
            // No higher bound yet: try the whole window, with the trial set to the last year and
            // flags set from the first year through the last.
            if (lowerBoundTrialAmountArray_Size > 0 && higherBoundTrialAmountArray_Size == 0)
            {
                var firstYearWD = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "FirstYearOfWithdrawalsKey"));

                var lastYearWD = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "LastYearOfAnchorWithdrawalsKey"));
                loanAmountStep = AsHelper.ToDecimal(lastYearWD);
                // For example, first 3 and last 9 give 7 years, which sets indices 2..8. If last
                // is before first, the count is not positive and no flag is set.
                var loop_years = lastYearWD - firstYearWD + ONE;
                for (var i = Zero_INT; i < loop_years; i++)
                {
                    var ident_index = i;
                    var arrInd = firstYearWD - ONE + ident_index;
                    basisRequestedWithdrawalsArray[arrInd] = AsHelper.ToInt(ONE);
                }
            }
            // Bracketed: bisect on the year.
            if (higherBoundTrialAmountArray_Size > 0 && lowerBoundTrialAmountArray_Size > 0)
            {
                var lowerBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(lowerBoundTrialAmountArray, lowerBoundTrialAmountArray_Size - 1));
                var higherBoundTrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(higherBoundTrialAmountArray, higherBoundTrialAmountArray_Size - 1));
                // A bracket within the tolerance settles on the lower year and flags the exit;
                // flags are still set up to that year below.
                if (higherBoundTrialAmount - lowerBoundTrialAmount <= QualaTrolerance)
                {
                    loanAmountStep = lowerBoundTrialAmount;
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", True);
                }

                if (higherBoundTrialAmount - lowerBoundTrialAmount > QualaTrolerance)
                {
                    // Midpoint year; for example, 5 and 11 give 8.
                    loanAmountStep = AsHelper.ToDouble(AsHelper.Round(0.5 * (lowerBoundTrialAmount + higherBoundTrialAmount), 0));
                }
                // The chosen year, as an integer, is the last flagged year; flags run from the
                // first withdrawal year through it.
                var LastYearWD_Index = AsHelper.ToInteger(loanAmountStep);
                var firstYearWD = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "FirstYearOfWithdrawalsKey"));

                var loop_years = LastYearWD_Index - firstYearWD + ONE;

                for (var i = Zero_INT; i < loop_years; i++)
                {
                    var ident_index = i;
                    var arrInd = firstYearWD - ONE + ident_index;
                    basisRequestedWithdrawalsArray[arrInd] = AsHelper.ToInt(ONE);
                }
            }
            // Kept withdrawal per year = flag × requested amount, over the length GetMinLength
            // gives for the two lists. A null request makes .Value throw.
            var basisWithdrawalAmountsArray = new List<double?>();
            AsHelper.Resize(ref basisWithdrawalAmountsArray, AsHelper.GetMinLength(basisRequestedWithdrawalsArray, requestedWithdrawalsArray));
            for (var i = 0; i < basisWithdrawalAmountsArray.Count; i++)
            {
                basisWithdrawalAmountsArray[i] = basisRequestedWithdrawalsArray[i].Value * requestedWithdrawalsArray[i].Value;
            }
            AsHelper.CollectionSetValue(DividendsDataCollection, "BasisRequestedWithdrawalsArrayKey", basisWithdrawalAmountsArray);
        }

        // Every path reaches this point, including those that flag the exit. The recorded trial is
        // an amount on anchor basis 1, a year for anchor basis 0 withdrawals, or 0.
        AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", loanAmountStep);
        var TrialWDValueArray = new List<double?>(AsHelper.ToInt(0));
        TrialWDValueArray.AddRange(Enumerable.Repeat((double?)Zero, AsHelper.ToInt(0)));
        // The stored history list is fetched, appended to and written back. It must already exist
        // as a List<double?>, because Add on a null reference throws NullReferenceException.
        TrialWDValueArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");
        TrialWDValueArray.Add(loanAmountStep);
        AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", TrialWDValueArray);


        // Returns the three collections this method wrote to, under fixed keys.
        var returnDict = new Dictionary<string,object>();
            AsHelper.CollectionSetValue(returnDict, "SolveForDataCollectionKey", SolveForDataCollection);
            AsHelper.CollectionSetValue(returnDict, "DividendsInputDataCollectionKey", DividendsInputDataCollection);
            AsHelper.CollectionSetValue(returnDict, "DividendsDataCollectionKey", DividendsDataCollection);
            return returnDict;
    }

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
}
}
