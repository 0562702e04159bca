/*
 * Scores one trial of a solve-for loop. It reads the trial amount and distribution type from
 * SolveForDataCollection and measures how close the projected withdrawals, loans or paid-up
 * additions come to their limits. It then files the trial as a lower or higher bound and may tell
 * the loop to stop or to switch distribution type. When AnchorBasisIndicatorKey is 1, the result
 * is the negated smallest margin over the illustrated years. When it is 0 and the type is max
 * withdrawals, the trial is compared against first and last withdrawal years.
 * SolveForDataCollection and DividendsDataCollection are changed in place and returned in a new
 * dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{

    public static class Function_WLIllustrationGetTrialWDLoanResult
    {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call; all conversions and collection reads and writes below go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// The caller must have filled every key that the chosen branch reads. Results go back
        /// through the input dictionaries, so a caller that keeps its own references sees the
        /// updates without reading the returned dictionary.
        /// </summary>
        public static Dictionary<string, object> Execute(
            IllustrationContext illusCtx, 
            int IterationIndex, 
            Dictionary<string, object> SolveForDataCollection, 
            Dictionary<string, object> DividendsInputDataCollection, 
            Dictionary<string, object> DividendsDataCollection, 
            Dictionary<string, object> PremiumsDataCollection)
        {
            // Every local starts at a neutral value, and the const-named ones get their real
            // values at the top of the logic block, so a skipped branch leaves its variables at
            // zero, false, an empty string or an empty list.
            double constMaxAmount = 0;
            int constOneInt = 0;
            double constZero = 0;
            bool constTrue = false;
            bool constFalse = false;
            int constAnchorBasisIndYesInt = 0;
            int constAnchorBasisIndNoInt = 0;
            string constDistributionTypeLoans = "";
            string constDistributionTypeMaxWithdrawals = "";
            string constDistributionTypeMaxLoans = "";
            string constDividendOptionCode162 = "";
            string constDividendOptionCode164 = "";
            string constDividendOptionCode1618 = "";
            double trialResult = 0;
            double trialAmount = 0;
            string distributionType = "";
            int anchorBasisIndicator = 0;
            double minimumMargin = 0;
            List<int?> withdrawalsTriggerArray = new List<int?>();
            List<double?> maxWithdrawalsArray = new List<double?>();
            double maxWithdrawalsTotal = 0;
            List<double?> basisRequestedWithdrawalsArray = new List<double?>();
            List<double?> policyWithdrawalsArray = new List<double?>();
            List<string> dividendOptionArray = new List<string>();
            string dividendOption = "";
            List<double?> totalPremiumArray = new List<double?>();
            int yearOfPremiumOffset = 0;
            double crossoverPUA = 0;
            int yearsToIllustrate = 0;
            bool withdrawalsStarted = false;
            int yearIndex = 0;
            double basisRequestedWithdrawal = 0;
            double totalPremium = 0;
            bool checkMaxWithdrawal = false;
            double maxWithdrawal = 0;
            double policyWithdrawal = 0;
            double boyTotalPUA = 0;
            List<int?> loansTriggerArray = new List<int?>();
            List<double?> loanBalanceArray = new List<double?>();
            List<double?> maxLoanBalanceArray = new List<double?>();
            int loansStarted = 0;
            int loansTrigger = 0;
            double loanBalance = 0;
            double maxLoanBalance = 0;
            // Neither flag is set unless a branch below classifies the trial; when both stay
            // false, the trial lands in neither bound list.
            bool lastTrialIsLowBound = false;
            bool lastTrialIsHighBound = false;
            string productShortName = "";
            // These stay 0 unless the product short name matches, so for other products only a
            // trial amount of zero or less is dropped as too small.
            double minimumLoanAmount = 0;
            double minimumWithdrawalAmount = 0;
            List<double?> zeroedWithdrawalsArray = new List<double?>();
            List<double?> zeroedLoansArray = new List<double?>();
            int firstYearOfWithdrawals = 0;
            int lastYearOfAnchorWithdrawals = 0;
            List<double?> boyTotalPUAArray = new List<double?>();
            List<double?> dividendOfDepositArray = new List<double?>();
            int yearCount = 0;
            double dividendOfDeposit = 0;
            int trialAmountInteger = 0;
            List<double?> lowerBoundTrialAmountArray = new List<double?>();
            List<double?> lowerBoundTrialResultArray = new List<double?>();
            List<double?> higherBoundTrialAmountArray = new List<double?>();
            List<double?> higherBoundTrialResultArray = new List<double?>();
            Dictionary<string, object> result = new Dictionary<string, object>();

            //Beginning of logic block
            constMaxAmount = AsHelper.ToDouble((object)999999999999L);
            constOneInt = AsHelper.ToInt(1);
            constZero = AsHelper.ToDouble((object)0);
            constTrue = AsHelper.ToBool(true);
            constFalse = AsHelper.ToBool(false);
            constAnchorBasisIndYesInt = AsHelper.ToInt(1);
            constAnchorBasisIndNoInt = AsHelper.ToInt(0);
            // Type and dividend option codes are matched by exact string equality against the
            // values read from the collections.
            constDistributionTypeLoans = Convert.ToString("53");
            constDistributionTypeMaxWithdrawals = Convert.ToString("520");
            constDistributionTypeMaxLoans = Convert.ToString("530");
            constDividendOptionCode162 = Convert.ToString("162");
            constDividendOptionCode164 = Convert.ToString("164");
            constDividendOptionCode1618 = Convert.ToString("1618");
            trialResult = constZero;
            // Amount being tried in this iteration; it may be replaced with zero and written back
            // below.
            trialAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
            distributionType = Convert.ToString((object)AsHelper.ItemAtIndex(SolveForDataCollection, "DistributionTypeKey"));
            // Selects the path: 1 runs the margin search, 0 with max withdrawals runs the year
            // scan, and any other value leaves both flags false.
            anchorBasisIndicator = AsHelper.ToInt((object)AsHelper.ItemAtIndex(DividendsDataCollection, "AnchorBasisIndicatorKey"));
            if (anchorBasisIndicator == constAnchorBasisIndYesInt)
            {
                // Stays zero when the type matches none of the branches below or the withdrawal
                // total is negative, giving a trial result of zero.
                minimumMargin = constZero;
                if (distributionType == constDistributionTypeMaxWithdrawals)
                {
                    withdrawalsTriggerArray = (List<int?>)(object)AsHelper.ItemAtIndex(DividendsInputDataCollection, "WithdrawalsTriggerArrayKey");
                    maxWithdrawalsArray = (List<double?>)(object)AsHelper.ItemAtIndex(DividendsDataCollection, "MaxWithdrawalsArrayKey");
                    // LINQ Sum over nullable doubles skips nulls and returns 0 for an empty list,
                    // so an empty array takes the zero-total branch.
                    maxWithdrawalsTotal = maxWithdrawalsArray.Sum().Value;
                    // With no room for any withdrawal, the trial is forced to zero, withdrawals
                    // are cleared and the loop is told to exit. The margin stays 0, so the result
                    // is 0 and the trial is recorded as a lower bound.
                    if (maxWithdrawalsTotal == constZero)
                    {
                        trialAmount = constZero;
                        // Sized by GetMinLength over the trigger array alone; each entry is zero
                        // times its trigger, and a null trigger throws on Value.
                        AsHelper.Resize<double?>(ref zeroedWithdrawalsArray, AsHelper.GetMinLength(new IList[] { withdrawalsTriggerArray }));
                        for (int index = 0; index < zeroedWithdrawalsArray.Count; index++)
                        {
                            zeroedWithdrawalsArray[index] = trialAmount * withdrawalsTriggerArray[index].Value;
                        }
                        AsHelper.CollectionSetValue(DividendsDataCollection, "PolicyWithdrawalsArrayKey", (object)zeroedWithdrawalsArray);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", (object)trialAmount);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", (object)constTrue);
                    }
                    if (maxWithdrawalsTotal > constZero)
                    {
                        basisRequestedWithdrawalsArray = (List<double?>)(object)AsHelper.ItemAtIndex(DividendsDataCollection, "BasisRequestedWithdrawalsArrayKey");
                        policyWithdrawalsArray = (List<double?>)(object)AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyWithdrawalsArrayKey");
                        dividendOptionArray = (List<string>)(object)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendOptionArrayKey");
                        dividendOption = Convert.ToString((object)AsHelper.ItemAtIndex((IList)dividendOptionArray, 0));
                        totalPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
                        yearOfPremiumOffset = AsHelper.ToInt((object)AsHelper.ItemAtIndex(DividendsDataCollection, "YearOfPremiumOffsetKey"));
                        boyTotalPUAArray = (List<double?>)(object)AsHelper.ItemAtIndex(DividendsDataCollection, "BOYTotalPUAArrayKey");
                        crossoverPUA = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SolveForDataCollection, "CrossoverPUAKey"));
                        yearsToIllustrate = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToIllustrateKey"));
                        withdrawalsStarted = constFalse;
                        // Margin search over the illustrated years; the smallest of all withdrawal
                        // and PUA margins wins.
                        minimumMargin = constMaxAmount;
                        // Years are zero-based here. The PUA read uses yearIndex + 1, so with
                        // yearsToIllustrate = 10 that array is read up to index 10.
                        for (int index = 0; index < yearsToIllustrate; index++)
                        {
                            yearIndex = index;
                            basisRequestedWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)basisRequestedWithdrawalsArray, yearIndex));
                            // Only years with a requested withdrawal are checked against the
                            // maximum.
                            if (basisRequestedWithdrawal > constZero)
                            {
                                totalPremium = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)totalPremiumArray, yearIndex));
                                checkMaxWithdrawal = constFalse;
                                // Option 162 checks a year whose premium is zero or whose
                                // one-based year has reached the premium offset. For example, with
                                // offset 5, yearIndex 4 is checked even with premium paid. Option
                                // 1618 checks only premium-free years, 164 checks every requested
                                // year, and any other option never checks.
                                if (dividendOption == constDividendOptionCode162 && (totalPremium == constZero || yearIndex + constOneInt >= yearOfPremiumOffset))
                                {
                                    checkMaxWithdrawal = constTrue;
                                }
                                if (dividendOption == constDividendOptionCode1618 && totalPremium == constZero)
                                {
                                    checkMaxWithdrawal = constTrue;
                                }
                                if (dividendOption == constDividendOptionCode164)
                                {
                                    checkMaxWithdrawal = constTrue;
                                }
                                if (checkMaxWithdrawal == constTrue)
                                {
                                    maxWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)maxWithdrawalsArray, yearIndex));
                                    // Headroom between allowed and requested; max 1000 against
                                    // requested 1200 gives -200, which becomes the new minimum.
                                    if (maxWithdrawal - basisRequestedWithdrawal < minimumMargin)
                                    {
                                        minimumMargin = maxWithdrawal - basisRequestedWithdrawal;
                                    }
                                }
                            }
                            // Latches true at the first year with a positive policy withdrawal;
                            // from that year on, including it, PUA headroom counts toward the
                            // margin.
                            if (withdrawalsStarted == constFalse)
                            {
                                policyWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)policyWithdrawalsArray, yearIndex));
                                if (policyWithdrawal > constZero)
                                {
                                    withdrawalsStarted = constTrue;
                                }
                            }
                            boyTotalPUA = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)boyTotalPUAArray, yearIndex + 1));
                            // PUA margin is the next beginning-of-year PUA minus the crossover
                            // PUA.
                            if (withdrawalsStarted == constTrue && boyTotalPUA - crossoverPUA < minimumMargin)
                            {
                                minimumMargin = boyTotalPUA - crossoverPUA;
                            }
                        }
                    }
                }
                // Runs for both plain and max loans, independent of the withdrawal branch above.
                if (distributionType == constDistributionTypeLoans || distributionType == constDistributionTypeMaxLoans)
                {
                    loansTriggerArray = (List<int?>)(object)AsHelper.ItemAtIndex(DividendsInputDataCollection, "LoansTriggerArrayKey");
                    loanBalanceArray = (List<double?>)(object)AsHelper.ItemAtIndex(DividendsDataCollection, "LoanBalanceArrayKey");
                    maxLoanBalanceArray = (List<double?>)(object)AsHelper.ItemAtIndex(DividendsDataCollection, "MaxLoanBalanceArrayKey");
                    yearsToIllustrate = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToIllustrateKey"));
                    minimumMargin = constMaxAmount;
                    // The anchor yes and no constants double as 1 and 0 flags for whether loans
                    // have started.
                    loansStarted = constAnchorBasisIndNoInt;
                    for (int index = 0; index < yearsToIllustrate; index++)
                    {
                        yearIndex = index;
                        loansTrigger = AsHelper.ToInt((object)AsHelper.ItemAtIndex((IList)loansTriggerArray, yearIndex));
                        // Latches on the first year whose loan trigger is 1; every later year is
                        // then checked whatever its trigger.
                        if (loansTrigger == constAnchorBasisIndYesInt && loansStarted == constAnchorBasisIndNoInt)
                        {
                            loansStarted = constAnchorBasisIndYesInt;
                        }
                        if (loansStarted == constAnchorBasisIndYesInt)
                        {
                            loanBalance = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)loanBalanceArray, yearIndex));
                            maxLoanBalance = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)maxLoanBalanceArray, yearIndex));
                            // Headroom is the maximum loan balance minus the projected balance;
                            // the smallest over started years is kept.
                            if (maxLoanBalance - loanBalance < minimumMargin)
                            {
                                minimumMargin = maxLoanBalance - loanBalance;
                            }
                        }
                    }
                }
                // A positive result means some year broke a limit. For example, margin -200 gives
                // 200, a higher bound. If no year qualified, the seed leaves -999999999999, a
                // lower bound.
                trialResult = -minimumMargin;
                lastTrialIsLowBound = constFalse;
                lastTrialIsHighBound = constFalse;
                // Only the max types are classified as bounds; the plain loans type is handled
                // separately below.
                if (distributionType == constDistributionTypeMaxWithdrawals || distributionType == constDistributionTypeMaxLoans)
                {
                    // The trial overshot. If it is already at or under the minimum amount, it is
                    // dropped to zero and the loop exits, still recorded as a higher bound.
                    if (trialResult > constZero)
                    {
                        lastTrialIsHighBound = constTrue;
                        // Fetched from the policy on every call through the kernel's IPolicyTool.
                        productShortName = Convert.ToString((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
                        if (productShortName == "SELDEVEX_PAR")
                        {
                            minimumLoanAmount = AsHelper.ToDouble((object)250);
                            minimumWithdrawalAmount = AsHelper.ToDouble((object)250);
                        }
                        if (distributionType == constDistributionTypeMaxWithdrawals && trialAmount <= minimumWithdrawalAmount)
                        {
                            trialAmount = constZero;
                            // Same zeroing as the zero-total case, sized by the withdrawal trigger
                            // array.
                            AsHelper.Resize<double?>(ref zeroedWithdrawalsArray, AsHelper.GetMinLength(new IList[] { withdrawalsTriggerArray }));
                            for (int index = 0; index < zeroedWithdrawalsArray.Count; index++)
                            {
                                zeroedWithdrawalsArray[index] = trialAmount * withdrawalsTriggerArray[index].Value;
                            }
                            AsHelper.CollectionSetValue(DividendsDataCollection, "PolicyWithdrawalsArrayKey", (object)zeroedWithdrawalsArray);
                            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", (object)trialAmount);
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", (object)constTrue);
                        }
                        if (distributionType == constDistributionTypeMaxLoans && trialAmount <= minimumLoanAmount)
                        {
                            trialAmount = constZero;
                            // The loan trigger array was loaded in the loans branch, which runs
                            // for max loans too. The zero list is stored as policy loans, loan
                            // balance and loan interest.
                            AsHelper.Resize<double?>(ref zeroedLoansArray, AsHelper.GetMinLength(new IList[] { loansTriggerArray }));
                            for (int index = 0; index < zeroedLoansArray.Count; index++)
                            {
                                zeroedLoansArray[index] = trialAmount * loansTriggerArray[index].Value;
                            }
                            AsHelper.CollectionSetValue(DividendsDataCollection, "PolicyLoansArrayKey", (object)zeroedLoansArray);
                            AsHelper.CollectionSetValue(DividendsDataCollection, "LoanBalanceArrayKey", (object)zeroedLoansArray);
                            AsHelper.CollectionSetValue(DividendsDataCollection, "InterestOnLoansArrayKey", (object)zeroedLoansArray);
                            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", (object)trialAmount);
                            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", (object)constTrue);
                        }
                    }
                    // A result of zero counts as a lower bound, so an exact fit is not treated as
                    // overshooting.
                    if (trialResult <= constZero)
                    {
                        lastTrialIsLowBound = constTrue;
                    }
                }
                // A plain loans trial that overshoots is switched to max loans and the exit flag
                // cleared, so the loop keeps going under the new type; this trial goes to neither
                // bound list.
                if (distributionType == constDistributionTypeLoans && trialResult > constZero)
                {
                    anchorBasisIndicator = AsHelper.ToInt((object)AsHelper.ItemAtIndex(DividendsDataCollection, "AnchorBasisIndicatorKey"));
                    if (anchorBasisIndicator == constAnchorBasisIndYesInt)
                    {
                        distributionType = constDistributionTypeMaxLoans;
                        AsHelper.CollectionSetValue(SolveForDataCollection, "DistributionTypeKey", (object)distributionType);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", (object)constFalse);
                    }
                }
            }
            // Scan path: the trial amount is compared with year numbers, and the trial is a lower
            // bound unless some year fails.
            if (anchorBasisIndicator == constAnchorBasisIndNoInt && distributionType == constDistributionTypeMaxWithdrawals)
            {
                yearsToIllustrate = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToIllustrateKey"));
                firstYearOfWithdrawals = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SolveForDataCollection, "FirstYearOfWithdrawalsKey"));
                lastYearOfAnchorWithdrawals = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SolveForDataCollection, "LastYearOfAnchorWithdrawalsKey"));
                lastTrialIsLowBound = constTrue;
                lastTrialIsHighBound = constFalse;
                boyTotalPUAArray = (List<double?>)(object)AsHelper.ItemAtIndex(DividendsDataCollection, "BOYTotalPUAArrayKey");
                crossoverPUA = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SolveForDataCollection, "CrossoverPUAKey"));
                dividendOfDepositArray = (List<double?>)(object)AsHelper.ItemAtIndex(DividendsDataCollection, "DividendOfDepositArrayKey");
                // For yearsToIllustrate = 20 and firstYearOfWithdrawals = 5 this gives 17 passes,
                // with yearIndex running 4 to 20 and dividends read at 3 to 19.
                yearCount = yearsToIllustrate + constOneInt - firstYearOfWithdrawals + constOneInt;
                for (int index = 0; index < yearCount; index++)
                {
                    yearIndex = firstYearOfWithdrawals - constOneInt + index;
                    boyTotalPUA = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)boyTotalPUAArray, yearIndex));
                    dividendOfDeposit = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)dividendOfDepositArray, yearIndex - 1));
                    // The first year with PUA below the crossover or a negative dividend of
                    // deposit makes the trial a higher bound and ends the scan.
                    if (boyTotalPUA < crossoverPUA || dividendOfDeposit < constZero)
                    {
                        lastTrialIsLowBound = constFalse;
                        lastTrialIsHighBound = constTrue;
                        break;
                    }
                }
                trialAmountInteger = AsHelper.ToInteger(trialAmount);
                // A lower-bound trial at or past the last anchor withdrawal year ends the loop.
                if (lastTrialIsLowBound == constTrue && trialAmountInteger >= lastYearOfAnchorWithdrawals)
                {
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", (object)constTrue);
                }
                // A higher-bound trial at or before the first withdrawal year moves that year on
                // by one and is written back. For example, first 5 with trial 5 becomes 6, and the
                // trial is then recorded in neither bound list.
                if (lastTrialIsHighBound == constTrue && trialAmountInteger <= firstYearOfWithdrawals)
                {
                    firstYearOfWithdrawals++;
                    AsHelper.CollectionSetValue(SolveForDataCollection, "FirstYearOfWithdrawalsKey", (object)firstYearOfWithdrawals);
                    lastTrialIsHighBound = constFalse;
                }
            }
            // Each bound history is read, the trial appended, and the list stored back under the
            // same key.
            if (lastTrialIsLowBound == constTrue)
            {
                lowerBoundTrialAmountArray = (List<double?>)(object)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
                lowerBoundTrialAmountArray.Add(trialAmount);
                lowerBoundTrialResultArray = (List<double?>)(object)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
                lowerBoundTrialResultArray.Add(trialResult);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", (object)lowerBoundTrialAmountArray);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", (object)lowerBoundTrialResultArray);
            }
            if (lastTrialIsHighBound == constTrue)
            {
                // Reread because the zeroing branches may have written 0 to TrialAmountKey, so the
                // higher bound records the stored amount rather than the one read at entry.
                trialAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
                higherBoundTrialAmountArray = (List<double?>)(object)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
                higherBoundTrialAmountArray.Add(trialAmount);
                higherBoundTrialResultArray = (List<double?>)(object)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialResultArrayKey");
                higherBoundTrialResultArray.Add(trialResult);
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", (object)higherBoundTrialAmountArray);
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", (object)higherBoundTrialResultArray);
            }
            // Both flags are always written back, including when both are false.
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", (object)lastTrialIsLowBound);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", (object)lastTrialIsHighBound);
            // Only the two collections this method writes to are returned; the dividend input and
            // premium collections are read only.
            result = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(result, "SolveForDataCollectionKey", (object)SolveForDataCollection);
            AsHelper.CollectionSetValue(result, "DividendsDataCollectionKey", (object)DividendsDataCollection);
            //End of logic block

            return result;
        }
    }
}
