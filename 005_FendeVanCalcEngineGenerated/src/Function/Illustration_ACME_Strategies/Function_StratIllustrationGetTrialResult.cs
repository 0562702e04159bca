/*
 * Evaluates one trial of an iterative solve and records its outcome in the shared solve-state
 * dictionary found inside StratIllustrationInputDataCollection. When the target solve type matches
 * the "530" string, it subtracts the accumulated loan balance from the collateral value for each
 * year. It then takes the minimum of that net value over the years SolveForStartYear through
 * MaxCollateralYear and classifies the trial amount as a low bound (minimum above zero) or a high
 * bound (zero or below). The trial result is then appended to the result history. Amount and
 * result go to the matching bound history, the bound flags are stored, and a failed solve is
 * flagged when even a zero trial amount lands on the high side.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies {
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;


    public static class Function_StratIllustrationGetTrialResult
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used; every conversion,
        /// lookup and write in Execute goes through this shared helper instance.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Takes the current trial's state from the nested solve collection and the per-year
        /// insurance arrays from InsuranceResultsCollection, then writes its outputs back into the
        /// solve collection rather than into a new object.
        /// </summary>
        public static Dictionary<string, object> Execute(
            IllustrationContext illusCtx,
            Dictionary<string, object> StratIllustrationInputDataCollection,
            Dictionary<string, object> InsuranceResultsCollection)
        {
            Dictionary<string, object> InputArraysCollection = new Dictionary<string, object>();
            Dictionary<string, object> SolveForDataCollection = new Dictionary<string, object>();
            Double bigNumber = 0d;
            Int32 one = 0;
            Double oneAsDbl = 0d;
            Double zeroAsDbl = 0d;
            Int32 zero = 0;
            Int32 minusOne = 0;
            Double negativeOne = 0d;
            string ChkBoxChecked = string.Empty;
            string ChkBoxUnchecked = string.Empty;
            bool trueAsBool = false;
            bool falseAsBool = false;
            string nonGenderDistinct = string.Empty;
            string noDiviCorridor = string.Empty;
            Int32 oneInt = 0;
            Int32 getOuttaHere = 0;
            string naStr = string.Empty;
            Double reallyPi = 0d;
            Int32 twoInt = 0;
            string fiveStarForceLvl1 = string.Empty;
            string capitalYellowSecurityLvl2 = string.Empty;
            string fiveStarSecurityLvl1 = string.Empty;
            string sixStarSecurityLvl1 = string.Empty;
            string sevenStarSecurityLvl1 = string.Empty;
            string sevenStarSecurityLvl2 = string.Empty;
            string sevenStarSecurityLvl3 = string.Empty;
            string nineStarSecurityLvl1 = string.Empty;
            string birthdayMonthStar = string.Empty;
            string birthdayMonthBirthWeight = string.Empty;
            string ninetyBirthStar = string.Empty;
            string nintyUvAwareness = string.Empty;
            string prestigeSbiPayee = string.Empty;
            string fiveStarHighImpactWorkSeq = string.Empty;
            string prestigeIncentiverses = string.Empty;
            string prestigeLezchrissie = string.Empty;
            string prestigeLezchris = string.Empty;
            string prestigeOcsilatie = string.Empty;
            string prestigeForsbergAndThuneSeq = string.Empty;
            string prestigeForsbergAndThune = string.Empty;
            string prestigeWordsworthSeq = string.Empty;
            string prestigeWordsworth = string.Empty;
            string prestigeJcPennyPro = string.Empty;
            string prestigeGandhisHouseDce = string.Empty;
            string prestigeUruquayan = string.Empty;
            string prestigeInsideVento = string.Empty;
            string prestigeOneiroscopy = string.Empty;
            string prestigeSlithyToves = string.Empty;
            string prestigeSmokeyTheBear = string.Empty;
            string prestige8 = string.Empty;
            string five = string.Empty;
            string three = string.Empty;
            string one2 = string.Empty;
            string five2 = string.Empty;
            string four = string.Empty;
            string three2 = string.Empty;
            string pipsqueak = string.Empty;
            string prestige5 = string.Empty;
            string prestige4 = string.Empty;
            string engstrom = string.Empty;
            string engstromAndUhm = string.Empty;
            string engstromAndMoraes = string.Empty;
            string engstromAndVogt = string.Empty;
            string dce = string.Empty;
            string oyekunle = string.Empty;
            string oyekunleAndGraham = string.Empty;
            string oyekunleAndMonter = string.Empty;
            string seven = string.Empty;
            string thirtyTwo = string.Empty;
            string ninety = string.Empty;
            string minNetCollateralSolveType = string.Empty;
            bool LastTrialIsLowBound = false;
            bool LastTrialIsHighBound = false;
            Double TrialAmount = 0d;
            string TargetSolveType = string.Empty;
            Double QualaTrolerance = 0d;
            Double TrialResult = 0d;
            List<double?> CollateralValueArray = new List<double?>();
            List<double?> LoanBalanceArray = new List<double?>();
            List<double?> NetCollateralValueArray = new List<double?>();
            Int32 SolveForStartYear = 0;
            Int32 MaxCollateralYear = 0;
            Int32 YearCount = 0;
            Int32 yearOffset = 0;
            Int32 yearIndex = 0;
            Double NetCollateralValue = 0d;
            bool ExitSolveForLoop = false;
            List<double?> TrialResultArray = new List<double?>();
            List<double?> LowerBoundTrialAmountArray = new List<double?>();
            List<double?> LowerBoundTrialResultArray = new List<double?>();
            List<double?> HigherBoundTrialAmountArray = new List<double?>();
            List<double?> HigherBoundTrialResultArray = new List<double?>();
            Int32 yearCounter = 0;

            // The solve state sits two levels down: the input data holds the input-arrays
            // collection, which holds the solve-for collection that this method both reads from
            // and writes to.
            InputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "InputArraysCollectionKey");
            SolveForDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(InputArraysCollection, "SolveForDataCollectionKey");
            // Starting value for the running minimum; any real net collateral value below it
            // replaces it, so it survives only when no year is scanned.
            bigNumber = AsHelper.ToDouble(999999999999);
            one = AsHelper.ToInt(1);
            oneAsDbl = AsHelper.ToDouble(1);
            zeroAsDbl = AsHelper.ToDouble(0);
            zero = AsHelper.ToInt(0);
            minusOne = AsHelper.ToInt(-1);
            negativeOne = AsHelper.ToDouble(-1d);
            ChkBoxChecked = Convert.ToString("CHECKED");
            ChkBoxUnchecked = Convert.ToString("UNCHECKED");
            trueAsBool = AsHelper.ToBool(true);
            falseAsBool = AsHelper.ToBool(false);
            nonGenderDistinct = Convert.ToString("01");
            noDiviCorridor = Convert.ToString("00");
            oneInt = AsHelper.ToInt(1);
            getOuttaHere = AsHelper.ToInt(0);
            naStr = Convert.ToString("NA");
            reallyPi = AsHelper.ToDouble(3.141592);
            twoInt = AsHelper.ToInt(2);
            fiveStarForceLvl1 = Convert.ToString("01");
            capitalYellowSecurityLvl2 = Convert.ToString("03");
            fiveStarSecurityLvl1 = Convert.ToString("01");
            sixStarSecurityLvl1 = Convert.ToString("12");
            sevenStarSecurityLvl1 = Convert.ToString("10");
            sevenStarSecurityLvl2 = Convert.ToString("11");
            sevenStarSecurityLvl3 = Convert.ToString("12");
            nineStarSecurityLvl1 = Convert.ToString("20");
            birthdayMonthStar = Convert.ToString("01");
            birthdayMonthBirthWeight = Convert.ToString("02");
            ninetyBirthStar = Convert.ToString("03");
            nintyUvAwareness = Convert.ToString("01");
            prestigeSbiPayee = Convert.ToString("02");
            fiveStarHighImpactWorkSeq = Convert.ToString("03");
            prestigeIncentiverses = Convert.ToString("35");
            prestigeLezchrissie = Convert.ToString("20");
            prestigeLezchris = Convert.ToString("07");
            prestigeOcsilatie = Convert.ToString("00");
            prestigeForsbergAndThuneSeq = Convert.ToString("01");
            prestigeForsbergAndThune = Convert.ToString("02");
            prestigeWordsworthSeq = Convert.ToString("01");
            prestigeWordsworth = Convert.ToString("03");
            prestigeJcPennyPro = Convert.ToString("00");
            prestigeGandhisHouseDce = Convert.ToString("00");
            prestigeUruquayan = Convert.ToString("01");
            prestigeInsideVento = Convert.ToString("02");
            prestigeOneiroscopy = Convert.ToString("03");
            prestigeSlithyToves = Convert.ToString("04");
            prestigeSmokeyTheBear = Convert.ToString("11");
            prestige8 = Convert.ToString("10");
            five = Convert.ToString("79");
            three = Convert.ToString("01");
            one2 = Convert.ToString("03");
            five2 = Convert.ToString("04");
            four = Convert.ToString("01");
            three2 = Convert.ToString("03");
            pipsqueak = Convert.ToString("04");
            prestige5 = Convert.ToString("01");
            prestige4 = Convert.ToString("02");
            engstrom = Convert.ToString("01");
            engstromAndUhm = Convert.ToString("04");
            engstromAndMoraes = Convert.ToString("01");
            engstromAndVogt = Convert.ToString("00");
            dce = Convert.ToString("01");
            oyekunle = Convert.ToString("00");
            oyekunleAndGraham = Convert.ToString("01");
            oyekunleAndMonter = Convert.ToString("03");
            seven = Convert.ToString("07");
            thirtyTwo = Convert.ToString("32");
            ninety = Convert.ToString("90");
            minNetCollateralSolveType = Convert.ToString("530");
            LastTrialIsLowBound = falseAsBool;
            LastTrialIsHighBound = falseAsBool;
            // Trial amount and target solve type come from the solve state; the amount is what
            // gets recorded in the bound histories below.
            TrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
            TargetSolveType = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
            QualaTrolerance = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "QualaTroleranceKey"));
            // Only the "530" solve type computes a result; for any other type TrialResult stays 0
            // and both bound flags stay false, so only a 0 is appended to the result history.
            if (TargetSolveType == minNetCollateralSolveType)
            {
                TrialResult = bigNumber;
                CollateralValueArray = (List<double?>)(new List<double?>(AsHelper.ToInt(0)));
                CollateralValueArray.AddRange(Enumerable.Repeat<double?>(zeroAsDbl, AsHelper.ToInt(0)));
                // The cast requires a List<double?> stored under this key, otherwise an
                // InvalidCastException is thrown; the empty list built just above is replaced by
                // this reference.
                CollateralValueArray = (List<double?>)AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_CollateralValueOfCashValueFromInsuranceArrayKey");
                LoanBalanceArray = (List<double?>)(new List<double?>(AsHelper.ToInt(0)));
                LoanBalanceArray.AddRange(Enumerable.Repeat<double?>(zeroAsDbl, AsHelper.ToInt(0)));
                LoanBalanceArray = (List<double?>)AsHelper.ItemAtIndex(InsuranceResultsCollection, "Insurance_AccumulatedLoanBalanceArrayKey");
                // Net values are sized to the shorter of the two arrays, so trailing years present
                // in only one of them are ignored.
                AsHelper.Resize<double?>(ref NetCollateralValueArray, AsHelper.GetMinLength(new IList[] { CollateralValueArray, LoanBalanceArray }));
                for (int index = 0; index < NetCollateralValueArray.Count; index++)
                {
                    // Example: collateral 100, 80, 50 with loan balances 10, 20, 60 gives net
                    // values 90, 60, -10; a null entry in either array makes .Value throw
                    // InvalidOperationException.
                    NetCollateralValueArray[index] = CollateralValueArray[index].Value - LoanBalanceArray[index].Value;
                }
                SolveForStartYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveForStartYearKey"));
                MaxCollateralYear = AsHelper.ToInt(AsHelper.ItemAtIndex(StratIllustrationInputDataCollection, "MaxCollateralYearKey"));
                // Inclusive year count: start year 2 and max year 3 give 2. If the max year is
                // before the start year the count is zero or negative, the loop below does not
                // run, and TrialResult stays at bigNumber.
                YearCount = MaxCollateralYear - SolveForStartYear + 1;
                for (yearCounter = 0; yearCounter < YearCount; yearCounter++)
                {
                    yearOffset = yearCounter;
                    // Years are 1-based while list indexes are 0-based, so start year 2 reads
                    // index 1 first; continuing the example, indexes 1 and 2 read 60 and -10.
                    yearIndex = SolveForStartYear + yearOffset - 1;
                    NetCollateralValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)NetCollateralValueArray, yearIndex));
                    // Running minimum across the scanned years; in the example it ends at -10.
                    TrialResult = AsHelper.MinOf(TrialResult, NetCollateralValue);
                }
                // The two tests are complementary, so for any ordinary number exactly one flag
                // becomes true; a NaN result would satisfy neither comparison and leave both
                // false.
                if (TrialResult > zeroAsDbl)
                {
                    LastTrialIsLowBound = trueAsBool;
                }
                // A minimum of zero or below, such as the -10 in the example, marks this trial
                // amount as a high bound.
                if (TrialResult <= zeroAsDbl)
                {
                    LastTrialIsHighBound = trueAsBool;
                }
                ExitSolveForLoop = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "ExitSolveForLoopKey"));
                // A zero trial amount that still lands on the high side is recorded as a failed
                // solve, and the loop-exit flag is set in the solve state; the comparison is
                // exact, so a tiny nonzero amount does not trigger it.
                if (TrialAmount == zeroAsDbl && LastTrialIsHighBound == trueAsBool)
                {
                    AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", trueAsBool);
                    AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", trueAsBool);
                }
            }
            // The trial result history is read from the solve state, this trial's result is
            // appended, and the list is stored back under the same key, so each call adds exactly
            // one entry; the key must already hold a List<double?>.
            TrialResultArray = (List<double?>)(new List<double?>(AsHelper.ToInt(0)));
            TrialResultArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
            TrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
            (TrialResultArray).Add(TrialResult);
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
            // Low-bound trials get their amount and result appended to two parallel lists, keeping
            // the entries at the same positions paired across calls.
            if (LastTrialIsLowBound == trueAsBool)
            {
                LowerBoundTrialAmountArray = (List<double?>)(new List<double?>(AsHelper.ToInt(0)));
                LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                LowerBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
                (LowerBoundTrialAmountArray).Add(TrialAmount);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArray);
                LowerBoundTrialResultArray = (List<double?>)(new List<double?>(AsHelper.ToInt(0)));
                LowerBoundTrialResultArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                LowerBoundTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
                (LowerBoundTrialResultArray).Add(TrialResult);
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", LowerBoundTrialResultArray);
            }
            // High-bound trials are appended in the same paired way to the higher-bound lists; a
            // trial adds to at most one of the two bound histories.
            if (LastTrialIsHighBound == trueAsBool)
            {
                HigherBoundTrialAmountArray = (List<double?>)(new List<double?>(AsHelper.ToInt(0)));
                HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                HigherBoundTrialAmountArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
                (HigherBoundTrialAmountArray).Add(TrialAmount);
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArray);
                HigherBoundTrialResultArray = (List<double?>)(new List<double?>(AsHelper.ToInt(0)));
                HigherBoundTrialResultArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));
                HigherBoundTrialResultArray = (List<double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialResultArrayKey");
                (HigherBoundTrialResultArray).Add(TrialResult);
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", HigherBoundTrialResultArray);
            }
            // Both flags are written on every call, even when both are false, so they always
            // describe the latest trial and overwrite what the previous trial stored.
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", LastTrialIsLowBound);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", LastTrialIsHighBound);

            // Returns the same input dictionary it was given; the results of this call are the
            // entries written into the solve-for collection above.
            return StratIllustrationInputDataCollection;

        }
    }
}
