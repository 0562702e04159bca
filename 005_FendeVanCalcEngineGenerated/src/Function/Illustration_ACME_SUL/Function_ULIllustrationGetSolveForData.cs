/*
 * Prepares the solve-for dictionary before a solve run. It reads the target solve type code and,
 * depending on that code, writes a target year count and a tolerance value. It then resets four
 * loop and bound flags and gives each trial-history key a newly built empty list. The caller's
 * dictionary is changed in place and the same instance is returned, so later steps read this state
 * from it. The flag and list resets run on every call, so this must come before any step that
 * appends trials or tests the flags.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationGetSolveForData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call. Every conversion, lookup, minimum and dictionary write below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Works on SolveForDataCollection directly and returns that same dictionary, not a copy.
        /// YearsToIllustrate and YearsUntilRPUElection are year counts that bound the target year
        /// through MinOf.
        /// </summary>
        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> SolveForDataCollection, int YearsToIllustrate, int YearsUntilRPUElection)
        {
            Boolean falseValue;
            String solveTypeCode341;
            String solveTypeCode301;
            String solveTypeCode340;
            String solveTypeCode701;
            String solveTypeCode700;
            String solveTypeCode131;
            String solveTypeCode137;
            String solveTypeCode520;
            String solveTypeCode530;
            String targetSolveType;
            Int32 solveTargetYear;
            Int32 yearsToTarget;
            Int32 solvePeriodEndYear;
            String targetSolveSubType;
            List<Double?> lowerBoundTrialAmounts = new List<Double?>();
            List<Double?> lowerBoundTrialResults = new List<Double?>();
            List<Int32?> lowerBoundLapseStatuses = new List<Int32?>();
            List<Int32?> lowerBoundIterations = new List<Int32?>();
            List<Double?> higherBoundTrialAmounts = new List<Double?>();
            List<Double?> higherBoundTrialResults = new List<Double?>();
            List<Int32?> higherBoundLapseStatuses = new List<Int32?>();
            List<Int32?> higherBoundIterations = new List<Int32?>();
            List<Double?> trialAmounts = new List<Double?>();
            List<Double?> trialResults = new List<Double?>();
            List<Int32?> lapseYears = new List<Int32?>();
            List<Int32?> lapseStatuses = new List<Int32?>();

            // One value is reused for every flag reset below and for BandCodeFoundKey.
            falseValue = AsHelper.ToBool(false);
            // Codes are compared with string ==, which is exact and case-sensitive. A stored code
            // with padding, leading zeros or other extra characters matches no branch.
            solveTypeCode341 = Convert.ToString("341");
            solveTypeCode301 = Convert.ToString("301");
            solveTypeCode340 = Convert.ToString("340");
            solveTypeCode701 = Convert.ToString("701");
            solveTypeCode700 = Convert.ToString("700");
            solveTypeCode131 = Convert.ToString("131");
            solveTypeCode137 = Convert.ToString("137");
            solveTypeCode520 = Convert.ToString("520");
            solveTypeCode530 = Convert.ToString("530");
            // Read once, and every branch below tests this single value.
            targetSolveType = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
            // The checks are separate ifs, not else-ifs, but a code can match only one of them, so
            // at most one branch runs. If the code matches none, YearsToTargetKey and
            // QualaTroleranceKey keep whatever values they already had.
            if(targetSolveType == solveTypeCode131 || targetSolveType == solveTypeCode137)
            {
                // The stored target year is used as is, with no MinOf clamp to YearsToIllustrate
                // or YearsUntilRPUElection, unlike the other branches.
                solveTargetYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTargetYearKey"));
                AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", solveTargetYear);
                AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
            }
            if(targetSolveType == solveTypeCode341)
            {
                // The target is the smaller of the two year counts. For example, 40 years to
                // illustrate and 15 until election gives 15.
                yearsToTarget = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
                AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", yearsToTarget);
                AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
            }
            if(targetSolveType == solveTypeCode301)
            {
                solvePeriodEndYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "SolvePeriodEndYearKey"));
                yearsToTarget = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
                // This adds a third bound from SolvePeriodEndYearKey. With 40, 15 and a period end
                // of 10, the first MinOf gives 15 and this one gives 10.
                yearsToTarget = AsHelper.MinOf(yearsToTarget, solvePeriodEndYear);
                AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", yearsToTarget);
                AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
            }
            if(targetSolveType == solveTypeCode340)
            {
                yearsToTarget = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
                AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", yearsToTarget);
                AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
                targetSolveSubType = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveSubTypeKey"));
            }
            if(targetSolveType == solveTypeCode520 || targetSolveType == solveTypeCode530)
            {
                yearsToTarget = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
                AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", yearsToTarget);
                AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
            }
            // Only these two codes also write YearsToIllustrateKey and reset BandCodeFoundKey.
            // Under any other code those two keys keep their earlier values.
            if(targetSolveType == solveTypeCode700 || targetSolveType == solveTypeCode701)
            {
                yearsToTarget = AsHelper.MinOf(YearsToIllustrate, YearsUntilRPUElection);
                AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToTargetKey", yearsToTarget);
                AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToIllustrateKey", YearsToIllustrate);
                AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", 1);
                AsHelper.CollectionSetValue(SolveForDataCollection, "BandCodeFoundKey", falseValue);
            }
            // These four flags are reset on every call, whatever the code. A new solve therefore
            // never starts with the exit, failure or bound markers left by an earlier run.
            AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", falseValue);
            AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", falseValue);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", falseValue);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", falseValue);
            // Capacity 0 and Repeat with count 0 add nothing, so each list starts with no
            // elements. Any history has to come from later steps appending to it.
            lowerBoundTrialAmounts = new List<Double?>(AsHelper.ToInt(0));
            lowerBoundTrialAmounts.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            // Each key is given its own separately built list, so no two history keys refer to the
            // same list object.
            AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", lowerBoundTrialAmounts);
            lowerBoundTrialResults = new List<Double?>(AsHelper.ToInt(0));
            lowerBoundTrialResults.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", lowerBoundTrialResults);
            lowerBoundLapseStatuses = new List<Int32?>(AsHelper.ToInt(0));
            lowerBoundLapseStatuses.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundLapseStatusArrayKey", lowerBoundLapseStatuses);
            lowerBoundIterations = new List<Int32?>(AsHelper.ToInt(0));
            lowerBoundIterations.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundIterationArrayKey", lowerBoundIterations);
            // The higher-bound group has the same four lists as the lower-bound group: trial
            // amounts and results as Double?, lapse statuses and iterations as Int32?.
            higherBoundTrialAmounts = new List<Double?>(AsHelper.ToInt(0));
            higherBoundTrialAmounts.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", higherBoundTrialAmounts);
            higherBoundTrialResults = new List<Double?>(AsHelper.ToInt(0));
            higherBoundTrialResults.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", higherBoundTrialResults);
            higherBoundLapseStatuses = new List<Int32?>(AsHelper.ToInt(0));
            higherBoundLapseStatuses.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundLapseStatusArrayKey", higherBoundLapseStatuses);
            higherBoundIterations = new List<Int32?>(AsHelper.ToInt(0));
            higherBoundIterations.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundIterationArrayKey", higherBoundIterations);
            // This last group has lapse years alongside lapse statuses and has no iteration list,
            // unlike the two bound groups.
            trialAmounts = new List<Double?>(AsHelper.ToInt(0));
            trialAmounts.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", trialAmounts);
            trialResults = new List<Double?>(AsHelper.ToInt(0));
            trialResults.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", trialResults);
            lapseYears = new List<Int32?>(AsHelper.ToInt(0));
            lapseYears.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LapseYearArrayKey", lapseYears);
            lapseStatuses = new List<Int32?>(AsHelper.ToInt(0));
            lapseStatuses.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            AsHelper.CollectionSetValue(SolveForDataCollection, "LapseStatusArrayKey", lapseStatuses);
            // Returns the same instance the caller passed in, now holding the target, tolerance,
            // flag and list keys written above.
            return SolveForDataCollection;
        }
    }
}
