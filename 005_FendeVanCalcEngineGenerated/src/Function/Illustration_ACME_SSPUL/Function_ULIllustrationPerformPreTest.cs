/*
 * Runs the pre-test for the current illustration month and decides how much money must leave the
 * fund. It reads the month's death benefit option and works out an indexed percentage from it,
 * either from an input array or from a trial NCPI calculation. It then optionally recalculates COI
 * and runs the max deposit logic. When the net max deposit comes out negative, that amount is the
 * dump-out, and part of it may be taxable. The dump-out moves from the fund value to the service
 * account, and its figures are stored under the PreTest keys of ScenarioDataCollection.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL 
{
    using System;
    using global::Ninject;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    
    public static class Function_ULIllustrationPerformPreTest
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)
        {
            double zero = AsHelper.ToDouble(0);
            int minusOne = AsHelper.ToInt(-1);
            int flagOn = AsHelper.ToInt(1);
            int flagOff = AsHelper.ToInt(0);
            string indexedOption = System.Convert.ToString("02");
            string ncpiOption = System.Convert.ToString("04");
            string noCoiOption = System.Convert.ToString("05");
            // Both flags go unchanged to the COI and max deposit calls below, with firstFlag as 1
            // and secondFlag as 0.
            int firstFlag = flagOn;
            int secondFlag = flagOff;
            int illustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            System.Collections.Generic.Dictionary<string, object> inputArrays = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            System.Collections.Generic.List<string> deathBenefitOptions = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(inputArrays, "DeathBenefitOptionArrayKey");
            // The option, like the indexed percentages and interest rates below, is read at the
            // position illustrationMonth in its per-month list.
            string deathBenefitOption = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)deathBenefitOptions, illustrationMonth));
            // indexedPct stays 0 for any option other than indexedOption or ncpiOption.
            double indexedPct = zero;
            if (deathBenefitOption == indexedOption)
            {
                System.Collections.Generic.List<double?> indexedPcts = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(inputArrays, "DeathBenefitIndexedPctArrayKey");
                indexedPct = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)indexedPcts, illustrationMonth));
            }
            if (deathBenefitOption == ncpiOption)
            {
                double faceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                double fundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                System.Collections.Generic.List<double?> interestRates = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
                double interestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)interestRates, illustrationMonth));
                // The fund value is credited with this month's rate and written back only for the
                // NCPI call, e.g. 10000 at a rate of 0.004 becomes 10040.
                double creditedFundValue = fundValue * (1d + interestRate);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", creditedFundValue);
                double policyNcpi = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyNCPIKey"));
                ScenarioDataCollection = Function.Illustration_ACME_SSPUL.Function_ULIllustrationCalcPolicyNCPI.Execute(illusCtx, illustrationMonth, ScenarioDataCollection);
                // FundValueKey and PolicyNCPIKey are put back to their prior values, so the trial
                // run leaves them as they were and NCPIKey is what gets used.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", fundValue);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", policyNcpi);
                double ncpi = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
                // The NCPI becomes a negated fraction of face, e.g. NCPI 500 on face 100000 gives
                // -0.005.
                indexedPct = -ncpi / faceAmount;
            }
            // COI is recalculated for every option except noCoiOption.
            if (deathBenefitOption != noCoiOption)
            {
                ScenarioDataCollection = Function.Illustration_ACME_SSPUL.Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection, deathBenefitOption, firstFlag, secondFlag);
            }
            ScenarioDataCollection = Function.Illustration_ACME_SSPUL.Function_ULIllustrationRunMaxDepositLogic.Execute(illusCtx, ScenarioDataCollection, OutputArraysCollection, firstFlag, indexedPct);
            double maxDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey"));
            double premiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            double netMaxDeposit = maxDeposit * (1d - premiumTaxRate);
            // The dump-out is the negated negative part of the net max deposit, rounded to cents.
            // For example, a max deposit of -1000 with a tax rate of 0.02 gives a net of -980 and
            // a dump-out of 980. A positive net gives 0.
            double dumpOut = AsHelper.ToDouble(AsHelper.Round(minusOne * AsHelper.MinOf(zero, netMaxDeposit), 2));
            double taxableDumpOut = zero;
            if (dumpOut > zero)
            {
                double policyAcb = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
                // A negative ACB is treated as 0, which caps the tax-free part at nothing.
                double adjustedCostBasis = AsHelper.MaxOf(zero, policyAcb);
                double fundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                double previousGuaranteedCsv = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreviousGuaranteedCSVKey"));
                double previousSurrenderCharge = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreviousSurrenderChargeKey"));
                double outstandingLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
                taxableDumpOut = zero;
                // Taxable income is computed only when the net cash value is positive, which also
                // keeps the divisor below above zero.
                if (fundValue + previousGuaranteedCsv > previousSurrenderCharge + outstandingLoans)
                {
                    // The tax-free share is the dump-out's fraction of net cash value times ACB.
                    // With dump-out 980, FV 10000, GCSV 0, SC 500 and loans 500, the net is 9000
                    // and 980/9000 × ACB 4000 ≈ 435.56. That leaves a taxable amount of about
                    // 544.44, which rounds to 544.
                    taxableDumpOut = AsHelper.MaxOf(zero, dumpOut - AsHelper.MaxOf(zero, dumpOut / (fundValue + previousGuaranteedCsv - previousSurrenderCharge - outstandingLoans)) * adjustedCostBasis);
                    taxableDumpOut = AsHelper.ToDouble(AsHelper.Round(taxableDumpOut, 0));
                }
            }
            // The impact is the non-taxable remainder, 980 − 544 = 436 in that example. It equals
            // the full dump-out when nothing is taxable.
            double dumpOutImpact = dumpOut - taxableDumpOut;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutKey", dumpOut);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxablePreTestDumpOutKey", taxableDumpOut);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutImpactKey", dumpOutImpact);
            // The dump-out leaves the fund value and is added to the service account, so their sum
            // is unchanged.
            if (dumpOut > zero)
            {
                double currentFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                currentFundValue -= dumpOut;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", currentFundValue);
                double serviceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
                serviceAccount += dumpOut;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", serviceAccount);
            }
            return ScenarioDataCollection;
        }
    }
}
